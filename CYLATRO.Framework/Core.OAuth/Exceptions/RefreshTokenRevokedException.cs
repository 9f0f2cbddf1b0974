namespace CYLATRO.Framework.Core.OAuth.Exceptions;

/// <summary>
/// The provider refused a refresh because the refresh token was revoked.
/// </summary>
public class RefreshTokenRevokedException : OAuthException
{
    public RefreshTokenRevokedException(string message) : base(message)
    {
    }
}
