namespace ZenlaNia.Core.ContentManagement.Shared.Services.Render
{
    /// <summary>
    /// Fetches one kind of page content through the guest API: the key goes into the request's
    /// scope list for that kind, and the response's entry for the key comes back, or null when it
    /// has none. A result already fetched for a key is reused unless forceUpdate is true.
    /// </summary>
    public abstract class ContentPageRenderService<T>
    {
        private readonly IContentManagementGuestApi _guestApi;
        private readonly Func<ContentPageRequest, List<string>> _scopes;
        private readonly Func<ContentPageResponse, Dictionary<string, T>> _results;
        private readonly Dictionary<string, T?> _fetched = new();

        protected ContentPageRenderService(IContentManagementGuestApi guestApi, Func<ContentPageRequest, List<string>> scopes, Func<ContentPageResponse, Dictionary<string, T>> results)
        {
            _guestApi = guestApi;
            _scopes = scopes;
            _results = results;
        }

        public async Task<T?> Get(string key, bool forceUpdate = false)
        {
            if (!forceUpdate && _fetched.TryGetValue(key, out var fetched))
            {
                return fetched;
            }

            var request = new ContentPageRequest();
            _scopes(request).Add(key);
            var response = await _guestApi.GetContentPage(request);
            var result = response != null && _results(response).TryGetValue(key, out var value) ? value : default;
            _fetched[key] = result;
            return result;
        }
    }
}
