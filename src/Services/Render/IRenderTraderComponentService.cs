/*
 * Looks up a compiled component configuration by key, or null, with a forceUpdate flag that
 * defaults to false.
 */
using System.Threading.Tasks;
using ZenlaNia.Core.ContentManagement.Shared.Models;

namespace ZenlaNia.Core.ContentManagement.Shared.Services.Render
{
    public interface IRenderTraderComponentService
    {
        Task<CompiledTraderComponentConfiguration?> Get(string key, bool forceUpdate = false);
    }
}
