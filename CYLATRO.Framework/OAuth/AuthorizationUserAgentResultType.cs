namespace CYLATRO.Framework.OAuth;

public enum AuthorizationUserAgentResultType
{
    /// <summary>
    /// The redirect arrived; the result holds its URI (which may carry an error from the provider).
    /// </summary>
    Success,

    /// <summary>
    /// No redirect arrived within the request's timeout.
    /// </summary>
    Timeout,

    /// <summary>
    /// The sign-in did not finish.
    /// </summary>
    UserCanceled,

    /// <summary>
    /// The sign-in was aborted, e.g. by closing the dialog.
    /// </summary>
    UserAborted
}
