/*
 * Contract for writing state to a named-value target and reading it from a source, each call
 * taking flags.
 */
using JetBrains.Annotations;

namespace CYLATRO.Domain.Base.Serialization
{
    public interface ICylatroSerializable
    {
        void Serialize([NotNull] ISerializationDataTarget dataTarget, SerializationFlags flags);
        void Deserialize([NotNull] ISerializationDataSource dataSource, DeserializationFlags flags);
    }
}
