/*
 * Looks up a string by key, with an optional forceUpdate flag that defaults to false.
 */
using ZenlaNia.Core.ContentManagement.Shared.Models;
using System.Threading.Tasks;

namespace ZenlaNia.Core.ContentManagement.Shared.Services.Render
{
    public interface IRenderContentSlotService
    {
        Task<string> Get(string key, bool forceUpdate = false);
    }
}
