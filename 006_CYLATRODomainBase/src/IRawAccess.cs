/*
 * Gets and sets property values by name, typed by the caller.
 */
using JetBrains.Annotations;

namespace CYLATRO.Domain.Base
{
    public interface IRawAccess
    {
        T GetValue<T>([NotNull] string propertyName);

        void SetValue<T>([NotNull] string propertyName, T value);
    }
}
