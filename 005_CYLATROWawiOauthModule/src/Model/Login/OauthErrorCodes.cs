/*
 * Error code strings for OAuth failures, compared as plain text.
 */
namespace CYLATRO.Wawi.Oauth.Module.Model.Login;

internal static class OauthErrorCodes
{
    internal const string Unknown = "unknown";

    internal const string InvalidRefreshToken = "invalid_request";
}
