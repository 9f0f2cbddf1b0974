using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Framework.OAuth;

/// <summary>
/// Token store over the program's <see cref="IOAuthTokenRepo"/>: a new authorization becomes a new row.
/// </summary>
public sealed class OAuthTokenStoreProvider : IOAuthTokenStoreProvider
{
    private readonly IOAuthTokenRepo _tokenRepo;

    public OAuthTokenStoreProvider(IOAuthTokenRepo tokenRepo)
    {
        _tokenRepo = tokenRepo;
    }

    public Task<IOAuthToken> AddAsync(OAuthConfigId configId, IOAuthAuthorization authorization)
    {
        return Task.FromResult(_tokenRepo.Add(configId.Value, authorization));
    }

    public Task<IOAuthToken?> GetAsync(OAuthTokenKey key)
    {
        return Task.FromResult(_tokenRepo.GetById(key));
    }
}
