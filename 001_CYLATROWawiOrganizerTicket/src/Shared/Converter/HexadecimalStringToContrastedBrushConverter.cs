using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;
using CYLATRO.WPF.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Converter;

public class HexadecimalStringToContrastedBrushConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// Expects a HexadecimalColor; a null or other value has no colour string and falls back
		// to transparent.
		SolidColorBrush solidColorBrush = new SolidColorBrush(((value as HexadecimalColor)?.ColorString).HexadecimalStringToColor().ContrastColor());
		solidColorBrush.Freeze();
		return solidColorBrush;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException();
	}
}
