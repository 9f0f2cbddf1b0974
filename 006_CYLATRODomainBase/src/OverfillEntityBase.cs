/*
 * Stores values for a fixed list of property names that is given once at runtime. Values sit in an
 * array parallel to the name array, so a name's index in one locates its value in the other.
 * Lookups are case-sensitive linear searches, and a duplicate name resolves to its first index.
 * Get and Update throw MissingMemberException for unknown names, SetValue ignores them, and the
 * Try members return false.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace CYLATRO.Domain.Base
{
  public class OverfillEntityBase : IVirtualPropertiesObject
    {
        #region Properties

        private string[] _fixedPropertyNames;
		private object[]   _fixedPropertyValues;

        #endregion

        #region FixedProperties

        void IVirtualPropertiesObject.SetFixedProperties(string[] names)
		{
			// Passing the same array again does nothing. Any other array after the first throws,
			// so names cannot be replaced once values exist.
			if (_fixedPropertyNames == names)
			{
				return;
			}

			if (_fixedPropertyNames != null)
			{
                throw new Exception("FixedPropertyNames wurden mehrfach initialisiert.");
			}

			_fixedPropertyNames  = names;
			_fixedPropertyValues = new object[_fixedPropertyNames.Length];
		}

		object IVirtualPropertiesObject.GetValue(string propertyName)
		{
			if (!((IVirtualPropertiesObject)this).TryGetValue(propertyName, out var value))
			{
				throw new MissingMemberException(this.GetType().Name,propertyName);
			}

			return value;
		}

		void IVirtualPropertiesObject.SetValue(string propertyName, object value)
		{
			if (_fixedPropertyNames == null)
			{
				return;
			}

			var index = Array.IndexOf(_fixedPropertyNames, propertyName);
			if (index > -1)
			{
				// Example: with names {"A","B"}, SetValue("B", 5) finds index 1 and stores 5
				// there.
				_fixedPropertyValues[index] = value;
			}
				
		}

		bool IVirtualPropertiesObject.TryGetValue(string propertyName, out object value)
		{
			if (_fixedPropertyNames != null)
			{
				var index = Array.IndexOf(_fixedPropertyNames, propertyName);


				if (index > -1)
				{
					value = _fixedPropertyValues[index];
					{
						return true;
					}
				}
			}

			value = null;
			return false;
		}

		bool IVirtualPropertiesObject.TrySetValue(string propertyName, object value)
		{
			if (_fixedPropertyNames != null)
			{
				var index = Array.IndexOf(_fixedPropertyNames, propertyName);

				if (index > -1)
				{
					_fixedPropertyValues[index] = value;
					return true;
				}
			}

			return false;
		}

        void IVirtualPropertiesObject.UpdateValue(string propertyName, object value)
		{
			if(!((IVirtualPropertiesObject)this).TrySetValue(propertyName, value))
			{
				throw new MissingMemberException(GetType().Name, propertyName);   
			}
		}

        void IVirtualPropertiesObject.DeleteValue(string propertyName)
		{
			((IVirtualPropertiesObject)this).SetValue(propertyName, null);
		}

        IEnumerable<IPropertyInfo> IVirtualPropertiesObject.GetProperties()
		{
			// Each enumeration builds new VirtualPropertyInfo objects because the Select is not
			// materialized.
			return _fixedPropertyNames?.Select(propertyName => (IPropertyInfo)new VirtualPropertyInfo(propertyName, this)) ?? Enumerable.Empty<IPropertyInfo>();
        }

        IPropertyInfo IVirtualPropertiesObject.GetProperty(string propertyName)
		{
			if (_fixedPropertyNames == null)
			{
				return null;
			}

			if (Array.IndexOf(_fixedPropertyNames, propertyName) <= -1)
			{
				return null;
			}

			return new VirtualPropertyInfo(propertyName, this);
		}

		#endregion
	}
}
