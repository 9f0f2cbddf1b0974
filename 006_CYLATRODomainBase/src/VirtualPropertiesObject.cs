/*
 * Lets a change-tracked object hold named values beyond its compiled properties, in two stores:
 * fixed properties, whose name list is set once with a matching value array, and a dictionary of
 * free virtual properties created on demand. Every accessor looks in the fixed names first and
 * then in the dictionary. Writes go through the base Set helper unless SkipHooks is on, in which
 * case values are stored directly. VirtualPropertyInfo presents each name as an IPropertyInfo, so
 * property lookup, dirty tracking and dynamic member access treat virtual values like real
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Linq;
using System.Threading;

namespace CYLATRO.Domain.Base
{
    public class VirtualPropertiesObject : ChangeTrackingObject, IVirtualPropertiesObject
    {
        /// <summary>
        /// PublicationOnly means racing first writers all receive the same published dictionary, so
        /// they lock on one shared instance.
        /// </summary>
        private readonly Lazy<Dictionary<string, object>> _virtualPropertiesLazy = new Lazy<Dictionary<string, object>>(() => new Dictionary<string, object>(), LazyThreadSafetyMode.PublicationOnly);
        /// <summary>
        /// Null until the first SetValue; every reader treats null as no virtual values.
        /// </summary>
        private Dictionary<string, object> _virtualProperties;

        /// <summary>
        /// Assigned once; index i of the names matches index i of _fixedPropertyValues.
        /// </summary>
        private string[] _fixedPropertyNames;
        private object[] _fixedPropertyValues;

        /// <summary>
        /// Passed to Set as the old value of a name not yet stored, so it differs from any stored
        /// value, including null.
        /// </summary>
        private static readonly object myDummyObject = new object();
        void IVirtualPropertiesObject.SetFixedProperties(string[] names)
        {
            // Later calls are ignored, so the first name list and its values are kept across
            // repeated deserializations.
            if (_fixedPropertyNames != null)
                return;

            _fixedPropertyNames = names;
            // Every fixed value starts as null.
            _fixedPropertyValues = new object[_fixedPropertyNames.Length];
        }

        bool IVirtualPropertiesObject.TryGetValue(string propertyName, out object value)
        {
            if (_fixedPropertyNames != null)
            {
                // Array.IndexOf compares strings ordinally; -1 means the name is not fixed.
                var fixedPropertyIndex = Array.IndexOf(_fixedPropertyNames, propertyName);
                if (fixedPropertyIndex > -1)
                {
                    // A fixed name always counts as found, even if no value was ever assigned to
                    // it.
                    value = Get(_fixedPropertyValues[fixedPropertyIndex], propertyName);
                    return true;
                }
            }

            value = null;
            if (_virtualProperties == null)
                return false;
            // Locking the dictionary itself serialises access with writers that take the same
            // lock.
            lock (_virtualProperties)
            {
                if (!_virtualProperties.TryGetValue(propertyName, out value))
                    return false;
            }

            value = Get(value, propertyName);
            return true;
        }

        /// <summary>
        /// Throws MissingMemberException, naming the type, when the name is in neither store.
        /// </summary>
        object IVirtualPropertiesObject.GetValue(string propertyName)
        {
            if (!((IVirtualPropertiesObject) this).TryGetValue(propertyName, out var value))
                throw new MissingMemberException(GetType().Name, propertyName);
            return value;
        }

        /// <summary>
        /// Only updates names that already exist; unlike SetValue it never adds a dictionary entry,
        /// and returns false instead.
        /// </summary>
        bool IVirtualPropertiesObject.TrySetValue(string propertyName, object value)
        {
            if (_fixedPropertyNames != null)
            {
                var fixedPropertyIndex = Array.IndexOf(_fixedPropertyNames, propertyName);
                if (fixedPropertyIndex > -1)
                {
                    // With SkipHooks the value is stored directly, bypassing Set.
                    if (SkipHooks)
                    {
                        _fixedPropertyValues[fixedPropertyIndex] = value;
                    }
                    else
                    {
                        var oldFixedPropertyValues = _fixedPropertyValues[fixedPropertyIndex];
                        // Set gets a callback that stores into the fixed slot, along with the old
                        // value, the new value and the name.
                        Set(newValue => _fixedPropertyValues[fixedPropertyIndex] = newValue,
                            oldFixedPropertyValues, value, propertyName);
                    }

                    return true;
                }
            }

            if (_virtualProperties == null)
                return false;

            if (SkipHooks)
            {
                if (!_virtualProperties.TryGetValue(propertyName, out _))
                    return false;
                _virtualProperties[propertyName] = value;
            }
            else
            {
                lock (_virtualProperties)
                {
                    if (!_virtualProperties.TryGetValue(propertyName, out var tmp))
                        return false;
                    Set(newValue => _virtualProperties[propertyName] = newValue, tmp, value, propertyName);
                }
            }

            return true;
        }

        /// <summary>
        /// Adds the name to the dictionary when needed, so unlike TrySetValue it always stores the
        /// value.
        /// </summary>
        void IVirtualPropertiesObject.SetValue(string propertyName, object value)
        {
            if (_fixedPropertyNames != null)
            {
                var fixedPropertyIndex = Array.IndexOf(_fixedPropertyNames, propertyName);
                if (fixedPropertyIndex > -1)
                {
                    if (SkipHooks)
                    {
                        _fixedPropertyValues[fixedPropertyIndex] = value;
                    }
                    else
                    {
                        var oldFixedPropertyValues = _fixedPropertyValues[fixedPropertyIndex];
                        Set(newValue => _fixedPropertyValues[fixedPropertyIndex] = newValue,
                            oldFixedPropertyValues, value, propertyName);
                    }

                    return;
                }
            }

            if (SkipHooks)
            {
                // With SkipHooks a plain dictionary is created instead of taking the lazy one's
                // value.
                _virtualProperties ??= new Dictionary<string, object>();
                _virtualProperties[propertyName] = value;
                return;
            }

            // Later calls reuse whichever dictionary is assigned here.
            _virtualProperties ??= _virtualPropertiesLazy.Value;
            lock (_virtualProperties)
            {
                if (!_virtualProperties.TryGetValue(propertyName, out var old))
                    old = myDummyObject;
                Set(newValue => _virtualProperties[propertyName] = newValue, old, value, propertyName);
            }
        }

        /// <summary>
        /// Resets a fixed slot and removes any dictionary entry of that name, without going through
        /// Set.
        /// </summary>
        void IVirtualPropertiesObject.DeleteValue(string propertyName)
        {
            if (_fixedPropertyNames != null)
            {
                var fixedPropertyIndex = Array.IndexOf(_fixedPropertyNames, propertyName);
                if (fixedPropertyIndex > -1)
                {
                    // Fixed names stay in place; only their value is reset to default.
                    _fixedPropertyValues[fixedPropertyIndex] = default;
                }
            }

            if (SkipHooks)
            {
                _virtualProperties?.Remove(propertyName);
                return;
            }

            if (_virtualProperties == null)
                return;
            lock (_virtualProperties)
                _virtualProperties.Remove(propertyName);
        }

        /// <summary>
        /// Like TrySetValue, but throws MissingMemberException when the name is in neither store.
        /// </summary>
        void IVirtualPropertiesObject.UpdateValue(string propertyName, object value)
        {
            if (!((IVirtualPropertiesObject) this).TrySetValue(propertyName, value))
                throw new MissingMemberException(GetType().Name, propertyName);
        }

        /// <summary>
        /// Returns a new list: fixed names first, then the dictionary keys read under the lock.
        /// </summary>
        IEnumerable<IPropertyInfo> IVirtualPropertiesObject.GetProperties()
        {
            var result = new List<IPropertyInfo>();
            if (_fixedPropertyNames != null)
            {
                result.AddRange(_fixedPropertyNames.Select(propertyName => new VirtualPropertyInfo(propertyName, this)));
            }

            if (_virtualProperties != null)
            {
                lock (_virtualProperties)
                {
                    result.AddRange(_virtualProperties.Keys.Select(propertyName =>
                        new VirtualPropertyInfo(propertyName, this)));
                }
            }

            return result;
        }

        /// <summary>
        /// A name without a real property resolves to the virtual one, so changes to virtual
        /// properties count as dirty properties.
        /// </summary>
        protected override IPropertyInfo ReflectableObjectGetProperty(string propertyName)
        {
            return base.ReflectableObjectGetProperty(propertyName) ?? ((IVirtualPropertiesObject) this).GetProperty(propertyName);
        }

        /// <summary>
        /// A new VirtualPropertyInfo is made on each call; these compare equal by name.
        /// </summary>
        IPropertyInfo IVirtualPropertiesObject.GetProperty(string propertyName)
        {
            if (_fixedPropertyNames != null)
            {
                if (Array.IndexOf(_fixedPropertyNames, propertyName) > -1)
                {
                    return new VirtualPropertyInfo(propertyName, this);
                }
            }

            if (_virtualProperties == null)
                return null;
            lock (_virtualProperties)
            {
                if (_virtualProperties.ContainsKey(propertyName))
                    return new VirtualPropertyInfo(propertyName, this);
            }

            return null;
        }

        /// <summary>
        /// Real members are tried first through the base; otherwise the virtual stores are
        /// searched.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            if (base.TryGetMember(binder, out result))
                return true;
            return ((IVirtualPropertiesObject) this).TryGetValue(binder.Name, out result);
        }

        /// <summary>
        /// An unknown name becomes a new virtual property, so a dynamic assignment always reports
        /// success.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            if (base.TrySetMember(binder, value))
                return true;
            ((IVirtualPropertiesObject) this).SetValue(binder.Name, value);
            return true;
        }
    }

    /// <summary>
    /// Describes one virtual property as an IPropertyInfo; GetValue and SetValue act on the object
    /// they are given, while PropertyType reads from the item passed in at construction.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerDisplay("VirtualProperty {Name}")]
    internal sealed class VirtualPropertyInfo : IPropertyInfo, IEquatable<IPropertyInfo>
    {
        private readonly IVirtualPropertiesObject _item;

        public VirtualPropertyInfo(string propertyName, IVirtualPropertiesObject item)
        {
            Name = propertyName;
            _item = item;
        }

        public string Name { get; }

        public string FullName => Name;

        /// <summary>
        /// No length limit applies to virtual values.
        /// </summary>
        public int MaxLength => int.MaxValue;

        /// <summary>
        /// The type follows the current value, so it can change when the value changes; a null
        /// value reports string.
        /// </summary>
        public Type PropertyType => _item.GetValue(Name)?.GetType() ?? typeof(string);

        public bool CanWrite => true;

        /// <summary>
        /// Virtual properties report no column mapping and are never identity columns.
        /// </summary>
        public bool HasColumnMapping => false;

        public bool IsIdentity => false;

        public string ColumnNamePrefix => string.Empty;

        public DatabaseColumnType ColumnType => ColumnTypes.ColumnTypeOf(this);

        public System.Data.SqlDbType ColumnDataType => ColumnTypes.DataTypeOf(this);

        public IPropertyInfo Parent => null;

        public object GetValue(object obj)
        {
            return ((IVirtualPropertiesObject) obj).GetValue(Name);
        }

        public void SetValue(object obj, object value)
        {
            ((IVirtualPropertiesObject) obj).SetValue(Name, value);
        }

        public T GetCustomAttribute<T>(bool inherit) where T : Attribute
        {
            return null;
        }

        /// <summary>
        /// Equality is an ordinal comparison of Name only, so infos from different items with the
        /// same name compare equal.
        /// </summary>
        public bool Equals(IPropertyInfo other)
        {
            if (ReferenceEquals(this, other))
                return true;
            if (!(other is VirtualPropertyInfo otherPropertyInfo))
                return false;
            return string.Equals(otherPropertyInfo.Name, Name, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            // Hashes Name alone so that it agrees with Equals.
            return Name.GetHashCode();
        }
    }
}
