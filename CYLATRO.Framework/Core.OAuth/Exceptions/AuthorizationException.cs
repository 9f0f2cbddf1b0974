namespace CYLATRO.Framework.Core.OAuth.Exceptions;

/// <summary>
/// A sign-in, code exchange or refresh the provider refused; <see cref="ErrorCode"/> tells which step.
/// </summary>
public class AuthorizationException : OAuthException
{
    public AuthorizationException(string errorCode, string message) : base(message)
    {
        ErrorCode = errorCode;
    }

    public string ErrorCode { get; }
}
