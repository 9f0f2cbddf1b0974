namespace CYLATRO.Framework.Core.OAuth.Exceptions;

/// <summary>
/// More than one token is stored for a configuration where exactly one is expected.
/// </summary>
public class NonUniqueTokenException : OAuthException
{
    public NonUniqueTokenException(string configId) : base($"Für die OAuth-Konfiguration '{configId}' gibt es mehr als ein Token.")
    {
        ConfigId = configId;
    }

    public string ConfigId { get; }
}
