/*
 * Reads one named property from a row bound through a DevExpress instant-feedback source and
 * optionally hands the value to a second converter; it works in one direction only.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
	/// <summary>
	/// Used for converting values for Entity Objects queried via InstantFeedbackSource.
	/// </summary>
	public class InstantFeedbackEntityValueConverter : IValueConverter
	{
		public IValueConverter InnerConverter { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The parameter names the property; a null value or parameter, or a not-yet-loaded
			// placeholder row, yields null, and a cross-thread proxy is unwrapped so the property
			// is read from its OriginalRow.
			object obj = value == null || value is NotLoadedObject || parameter == null ? null : (!(value is ReadonlyThreadSafeProxyForObjectFromAnotherThread objectFromAnotherThread) ? TypeDescriptor.GetProperties(value)[parameter.ToString()].GetValue(value) : TypeDescriptor.GetProperties(objectFromAnotherThread.OriginalRow)[parameter.ToString()].GetValue(objectFromAnotherThread.OriginalRow));
			// The inner converter gets the same parameter, the property name.
			if (InnerConverter != null)
				return InnerConverter.Convert(obj, targetType, parameter, culture);
			return obj;
		}

		/// <summary>
		/// Binding back to the source always throws.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
	}
}
