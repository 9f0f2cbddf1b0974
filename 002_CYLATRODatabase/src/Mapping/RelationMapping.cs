/*
 * Turns a member marked with RelationAttribute into a relation mapping, choosing one-to-one or
 * one-to-many from the member's type. It records the parent relation and nesting depth so that
 * nested relations get dotted full names.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using CYLATRO.Database.Annotations;
using CYLATRO.Domain.Base;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Database.Mapping
{
    [System.Diagnostics.DebuggerDisplay("RelationMapping {Property.Name} <=> {Relation?.FullName}")]
    public sealed class RelationMapping
    {
        private RelationMapping(
            IPropertyInfo property,
            IRelationInfo relation,
            RelationMapping parentRelation,
            int nestingDepth)
        {
            Property = property;
            Relation = relation;
            NestingDepth = nestingDepth;
            ParentRelation = parentRelation;
        }

        public static RelationMapping Create(
            System.Type parentType,
            IPropertyInfo propertyInfo,
            RelationMapping parentRelation,
            int nestingDepth)
        {
            // Members without RelationAttribute return null, which callers read as no relation.
            var relationAttribute = propertyInfo.GetCustomAttribute<RelationAttribute>(true);
            if (relationAttribute == null)
            {
                return null;
            }

            // The member type itself is checked along with its interfaces, because GetInterfaces
            // on an interface type such as IList<Order> does not list that type itself. Any
            // IList<T> match, such as List<Order> or Order[], makes the relation one-to-many with
            // T as the target type.
            var types = new[] { propertyInfo.PropertyType }.Concat(propertyInfo.PropertyType.GetInterfaces());
            var colType = types.FirstOrDefault(
                t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>));

            // Nested relations are prefixed with the parent's full name; for example, Customer
            // under Order becomes Order.Customer.
            var fullName = parentRelation == null
                ? relationAttribute.Name
                : $"{parentRelation.Relation.FullName}.{relationAttribute.Name}";

            // When no IList<T> is found, the relation is one-to-one, with the member type itself
            // as the target.
            if (colType == null)
            {
                return new RelationMapping(
                    propertyInfo,
                    new OneToOneRelationInfo(
                        fullName,
                        parentType,
                        relationAttribute.SourceColumn,
                        propertyInfo.PropertyType,
                        relationAttribute.TargetColumn,
                        relationAttribute.IsRequired,
                        relationAttribute.MaxDepth),
                    parentRelation,
                    nestingDepth);
            }

            return new RelationMapping(
                propertyInfo,
                new OneToManyRelationInfo(
                    fullName,
                    parentType,
                    relationAttribute.SourceColumn,
                    colType.GetGenericArguments()[0],
                    relationAttribute.TargetColumn,
                    relationAttribute.IsRequired,
                    relationAttribute.MaxDepth),
                parentRelation,
                nestingDepth);
        }

        /// <summary>
        /// Uses the same "ColumnMapping Property" wording as ColumnMapping.ToString.
        /// </summary>
        public override string ToString()
        {
            return "ColumnMapping Property " + Property.Name + " <=> Relation" + Relation.FullName;
        }

        public IPropertyInfo Property { get; }
        public IRelationInfo Relation { get; }
        public int NestingDepth { get; }
        public RelationMapping ParentRelation { get; }
    }
}
