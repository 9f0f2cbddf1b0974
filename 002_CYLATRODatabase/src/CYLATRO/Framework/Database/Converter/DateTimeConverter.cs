/*
 * Treats DateTime.MinValue as "no date": toward the database it becomes null, and null coming back
 * becomes DateTime.MinValue again.
 */
using System;

namespace CYLATRO.Framework.Database.Converter;

internal class DateTimeConverter : CYLATRO.Shared.Converters.IValueConverter
{
    public object? Convert(object? value)
    {
        if (value == null)
        {
            return null;
        }

        if (object.Equals(DateTime.MinValue, value))
        {
            return null;
        }

        return value;
    }

    public object ConvertBack(object? value)
    {
        if (value == null)
        {
            return DateTime.MinValue;
        }

        // Convert.ToDateTime throws for values it cannot convert.
        return System.Convert.ToDateTime(value);
    }
}
