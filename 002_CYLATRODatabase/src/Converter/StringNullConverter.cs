/*
 * Convert turns null and the exact, case-sensitive marker string #NULL# into null and passes every
 * other value through; ConvertBack returns its input unchanged.
 */
using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Converter
{
    internal class StringNullConverter : IValueConverter
    {
        public object Convert(object value)
        {
            if (value == null)
                return null;

            if (string.Equals("#NULL#", value as string, System.StringComparison.Ordinal))
                return null;

            return value;
        }

        public object ConvertBack(object value)
        {
            return value;
        }

    }
}
