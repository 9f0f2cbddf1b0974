/*
 * Read-only column metadata that combines naming, database type, length, key and
 * read/write-exclusion data. It also implements IComparable<IColumnInfo>, so a list of columns can
 * be ordered with List.Sort.
 */
using System;
using System.Data;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Mapping;

namespace CYLATRO.Database
{
    public interface IColumnInfo : IComparable<IColumnInfo>
    {
        string LastName { get; }
        string ColumnName { get; }
        string EscapedColumnName { get; }
        Type Converter { get; }
        int MaxLength { get; }
        KeyOptions KeyOptions { get; }
        bool IsKeyColumn { get; }
        DbType DbType { get; }
        SqlDbType SqlDbType { get; }
        NoColumnModes NoColumnModes { get; }
    }
}
