using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Framework.OAuth;

/// <summary>
/// Told when a configuration lost its connection because its token was invalidated.
/// </summary>
public interface IOAuthInterceptor
{
    Task OnConnectionLostAsync(OAuthConfigId configId, OAuthTokenInvalidationReason reason, CancellationToken cancellationToken = default);
}
