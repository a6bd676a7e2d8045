/*
 * Names a default layout id plus optional scheduled layouts, and Entity Framework doesn't map it.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    [NotMapped]
    public record LayoutSchedule
    {
        public int DefaultLayout { get; set; }
        public List<ScheduledLayout>? ScheduledLayouts { get; set; }
    }
}
