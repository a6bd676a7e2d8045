namespace ZenlaNia.Core.ContentManagement.Shared.Components.Toast
{
    /// <summary>
    /// A toast to show: its message.
    /// </summary>
    public record struct VelvodorToastRequest(string Message);
}
