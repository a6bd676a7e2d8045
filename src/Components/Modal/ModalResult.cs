namespace ZenlaNia.Core.ContentManagement.Shared.Components.Modal
{
    /// <summary>
    /// What a closed modal produced: whether it was cancelled, and the data it returns.
    /// </summary>
    public record struct ModalResult(bool Cancelled, object? Data = null);
}
