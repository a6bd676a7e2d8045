/*
 * Fetches a compiled trader component configuration per scope: the scope goes out in
 * TraderComponentScopes, comes back from TraderComponents, and is cached per key.
 */
using ZenlaNia.Core.ContentManagement.Shared.Models;

namespace ZenlaNia.Core.ContentManagement.Shared.Services.Render
{
    public class RenderTraderComponentService : ContentPageRenderService<CompiledTraderComponentConfiguration>, IRenderTraderComponentService
    {
        public RenderTraderComponentService(IContentManagementGuestApi guestApi)
            : base(guestApi, request => request.TraderComponentScopes, response => response.TraderComponents)
        {
        }
    }
}
