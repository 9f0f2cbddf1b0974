/*
 * Argument checks that throw ArgumentNullException for null and ArgumentException for empty or
 * mistyped values; both empty checks run the null check first.
 */
using System.Collections;

namespace CYLATRO.Shared.Extensions
{
    /// <summary>
    /// Argument checks that throw the matching argument exception.
    /// </summary>
    public static class CodeGuard
    {
        /// <summary>
        /// The name defaults to the text of the caller's argument expression.
        /// </summary>
        public static void ArgumentNotNull(object value, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof(value))] string parameterName = null)
        {
            if (value is null)
                throw new ArgumentNullException(parameterName);
        }

        public static void ArgumentNotNullOrEmpty(string value, string parameterName)
        {
            ArgumentNotNull(value, parameterName);
            if (value.Length == 0)
                throw new ArgumentException("Der Wert darf nicht leer sein.", parameterName);
        }

        /// <summary>
        /// IsEmpty asks the enumerator for its first element only, so a lazy sequence is started
        /// but not run to its end.
        /// </summary>
        public static void ArgumentNotNullOrEmpty(IEnumerable value, string parameterName)
        {
            ArgumentNotNull(value, parameterName);
            if (value.IsEmpty())
                throw new ArgumentException("Die Auflistung darf nicht leer sein.", parameterName);
        }

        public static void ArgumentMatchType<T>(object value, string parameterName)
        {
            // A null value is not a T, so null also throws ArgumentException here.
            if (value is not T)
                throw new ArgumentException($"Der Wert muss vom Typ {typeof(T).FullName} sein.", parameterName);
        }
    }
}
