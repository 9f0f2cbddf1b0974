/*
 * Thrown when deserialization has to write a property that has no setter.
 */
using System;

namespace CYLATRO.Domain.Base.Serialization
{
    using cylatroTools.Serialization.Data;

    public sealed class MissingPropertySetterException : Exception
    {
        public MissingPropertySetterException(string message)
            : base(message)
        {
        }
    }
}
