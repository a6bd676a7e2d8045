namespace ZenlaNia.Core.ContentManagement.Shared.Events
{
    /// <summary>
    /// Raised to close every open editor.
    /// </summary>
    public class CloseEditorsEvent
    {
    }
}
