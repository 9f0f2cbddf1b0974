/*
 * Declares the OAuth operations used by the rest of the program: interactive user sign-in and
 * access to stored tokens. Sign-in takes a configuration object, its string id or its typed id,
 * plus a timeout and a choice of browser. Token reads take a minimum remaining validity, and their
 * nullable results allow for no token. Token status returns one entry per stored token.
 */
namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// Signs users in to OAuth services and hands out stored tokens, refreshed when they are about to expire.
/// </summary>
public interface IOAuthService
{
    IOAuthAuthorization PerformUserAuthorization(IOAuthConfig config, TimeSpan timeout, bool useInternalBrowser = false);

    IOAuthAuthorization PerformUserAuthorization(string configId, TimeSpan timeout, bool useInternalBrowser = false);

    IOAuthAuthorization PerformUserAuthorization(OAuthConfigId configId, TimeSpan timeout, bool useInternalBrowser = false);

    Task<IOAuthAuthorization> PerformUserAuthorizationAsync(OAuthConfigId configId, TimeSpan timeout, bool useInternalBrowser = false, CancellationToken cancellationToken = default);

    Task<IOAuthToken?> GetValidTokenAsync(OAuthTokenKey key, TimeSpan minimumValidTime, CancellationToken cancellationToken = default);

    IOAuthToken? GetValidTokenSync(OAuthTokenKey key, TimeSpan minimumValidTime);

    Task<IOAuthToken?> GetSingleConfigurationTokenAsync(string oauthConfigName, TimeSpan minimumValidTime, CancellationToken cancellationToken = default);

    Task<IOAuthToken?> RefreshTokenAsync(OAuthTokenKey key, CancellationToken cancellationToken = default);

    Task<OAuthTokenStatus[]> GetTokenStatusAsync(CancellationToken cancellationToken = default);
}
