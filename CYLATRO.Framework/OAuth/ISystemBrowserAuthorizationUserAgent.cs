namespace CYLATRO.Framework.OAuth;

/// <summary>
/// User agent that signs in through the system browser.
/// </summary>
public interface ISystemBrowserAuthorizationUserAgent : IAuthorizationUserAgent
{
}
