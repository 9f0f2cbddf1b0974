namespace CYLATRO.Shared.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when the receiver is null.
        /// </summary>
        public static void ArgumentNotNull<T>(this T value, string parameterName)
        {
            CodeGuard.ArgumentNotNull(value, parameterName);
        }
    }
}
