namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// Storage of OAuth tokens; reads hand out decrypted tokens.
/// </summary>
public interface IOAuthTokenRepo
{
    IOAuthToken? GetById(OAuthTokenKey key);

    IEnumerable<IOAuthToken> GetByConfiguration(string configId);

    IOAuthToken Add(string configId, IOAuthAuthorization auth);

    IOAuthToken Update(IOAuthToken entity);

    void Delete(OAuthTokenKey key);

    /// <summary>
    /// Locks the token against refreshes by other processes until the returned handle is disposed.
    /// </summary>
    IDisposable LockToken(OAuthTokenKey key, TimeSpan timeout);

    void InvalidateToken(OAuthTokenKey key, OAuthTokenInvalidationReason reason);

    OAuthTokenStatus[] GetTokenStatus();
}
