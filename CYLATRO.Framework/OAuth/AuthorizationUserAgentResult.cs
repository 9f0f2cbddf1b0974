namespace CYLATRO.Framework.OAuth;

/// <summary>
/// Outcome of a user agent; <see cref="ResponseUri"/> is the redirect received on success.
/// </summary>
public sealed class AuthorizationUserAgentResult
{
    public AuthorizationUserAgentResult(AuthorizationUserAgentResultType resultType, Uri? responseUri = null)
    {
        ResultType = resultType;
        ResponseUri = responseUri;
    }

    public AuthorizationUserAgentResultType ResultType { get; }

    public Uri? ResponseUri { get; }
}
