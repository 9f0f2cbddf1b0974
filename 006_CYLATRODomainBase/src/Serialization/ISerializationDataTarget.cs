/*
 * Write side of serialization: exposes its value names and accepts a possibly null value per name.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace CYLATRO.Domain.Base.Serialization
{
    public interface ISerializationDataTarget
    {
        [NotNull]
        IReadOnlyCollection<string> Names { get; }

        void SetValue([NotNull] string name, [CanBeNull] object value);
    }
}
