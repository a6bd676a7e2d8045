/*
 * Same key and forceUpdate pattern as the component service, but yields a Layout or null.
 */
using ZenlaNia.Core.ContentManagement.Shared.Models;
using System.Threading.Tasks;

namespace ZenlaNia.Core.ContentManagement.Shared.Services.Render
{
    public interface IRenderTraderLayoutService
    {
        Task<Layout?> Get(string key, bool forceUpdate = false);
    }
}
