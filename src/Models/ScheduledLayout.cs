/*
 * Ties a layout id to optional group strings, an optional start and end time, and a note.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    public record ScheduledLayout
    {
        public int LayoutId { get; set; }
        public List<string>? Groups { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }
        public string? Note { get; set; }
    }
}
