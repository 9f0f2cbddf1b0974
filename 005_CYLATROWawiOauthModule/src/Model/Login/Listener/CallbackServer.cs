/*
 * Runs a local HTTP listener on the callback URL and waits for one OAuth redirect, reading code,
 * error, message, hint and state from its query string. Start must be called before GetCode.
 * GetCode blocks until a request arrives or the timeout passes, checks the error first and then
 * the state, and can write a result page before it throws or returns the code. Shutdown and Abort
 * end the listener, and an ended wait surfaces as LoginAbortedException through
 * GetContextFromListener.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using CYLATRO.Framework.Core.OAuth.Exceptions;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Listener;

internal class CallbackServer
{
    private readonly HttpListener _listener = new();
    private readonly ResponseWriter _responseWriter = new();

    internal CallbackServer(Uri url)
    {
        string prefix = url.ToString();
        if (!prefix.EndsWith("/"))
        {
            prefix += "/";
        }

        _listener.Prefixes.Add(prefix);
    }

    internal void Start()
    {
        _listener.Start();
    }

    internal async Task<string?> GetCode(string state, TimeSpan timeout, bool writeToResultPage)
    {
        // WaitOne blocks the calling thread instead of awaiting, so this part runs synchronously.
        // Each call accepts only one request.
        IAsyncResult asyncResult = _listener.BeginGetContext(null, null);
        bool complete = asyncResult.AsyncWaitHandle.WaitOne(timeout);
        if (!complete)
        {
            throw new TimeoutException();
        }

        HttpListenerContext context = GetContextFromListener(_listener, asyncResult);

        System.Collections.Specialized.NameValueCollection query = context.Request.QueryString;
        // GetValues returns null for an absent key, which gives null here. SingleOrDefault throws
        // if a parameter appears more than once.
        CodeResult result = new()
        {
            Code = query.GetValues("code")?.SingleOrDefault(),
            Error = query.GetValues("error")?.SingleOrDefault(),
            Message = query.GetValues("message")?.SingleOrDefault(),
            Hint = query.GetValues("hint")?.SingleOrDefault(),
            State = query.GetValues("state")?.SingleOrDefault()
        };

        string message;
        // The error is checked before the state, so a provider error is reported even when the
        // state also differs.
        if (result.Error != null)
        {
            message = $"{result.Error}:\n{result.Message}\n{result.Hint}";
            if (writeToResultPage)
            {
                await _responseWriter.WriteFailure(context);
            }

            throw new AuthorizationException("login_generic", message);
        }

        // A redirect with no state parameter gives null, which never equals the expected state, so
        // the check fails.
        if (state != result.State)
        {
            message = "Returned state does not match";
            if (writeToResultPage)
            {
                await _responseWriter.WriteFailure(context);
            }

            throw new AuthorizationException("state_mismatch", message);
        }

        if (writeToResultPage)
        {
            await _responseWriter.WriteSuccess(context);
        }

        // Can be null when the redirect carried neither an error nor a code.
        return result.Code;
    }

    /// <summary>
    /// Stop runs before Close. An ObjectDisposedException is swallowed, so a second call does
    /// nothing.
    /// </summary>
    internal void Shutdown()
    {
        try
        {
            _listener.Stop();
            _listener.Close();
        }
        catch (ObjectDisposedException)
        {
        }
    }

    internal void Abort()
    {
        try
        {
            _listener.Abort();
        }
        catch (ObjectDisposedException)
        {
        }
    }

    /// <summary>
    /// A listener that is no longer listening, a disposed listener and an HttpListenerException
    /// with error code 995 are all turned into LoginAbortedException.
    /// </summary>
    private HttpListenerContext GetContextFromListener(HttpListener listener, IAsyncResult asyncResult)
    {
        try
        {
            if (!_listener.IsListening)
            {
                throw new LoginAbortedException();
            }

            return listener.EndGetContext(asyncResult);
        }
        catch (ObjectDisposedException)
        {
            throw new LoginAbortedException();
        }
        catch (HttpListenerException e)
            when (e.ErrorCode == 995)
        {
            throw new LoginAbortedException();
        }
    }

    private class CodeResult
    {
        public string? Code { get; set; }
        public string? Error { get; set; }
        public string? Message { get; set; }
        public string? Hint { get; set; }
        public string? State { get; set; }
    }
}
