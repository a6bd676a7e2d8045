/*
 * Pairs a set id with a person id, and both may be null.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Services
{
    public record PersonSet
    {
        public string? SetId { get; set; }
        public string? PersonId { get; set; }
    }
}
