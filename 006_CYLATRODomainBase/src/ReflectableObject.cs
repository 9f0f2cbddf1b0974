/*
 * Exposes an object's public instance properties by name through IReflectableObject, leaving out
 * those whose NonReflectableAttribute says so. Each explicit interface member forwards to a
 * protected virtual method. GetValue and SetValue turn a false result from their Try counterparts
 * into MissingMemberException. Value access finds properties through a private helper that applies
 * the same filter as ReflectableObjectGetProperty but does not call it. Overriding that method
 * therefore changes what GetProperty reports, not which properties can be read or written.
 */
using CYLATRO.Domain.Base.Annotations;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace CYLATRO.Domain.Base
{
	public class ReflectableObject : DynamicObject,IReflectableObject
	{
		#region IReflectableObject
		bool IReflectableObject.TryGetValue(string propertyName, out object value)
		{
			return ((ReflectableObjectTryGetValue(propertyName, out value)));
		}

		object IReflectableObject.GetValue(string propertyName)
		{
			if (!((IReflectableObject)this).TryGetValue(propertyName, out var value))
			{
				throw new MissingMemberException(GetType().Name, propertyName);
            }

			return value;
		}

		bool IReflectableObject.TrySetValue(string propertyName, object value)
		{
			return ReflectableObjectTrySetValue(propertyName, value);
		}

		void IReflectableObject.SetValue(string propertyName, object value)
		{
			if (!((IReflectableObject)this).TrySetValue(propertyName, value))
			{
				throw new MissingMemberException(GetType().Name, propertyName);
			}
		}

		IEnumerable<IPropertyInfo> IReflectableObject.GetProperties()
		{
			return ReflectableObjectGetProperties();
		}

		IPropertyInfo IReflectableObject.GetProperty(string propertyName)
		{
			return ReflectableObjectGetProperty(propertyName);
		}

		#endregion



        #region ReflectableObject
        protected virtual IPropertyInfo ReflectableObjectGetProperty(string propertyName)
		{
			// we only look at public properties. 
			var propertyInfo = this.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);

		if ((propertyInfo != null))
		{
				// A property without the attribute uses NonReflectableAttribute.Default, and
				// whatever that instance reports decides visibility.
				var attribute = propertyInfo.GetCustomAttribute<NonReflectableAttribute>() ??
				                NonReflectableAttribute.Default;
				if (!attribute.IsNonReflectable)
				{
					return new RealPropertyInfo(propertyInfo);
				}
		}

		return null;
		}

		protected virtual IEnumerable<IPropertyInfo> ReflectableObjectGetProperties()
		{
			// Materialized with ToList, so the result can be enumerated repeatedly without further
			// reflection.
			return this.GetType()
					   .GetProperties(BindingFlags.Instance | BindingFlags.Public)
					   .Where(property => (property.GetCustomAttribute<NonReflectableAttribute>() ?? NonReflectableAttribute.Default).IsNonReflectable == false)
					   .Select(property => (IPropertyInfo)new RealPropertyInfo(property)).ToList();
		}

        protected virtual bool ReflectableObjectTrySetValue(string propertyName,object value)
		{
			var propertyInfo = this.GetPropertyInfo(propertyName);
			// Unknown, excluded and getter-only properties all give false, so SetValue cannot tell
			// which of these occurred.
			if ((propertyInfo == null) || !propertyInfo.CanWrite)
			{
				return false;
			}

			propertyInfo.SetValue(this, value);
			return true;
		}

		protected virtual bool ReflectableObjectTryGetValue(string propertyName, out object value)
		{
			value = null;

			var propertyInfo = this.GetPropertyInfo(propertyName);
			if ((propertyInfo == null) || !propertyInfo.CanRead)
			{
				return false;
			}

			value = propertyInfo.GetValue(this);
			return true;
		}

	   /// <summary>
	   /// The name lookup is case-sensitive, and Type.GetProperty throws AmbiguousMatchException
	   /// when more than one public instance property has that name.
	   /// </summary>
	   private PropertyInfo GetPropertyInfo(string propertyName)
		{

            // we only look at public properties. 
            var propertyInfo = this.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            if ((propertyInfo == null))
			{
				return null;
			}

			var attribute = propertyInfo.GetCustomAttribute<NonReflectableAttribute>() ??
							NonReflectableAttribute.Default;

			if (attribute.IsNonReflectable)
			{
               return null;
            }

			return propertyInfo;
		}


#endregion
	}

}
