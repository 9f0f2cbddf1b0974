/*
 * Rounds a decimal to 13 decimal places, with midpoint values rounded away from zero instead of to
 * even.
 */
using System;

namespace CYLATRO.Database.Extensions
{
    public static class DecimalExtensions
    {
        public static decimal RoundToDatabaseDefaultDecimalDigitsCount(this decimal @this)
        {
            return Math.Round(@this, 13, MidpointRounding.AwayFromZero);
        }
    }
}
