/*
 * Produces a frozen brush in the contrast colour of a HexadecimalColor. The hex string is turned
 * into a Color by HexadecimalStringToColor, and ContrastColor is taken from that colour. A missing
 * string uses Transparent as the base colour before the contrast is taken, and ConvertBack is not
 * supported.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;
using CYLATRO.WPF.Extensions;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared
{
    public class HexadecimalStringToContrastedBrushConverter : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // A null value or a value of another type falls back to transparent, like the plain
            // colour converter.
            var colorString = (value as HexadecimalColor)?.ColorString;
            var color = colorString != null ? colorString.HexadecimalStringToColor() : Colors.Transparent;
            var brush = new SolidColorBrush(color.ContrastColor());
            // Frozen like the brush from the plain colour converter, so it is read-only once
            // returned.
            brush.Freeze();
            return brush;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // One-way binding only; a value coming back from the target throws.
            throw new NotSupportedException();
        }
    }
}
