namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    /// <summary>
    /// An entry of the component library: what an Item placed from it needs, and a Name to list it by.
    /// </summary>
    public class LibraryComponent
    {
        public string? Name { get; set; }
        public string? Scope { get; set; }
        public bool Native { get; set; }
    }
}
