/*
 * Returns compiled trader components, layouts and content slot strings, each in its own
 * string-keyed dictionary that starts empty.
 */
using ZenlaNia.Core.ContentManagement.Shared.Models;

namespace ZenlaNia.Core.ContentManagement.Shared.Services;

public class ContentPageResponse
{
    public Dictionary<string, CompiledTraderComponentConfiguration> TraderComponents { get; set; } = new();
    public Dictionary<string, Layout> Layouts { get; set; } = new();
    public Dictionary<string, string> ContentSlots { get; set; } = new();
}
