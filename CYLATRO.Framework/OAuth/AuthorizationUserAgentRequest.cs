namespace CYLATRO.Framework.OAuth;

/// <summary>
/// One sign-in for a user agent: where to start, which redirect ends it and how long to wait for it.
/// </summary>
public sealed class AuthorizationUserAgentRequest
{
    public Uri StartUrl { get; init; }

    public Uri ExpectedRedirectUri { get; init; }

    public TimeSpan Timeout { get; init; }

    public string ServiceName { get; init; }
}
