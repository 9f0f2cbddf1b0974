/*
 * A named constraint with a read-only collection of column names.
 */
using System.Collections.Generic;

namespace CYLATRO.Database.Structure
{
    public interface IConstraint
    {
        string Name { get; }
        IReadOnlyCollection<string> ColumnNames { get; }
    }
}
