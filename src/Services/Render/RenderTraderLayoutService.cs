/*
 * Fetches a layout by scope through TraderLayoutScopes and Layouts; a scope the response lacks
 * gives null, and that null is cached too.
 */
using ZenlaNia.Core.ContentManagement.Shared.Models;

namespace ZenlaNia.Core.ContentManagement.Shared.Services.Render
{
    public class RenderTraderLayoutService : ContentPageRenderService<Layout>, IRenderTraderLayoutService
    {
        public RenderTraderLayoutService(IContentManagementGuestApi guestApi)
            : base(guestApi, request => request.TraderLayoutScopes, response => response.Layouts)
        {
        }
    }
}
