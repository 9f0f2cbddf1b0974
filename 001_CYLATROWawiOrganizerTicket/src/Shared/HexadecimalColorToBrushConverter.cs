/*
 * Turns a HexadecimalColor binding value into a frozen SolidColorBrush through WPF's
 * BrushConverter. A value that is not a HexadecimalColor, or a string that does not yield a
 * SolidColorBrush, gives a transparent brush. The conversion is one-way, so ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared
{
    public class HexadecimalColorToBrushConverter : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            if ((value as HexadecimalColor) is { } hexColor)
            {
                var brushConverter = new BrushConverter();
                if (brushConverter.ConvertFromString(hexColor.ColorString) is SolidColorBrush brush)
                {
                    // Freezing makes the brush read-only, so WPF skips change tracking and the
                    // brush can be used across threads.
                    brush.Freeze();
                    return brush;
                }
            }

            return Brushes.Transparent;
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
