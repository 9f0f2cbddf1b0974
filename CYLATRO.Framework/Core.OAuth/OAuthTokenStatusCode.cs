namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// State of a stored token; 1 and 2 are the invalidation reasons of the same numbers.
/// </summary>
public enum OAuthTokenStatusCode
{
    Valid = 0,
    RefreshTokenRevoked = 1,
    RefreshTokenExpired = 2,
    Invalid = 3
}
