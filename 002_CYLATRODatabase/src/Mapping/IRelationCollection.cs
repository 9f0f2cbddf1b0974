/*
 * Supplies the relations found for a mapped type as Relation values.
 */
using System.Collections.Generic;

namespace CYLATRO.Database.Mapping
{
    internal interface IRelationCollection
    {
        IEnumerable<Relation> GetRelations();
    }
}
