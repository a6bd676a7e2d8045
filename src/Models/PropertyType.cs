/*
 * Marks whether a property holds a single value or an array.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    public enum PropertyType
    {
        Value,
        Array
    }
}
