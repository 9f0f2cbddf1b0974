/*
 * Deserialization target for a token endpoint JSON response.
 */
using Newtonsoft.Json;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;

internal class TokenResult
{
    [JsonProperty("token_type")]
    public string TokenType { get; set; }

    [JsonProperty("access_token")]
    public string AccessToken { get; set; }

    [JsonProperty("refresh_token")]
    public string RefreshToken { get; set; }

    /// <summary>
    /// Stays 0 when expires_in is absent, which makes the computed expiry the current time.
    /// </summary>
    [JsonProperty("expires_in")]
    public int ExpiresIn { get; set; }

    [JsonProperty("ID_token")]
    public string IdToken { get; set; }
}
