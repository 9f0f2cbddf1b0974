namespace CYLATRO.Shared.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when the receiver is null.
        /// </summary>
        public static void ArgumentNotNull<T>(this T value, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof(value))] string parameterName = null)
        {
            CodeGuard.ArgumentNotNull(value, parameterName);
        }

        /// <summary>
        /// Throws <see cref="ArgumentException"/> when the receiver is not a T.
        /// </summary>
        public static void ArgumentMatchType<T>(this object value, string parameterName)
        {
            CodeGuard.ArgumentMatchType<T>(value, parameterName);
        }

        /// <summary>
        /// Throws <see cref="ArgumentOutOfRangeException"/> when the number is negative.
        /// </summary>
        public static void ArgumentNonNegative(this int value, string parameterName)
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException(parameterName, value, "Der Wert darf nicht negativ sein.");
        }
    }
}
