namespace CYLATRO.Framework.OAuth;

/// <summary>
/// Lets the user sign in at <see cref="AuthorizationUserAgentRequest.StartUrl"/> and hands back the
/// redirect that the provider sends to <see cref="AuthorizationUserAgentRequest.ExpectedRedirectUri"/>.
/// </summary>
public interface IAuthorizationUserAgent
{
    Task<AuthorizationUserAgentResult> InvokeAsync(AuthorizationUserAgentRequest request, CancellationToken cancellationToken = default);
}
