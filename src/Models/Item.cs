namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    /// <summary>
    /// A content slot placed in a layout container: Id is its key, Scope its component, and Native
    /// marks a Scope that is an assembly-qualified component type.
    /// </summary>
    public class Item
    {
        public string? Id { get; set; }
        public string? Scope { get; set; }
        public bool Native { get; set; }
    }
}
