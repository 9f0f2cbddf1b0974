/*
 * Converts a HexadecimalColor's colour string into a frozen SolidColorBrush for one-way bindings.
 * Any other value, or a string that parses to a non-solid brush, yields a transparent brush.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Converter;

public class HexadecimalColorToBrushConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is HexadecimalColor hexadecimalColor
			&& new BrushConverter().ConvertFromString(hexadecimalColor.ColorString) is SolidColorBrush solidColorBrush)
		{
			// Freezing makes the brush immutable, so it can be shared and used across threads.
			solidColorBrush.Freeze();
			return solidColorBrush;
		}

		return Brushes.Transparent;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException();
	}
}
