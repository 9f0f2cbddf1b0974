namespace CYLATRO.Framework.Core.OAuth.Exceptions;

/// <summary>
/// The provider refused a refresh because the refresh token is invalid or expired.
/// </summary>
public class InvalidRefreshTokenException : OAuthException
{
    public InvalidRefreshTokenException(string message) : base(message)
    {
    }
}
