using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Annotations
{
    /// <summary>
    /// Database attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [ExcludeFromCodeCoverage]
    public sealed class DatabaseAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="database">Database mapping</param>
        public DatabaseAttribute(string database)
        {
            // Stored as given; no null or empty check.
            Database = database;
        }

        /// <summary>
        /// Database name
        /// </summary>
        public string Database { get; }
    }
}
