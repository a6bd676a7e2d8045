/*
 * Pairs a content slot with the optional item it shows.
 */
using ZenlaNia.Core.ContentManagement.Shared.Components.Content;

namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    public class ContentSlotHolder
    {
        public ContentSlot Slot { get; set; }
        public Item? Item { get; set; }
    }
}
