/*
 * Defines constant string codes that name login failures: a generic error, a state mismatch,
 * failed verification and failed token refresh.
 */
namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Exceptions
{
    public class ErrorCodes
    {
        public const string GenericLoginError = "login_generic";
        public const string StateMismatch = "state_mismatch";
        public const string CodeVerificationFailed = "verification_fail";
        public const string TokenRefreshFailed = "refresh_fail";
    }
}
