/*
 * Marks a property as a filter column; QueryBuilder.GetColumnsOfWhereQueryFor emits its Name
 * prefixed with the table name.
 */
using System;

namespace CYLATRO.Database.QueryTools
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ColumnFilterAttribute : Attribute
    {
        public ColumnFilterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
