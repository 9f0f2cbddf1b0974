/*
 * Converts row values between property and column form, using per-column converters looked up from
 * a column mapping collection. MapValues(string[], object[]) converts outgoing values in place,
 * and MapValuesToSqlDataRecord streams outgoing rows as SqlDataRecords. MapValues(IDataReader,
 * object[]) converts incoming reader values back, using _converters, which a subclass fills in
 * Initialize. Initialize must therefore run before any reader rows are mapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Linq;

using CYLATRO.Database.Converter;
using CYLATRO.Domain.Base;
using CYLATRO.Shared.Converters;

using Microsoft.SqlServer.Server;

namespace CYLATRO.Database.Mapping
{
    internal abstract class ColumnMapperBase : IColumnMapper
    {
        protected IColumnMappingCollection MappingCollection { get; }

        /// <summary>
        /// Holds one converter per result column and is filled by Initialize; a null entry makes
        /// the reader path skip that column.
        /// </summary>
        protected IValueConverter[] _converters;

        public ColumnMapperBase(IColumnMappingCollection mappingCollection)
        {
            MappingCollection = mappingCollection;
        }

        /// <summary>
        /// target is indexed like columnNames. Values of columns with no mapping are left as they
        /// are, and mapped ones are replaced by their converted value.
        /// </summary>
        public void MapValues(string[] columnNames, object[] target)
        {
            var converters = columnNames.Select(item => MappingCollection[item]).ToList().Select(
                mapping =>
                {
                    if (mapping != null)
                    {
                        return ValueConverterLocator.Instance.GetConverter(
                            mapping.Column.Converter,
                            mapping.Property.PropertyType);
                    }

                    return null;
                }).ToArray();

            for (var colIndx = 0; colIndx < columnNames.Length; colIndx++)
            {
                var converter = converters[colIndx];
                if (converter != null)
                {
                    target[colIndx] = converter.Convert(target[colIndx]);
                }
            }
        }

        /// <summary>
        /// Yields one record per row of data, but it is the same SqlDataRecord instance each time,
        /// overwritten for the next row. A consumer must read it before moving on and cannot keep
        /// it.
        /// </summary>
        public IEnumerable<SqlDataRecord> MapValuesToSqlDataRecord(
            string[] columnNames,
            object[][] data)
        {
            var currentMapping = columnNames
                .Select(item => MappingCollection[item])
                .ToList();
            var converters = currentMapping
                .Select(
                    mapping =>
                    {
                        if (mapping != null)
                        {
                            return ValueConverterLocator.Instance.GetConverter(
                                mapping.Column.Converter,
                                mapping.Property.PropertyType);
                        }

                        return null;
                    })
                .ToArray();
            // Unlike the converter step, this step needs a mapping for every column name, because
            // the metadata is read from mapping.Column.
            var metaData = currentMapping.Select(mapping => new SqlMetaData(mapping.Column.ColumnName, mapping.Column.SqlDbType)).ToArray();
            var disposableDataRecord = new SqlDataRecord(metaData);

            foreach (var item in data)
            {
                for (var colIndx = 0; colIndx < columnNames.Length; colIndx++)
                {
                    var converter = converters[colIndx];

                    var value = item[colIndx];
                    if (converter != null)
                    {
                        value = converter.Convert(value);
                    }

                    // A null value, including a null returned by a converter, is written as
                    // DBNull, which is how SqlDataRecord stores database nulls.
                    disposableDataRecord.SetValue(colIndx, value ?? DBNull.Value);
                }

                yield return disposableDataRecord;
            }
        }

        public void MapValues(IDataReader reader, object[] target)
        {
            // targetIndex advances only for columns that have a converter, so target is packed.
            // With converters [c0, null, c2], the reader values of columns 0 and 2 land in
            // target[0] and target[1].
            var targetIndex = 0;
            for (var colIndx = 0; colIndx < reader.GetVisibleFieldCount(); colIndx++)
            {
                var converter = _converters[colIndx];
                if (converter != null)
                {
                    var value = reader[colIndx];
                    // DBNull becomes null so converters see a plain null for database nulls.
                    if (value == DBNull.Value)
                    {
                        value = null;
                    }

                    target[targetIndex] = converter.ConvertBack(value);
                    targetIndex++;
                }
            }
        }

        public abstract string[] Initialize(string[] columnNames);

        /// <summary>
        /// Makes names unique by appending a counter to later repeats and leaves the input array
        /// unchanged. For example, [Id, Name, Id, Id] becomes [Id, Name, Id1, Id2].
        /// </summary>
        protected static string[] TranslateColumnNames(string[] columnNames)
        {
            var ret = new string[columnNames.Length];
            Array.Copy(columnNames, ret, columnNames.Length);

            for (var i = 0; i < ret.Length; i++)
            {
                var item = ret[i];
                var cnt = 1;

                for (var j = i + 1; j < ret.Length; j++)
                {
                    if (ret[j] == item)
                    {
                        ret[j] = item + cnt;
                        cnt++;
                    }
                }
            }

            return ret;
        }
    }
}
