/*
 * Builds POST requests to a config's token endpoint and fills them with form fields or a Basic
 * authorization header.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;

internal static class HttpMessage
{
    internal static HttpRequestMessage ForTokenEndpoint(IOAuthConfig config)
    {
        var uri = config.TokenEndpoint;
        var message = new HttpRequestMessage(HttpMethod.Post, uri);
        return message;
    }

    internal static void AddFormParameters(this HttpRequestMessage message, IDictionary<string, string?> values)
    {
        // Replaces any content already set, so call it once per request.
        message.Content = new FormUrlEncodedContent(values!);
    }

    internal static void AddBasicAuth(this HttpRequestMessage message, string clientId, string secret)
    {
        // Joins id and secret with ':' before UTF-8 base64 encoding, e.g. a and b give YTpi.
        var cred = Convert.ToBase64String(Encoding.UTF8.GetBytes(clientId + ":" + secret));
        message.Headers.Authorization = new AuthenticationHeaderValue("Basic", cred);
    }
}
