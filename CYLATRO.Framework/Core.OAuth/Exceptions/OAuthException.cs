namespace CYLATRO.Framework.Core.OAuth.Exceptions;

/// <summary>
/// Base of all OAuth failures.
/// </summary>
public class OAuthException : Exception
{
    public OAuthException()
    {
    }

    public OAuthException(string message) : base(message)
    {
    }
}
