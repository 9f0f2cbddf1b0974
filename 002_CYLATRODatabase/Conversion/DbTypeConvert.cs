/*
 * Maps a SqlDbType to the provider-neutral DbType with one switch. Several SQL types collapse onto
 * one DbType, e.g. Money and SmallMoney both become Currency, so the mapping cannot be reversed
 * without loss.
 */
using System;
using System.Data;

namespace CYLATRO.Database.Conversion.Conversion
{
    /// <summary>
    /// The provider-neutral <see cref="DbType"/> of a SQL Server column type.
    /// </summary>
    public static class DbTypeConvert
    {
        public static DbType ConvertToDbType(SqlDbType sqlDbType)
        {
            switch (sqlDbType)
            {
                case SqlDbType.BigInt: return DbType.Int64;
                // Timestamp is a binary row version, so it maps to Binary together with the other
                // byte types.
                case SqlDbType.Binary:
                case SqlDbType.Image:
                case SqlDbType.Timestamp:
                case SqlDbType.VarBinary: return DbType.Binary;
                case SqlDbType.Bit: return DbType.Boolean;
                // Char, VarChar and Text are the non-Unicode types and map to the Ansi variants;
                // NChar, NVarChar and NText map to the Unicode string types.
                case SqlDbType.Char: return DbType.AnsiStringFixedLength;
                case SqlDbType.Date: return DbType.Date;
                // SmallDateTime has no DbType of its own and is widened to DateTime.
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime: return DbType.DateTime;
                case SqlDbType.DateTime2: return DbType.DateTime2;
                case SqlDbType.DateTimeOffset: return DbType.DateTimeOffset;
                case SqlDbType.Decimal: return DbType.Decimal;
                case SqlDbType.Float: return DbType.Double;
                case SqlDbType.Int: return DbType.Int32;
                case SqlDbType.Money:
                case SqlDbType.SmallMoney: return DbType.Currency;
                case SqlDbType.NChar: return DbType.StringFixedLength;
                case SqlDbType.NText:
                case SqlDbType.NVarChar: return DbType.String;
                case SqlDbType.Real: return DbType.Single;
                case SqlDbType.SmallInt: return DbType.Int16;
                case SqlDbType.Text:
                case SqlDbType.VarChar: return DbType.AnsiString;
                case SqlDbType.Time: return DbType.Time;
                case SqlDbType.TinyInt: return DbType.Byte;
                case SqlDbType.UniqueIdentifier: return DbType.Guid;
                case SqlDbType.Xml: return DbType.Xml;
                // Udt, Structured and Variant have no specific DbType and fall back to Object.
                case SqlDbType.Udt:
                case SqlDbType.Structured:
                case SqlDbType.Variant: return DbType.Object;
                // Any value not listed above throws ArgumentOutOfRangeException instead of
                // guessing.
                default: throw new ArgumentOutOfRangeException(nameof(sqlDbType), sqlDbType, null);
            }
        }
    }
}
