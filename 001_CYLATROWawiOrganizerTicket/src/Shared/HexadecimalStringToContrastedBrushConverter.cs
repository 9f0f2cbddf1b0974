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
            // A null value or a value of another type throws here, unlike the plain colour
            // converter, which falls back to transparent.
            var color = (value as HexadecimalColor).ColorString.HexadecimalStringToColor();
            // Gives a brush in the contrast colour of the group colour, for text drawn on top of
            // that colour.
            var brush = new SolidColorBrush(color.ContrastColor());
            brush.Freeze();
            return brush;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
