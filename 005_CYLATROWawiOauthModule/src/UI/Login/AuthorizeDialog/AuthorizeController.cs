/*
 * Runs one authorization attempt inside the dialog. Init stores the request and picks the first
 * child view: an embedded browser page or a waiting view. Start opens a local listener for the
 * expected redirect, may launch the start URL in the system browser, and awaits the callback on a
 * worker thread with the request timeout and a cancellation token. The outcome is kept for
 * GetResult: success raises OnCompleted, a timeout swaps in a timeout view, and exceptions swap in
 * an error view. Init must run before Start, because Start reads the stored request.
 */
using System.Diagnostics;
using Easy.MessageHub;
using CYLATRO.Framework.Core.OAuth.Exceptions;
using CYLATRO.Framework.OAuth;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Oauth.Module.UserAgent;
using CYLATRO.Wawi.Style;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

internal class AuthorizeController : WawiContentControllerBase<AuthorizeViewModel>
{
    private AuthorizationUserAgentRequest _request;
    private LocalRedirectListener _listener;
    /// <summary>
    /// Shared by Abort and the listener wait, so cancelling it ends WaitForCallbackAsync early.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();

    /// <summary>
    /// Starts as UserCanceled, so GetResult reports cancellation if Start fails or has not finished.
    /// </summary>
    private AuthorizationUserAgentResult _result = new(
        AuthorizationUserAgentResultType.UserCanceled,
        null
    );

    public AuthorizeController()
    {
        this.ViewModel = new AuthorizeViewModel();
    }

    public event Action OnCompleted;

    /// <summary>
    /// Start takes its own flag, and that flag alone decides whether the system browser is
    /// launched.
    /// </summary>
    internal void Init(AuthorizationUserAgentRequest request, bool showInternalBrowser)
    {
        this._request = request;
        if (showInternalBrowser)
            this.ViewModel.ChildViewModel =
                new AuthBrowserViewModel() { Url = request.StartUrl.ToString() };
        else
            this.ViewModel.ChildViewModel =
                new InProgressViewModel(request.ServiceName);
    }

    /// <summary>
    /// Callers cannot await this async void method; the catch below turns any exception into the
    /// error view.
    /// </summary>
    internal async void Start(bool showInternalBrowser)
    {
        try
        {
            // Created inside the try, so a failure to open the listener shows the error view and
            // leaves _result as UserCanceled.
            this._listener = new LocalRedirectListener(this._request.ExpectedRedirectUri);
            if (!showInternalBrowser)
                Process.Start(
                    new ProcessStartInfo(this._request.StartUrl.ToString())
                    {
                        UseShellExecute = true
                    }
                );
            // ConfigureAwait(true) resumes on the captured context, so the ViewModel assignments
            // below run there and not on the worker thread.
            AuthorizationUserAgentResult result =
                await Task.Run(
                    () => this._listener.WaitForCallbackAsync(this._request.Timeout, this._cts.Token)
                )
                    .ConfigureAwait(true);
            this._result = result;
            // Only Success and Timeout act; any other result leaves the current child view in
            // place.
            switch (this._result.ResultType)
            {
                case AuthorizationUserAgentResultType.Success:
                    Action onCompleted = this.OnCompleted;
                    if (onCompleted == null)
                        break;
                    onCompleted();
                    break;
                case AuthorizationUserAgentResultType.Timeout:
                    this.ViewModel.ChildViewModel = new TimeoutViewModel();
                    break;
            }
        }
        catch (Exception ex)
        {
            // Other exceptions are wrapped with code UNEXPECTED_ERROR and their own message, so
            // the error view always gets both fields.
            this.ViewModel.ChildViewModel =
                new AuthErrorViewModel(
                    ex as AuthorizationException
                        ?? new AuthorizationException("UNEXPECTED_ERROR", ex.Message)
                );
        }
        finally
        {
            // Runs whatever the outcome; the listener is still null if its constructor threw.
            this._listener?.Dispose();
        }
    }

    /// <summary>
    /// Returns whatever Start last stored, which is the initial UserCanceled result until the wait
    /// finishes.
    /// </summary>
    internal AuthorizationUserAgentResult GetResult() => this._result;

    public void Abort() => this._cts.Cancel();

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            this._cts.Dispose();
            this._listener?.Dispose();
        }

        base.Dispose(disposing);
    }
}
