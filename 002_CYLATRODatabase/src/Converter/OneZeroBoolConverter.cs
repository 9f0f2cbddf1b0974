using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Konvertiert einen 1 oder 0 Datenbank-Wert in einen bool
    /// Converts an 1 or 0 database value into a bool value
    /// </summary>
    internal class OneZeroBoolConverter : ValueConverterBase<bool, int>
    {
        /// <inheritdoc />
        protected override int Convert(bool value)
        {
            return value ? 1 : 0;
        }

        /// <inheritdoc />
        protected override bool ConvertBack(int value)
        {
            // Any nonzero value, not only 1, reads back as true.
            return value != 0;
        }
    }
}
