using System.Reflection;
using System.Runtime.CompilerServices;

namespace CYLATRO.Database.Entities
{
    /// <summary>
    /// The accessor forms older generated entities call: reading through a field reference or with the property's
    /// <see cref="PropertyInfo"/>, and writing a scalar through an out field.
    /// </summary>
    public abstract partial class EntityBase
    {
        protected T Get<T>(ref T value, [CallerMemberName] string propertyName = null)
        {
            return Get(value, propertyName);
        }

        protected T Get<T>(T value, PropertyInfo property)
        {
            return Get(value, property?.Name);
        }

        /// <summary>
        /// Writes the value and raises the change events (which mark the property dirty) like Set, but without
        /// comparing: the out field gives no old value to compare with.
        /// </summary>
        protected void SetScalar<T>(out T value, T newvalue, [CallerMemberName] string propertyName = null)
        {
            if (SkipHooks)
            {
                value = newvalue;
                return;
            }

            OnPropertyChanging(propertyName);
            value = newvalue;
            OnPropertyChanged(propertyName);
        }
    }
}
