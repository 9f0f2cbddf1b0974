namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// Why a stored token was invalidated; stored as its number in nInvalid, where 0 means valid.
/// </summary>
public enum OAuthTokenInvalidationReason
{
    RefreshTokenRevoked = 1,
    RefreshTokenExpired = 2,
    RefreshTokenUnauthorized = 3
}
