using System;

namespace cylatroTools.Attributes
{
    /// <summary>
    /// Marks in which views (<see cref="VisibleAttributeModes"/>) a property is shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class VisibleAttribute : Attribute
    {
        public VisibleAttribute(VisibleAttributeModes modes)
        {
            Modes = modes;
        }

        public VisibleAttributeModes Modes { get; }
    }
}
