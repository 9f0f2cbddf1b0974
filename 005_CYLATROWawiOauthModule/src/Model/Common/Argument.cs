/*
 * Guard helpers that throw, naming the argument, when a value is null or a string is null or
 * empty.
 */
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Wawi.Oauth.Module.Model.Common;

/// <summary>
/// Encapsulates common checks for passed arguments
/// </summary>
[SuppressMessage("Design", "CA1062:Argument naming is not part of it.", Justification = "Argument naming is not part of it.")]
internal static class Argument
{
    internal static void MustNotBeNull<T>(string argumentName, T value)
    {
        // For a non-nullable value type T this is never true, so only reference or nullable values
        // can throw.
        if (value == null)
            throw new ArgumentNullException(argumentName);
    }

    internal static void MustNotBeEmpty(string argumentName, string value)
    {
        if (string.IsNullOrEmpty(value))
            throw new ArgumentException($"{argumentName} cannot be null or empty.", argumentName);
    }
}
