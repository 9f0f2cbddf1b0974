/*
 * Classifies an IPropertyInfo by its column kind and by its SQL data type. The four column-kind
 * checks each switch over the same five DatabaseColumnType values and throw
 * ArgumentOutOfRangeException for any other value, so a new enum member must be added to all four
 * switches. The two data-type checks instead return false for any unlisted SqlDbType.
 */
using System;
using System.Data;
using JetBrains.Annotations;

namespace CYLATRO.Domain.Base
{
    public static class PropertyInfoExtensions
    {
        /// <summary>
        /// True only for Identity, which is also one of the identification kinds below.
        /// </summary>
        public static bool IsIdentityColumn([NotNull] this IPropertyInfo member)
        {
            switch (member.ColumnType)
            {
                case DatabaseColumnType.Identity:
                    return true;
                case DatabaseColumnType.None:
                case DatabaseColumnType.Default:
                case DatabaseColumnType.PrimaryKey:
                case DatabaseColumnType.TpkColumn:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Every kind except None counts, so None alone marks a property without a column.
        /// </summary>
        public static bool IsDatabaseColumn([NotNull] this IPropertyInfo member)
        {
            switch (member.ColumnType)
            {
                case DatabaseColumnType.None:
                    return false;
                case DatabaseColumnType.Default:
                case DatabaseColumnType.PrimaryKey:
                case DatabaseColumnType.Identity:
                case DatabaseColumnType.TpkColumn:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// PrimaryKey, Identity and TpkColumn; with IsDataColumn this splits database columns into
        /// two disjoint groups.
        /// </summary>
        public static bool IsIdentificationColumn([NotNull] this IPropertyInfo member)
        {
            switch (member.ColumnType)
            {
                case DatabaseColumnType.None:
                case DatabaseColumnType.Default:
                    return false;
                case DatabaseColumnType.PrimaryKey:
                case DatabaseColumnType.Identity:
                case DatabaseColumnType.TpkColumn:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only Default, the one database column kind not used for identification.
        /// </summary>
        public static bool IsDataColumn([NotNull] this IPropertyInfo member)
        {
            switch (member.ColumnType)
            {
                case DatabaseColumnType.None:
                case DatabaseColumnType.PrimaryKey:
                case DatabaseColumnType.Identity:
                case DatabaseColumnType.TpkColumn:
                    return false;
                case DatabaseColumnType.Default:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Fixed and variable binary plus Image; any other SqlDbType, Timestamp included, returns
        /// false.
        /// </summary>
        public static bool IsBinaryType([NotNull] this IPropertyInfo member)
        {
            switch (member.ColumnDataType)
            {
                case SqlDbType.Binary:
                case SqlDbType.Image:
                case SqlDbType.VarBinary:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Fixed, variable and text types in single-byte and Unicode forms; Xml and all others
        /// return false.
        /// </summary>
        public static bool IsStringType([NotNull] this IPropertyInfo member)
        {
            switch (member.ColumnDataType)
            {
                case SqlDbType.Char:
                case SqlDbType.NChar:
                case SqlDbType.NText:
                case SqlDbType.NVarChar:
                case SqlDbType.Text:
                case SqlDbType.VarChar:
                    return true;
            }

            return false;
        }
    }
}
