/*
 * Describes a relation as a column. The name, depth limit, source and target columns and required
 * flag come from the constructor, while converter, length, key options and SQL type are fixed
 * values. Instances sort against other column infos by ordinal name.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using CYLATRO.Database.Conversion.Conversion;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Mapping;

namespace CYLATRO.Database
{
    [ExcludeFromCodeCoverage]
    [DebuggerDisplay("RelationInfo {ColumnName}")]
    public sealed class RelationInfo : IColumnInfo, IComparable<IColumnInfo>
    {
        private string _escapedColumnName;

        public RelationInfo(
            [NotNull] string relationName,
            int maxDepth,
            string sourceColumn,
            string targetColumn,
            bool isRequired)
        {
            ColumnName = relationName;
            MaxDepth = maxDepth;
            SourceColumn = sourceColumn;
            TargetColumn = targetColumn;
            IsRequired = isRequired;
        }

        [NotNull]
        public string ColumnName { get; }

        /// <summary>
        /// Keeps the text after the last dot, so "Order.Customer" gives "Customer", and a name
        /// without dots comes back whole.
        /// </summary>
        public string LastName => ColumnName.Split('.').Last();

        public int MaxDepth { get; }
        public string SourceColumn { get; }
        public string TargetColumn { get; }
        public bool IsRequired { get; }

        [CanBeNull]
        public Type Converter => null;

        public int MaxLength => 0;
        public KeyOptions KeyOptions => KeyOptions.None;
        public NoColumnModes NoColumnModes => NoColumnModes.Ignore;

        [NotNull]
        public string EscapedColumnName => _escapedColumnName ?? (_escapedColumnName = "[" + ColumnName + "]");

        /// <summary>
        /// KeyOptions is fixed at None, so this is always false.
        /// </summary>
        public bool IsKeyColumn => KeyOptions != KeyOptions.None;

        public DbType DbType => DbTypeConvert.ConvertToDbType(SqlDbType);
        public SqlDbType SqlDbType => SqlDbType.VarChar;

        public int CompareTo(IColumnInfo other)
        {
            // The ordinal comparison is case-sensitive, and a null other throws.
            return string.Compare(ColumnName, other.ColumnName, StringComparison.Ordinal);
        }
    }
}
