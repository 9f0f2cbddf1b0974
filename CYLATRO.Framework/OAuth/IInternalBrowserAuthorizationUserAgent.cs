namespace CYLATRO.Framework.OAuth;

/// <summary>
/// User agent that signs in through a browser embedded in the program.
/// </summary>
public interface IInternalBrowserAuthorizationUserAgent : IAuthorizationUserAgent
{
}
