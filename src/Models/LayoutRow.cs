/*
 * A row of layout containers that can be flagged as a shadow row.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    public record LayoutRow
    {
        public List<LayoutContainer> Containers { get; set; }
        public bool IsShadow { get; set; }
}
}
