namespace CYLATRO.Framework.Core.OAuth.Exceptions;

/// <summary>
/// The sign-in was cancelled before the provider redirected back.
/// </summary>
public class LoginAbortedException : OAuthException
{
    public LoginAbortedException() : base("Die Anmeldung wurde abgebrochen.")
    {
    }
}
