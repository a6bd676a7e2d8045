/*
 * Guest-side contract with a single call that turns a content page request into a response or
 * null.
 */
using System.Threading.Tasks;
using ZenlaNia.Core.ContentManagement.Shared.Services;

namespace ZenlaNia.Core.ContentManagement.Shared
{
    public interface IContentManagementGuestApi
    {
        Task<ContentPageResponse?> GetContentPage(ContentPageRequest request);
    }
}
