/*
 * Maps an AdressTyp to an icon glyph string for binding.
 */
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using System.Globalization;
using System.Windows.Data;

namespace CYLATRO.Wawi.Editors.Adressen.View.Converter;

public class AdressTypIconConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // null or any value that isn't an AdressTyp returns null instead of throwing.
        if (value is not AdressTyp adressTyp)
            return null;

        var icon = string.Empty;

        switch (adressTyp)
        {
            case AdressTyp.Lieferadresse:
                icon = "\uF0D1";
                break;

            case AdressTyp.Rechnungsadresse:
                icon = "\uF09D";
                break;

            case AdressTyp.Sonstige:
                icon = "\uF2BA";
                break;

            default:
                // An undefined AdressTyp value throws ArgumentOutOfRangeException, unlike the
                // display-name converter, which returns empty text.
                throw new ArgumentOutOfRangeException();
        }

        return icon;
    }

    /// <summary>
    /// Binding back is unsupported and throws NotSupportedException.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
