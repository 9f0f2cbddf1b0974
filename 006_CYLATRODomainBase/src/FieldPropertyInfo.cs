/*
 * Describes a field, possibly reached through a chain of parent members, in the shared
 * property-description shape. Reads and writes walk the Parent chain to reach the object that
 * holds the field. The dotted FullName identifies the instance for Equals and GetHashCode, and
 * attribute answers are cached in nullable fields on first use.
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
	[DebuggerDisplay("FieldProperty {FullName}")]
	public sealed class FieldPropertyInfo : IPropertyInfo
	{
		private readonly FieldInfo _fieldInfo;
		private string _fullName;
		private bool?  _hasColumnMapping;
        private bool?  _isIdentity;
		private int?   _maxLength;

		public FieldPropertyInfo(FieldInfo fieldInfo, IPropertyInfo parent = null)
		{
			_fieldInfo = fieldInfo;
			this.Parent = parent;
		}

		public string Name => _fieldInfo.Name;

        /// <summary>
        /// With parents A then B and this field c, the cached name is "A.B.c".
        /// </summary>
        public string FullName => _fullName ?? (_fullName = this.GetFullName());

		/// <summary>
		/// Without a MaxLength attribute the result is int.MaxValue.
		/// </summary>
		public int MaxLength => _maxLength ?? (_maxLength = this.GetMaxLength()).Value;

		public Type PropertyType => _fieldInfo.FieldType;

        /// <summary>
        /// Always true for fields, with no read-only check.
        /// </summary>
        public bool CanWrite => true;

        public bool HasColumnMapping => _hasColumnMapping ??
                                      (_hasColumnMapping = this.GetCustomAttribute<ColumnAttribute>(true) != null).Value;

        public bool IsIdentity => _isIdentity ??
                                      (_isIdentity = this.GetCustomAttribute<KeyAttribute>(true) != null).Value;

        public string ColumnNamePrefix => string.Empty;

        /// <summary>
        /// These two are recomputed through ColumnTypes on every access.
        /// </summary>
        public DatabaseColumnType ColumnType => ColumnTypes.ColumnTypeOf(this);

        public System.Data.SqlDbType ColumnDataType => ColumnTypes.DataTypeOf(this);

        public IPropertyInfo Parent { get; }

		/// <summary>
		/// Parent.GetValue recurses up its own chain, so the read starts at the root object and
		/// ends at the direct holder.
		/// </summary>
		public object GetValue(object obj)
		{
            if (this.Parent != null)
            {
                obj = this.Parent.GetValue(obj);
            }
            return _fieldInfo.GetValue(obj);
        }

        public void SetValue(object obj,object value)
		{
            if (Parent != null)
            {
                obj = Parent.GetValue(obj);
            }
			_fieldInfo.SetValue(obj,value);
        }

        public T GetCustomAttribute<T>(bool inherit) where T : Attribute
			=> _fieldInfo.GetCustomAttribute<T>(inherit);

		public bool Equals(IPropertyInfo other)
		{
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Only another FieldPropertyInfo can match, so a property description with the same
			// FullName is not equal.
			return other is FieldPropertyInfo casted && string.Equals(casted.FullName, this.FullName, StringComparison.Ordinal);
		}

		public override int GetHashCode() => FullName.GetHashCode();

		/// <inheritdoc />
		public override string ToString()
		{
			return $"FieldPropertyInfo: FullName={this.FullName}";
		}

		private int GetMaxLength()
		{
			var attribute = _fieldInfo.GetCustomAttribute<MaxLengthAttribute>();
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
