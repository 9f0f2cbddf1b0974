/*
 * Adapts a sequence into SqlDataRecord rows, the shape SQL Server accepts for table-valued
 * parameters. UserDefinedTableType<T> takes the table name and column metadata from T's type
 * mapping and serializes each item into one reused record. UserDefinedTableTypeBase lets a
 * subclass fill the same reused record itself until it signals the end. In both classes, the
 * record yielded is the same object each time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Database.Mapping;
using cylatroTools.Serialization.Data;
using Microsoft.SqlServer.Server;

namespace CYLATRO.Database
{
    public class UserDefinedTableType<T> : IUserDefinedTableType
    {
        /// <summary>
        /// Every Decimal column is declared as decimal(25,13), whatever the mapping says.
        /// </summary>
        private const int ConstTableColumnMetaDataDecimalPrecision = 25;
        private const int ConstTableColumnMetaDataDecimalScale = 13;
        private readonly IEnumerable<T> _data;
        private readonly SqlDataRecord _record;
        private readonly IDataSerializationHandler _serializer;
        /// <summary>
        /// Reused buffer for every item, sized to the column count; its slots follow the column
        /// mapping order.
        /// </summary>
        private readonly object[] _itemData;
        
        public UserDefinedTableType(IEnumerable<T> data)
        {
            _data = data;
            var mapping = TypeMappingLocator.Instance.GetFor<T>();
            Name = mapping.QualifiedTableName;
            _record = new SqlDataRecord(mapping.ColumnMappings
                .Select(ProcessType)
                .ToArray());

            // The serializer receives property names in the same order as the metadata columns, so
            // buffer position i fills column i.
            _serializer =
                DataSerializationHandlerLocator.Instance.GetFor<T>(mapping.ColumnMappings.Select(columnMapping => columnMapping.Property.Name));
            _itemData = new object[mapping.ColumnMappings.Count];
        }

        /// <summary>
        /// Chooses the SqlMetaData constructor by type: fixed-size types take only name and type,
        /// Decimal also takes precision and scale, and length-bearing types take the mapped
        /// MaxLength.
        /// </summary>
        private SqlMetaData ProcessType(ColumnMapping mapping)
        {
            switch (mapping.Column.SqlDbType)
            {
                case System.Data.SqlDbType.BigInt:
                case System.Data.SqlDbType.Bit:
                case System.Data.SqlDbType.DateTime:
                case System.Data.SqlDbType.Float:
                case System.Data.SqlDbType.Int:
                case System.Data.SqlDbType.Money:
                case System.Data.SqlDbType.Real:
                case System.Data.SqlDbType.UniqueIdentifier:
                case System.Data.SqlDbType.SmallDateTime:
                case System.Data.SqlDbType.SmallInt:
                case System.Data.SqlDbType.SmallMoney:
                case System.Data.SqlDbType.Timestamp:
                case System.Data.SqlDbType.TinyInt:
                case System.Data.SqlDbType.Variant:
                case System.Data.SqlDbType.Xml:
                case System.Data.SqlDbType.Date:
                case System.Data.SqlDbType.Time:
                case System.Data.SqlDbType.DateTime2:
                case System.Data.SqlDbType.DateTimeOffset:
                    return new SqlMetaData(mapping.Column.ColumnName, mapping.Column.SqlDbType);
                // Precision and scale come from the constants above, not from the column mapping.
                case System.Data.SqlDbType.Decimal:
                    return new SqlMetaData(
                        mapping.Column.ColumnName,
                        mapping.Column.SqlDbType,
                        ConstTableColumnMetaDataDecimalPrecision,
                        ConstTableColumnMetaDataDecimalScale
                    );
                // Character and binary types need a length, which comes from the mapped column's
                // MaxLength.
                case System.Data.SqlDbType.Binary:
                case System.Data.SqlDbType.Char:
                case System.Data.SqlDbType.Image:
                case System.Data.SqlDbType.NChar:
                case System.Data.SqlDbType.NText:
                case System.Data.SqlDbType.NVarChar:
                case System.Data.SqlDbType.Text:
                case System.Data.SqlDbType.VarBinary:
                case System.Data.SqlDbType.VarChar:
                    return new SqlMetaData(
                        mapping.Column.ColumnName,
                        mapping.Column.SqlDbType,
                        mapping.Column.MaxLength
                    );
                // Types not listed above also get the name-and-type constructor.
                default:
                    return new SqlMetaData(mapping.Column.ColumnName, mapping.Column.SqlDbType);
            }
        }

        public string Name { get; }

        /// <summary>
        /// Each step overwrites the one shared record, so a consumer must read a row before
        /// advancing. Keeping references would leave every stored row holding the last item's
        /// values. Enumerating again re-reads _data from the start.
        /// </summary>
        public IEnumerator<SqlDataRecord> GetEnumerator()
        {
            foreach (var item in _data)
            {
                _serializer.Serialize(item, _itemData);
                _record.SetValues(_itemData);
                yield return _record;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Base for hand-filled table types: the subclass writes each row into the shared record passed
    /// to FillRecord.
    /// </summary>
    public abstract class UserDefinedTableTypeBase : IUserDefinedTableType
    {
        private readonly string _name;
        private readonly SqlDataRecord _record;

        protected UserDefinedTableTypeBase(string name, IEnumerable<SqlMetaData> metaData)
        {
            _name = name;
            _record = new SqlDataRecord(metaData.ToArray());
        }

        public string Name => _name;

        /// <summary>
        /// Fill the record for the next row and return true, or return false to end the sequence;
        /// the same record object is passed every time.
        /// </summary>
        protected abstract bool FillRecord(SqlDataRecord record);

        public IEnumerator<SqlDataRecord> GetEnumerator()
        {
            while (FillRecord(_record))
            {
                yield return _record;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
