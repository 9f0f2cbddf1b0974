using System;
using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Converts a Nullable enumeration into an int
    /// </summary>
    /// <typeparam name="TEnum">Enum type that uses the value converter</typeparam>
    public sealed class EnumToIntConverter<TEnum> : ValueConverterBase<TEnum?, object> where TEnum : struct, Enum
    {
        /// <inheritdoc />
        protected override object Convert(TEnum? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            // Converts to the enum's underlying numeric type, so an enum backed by long is
            // returned as a long.
            return System.Convert.ChangeType(value, Enum.GetUnderlyingType(typeof(TEnum)));
        }

        /// <inheritdoc />
        protected override TEnum? ConvertBack(object value)
        {
            if (value == null)
            {
                return null;
            }

            // Enum.ToObject does not check the value, so numbers with no defined member are still
            // returned as the enum.
            return (TEnum)Enum.ToObject(typeof(TEnum), value);
        }
    }
}
