/*
 * Describes one database column (its name, SQL type, converter type, maximum length, key options
 * and modes) and turns that description into the SqlMetaData used to build records. ColumnInfo is
 * immutable except for a cached bracketed name, and it sorts by ordinal comparison of the full
 * column name. ToSqlMetaData handles identity columns first, then picks a SqlMetaData constructor
 * by the column's SQL type.
 */
using System;

using Microsoft.SqlServer.Server;

using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Conversion;
using CYLATRO.Database.Mapping;

namespace CYLATRO.Database;

[ExcludeFromCodeCoverage]
[DebuggerDisplay("Column {ColumnName}")]
public sealed class ColumnInfo : IColumnInfo, IComparable<IColumnInfo>
{
    private string _escapedColumnName;

    public ColumnInfo(string columnName, SqlDbType sqlDbType, Type converter, int maxLength, KeyOptions keyOptions, NoColumnModes modes)
    {
        ColumnName = columnName;
        // Empty segments are dropped, so "dbo..Name" and "dbo.Name" both give a LastName of
        // "Name". An empty or all-dot name leaves no segments, and Last() then throws.
        string[] splittedNames = columnName.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
        LastName = splittedNames.Last();
        SqlDbType = sqlDbType;
        Converter = converter;
        MaxLength = maxLength;
        KeyOptions = keyOptions;
        NoColumnModes = modes;
    }

    public string ColumnName { get; }

    public string LastName { get; }

    public Type Converter { get; }

    public int MaxLength { get; }

    public KeyOptions KeyOptions { get; }

    public NoColumnModes NoColumnModes { get; }

    /// <summary>
    /// Built on first access and cached. The whole name is wrapped as one identifier, dots
    /// included: "dbo.Name" becomes "[dbo.Name]".
    /// </summary>
    public string EscapedColumnName => _escapedColumnName ?? (_escapedColumnName = "[" + ColumnName + "]");

    /// <summary>
    /// Any nonzero KeyOptions value counts as a key, not just one particular flag.
    /// </summary>
    public bool IsKeyColumn => KeyOptions != 0;

    public DbType DbType => CYLATRO.Database.Conversion.Conversion.DbTypeConvert.ConvertToDbType(SqlDbType);
    public SqlDbType SqlDbType { get; }

    public int CompareTo(IColumnInfo other)
    {
        // The comparison is ordinal and case-sensitive, so "ID" sorts before "Id".
        return String.Compare(ColumnName, other.ColumnName, StringComparison.Ordinal);
    }
}

public static class ColumnInfoExtensions
{
    public static SqlMetaData ToSqlMetaData(this IColumnInfo columnInfo)
    {
        SqlMetaData sqlMetaData;
        // Identity columns return before the type switch, so MaxLength is ignored for them. The
        // server supplies the value (useServerDefault true), and the column is not unique,
        // unsorted, with sort ordinal -1.
        if (columnInfo.KeyOptions == KeyOptions.Identity)
        {
            return new SqlMetaData(
                columnInfo.ColumnName,
                columnInfo.SqlDbType,
                true,
                false,
                SortOrder.Unspecified,
                -1
            );
        }
        switch (columnInfo.SqlDbType)
        {
            // These types take a length, so MaxLength is passed through unchanged.
            case SqlDbType.Binary:
            case SqlDbType.Char:
            case SqlDbType.Image:
            case SqlDbType.NChar:
            case SqlDbType.NText:
            case SqlDbType.NVarChar:
            case SqlDbType.Text:
            case SqlDbType.VarBinary:
            case SqlDbType.VarChar:
                sqlMetaData = new SqlMetaData(columnInfo.ColumnName, columnInfo.SqlDbType, columnInfo.MaxLength);
                break;
            // Decimal columns always get the shared default precision and scale, whatever the real
            // column declares.
            case SqlDbType.Decimal:
                sqlMetaData = new SqlMetaData(columnInfo.ColumnName, columnInfo.SqlDbType, Sql.ConstMetaDataDecimalColumnDefaultPrecision, Sql.ConstMetaDataDecimalColumnDefaultScale);
                break;
            default:
                sqlMetaData = new SqlMetaData(columnInfo.ColumnName, columnInfo.SqlDbType);
                break;
        }
        return sqlMetaData;
    }
}
