/*
 * Describes one editable component property as a tree, where each property can hold child
 * properties, string attributes and a value map.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZenlaNia.Core.ContentManagement.Shared.Models
{

    /// <summary>
    /// Keeps Entity Framework from mapping this type to a table.
    /// </summary>
    [NotMapped]
    public class ComponentProperty
    {
        public string Name { get; set; }
        public PropertyType Type { get; set; }
        public PropertyValueType ValueType { get; set; }
        public List<ComponentProperty> Properties { get; set; }
        public Dictionary<string, string> Attributes { get; set; } = new();
        public Dictionary<object, object> Values { get; set; }
        public string ArrayItemName { get; set; } = "Item";
    }
}
