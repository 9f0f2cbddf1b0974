using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Annotations
{
    /// <summary>
    /// Relation attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [ExcludeFromCodeCoverage]
    public sealed class RelationAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="sourceColumn">Name of the source column which references the target</param>
        /// <param name="targetColumn">Target column name</param>
        /// <param name="isRequired">Is required</param>
        /// <param name="maxDepth">Max depth</param>
        public RelationAttribute(string name, string sourceColumn, string targetColumn, bool isRequired, int maxDepth)
        {
            // All values are stored unchecked; no range check on MaxDepth and no null check on the
            // column names.
            Name = name;
            SourceColumn = sourceColumn;
            TargetColumn = targetColumn;
            IsRequired = isRequired;
            MaxDepth = maxDepth;
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Source column which references the target
        /// </summary>
        public string SourceColumn { get; }

        /// <summary>
        /// Target column name
        /// </summary>
        public string TargetColumn { get; }

        /// <summary>
        /// Is required
        /// </summary>
        public bool IsRequired { get; }

        /// <summary>
        /// Max depth
        /// </summary>
        public int MaxDepth { get; }
    }
}
