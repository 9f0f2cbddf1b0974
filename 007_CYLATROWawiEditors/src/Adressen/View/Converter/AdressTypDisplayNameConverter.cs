/*
 * Turns an AdressTyp into its localized display name for one-way bindings.
 */
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Editors.Properties;
using System.Globalization;
using System.Windows.Data;

namespace CYLATRO.Wawi.Editors.Adressen.View.Converter;

public class AdressTypDisplayNameConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // null becomes an empty string; a value that isn't an AdressTyp makes the cast throw an
        // InvalidCastException.
        if (value == null)
            return string.Empty;

        // Undefined enum values also show as empty text instead of failing.
        return (AdressTyp)value switch
        {
            AdressTyp.Rechnungsadresse => Resources.Address_Adresstyp_Anzeigename_Rechnungsadresse,
            AdressTyp.Lieferadresse => Resources.Address_Adresstyp_Anzeigename_Lieferadresse,
            AdressTyp.Sonstige => Resources.Address_Adresstyp_Anzeigename_Sonstige,

            _ => string.Empty
        };
    }

    /// <summary>
    /// Conversion is one-way only: writing back throws.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
