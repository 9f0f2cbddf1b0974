/*
 * Stores enum values as their underlying integral type and turns stored numbers back into enum
 * members. The constructor rejects non-enum types.
 */
using System;
using CYLATRO.Shared.Converters;

namespace CYLATRO.Framework.Database.Converter;

internal class EnumConverter : IValueConverter
{
    private readonly Type _type;

    public EnumConverter(Type type)
    {
        if (!type.IsEnum)
        {
            throw new ArgumentException(string.Format("Typ {0} ist kein Enum", type.Name), nameof(type));
        }

        _type = type;
    }

    public object? Convert(object? value)
    {
        return System.Convert.ChangeType(value, Enum.GetUnderlyingType(_type));
    }

    public object? ConvertBack(object? value)
    {
        // A null from the database becomes the member whose value is 0.
        return Enum.ToObject(_type, value ?? 0);
    }
}
