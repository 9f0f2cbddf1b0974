using System.Net;
using CYLATRO.Framework.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Login.Listener;

namespace CYLATRO.Wawi.Oauth.Module.UserAgent;

/// <summary>
/// A local HTTP listener which waits for one single incoming request.
/// </summary>
internal sealed class LocalRedirectListener : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly ResponseWriter _responseWriter = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="LocalRedirectListener"/> type.
    /// </summary>
    internal LocalRedirectListener(Uri redirectUri)
    {
        var prefix = redirectUri.ToString();

        if (!prefix.EndsWith("/", StringComparison.Ordinal))
        {
            prefix += "/";
        }

        _listener.Prefixes.Add(prefix);
        // Listening from construction on, so a redirect that comes back at once (single sign-on)
        // already finds the port open when the browser is started after this.
        _listener.Start();
    }

    /// <summary>
    /// Waits until <paramref name="timeout"/> has passed for an incoming request.
    /// </summary>
    internal async Task<AuthorizationUserAgentResult> WaitForCallbackAsync(TimeSpan timeout, CancellationToken cancellationToken)
    {
        var timeoutCts = new CancellationTokenSource(timeout);

        try
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, timeoutCts.Token);

            var wasTimeout = false;
            // GetContextAsync takes no token, so cancellation aborts the listener to make the
            // pending wait throw.
            using var registration = cts.Token.Register(() =>
            {
                // Recorded before aborting so the catch blocks can tell a timeout apart from
                // outside cancellation.
                wasTimeout = timeoutCts.IsCancellationRequested;

                try
                {
                    _listener.Abort();
                }
                catch (ObjectDisposedException)
                {
                }
            });

            HttpListenerContext context;

            try
            {
                context = await _listener.GetContextAsync().ConfigureAwait(false);
            }
            catch (HttpListenerException)
            {
                // A timeout maps to Timeout, and any other cancellation maps to UserAborted.
                return new AuthorizationUserAgentResult(wasTimeout ? AuthorizationUserAgentResultType.Timeout : AuthorizationUserAgentResultType.UserAborted);
            }
            catch (ObjectDisposedException)
            {
                return new AuthorizationUserAgentResult(wasTimeout ? AuthorizationUserAgentResultType.Timeout : AuthorizationUserAgentResultType.UserAborted);
            }

            var responseUri = context.Request.Url;

            // Error redirects are still returned as Success with the URI, so the caller reads the
            // error from the query string; only the browser page differs.
            if (context.Request.QueryString.GetValues("error")?.Any() == true)
            {
                await _responseWriter.WriteFailure(context).ConfigureAwait(false);
            }
            else
            {
                await _responseWriter.WriteSuccess(context).ConfigureAwait(false);
            }

            return new AuthorizationUserAgentResult(AuthorizationUserAgentResultType.Success, responseUri);
        }
        finally
        {
            timeoutCts.Dispose();
        }
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Abort in the cancellation callback may already have disposed the listener, so disposal
        // tolerates that.
        try
        {
            _listener.Stop();
            _listener.Close();
        }
        catch (ObjectDisposedException)
        {
        }
    }
}
