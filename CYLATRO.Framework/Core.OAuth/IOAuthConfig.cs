/*
 * Settings of one stored OAuth configuration: flow, endpoints, client credentials, callback and
 * scopes for signing in at a provider.
 */
namespace CYLATRO.Framework.Core.OAuth;

public interface IOAuthConfig
{
    /// <summary>
    /// True while <see cref="ClientSecret"/> holds ciphertext.
    /// </summary>
    bool IsEncrypted { get; }

    /// <summary>
    /// Stored tokens refer to their configuration by this value in their ConfigId.
    /// </summary>
    string Id { get; }

    string ServiceName { get; }

    OAuthFlow Flow { get; }

    Uri AuthorizeEndpoint { get; }

    Uri TokenEndpoint { get; }

    string ClientId { get; }

    Uri CallbackUrl { get; }

    string? ClientSecret { get; }

    IReadOnlyList<string> Scopes { get; }
}
