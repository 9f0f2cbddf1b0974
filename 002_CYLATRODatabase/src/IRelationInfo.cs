/*
 * Read-only description of a relation between a parent Type and a child Type, with a
 * RelationColumns array, two names, a required flag and a MaxDepth.
 */
using System;

namespace CYLATRO.Database
{
    public interface IRelationInfo
    {
        RelationColumns[] Columns { get; }
        string FullName { get; }
        string Name { get; }
        bool IsRequired { get; }
        Type ChildType { get; }
        Type ParentType { get; }
        int MaxDepth { get; }
    }
}
