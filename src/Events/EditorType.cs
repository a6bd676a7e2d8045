/*
 * Lists the kinds of editor; None is first, so it is the default value zero.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Events
{
    public enum EditorType
    {
        None,
        ContentSlot,
        Layout,
        Container,
        Item,
        Row
    }
}
