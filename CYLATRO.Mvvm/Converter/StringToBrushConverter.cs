using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace CYLATRO.Mvvm.Converter
{
    /// <summary>
    /// Turns a colour text ("#AARRGGBB", "#RRGGBB" or a colour name) into a frozen brush; an empty
    /// text gives no brush.
    /// </summary>
    public sealed class StringToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not string text || string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            var brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(text));
            brush.Freeze();
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
