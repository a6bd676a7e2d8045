/*
 * Keys a list of layouts by Id, together with an optional schedule that refers to layouts by int
 * id.
 */
using ZenlaNia.Core.CommonModule.Data.EntityFramework.Interfaces;

namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    public class LayoutConfiguration: IKeyed
    {
        public string? Id { get; set; }
        public LayoutSchedule? Schedule { get; set; }
        public List<Layout>? Layouts { get; set; }
    }
}
