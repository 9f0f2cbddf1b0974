/*
 * Holds a primary-key constraint's name and its column names. The params overload passes the array
 * itself as the collection, so no copy is made.
 */
using System.Collections.Generic;

namespace CYLATRO.Database.Structure
{
    public class PrimaryKeyConstraint : IConstraint
    {
        public string Name { get; }
        public IReadOnlyCollection<string> ColumnNames { get; }

        public PrimaryKeyConstraint(string name, IReadOnlyCollection<string> columnNames)
        {
            Name = name;
            ColumnNames = columnNames;
        }

        public PrimaryKeyConstraint(string name, params string[] columnNames)
            : this(name, (IReadOnlyCollection<string>)columnNames)
        {
        }
    }
}
