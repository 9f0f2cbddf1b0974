using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Annotations
{
    /// <summary>
    /// No column attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [ExcludeFromCodeCoverage]
    public sealed class NoColumnAttribute : Attribute
    {
        /// <summary>
        /// How to handle the field/property
        /// </summary>
        public NoColumnModes Mode { get; } = NoColumnModes.Ignore;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        public NoColumnAttribute()
        {
        }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="mode">Mode</param>
        public NoColumnAttribute(NoColumnModes mode)
        {
            Mode = mode;
        }
    }
}
