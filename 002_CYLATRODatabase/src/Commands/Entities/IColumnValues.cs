/*
 * An enumerable set of IDbValue entries that also carries a qualified table name.
 */
using System.Collections.Generic;

namespace CYLATRO.Database.Commands.Entities
{
    public interface IColumnValues: IEnumerable<IDbValue>
    {
        string QualifiedTableName { get; }
    }
}
