/*
 * Captures one member marked with RelationAttribute, copying the attribute's name, source and
 * target columns, required flag and depth limit when it is constructed.
 */
using System;
using System.Reflection;
using CYLATRO.Database.Annotations;

namespace CYLATRO.Database.Mapping
{
    internal struct Relation
    {
        public Relation(MemberInfo member, RelationAttribute attribute)
        {
            Member = member;
            // Takes the property or field type, so any other member kind leaves TargetType null.
            TargetType = (member as PropertyInfo)?.PropertyType ?? (member as FieldInfo)?.FieldType;
            Name = attribute.Name;
            SourceColumn = attribute.SourceColumn;
            TargetColumn = attribute.TargetColumn;
            IsRequired = attribute.IsRequired;
            MaxDepth = attribute.MaxDepth;
        }

        public string TargetColumn { get; }
        public string SourceColumn { get; }
        public int MaxDepth { get; }
        public bool IsRequired { get; }
        public MemberInfo Member { get; }
        public Type TargetType { get; }
        public string Name { get; }
    }
}
