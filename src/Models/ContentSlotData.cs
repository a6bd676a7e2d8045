/*
 * Stores one content slot's configuration string and data source type name under a string Id.
 */
using ZenlaNia.Core.CommonModule.Data.EntityFramework.Interfaces;

namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    public class ContentSlotData : IKeyed
    {
        public string? Id { get; set; }
        public string? Configuration { get; set; }
        public string? DataSourceType { get; set; }
    }
}
