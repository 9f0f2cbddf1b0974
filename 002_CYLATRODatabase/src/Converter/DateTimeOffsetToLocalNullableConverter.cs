using System;
using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Converts UTC DateTimeOffsets from database to local DateTimeOffsets<br/>
    /// Converts local DateTimeOffsets to UTC database DateTimeOffsets
    /// </summary>
    public sealed class DateTimeOffsetToLocalNullableConverter : ValueConverterBase<DateTimeOffset?, DateTimeOffset?>
    {
        /// <inheritdoc />
        protected override DateTimeOffset? Convert(DateTimeOffset? value)
        {
            // Stored as UTC offset; the instant is unchanged, only the offset becomes zero.
            return value?.ToUniversalTime();
        }

        /// <inheritdoc />
        protected override DateTimeOffset? ConvertBack(DateTimeOffset? value)
        {
            // Read back with the local offset; null passes through in both directions.
            return value?.ToLocalTime();
        }
    }
}
