/*
 * Turns repricer calls into HTTP requests against the configured base address and sends every one
 * through SendAsync, which turns connection errors, timeouts and non-success statuses into
 * RequestFailedException. A successful response goes back to the caller, who reads it and disposes
 * it.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using CYLATRO.Wawi.Amazon.Contracts.Client;
using CYLATRO.Wawi.Amazon.Repricer.Client.Calls.Exceptions;

namespace CYLATRO.Wawi.Amazon.Repricer.Client
{
    /// <summary>
    /// Sends the calls to the repricer backend at <see cref="RepricerClientSettings.BaseAddress"/> (JSON);
    /// a failure of the connection or an answer other than success becomes a <see cref="RequestFailedException"/>.
    /// </summary>
    internal static class RepricerHttpClient
    {
        /// <summary>
        /// One shared client serves all calls; after 30 seconds a request is cancelled, and that
        /// shows up as the TaskCanceledException caught below.
        /// </summary>
        private static readonly HttpClient HttpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public static async Task<T> GetAsync<T>(string path)
        {
            using var response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, GetUri(path))).ConfigureAwait(false);
            return await response.Content.ReadFromJsonAsync<T>().ConfigureAwait(false);
        }

        public static void Post(string path, object body)
        {
            using var request = new HttpRequestMessage(HttpMethod.Post, GetUri(path)) { Content = JsonContent.Create(body) };
            // Blocks the caller until the backend answers; the success response is only disposed,
            // and its body is ignored.
            SendAsync(request).GetAwaiter().GetResult().Dispose();
        }

        private static Uri GetUri(string path)
        {
            var baseAddress = RepricerClientSettings.BaseAddress
                              ?? throw new RequestFailedException("Die Adresse des Repricers ist nicht eingestellt (Services:Repricer).");
            return new Uri(baseAddress, path);
        }

        private static async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
        {
            HttpResponseMessage response;
            try
            {
                response = await HttpClient.SendAsync(request).ConfigureAwait(false);
            }
            catch (HttpRequestException e)
            {
                throw new RequestFailedException(e.Message, e);
            }
            catch (TaskCanceledException e)
            {
                throw new RequestFailedException(e.Message, e);
            }

            if (response.IsSuccessStatusCode)
            {
                return response;
            }

            using (response)
            {
                var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The body text is preferred as the message; an empty body gives the status and
                // reason phrase instead, e.g. "404 Not Found".
                throw new RequestFailedException($"{(int)response.StatusCode} {(string.IsNullOrWhiteSpace(text) ? response.ReasonPhrase : text)}");
            }
        }
    }
}
