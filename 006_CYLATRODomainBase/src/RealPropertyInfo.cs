/*
 * Wraps a reflected property, optionally nested below a chain of parent members, as a property
 * description. Values are read and written on the object found by walking the Parent chain, and
 * FullName joins the chain names with dots. That name alone decides equality and hashing among
 * instances of this class, and maximum length, column mapping and key status are read from
 * attributes once and cached.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace CYLATRO.Domain.Base
{
    [ExcludeFromCodeCoverage]
	[DebuggerDisplay("RealProperty {FullName}")]
	public sealed class RealPropertyInfo : IPropertyInfo
	{
		private readonly PropertyInfo _propertyInfo;
		private string _fullName;
		private bool?  _hasColumnMapping;
        private bool?  _isIdentity;
		private int?   _maxLength;

		public RealPropertyInfo(PropertyInfo propertyInfo, IPropertyInfo parent = null)
		{
			this.Parent = parent;
			_propertyInfo = propertyInfo;
		}

		public string Name => _propertyInfo.Name;

        public string FullName => _fullName ?? (_fullName = this.GetFullName());

		/// <summary>
		/// Falls back to int.MaxValue when the property has no MaxLength attribute.
		/// </summary>
		public int MaxLength => _maxLength ?? (_maxLength = this.GetMaxLength()).Value;

		public Type PropertyType => _propertyInfo.PropertyType;

        /// <summary>
        /// Taken from the reflected property, so a getter-only property reports false, unlike the
        /// field-based counterpart.
        /// </summary>
        public bool CanWrite => _propertyInfo.CanWrite;

        public bool HasColumnMapping => _hasColumnMapping ??
                                      (_hasColumnMapping = this.GetCustomAttribute<ColumnAttribute>(true) != null).Value;

        public bool IsIdentity => _isIdentity ??
                                      (_isIdentity = this.GetCustomAttribute<KeyAttribute>(true) != null).Value;

        public string ColumnNamePrefix => string.Empty;

        public DatabaseColumnType ColumnType => ColumnTypes.ColumnTypeOf(this);

        public System.Data.SqlDbType ColumnDataType => ColumnTypes.DataTypeOf(this);

        public IPropertyInfo Parent { get; }

		/// <summary>
		/// With parents Address then City, the read takes obj.Address first and then reads City
		/// from the result.
		/// </summary>
		public object GetValue(object obj)
		{
            if (this.Parent != null)
            {
                obj = this.Parent.GetValue(obj);
            }
            return _propertyInfo.GetValue(obj);
        }

        public void SetValue(object obj,object value)
		{
            if (Parent != null)
            {
                obj = Parent.GetValue(obj);
            }
			_propertyInfo.SetValue(obj,value);
        }

        public T GetCustomAttribute<T>(bool inherit) where T : Attribute
			=> _propertyInfo.GetCustomAttribute<T>(inherit);

		public bool Equals(IPropertyInfo other)
		{
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Comparison is ordinal on FullName and limited to the same class, so a field
			// description with an equal name is not equal.
			return other is RealPropertyInfo casted && string.Equals(casted.FullName, this.FullName, StringComparison.Ordinal);
		}

		public override int GetHashCode() => FullName.GetHashCode();

		/// <inheritdoc />
		public override string ToString()
		{
			return $"RealPropertyInfo: FullName={this.FullName}";
		}

		private int GetMaxLength()
		{
			var attribute = _propertyInfo.GetCustomAttribute<MaxLengthAttribute>();
			return attribute?.Length ?? int.MaxValue;
		}

        private string GetFullName()
        {
            if (this.Parent == null)
            {
	            return Name;
            }

            return Parent.FullName + "." + Name;

        }
	}
}
