/*
 * Lists the component, layout and content slot scopes to load, and each list starts empty.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Services;

public class ContentPageRequest
{
    public List<string> TraderComponentScopes { get; set; } = new();
    public List<string> TraderLayoutScopes { get; set; } = new();
    public List<string> ContentSlotScopes { get; set; } = new();
}
