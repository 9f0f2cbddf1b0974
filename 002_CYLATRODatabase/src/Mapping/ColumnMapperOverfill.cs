/*
 * Column mapper that keeps every result column, whether or not it has a mapping.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using CYLATRO.Database.Converter;
using CYLATRO.Domain.Base;
using CYLATRO.Shared.Converters;
using Microsoft.SqlServer.Server;

namespace CYLATRO.Database.Mapping
{
    internal class ColumnMapperOverfill : ColumnMapperBase
    {
        public ColumnMapperOverfill(IColumnMappingCollection mappingCollection)
            : base(mappingCollection)
        {
        }

        /// <summary>
        /// Deduplicates the names first, then looks up each column's mapping. Mapped columns get
        /// their converter and are renamed to the property name; unmapped ones keep the
        /// deduplicated column name and get the dummy converter. Because no _converters slot stays
        /// null, the reader path fills target at the same index as each column, and the returned
        /// names line up with it.
        /// </summary>
        public override string[] Initialize(string[] columnNames)
        {
            var onlyUnique = TranslateColumnNames(columnNames);

            var newNames = new string[columnNames.Length];
            _converters = new IValueConverter[columnNames.Length];

            for (var i = 0; i < onlyUnique.Length; i++)
            {
                var item = onlyUnique[i];
                var mapping = MappingCollection[item];
                if (mapping == null)
                {
                    _converters[i] = ValueConverterLocator.Instance.GetDummyConverter();
                    newNames[i] = item;
                }
                else
                {
                    _converters[i] = ValueConverterLocator.Instance.GetConverter(
                        mapping.Column.Converter,
                        mapping.Property.PropertyType);
                    newNames[i] = mapping.Property.Name;
                }
            }

            return newNames;
        }
    }
}
