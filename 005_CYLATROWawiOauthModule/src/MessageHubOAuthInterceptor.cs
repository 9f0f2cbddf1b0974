/*
 * Turns a lost OAuth connection into a message-hub notification, only when the refresh token was
 * rejected as unauthorized; any other reason completes without publishing anything.
 */
using Easy.MessageHub;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Framework.OAuth;

namespace CYLATRO.Wawi.Oauth.Module;

internal sealed class MessageHubOAuthInterceptor : IOAuthInterceptor
{
    private readonly IMessageHub _messageHub;

    public MessageHubOAuthInterceptor(IMessageHub messageHub)
    {
        _messageHub = messageHub;
    }

    public Task OnConnectionLostAsync(OAuthConfigId configId, OAuthTokenInvalidationReason reason, CancellationToken cancellationToken = default)
    {
        if (reason == OAuthTokenInvalidationReason.RefreshTokenUnauthorized)
        {
            // Subscribers receive only the raw config id value, not the reason.
            _messageHub.Publish(new OAuthRefreshTokenRevokedMessage(configId.Value));
        }

        return Task.CompletedTask;
    }
}
