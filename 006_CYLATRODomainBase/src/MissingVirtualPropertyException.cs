/*
 * Records a property name and the type it was expected on; the message uses the short type name,
 * e.g. "Missing virtual property Amount in Type Order".
 */
using System;
using JetBrains.Annotations;

namespace CYLATRO.Domain.Base
{
    public class MissingVirtualPropertyException : Exception
    {
        [NotNull]
        public string PropertyName => _propertyName;

        [NotNull]
        public Type BaseType => _baseType;

        private readonly Type _baseType;
        private readonly string _propertyName;

        public MissingVirtualPropertyException([NotNull] string propertyName, [NotNull] Type baseType) : base($"Missing virtual property {propertyName} in Type {baseType.Name}")
        {
            _propertyName = propertyName;
            _baseType = baseType;
        }
    }
}
