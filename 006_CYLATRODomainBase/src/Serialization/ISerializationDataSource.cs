/*
 * Read side of serialization: exposes the available value names and returns a non-null value per
 * name.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace CYLATRO.Domain.Base.Serialization
{
    public interface ISerializationDataSource
    {
        [NotNull]
        IReadOnlyCollection<string> Names { get; }

        [NotNull]
        object GetValue([NotNull] string name);
    }
}
