/*
 * Guest-side client that posts a content page request to the guest content management endpoint
 * through the injected IHttpClientCaller and returns the decoded response, which may be null.
 */
using ZenlaNia.Core.ContentManagement.Shared.Services;
using ZenlaNia.Core.Shared;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace ZenlaNia.Core.ContentManagement.Shared.Clients
{
    public class ContentManagementGuestApiClient : IContentManagementGuestApi
    {
        private readonly IHttpClientCaller _httpClientCaller;
        public ContentManagementGuestApiClient(IHttpClientCaller httpClientCaller)
        {
            _httpClientCaller = httpClientCaller;
        }

        string enc(object value)
        {
            return HttpUtility.UrlEncode(value.ToString());
        }
        public async Task<ContentPageResponse?> GetContentPage(ContentPageRequest request)
        {
            // The request travels as the POST body; the first type argument gives the body type
            // and the second the response type.
            return await _httpClientCaller.SendAsync<ContentPageRequest, ContentPageResponse?>(HttpMethod.Post, "/api/Guest/ContentManagement/GetContentPage", request);
        }
    }
}
