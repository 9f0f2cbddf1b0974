using System;
using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Passes DateTimeOffsets to the database unchanged<br/>
    /// Converts DateTimeOffsets from the database to local DateTimeOffsets
    /// </summary>
    public sealed class DateTimeOffsetToLocalConverter : ValueConverterBase<DateTimeOffset?, DateTimeOffset?>
    {
        /// <inheritdoc />
        protected override DateTimeOffset? Convert(DateTimeOffset? value)
        {
            // Written unchanged with its offset; only values read back are moved to local time.
            return value;
        }

        /// <inheritdoc />
        protected override DateTimeOffset? ConvertBack(DateTimeOffset? value)
        {
            // Same instant, shifted to the machine's local offset; null stays null.
            return value?.ToLocalTime();
        }
    }
}
