using System.Windows.Media;

namespace CYLATRO.WPF.Extensions;

public static class ColorExtensions
{
    /// <summary>
    /// Reads "#RRGGBB", "#AARRGGBB" or the same without "#"; an empty or unreadable text gives
    /// transparent.
    /// </summary>
    public static Color HexadecimalStringToColor(this string hexadecimal)
    {
        if (string.IsNullOrWhiteSpace(hexadecimal))
        {
            return Colors.Transparent;
        }

        var text = hexadecimal.Trim();
        if (!text.StartsWith('#'))
        {
            text = "#" + text;
        }

        try
        {
            return (Color)ColorConverter.ConvertFromString(text);
        }
        catch (FormatException)
        {
            return Colors.Transparent;
        }
    }

    /// <summary>
    /// Black on light colours, white on dark ones (by perceived brightness).
    /// </summary>
    public static Color ContrastColor(this Color color)
    {
        var brightness = (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255;
        return brightness > 0.5 ? Colors.Black : Colors.White;
    }
}
