/*
 * Stores bool as integer 1 or 0. When reading back, any nonzero integer gives true, not only 1.
 */
namespace CYLATRO.Framework.Database.Converter;

internal class OneZeroBoolConverter : CYLATRO.Shared.Converters.ValueConverterBase<bool, int>
{
    protected override int Convert(bool value)
    {
        return (value == true) ? 1 : 0;
    }

    protected override bool ConvertBack(int value)
    {
        return value == 0 ? false : true;
    }
}
