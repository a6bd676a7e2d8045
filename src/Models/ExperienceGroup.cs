/*
 * Names a group and its Id, and both may be null.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    public class ExperienceGroup
    {
        public string? Name { get; set; }
        public string? Id { get; set; }
    }
}
