/*
 * Holds a nullable set name in a record, which compares by value.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Services
{
    public record ProductSet
    {
        public string? Set { get; set; }
    }
}
