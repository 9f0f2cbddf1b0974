/*
 * Copies an object to and from a positional object array through a fixed list of value accessors,
 * where array slot i belongs to accessor i. A null accessor marks a slot that is skipped when
 * writing and left null when reading.
 */
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Domain.Base.Serialization
{
    using cylatroTools.Reflection;

    public class SerializationHandlerAccessorsBase : SerializationHandlerBase
    {
        private readonly IValueAccessor[] _accessors;

        protected SerializationHandlerAccessorsBase(IEnumerable<IValueAccessor> accessors)
        {
            _accessors = accessors.ToArray();
        }

        public override int Count => _accessors.Length;

        protected override void DeserializeInternal<T>(T @object, object[] values)
        {
            // Loops by values.Length, so values must not be longer than the accessor list.
            for (var i = 0; i < values.Length; i++)
            {
                if (_accessors[i] == null)
                    continue;
                // Checked per slot while writing, so values in earlier slots are already written
                // when this exception is thrown.
                if (!_accessors[i]
                    .CanWrite)
                    throw new MissingPropertySetterException("Die Klasse vom Typ " + typeof(T).FullName + " hat mind. für eine Eigenschaft keinen Setter auf den Zugriff benötigt wird.");
                _accessors[i]
                    .Write(@object, values[i]);
            }
        }

        protected override void SerializeInternal<T>(T @object, object[] values)
        {
            // The caller supplies values, which needs at least Count slots.
            for (var i = 0; i < _accessors.Length; i++)
                values[i] = _accessors[i]?
                    .Read(@object);
        }
    }
}
