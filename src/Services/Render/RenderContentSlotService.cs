/*
 * Fetches a content slot's stored string by key, sending the key in ContentSlotScopes and caching
 * each result per instance.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Services.Render
{
    public class RenderContentSlotService : ContentPageRenderService<string>, IRenderContentSlotService
    {
        public RenderContentSlotService(IContentManagementGuestApi guestApi)
            : base(guestApi, request => request.ContentSlotScopes, response => response.ContentSlots)
        {
        }
    }
}
