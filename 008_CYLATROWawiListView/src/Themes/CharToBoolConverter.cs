using System;
using System.Globalization;
using System.Windows.Data;

namespace CYLATRO.Wawi.ListView.Themes;

/// <summary>
/// Konvertiert einen char in einen bool-Wert.
/// </summary>
internal class CharToBoolConverter : IValueConverter
{
    /// <summary>
    /// Konvertiert einen Bool-Zustand, welcher als Char hinterlegt ist, in einen bool-Wert.
    /// </summary>
    /// <param name="value">Der Char-Wert der in einen bool-Wert konvertiert wird.</param>
    /// <param name="targetType">Der Datentyp, welcher von der Datenquelle für die Bindung zurückgegeben wird.</param>
    /// <param name="parameter">Der für die Konvertierung zu verwendende Konverterparameter.</param>
    /// <param name="culture">Die für die Konvertierung zu verwendende Kultur.</param>
    /// <returns>Ein konvertierter bool-Zustand.</returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null binding value shows as unchecked instead of throwing.
        if (value == null)
            return false;

        switch (value)
        {
            case string strValue:
                // "Y" in any case is true, compared under the current culture; any other string is
                // false.
                return strValue.Equals("Y", StringComparison.CurrentCultureIgnoreCase);
            case char charValue:
                return charValue.Equals('Y') || charValue.Equals('y');
            // byte and int count as true only at 1, so 2 is false; decimal counts as true for any
            // non-zero, so 2.5m is true.
            case byte ubValue:
                const int trueValue = 1;
                return ubValue == trueValue;
            case int iValue:
                return iValue == 1;
            case decimal dValue:
                return dValue != decimal.Zero;
        }

        // Any other type throws at bind time, so a new source type needs its own case here.
        throw new NotImplementedException("Der Datentyp " + value.GetType().Name + " wird noch nicht unterstützt");
    }

    /// <summary>
    /// Die Rückkonvertierung wird nicht unterstützt.
    /// </summary>
    /// <param name="value">Der bool-Wert welcher zurück konvertiert wird.</param>
    /// <param name="targetType">Der Typ des Controls.</param>
    /// <param name="parameter">Das Konvertierungs-Parameter.</param>
    /// <param name="culture">Die für die Konvertierung zu verwendende Kultur.</param>
    /// <exception cref="NotSupportedException">Wird immer ausgelöst.</exception>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
