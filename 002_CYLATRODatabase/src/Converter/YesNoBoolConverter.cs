/*
 * Convert writes true as Y and false as N; ConvertBack gives true only for Y or y, and false for
 * anything else, including null.
 */
using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Converter
{
    public class YesNoBoolConverter : ValueConverterBase<bool, string>
    {
        protected override string Convert(bool value)
        {
            if (!value)
                return "N";

            return "Y";
        }

        protected override bool ConvertBack(string value)
        {
            return string.Equals("Y", value, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
