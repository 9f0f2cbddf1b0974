/*
 * JSON callback payload: an operation name plus an arbitrary JSON data token.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Callback;

internal class CallbackOperationBase
{
    [JsonProperty("operation")]
    public string Operation { get; set; }

    [JsonProperty("data")]
    public JToken Data { get; set; }
}
