/*
 * Finds the SqlDbType of a column in one of two ways. FromType takes a CLR type, unwraps Nullable
 * and enums, and looks it up in Types. FromName takes a T-SQL name, checks the aliases in Names,
 * and otherwise uses the SqlDbType member with the same name. FromType never fails for a non-null
 * type, while FromName throws on names it cannot match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.SqlServer.Server;

namespace CYLATRO.Database.Conversion.Conversion
{
    /// <summary>
    /// The SQL Server column type of a .NET type or of a type name as written in [Column(TypeName = ...)].
    /// </summary>
    public static class SqlDbTypeConvert
    {
        /// <summary>
        /// Unsigned types map to the next wider signed SQL type so every value fits; e.g. uint
        /// reaches 4294967295 and needs BigInt, and ulong needs Decimal.
        /// </summary>
        private static readonly Dictionary<Type, SqlDbType> Types = new Dictionary<Type, SqlDbType>
        {
            [typeof(bool)] = SqlDbType.Bit,
            [typeof(byte)] = SqlDbType.TinyInt,
            [typeof(sbyte)] = SqlDbType.SmallInt,
            [typeof(short)] = SqlDbType.SmallInt,
            [typeof(ushort)] = SqlDbType.Int,
            [typeof(int)] = SqlDbType.Int,
            [typeof(uint)] = SqlDbType.BigInt,
            [typeof(long)] = SqlDbType.BigInt,
            [typeof(ulong)] = SqlDbType.Decimal,
            [typeof(decimal)] = SqlDbType.Decimal,
            [typeof(double)] = SqlDbType.Float,
            [typeof(float)] = SqlDbType.Real,
            [typeof(string)] = SqlDbType.NVarChar,
            [typeof(char)] = SqlDbType.NChar,
            [typeof(char[])] = SqlDbType.NVarChar,
            [typeof(DateTime)] = SqlDbType.DateTime,
            [typeof(DateTimeOffset)] = SqlDbType.DateTimeOffset,
            [typeof(TimeSpan)] = SqlDbType.Time,
            [typeof(Guid)] = SqlDbType.UniqueIdentifier,
            [typeof(byte[])] = SqlDbType.VarBinary,
            [typeof(DataTable)] = SqlDbType.Structured,
        };

        /// <summary>
        /// T-SQL names whose spelling differs from the SqlDbType member; the comparer makes the
        /// lookup case-insensitive, like Enum.TryParse below.
        /// </summary>
        private static readonly Dictionary<string, SqlDbType> Names = new Dictionary<string, SqlDbType>(StringComparer.OrdinalIgnoreCase)
        {
            ["numeric"] = SqlDbType.Decimal,
            ["sql_variant"] = SqlDbType.Variant,
            ["rowversion"] = SqlDbType.Timestamp,
        };

        /// <summary>
        /// Nullable and enum types map like their underlying type; a type not listed (e.g. object) becomes sql_variant.
        /// </summary>
        public static SqlDbType FromType(Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));

            // Nullable is unwrapped first, so int? is looked up as int. An enum is then replaced
            // by its underlying integer type, so a byte-based enum becomes TinyInt.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum) type = Enum.GetUnderlyingType(type);

            if (Types.TryGetValue(type, out var sqlDbType)) return sqlDbType;
            // Table-valued parameter forms that are not in the dictionary are matched by
            // assignability.
            if (typeof(IEnumerable<SqlDataRecord>).IsAssignableFrom(type) || typeof(IUserDefinedTableType).IsAssignableFrom(type))
                return SqlDbType.Structured;

            return SqlDbType.Variant;
        }

        /// <summary>
        /// A T-SQL type name such as "nvarchar", "decimal(25,13)" or "datetime2"; an unknown name throws.
        /// </summary>
        public static SqlDbType FromName(string typeName)
        {
            if (string.IsNullOrWhiteSpace(typeName)) throw new ArgumentException("Kein Typname angegeben", nameof(typeName));

            var name = typeName.Trim().Trim('[', ']');
            // Strips a size or precision: "decimal(25,13)" becomes "decimal". The earlier Trim
            // removes brackets around the whole name, so "[int]" becomes "int".
            var bracket = name.IndexOf('(');
            if (bracket >= 0) name = name.Substring(0, bracket).Trim();

            if (Names.TryGetValue(name, out var sqlDbType)) return sqlDbType;
            // Enum.TryParse also accepts numeric strings such as "8". A name that parses as an int
            // is therefore rejected and reaches the exception.
            if (Enum.TryParse(name, true, out sqlDbType) && !int.TryParse(name, out _)) return sqlDbType;

            throw new ArgumentException($"Unbekannter SQL-Typ '{typeName}'", nameof(typeName));
        }
    }
}
