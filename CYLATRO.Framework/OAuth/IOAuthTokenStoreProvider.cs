using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Framework.OAuth;

/// <summary>
/// Stores the tokens of signed-in configurations.
/// </summary>
public interface IOAuthTokenStoreProvider
{
    Task<IOAuthToken> AddAsync(OAuthConfigId configId, IOAuthAuthorization authorization);

    Task<IOAuthToken?> GetAsync(OAuthTokenKey key);
}
