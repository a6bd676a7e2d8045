/*
 * Implements the host content management API by sending each call through the injected
 * IHttpClientCaller to a fixed relative path under /api/Host/ContentManagement. The component and
 * layout configuration reads put the scope, URL-encoded by enc, into the query string. The layout
 * and content slot saves post the model as the body and read no response. The library and content
 * slot reads are plain GETs, and the experience group search posts a request and reads back a list
 * of strings.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using ZenlaNia.Core.ContentManagement.Shared.Models;
using ZenlaNia.Core.Shared;

namespace ZenlaNia.Core.ContentManagement.Shared.Clients
{
    public class ContentManagementApiClient : IContentManagementApi
    {
        private readonly IHttpClientCaller _httpClientCaller;

        public ContentManagementApiClient(IHttpClientCaller httpClientCaller)
        {
            _httpClientCaller = httpClientCaller;
        }
        /// <summary>
        /// Encodes the value's string form so characters in a scope cannot break the query string;
        /// value.ToString() is called directly, so a null value throws before any request is sent.
        /// </summary>
        string enc(object value)
        {
            return HttpUtility.UrlEncode(value.ToString());
        }
        public async Task<TraderComponentConfiguration?> GetComponentConfiguration(string scope)
        {
            // A scope such as "a b&c" goes out as "a+b%26c", so the & is read as part of the value
            // and not as the start of another query parameter.
            return await _httpClientCaller.SendAsync<TraderComponentConfiguration?>(HttpMethod.Get, "/api/Host/ContentManagement/ComponentConfiguration?scope=" + enc(scope));
        }
        public async Task<LayoutConfiguration?> GetLayoutConfiguration(string scope)
        {
            return await _httpClientCaller.SendAsync<LayoutConfiguration?>(HttpMethod.Get, "/api/Host/ContentManagement/LayoutConfiguration?scope=" + enc(scope));
        }
        public async Task SaveLayoutConfiguration(LayoutConfiguration layout)
        {
            await _httpClientCaller.SendWithoutResponseAsync(HttpMethod.Post, "/api/Host/ContentManagement/SaveLayoutConfiguration", layout);
        }
        public async Task<List<LibraryComponent>> GetLibrary()
        {
            return await _httpClientCaller.SendAsync<List<LibraryComponent>>(HttpMethod.Get, "/api/Host/ContentManagement/Library");
        }
        public async Task<ContentSlotData?> GetContentSlot(string id)
        {
            return await _httpClientCaller.SendAsync<ContentSlotData?>(HttpMethod.Get, "/api/Host/ContentManagement/ContentSlot/" + id);
        }
        public async Task SaveContentSlot(ContentSlotData slot)
        {
            await _httpClientCaller.SendWithoutResponseAsync(HttpMethod.Post, "/api/Host/ContentManagement/SaveContentSlot", slot);
        }

        /// <summary>
        /// This POST reads a response: the first type argument is the body type and the second the
        /// response type.
        /// </summary>
        public async Task<List<string>?> SearchExperienceGroups(SearchRequest request)
        {
            return await _httpClientCaller.SendAsync<SearchRequest, List<string>?>(HttpMethod.Post, "/api/Host/ContentManagement/SearchExperienceGroups", request);
        }
    }
}
