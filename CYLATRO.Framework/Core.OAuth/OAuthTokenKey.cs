namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// Key of a stored token (kOauthToken). <see cref="None"/> marks a token that has no row yet.
/// </summary>
public sealed record OAuthTokenKey(int Value)
{
    public static OAuthTokenKey None { get; } = new(0);
}
