/*
 * Holds which editor is open, the key of the item being edited and an optional payload object.
 */
using ZenlaNia.Core.ContentManagement.Shared.Events;

namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    public class ActiveEditingContext
    {
        public string? Key { get; set; }
        public EditorType EditingContext { get; set; }
        public object? Context { get; set; }
    }
}
