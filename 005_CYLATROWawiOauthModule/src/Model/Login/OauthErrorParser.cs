/*
 * Turns an OAuth error body into its error, message and hint values. Any exception while parsing,
 * such as invalid JSON, returns the shared Unknown instance, whose code is "unknown".
 */
using Newtonsoft.Json;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login;

internal static class OauthErrorParser
{
    internal static OauthErrorResult Parse(string json)
    {
        try
        {
            return JsonConvert.DeserializeObject<OauthErrorResult>(json)!;
        }
        catch
        {
            return OauthErrorResult.Unknown;
        }
    }
}

internal class OauthErrorResult
{
    [JsonProperty("error")]
    public string ErrorCode { get; set; }

    [JsonProperty("message")]
    public string Message { get; set; }

    [JsonProperty("hint")]
    public string Hint { get; set; }

    /// <summary>
    /// One static instance is returned for every failed parse.
    /// </summary>
    internal static OauthErrorResult Unknown = new() { ErrorCode = "unknown" };
}
