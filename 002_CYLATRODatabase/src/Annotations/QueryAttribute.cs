using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Annotations
{
    /// <summary>
    /// Query attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [ExcludeFromCodeCoverage]
    public sealed class QueryAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="query">Query</param>
        public QueryAttribute(string query)
        {
            // Stored as given; no null or empty check.
            Query = query;
        }

        /// <summary>
        /// Query
        /// </summary>
        public string Query { get; }
    }
}
