/*
 * A converter that returns values unchanged in both directions; it holds no state, so one shared
 * instance serves every caller.
 */
using CYLATRO.Shared.Converters;

namespace CYLATRO.Framework.Database.Converter;

internal class DummyConverter : IValueConverter
{
    private DummyConverter()
    {
    }

    public object? Convert(object? value)
    {
        return value;
    }

    public object? ConvertBack(object? value)
    {
        return value;
    }

    public static readonly IValueConverter Instance = new DummyConverter();
}
