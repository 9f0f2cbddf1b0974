/*
 * Carries a property name and the value just written to event handlers, which can set Revert to
 * ask the raiser to restore the previous value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Domain.Base
{
    [ExcludeFromCodeCoverage]
	public class InterceptablePropertyChangedEventArgs : EventArgs
	{
		private readonly string _propertyName;
		private readonly object _value;

		public InterceptablePropertyChangedEventArgs(string propertyName, object value)
		{
			_propertyName = propertyName;
			_value        = value;
		}

		public bool Revert { get; set; }

		public object Value => _value;

		public string PropertyName => _propertyName;
	}
}
