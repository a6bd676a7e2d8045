/*
 * Host-side content management contract: reading component and layout configuration by scope,
 * saving layouts, listing library components, reading and saving content slots by id, and
 * searching experience groups.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenlaNia.Core.ContentManagement.Shared.Models;

namespace ZenlaNia.Core.ContentManagement.Shared
{
    public interface IContentManagementApi
    {
        Task<TraderComponentConfiguration?> GetComponentConfiguration(string scope);
        Task<LayoutConfiguration?> GetLayoutConfiguration(string scope);
        Task SaveLayoutConfiguration(LayoutConfiguration layout);
        Task<List<LibraryComponent>> GetLibrary();
        Task<ContentSlotData?> GetContentSlot(string id);
        Task SaveContentSlot(ContentSlotData slot);
        Task<List<string>?> SearchExperienceGroups(SearchRequest request);
    }
}
