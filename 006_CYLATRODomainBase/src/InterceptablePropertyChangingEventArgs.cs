/*
 * Carries a property name and a proposed value that handlers may replace, plus a Cancel flag that
 * the raiser reads back to abort the write.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Domain.Base
{
    [ExcludeFromCodeCoverage]
	public class InterceptablePropertyChangingEventArgs : EventArgs
	{
		private readonly string _propertyName;


		public InterceptablePropertyChangingEventArgs(string propertyName, object value)
		{
			_propertyName = propertyName;
			this.Value    = value;
            }

		public bool Cancel { get; set; }

		public object Value { get; set; }

		public string PropertyName => _propertyName;
	}
}
