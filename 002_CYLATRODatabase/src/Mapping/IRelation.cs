/*
 * Exposes a relation's name and the type it points to.
 */
using System;

namespace CYLATRO.Database.Mapping
{
    public interface IRelation
    {
        string Name { get; }
        Type Target { get; }
    }
}
