namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// Published on the message hub when the provider has revoked the refresh token of a configuration.
/// </summary>
public sealed class OAuthRefreshTokenRevokedMessage
{
    public OAuthRefreshTokenRevokedMessage(string configId)
    {
        ConfigId = configId;
    }

    public string ConfigId { get; }
}
