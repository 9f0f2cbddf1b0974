/*
 * Builds the link between one property or field and its database column from the member's
 * attributes. It holds the result together with the relation the member sits under and its nesting
 * depth.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;
using System.Runtime.CompilerServices;

using CYLATRO.Database.Annotations;
using CYLATRO.Database.Conversion.Conversion;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Mapping
{
    [System.Diagnostics.DebuggerDisplay("ColumnMapping {Property.Name} <=> {Column?.ColumnName}")]
    public sealed class ColumnMapping
    {
        private ColumnMapping(IPropertyInfo property, ColumnInfo column, RelationMapping parentRelation, int nestingDepth)
        {
            Property = property;
            Column = column;
            NestingDepth = nestingDepth;
            ParentRelation = parentRelation;
        }

        /// <summary>
        /// Returns null for members without ColumnAttribute or marked NoColumn with mode Ignore, so
        /// callers treat null as not a column. NoColumnAttribute is read without inheritance, and
        /// the other attributes with it.
        /// </summary>
        public static ColumnMapping Create(Type parentType, IPropertyInfo propertyInfo, RelationMapping parentRelation, int nestingDepth)
        {
            var columnAttribute = propertyInfo.GetCustomAttribute<ColumnAttribute>(true);
            if (columnAttribute == null)
            {
                return null;
            }

            var noColumn = NoColumnModes.None;
            var noColAttrib = propertyInfo.GetCustomAttribute<NoColumnAttribute>(false);
            if (noColAttrib != null)
            {
                if (noColAttrib.Mode == NoColumnModes.Ignore)
                {
                    return null;
                }

                // Modes other than Ignore keep the mapping and are carried into ColumnInfo.
                noColumn = noColAttrib.Mode;
            }

            var keyAttribute = propertyInfo.GetCustomAttribute<System.ComponentModel.DataAnnotations.KeyAttribute>(true);
            var dbGeneratedAttribute = propertyInfo.GetCustomAttribute<DatabaseGeneratedAttribute>(true);
            var converterAttribute = propertyInfo.GetCustomAttribute<Database.Annotations.ConverterAttribute>(true);
            var maxLenAttribute = propertyInfo.GetCustomAttribute<System.ComponentModel.DataAnnotations.MaxLengthAttribute>(true);

            // A Key without DatabaseGenerated is a manually set key. With DatabaseGenerated, None
            // stays Manual, Identity maps to Identity and Computed maps to Tpk. Members without
            // Key get None.
            var keyOptions = KeyOptions.None;
            if (keyAttribute != null)
            {
                keyOptions = KeyOptions.Manual;

                if (dbGeneratedAttribute != null)
                {
                    switch (dbGeneratedAttribute.DatabaseGeneratedOption)
                    {
                        case DatabaseGeneratedOption.None:
                            keyOptions = KeyOptions.Manual;
                            break;
                        case DatabaseGeneratedOption.Identity:
                            keyOptions = KeyOptions.Identity;
                            break;
                        case DatabaseGeneratedOption.Computed:
                            keyOptions = KeyOptions.Tpk;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }

            // Nested columns are named with the parent relation's full name as prefix; for
            // example, relation Address and column City give Address.City. The SQL type comes from
            // the attribute's TypeName when set, otherwise from the property type, and a missing
            // MaxLength is stored as -1.
            return new ColumnMapping(
                propertyInfo,
                new ColumnInfo(
                    parentRelation == null
                        ? columnAttribute.Name
                        : $"{parentRelation.Relation.FullName}.{columnAttribute.Name}",
                    string.IsNullOrEmpty(columnAttribute.TypeName)
                        ? SqlDbTypeConvert.FromType(propertyInfo.PropertyType)
                        : SqlDbTypeConvert.FromName(columnAttribute.TypeName),
                    converterAttribute?.Type,
                    maxLenAttribute?.Length ?? -1,
                    keyOptions,
                    noColumn),
                parentRelation,
                nestingDepth);
        }

        /// <summary>
        /// Column is never null here, since Create always passes a new ColumnInfo.
        /// </summary>
        public override string ToString()
        {
            return "ColumnMapping Property " + Property.Name + " <=> Column" + Column.ColumnName;
        }

        public IPropertyInfo Property { get; }
        public IColumnInfo Column { get; }
        /// <summary>
        /// Is 0 for members of the mapped type itself and one more for each one-to-one relation
        /// level the member is reached through.
        /// </summary>
        public int NestingDepth { get; }
        public RelationMapping ParentRelation { get; }
    }
}
