/*
 * Toward the database, turns the exact string "#NULL#" (ordinal comparison) into null and passes
 * other values through. ConvertBack returns values unchanged.
 */
using System;
using CYLATRO.Shared.Converters;

namespace CYLATRO.Framework.Database.Converter;

internal class StringNullConverter : IValueConverter
{
    public object? Convert(object? value)
    {
        if (value == null)
        {
            return null;
        }

        if (string.Equals("#NULL#", value as string, StringComparison.Ordinal))
        {
            return null;
        }

        return value;
    }

    public object? ConvertBack(object? value)
    {
        return value;
    }
}
