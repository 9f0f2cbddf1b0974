namespace CYLATRO.Framework.Core.OAuth.Exceptions;

/// <summary>
/// The stored token is marked invalid and can't be refreshed; a new sign-in is needed.
/// </summary>
public class InvalidTokenException : OAuthException
{
    public InvalidTokenException(OAuthTokenKey key) : base($"OAuth-Token {key?.Value} ist ungültig.")
    {
        Key = key;
    }

    public OAuthTokenKey Key { get; }
}
