// Stand-in for the maker's ZenlaNia.Core.Shared assembly: an IHttpClientCaller over the HttpClient
// that the host hands in, with its BaseAddress set from the host's settings.
using System.Net.Http.Json;
using System.Text.Json;

namespace ZenlaNia.Core.Shared
{
    /// <summary>
    /// Bodies go as JSON and replies are read as JSON. A reply with no content reads as null; a
    /// failing status throws HttpRequestException.
    /// </summary>
    public class HttpClientCaller : IHttpClientCaller
    {
        private readonly HttpClient _httpClient;

        public HttpClientCaller(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<TResponse> SendAsync<TResponse>(HttpMethod method, string path)
        {
            return await ReadAsync<TResponse>(await SendRequestAsync(method, path, null));
        }

        public async Task<TResponse> SendAsync<TRequest, TResponse>(HttpMethod method, string path, TRequest request)
        {
            return await ReadAsync<TResponse>(await SendRequestAsync(method, path, JsonContent.Create(request)));
        }

        public async Task SendWithoutResponseAsync(HttpMethod method, string path, object request)
        {
            using var response = await SendRequestAsync(method, path, JsonContent.Create(request, request.GetType()));
        }

        private async Task<HttpResponseMessage> SendRequestAsync(HttpMethod method, string path, HttpContent? content)
        {
            var response = await _httpClient.SendAsync(new HttpRequestMessage(method, path) { Content = content });
            response.EnsureSuccessStatusCode();
            return response;
        }

        private static async Task<TResponse> ReadAsync<TResponse>(HttpResponseMessage response)
        {
            using (response)
            {
                var body = await response.Content.ReadAsStringAsync();
                return body.Length == 0 ? default! : JsonSerializer.Deserialize<TResponse>(body, JsonSerializerOptions.Web)!;
            }
        }
    }
}
