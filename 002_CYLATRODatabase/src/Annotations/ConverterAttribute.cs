using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Annotations
{
    /// <summary>
    /// Converter attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [ExcludeFromCodeCoverage]
    public class ConverterAttribute : Attribute
    {
        /// <summary>
        /// Type
        /// </summary>
        private readonly Type _type;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="type">Type</param>
        public ConverterAttribute(Type type)
        {
            // Only stores the type; nothing here checks it.
            _type = type;
        }

        /// <summary>
        /// Type
        /// </summary>
        public Type Type => _type;
    }
}
