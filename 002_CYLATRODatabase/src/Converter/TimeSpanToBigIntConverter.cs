/*
 * Converts a nullable TimeSpan to its tick count in a nullable long and rebuilds it from ticks;
 * null stays null in both directions.
 */
using CYLATRO.Shared.Converters;

using System;

namespace CYLATRO.Database.Converter
{
    public sealed class TimeSpanToBigIntConverter : ValueConverterBase<TimeSpan?, long?>
    {
        protected override long? Convert(TimeSpan? value)
        {
            return value?.Ticks;
        }

        protected override TimeSpan? ConvertBack(long? value)
        {
            return (value == null) ? (TimeSpan?)null : TimeSpan.FromTicks(value.Value);
        }
    }
}
