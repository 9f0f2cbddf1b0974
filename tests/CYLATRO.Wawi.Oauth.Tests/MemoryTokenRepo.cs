/*
 * Dictionary-backed IOAuthTokenRepo. Add hands out keys counting up from 1, and Update inserts or
 * replaces by key. InvalidateToken only records the reason in Invalidated and leaves the stored
 * token unchanged. Locks exclude nothing, and GetTokenStatus is always empty.
 */
using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Tests;

/// <summary>
/// The token repository interface OauthService works through, kept in memory.
/// </summary>
internal sealed class MemoryTokenRepo : IOAuthTokenRepo
{
    private int _next = 1;

    public Dictionary<OAuthTokenKey, IOAuthToken> Tokens { get; } = new();

    public Dictionary<OAuthTokenKey, OAuthTokenInvalidationReason> Invalidated { get; } = new();

    public IOAuthToken? GetById(OAuthTokenKey key) => Tokens.GetValueOrDefault(key);

    public IEnumerable<IOAuthToken> GetByConfiguration(string configId) => Tokens.Values.Where(x => x.ConfigId == configId);

    /// <summary>
    /// Keys start at 1 and grow by one per Add; a new token is never marked invalid.
    /// </summary>
    public IOAuthToken Add(string configId, IOAuthAuthorization auth) => Update(new Token(new OAuthTokenKey(_next++), configId, auth, false));

    /// <summary>
    /// The assignment's value is the entity, so this both adds and replaces.
    /// </summary>
    public IOAuthToken Update(IOAuthToken entity) => Tokens[entity.Key] = entity;

    public void Delete(OAuthTokenKey key) => Tokens.Remove(key);

    /// <summary>
    /// A MemoryStream serves as a disposable that holds no lock, so concurrent callers are not kept
    /// apart.
    /// </summary>
    public IDisposable LockToken(OAuthTokenKey key, TimeSpan timeout) => new MemoryStream();

    public void InvalidateToken(OAuthTokenKey key, OAuthTokenInvalidationReason reason) => Invalidated[key] = reason;

    public OAuthTokenStatus[] GetTokenStatus() => [];

    /// <summary>
    /// Expiry and tokens are read from the wrapped authorization; the token is never encrypted.
    /// </summary>
    public sealed record Token(OAuthTokenKey Key, string ConfigId, IOAuthAuthorization Auth, bool Invalid) : IOAuthToken
    {
        public bool IsEncrypted => false;
        public DateTime ValidUntil => Auth.ValidUntil;
        public string AccessToken => Auth.AccessToken;
        public string RefreshToken => Auth.RefreshToken;
        public string? IdToken => Auth.IdToken;
    }
}
