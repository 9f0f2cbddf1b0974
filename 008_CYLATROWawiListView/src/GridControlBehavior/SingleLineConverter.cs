/*
 * A value converter, usable inline in XAML as a markup extension, that shows only the part of a
 * string before its first line break.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace CYLATRO.Wawi.ListView.GridControlBehavior;

public class SingleLineConverter : MarkupExtension, IValueConverter
{
    /// <summary>
    /// Returning itself lets the converter be written inline in XAML without declaring it as a
    /// resource.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }

    public object Convert(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
        string? stringValue = value as string;
        // Null, non-string and empty values are passed through unchanged.
        if (string.IsNullOrEmpty(stringValue))
        {
            return value;
        }

        string newLine = Environment.NewLine;
        // Only the Environment.NewLine sequence is searched; on Windows, "A\r\nB" becomes "A",
        // while a lone "\n" does not match and the text is returned whole.
        int indexOf = stringValue.IndexOf(newLine);
        if (indexOf == -1)
        {
            return value;
        }

        return stringValue.Substring(0, indexOf);
    }

    public object ConvertBack(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
