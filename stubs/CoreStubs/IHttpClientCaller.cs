// Stand-in for the maker's ZenlaNia.Core.Shared assembly: the caller interface that the API clients use.
namespace ZenlaNia.Core.Shared
{
    /// <summary>
    /// Sends a request to a path relative to the host's base address and reads the reply.
    /// </summary>
    public interface IHttpClientCaller
    {
        Task<TResponse> SendAsync<TResponse>(HttpMethod method, string path);
        Task<TResponse> SendAsync<TRequest, TResponse>(HttpMethod method, string path, TRequest request);
        Task SendWithoutResponseAsync(HttpMethod method, string path, object request);
    }
}
