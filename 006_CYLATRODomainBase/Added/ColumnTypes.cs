/*
 * Both methods work from the property alone and reflect on each call, with no caching. The true
 * argument makes inherited attributes count as well.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;

namespace CYLATRO.Domain.Base
{
    /// <summary>
    /// Column metadata of an <see cref="IPropertyInfo"/>: the kind of column from its
    /// <see cref="DatabaseColumnAttribute"/> (None without one) and the SQL type from the
    /// <see cref="ColumnAttribute.TypeName"/> or, without one, from the property's type.
    /// </summary>
    internal static class ColumnTypes
    {
        public static DatabaseColumnType ColumnTypeOf(IPropertyInfo property)
        {
            return property.GetCustomAttribute<DatabaseColumnAttribute>(true)?.ColumnType ?? DatabaseColumnType.None;
        }

        public static SqlDbType DataTypeOf(IPropertyInfo property)
        {
            var typeName = property.GetCustomAttribute<ColumnAttribute>(true)?.TypeName;
            // Only the part before '(' is parsed, ignoring case: "nvarchar(50)" becomes "nvarchar"
            // and then SqlDbType.NVarChar. A name that is no SqlDbType member, such as "numeric",
            // falls through to the mapping by CLR type.
            if (!string.IsNullOrEmpty(typeName)
                && Enum.TryParse<SqlDbType>(typeName.Split('(')[0].Trim(), true, out var named))
                return named;

            // Nullable is unwrapped and an enum is replaced by its underlying integer type, so
            // int? gives Int and an enum backed by byte gives TinyInt.
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (type.IsEnum)
                type = Enum.GetUnderlyingType(type);

            // byte[], Guid, DateTimeOffset and TimeSpan have TypeCode.Object and are matched only
            // by the guards. Other unlisted types, such as SByte, UInt32 or class types, end in
            // Variant.
            return Type.GetTypeCode(type) switch
            {
                TypeCode.String => SqlDbType.NVarChar,
                TypeCode.Char => SqlDbType.NChar,
                TypeCode.Boolean => SqlDbType.Bit,
                TypeCode.Byte => SqlDbType.TinyInt,
                TypeCode.Int16 => SqlDbType.SmallInt,
                TypeCode.Int32 => SqlDbType.Int,
                TypeCode.Int64 => SqlDbType.BigInt,
                TypeCode.Single => SqlDbType.Real,
                TypeCode.Double => SqlDbType.Float,
                TypeCode.Decimal => SqlDbType.Decimal,
                TypeCode.DateTime => SqlDbType.DateTime,
                _ when type == typeof(byte[]) => SqlDbType.VarBinary,
                _ when type == typeof(Guid) => SqlDbType.UniqueIdentifier,
                _ when type == typeof(DateTimeOffset) => SqlDbType.DateTimeOffset,
                _ when type == typeof(TimeSpan) => SqlDbType.Time,
                _ => SqlDbType.Variant,
            };
        }
    }
}
