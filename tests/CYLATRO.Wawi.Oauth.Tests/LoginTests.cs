/*
 * Integration tests of OAuthLoginService against the local OAuth provider set up by Provider. They
 * cover Login with the callback server for three flows and LoginAsync through a user agent that
 * listens on the redirect URI. They also cover a timeout when no browser opens the login page, and
 * the refusal of redirects that carry an error or a different state. The provider must be
 * reachable at Provider.BaseUrl.
 */
using System.IdentityModel.Tokens.Jwt;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Framework.Core.OAuth.Exceptions;
using CYLATRO.Framework.OAuth;
using CYLATRO.Wawi.Oauth.Module.UserAgent;

namespace CYLATRO.Wawi.Oauth.Tests;

public class LoginTests
{
    [Theory]
    [InlineData(OAuthFlow.AuthCodeFlow)]
    [InlineData(OAuthFlow.AuthCodeFlowHttpBasic)]
    [InlineData(OAuthFlow.HybridFlow)]
    public async Task A_login_through_the_callback_server_gets_the_clients_tokens(OAuthFlow flow)
    {
        var provider = new Provider(flow);
        // Set by the callback that Login hands the login URL to; completes with the page the
        // browser ends on.
        Task<string> browser = null;

        // The delegate plays the browser: BrowseAsync follows the provider's redirect to the
        // callback server.
        var session = provider.LoginService.Login(provider.Config, url => browser = Provider.BrowseAsync(url));
        try
        {
            // With forwardToResultPage, the browser request ends at the result page, whose text is
            // checked below.
            var auth = await session.WaitForResult(TimeSpan.FromSeconds(20), forwardToResultPage: true);

            Assert.False(string.IsNullOrEmpty(auth.AccessToken));
            Assert.False(string.IsNullOrEmpty(auth.RefreshToken));
            // The provider names the client it authenticated (form or Basic header) as the id token's audience.
            Assert.Equal(Provider.ClientId, new JwtSecurityTokenHandler().ReadJwtToken(auth.IdToken).Audiences.Single());
            Assert.Contains("Anmeldung erfolgreich", await browser);
        }
        finally
        {
            // Inside finally, so the callback server stops even when an assertion fails.
            session.Shutdown();
        }
    }

    [Fact]
    public async Task A_login_through_a_user_agent_exchanges_the_code_of_its_redirect()
    {
        var provider = new Provider(OAuthFlow.HybridFlow);

        // This agent browses, so the provider's redirect reaches the agent's listener and the code
        // is exchanged.
        var auth = await provider.LoginService.LoginAsync(provider.Config, new Agent(browse: true), TimeSpan.FromSeconds(20));

        Assert.False(string.IsNullOrEmpty(auth.AccessToken));
    }

    [Fact]
    public async Task A_login_without_redirect_ends_in_a_timeout()
    {
        var provider = new Provider(OAuthFlow.AuthCodeFlow);

        // Nothing requests the login page, so no callback arrives within 300 ms.
        await Assert.ThrowsAsync<TimeoutException>(() =>
            provider.LoginService.LoginAsync(provider.Config, new Agent(browse: false), TimeSpan.FromMilliseconds(300)));
    }

    [Theory]
    [InlineData("?error=access_denied&hint=denied", "login_generic")]
    [InlineData("?code=abc&state=forged", "state_mismatch")]
    public async Task A_redirect_with_an_error_or_another_state_is_refused(string query, string errorCode)
    {
        var provider = new Provider(OAuthFlow.AuthCodeFlow);
        // No network: the agent answers at once with the expected redirect URI plus the query.
        var agent = new Redirecting(request => new Uri(request.ExpectedRedirectUri + query));

        var error = await Assert.ThrowsAsync<AuthorizationException>(() =>
            provider.LoginService.LoginAsync(provider.Config, agent, TimeSpan.FromSeconds(5)));

        // An error parameter maps to login_generic, and a state other than the one sent maps to
        // state_mismatch.
        Assert.Equal(errorCode, error.ErrorCode);
    }

    /// <summary>
    /// The headless part of the program's user agents: the redirect listener, open before the
    /// "browser" goes to the login page.
    /// </summary>
    private sealed class Agent(bool browse) : IAuthorizationUserAgent
    {
        public async Task<AuthorizationUserAgentResult> InvokeAsync(AuthorizationUserAgentRequest request, CancellationToken cancellationToken = default)
        {
            // The listener is opened before browsing so the redirect cannot arrive before anyone
            // listens; using closes it on return.
            using var listener = new LocalRedirectListener(request.ExpectedRedirectUri);
            var browser = browse ? Provider.BrowseAsync(request.StartUrl.ToString()) : Task.FromResult("");
            var result = await listener.WaitForCallbackAsync(request.Timeout, cancellationToken);
            // Awaited after the callback so the browser request finishes, and any failure in it
            // surfaces, before the listener is disposed.
            await browser;
            return result;
        }
    }

    private sealed class Redirecting(Func<AuthorizationUserAgentRequest, Uri> redirect) : IAuthorizationUserAgent
    {
        /// <summary>
        /// Always reports success with the URI built from the request.
        /// </summary>
        public Task<AuthorizationUserAgentResult> InvokeAsync(AuthorizationUserAgentRequest request, CancellationToken cancellationToken = default) =>
            Task.FromResult(new AuthorizationUserAgentResult(AuthorizationUserAgentResultType.Success, redirect(request)));
    }
}
