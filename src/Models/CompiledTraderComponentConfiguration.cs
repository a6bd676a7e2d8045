/*
 * Carries a compiled trader component: its scope, a style string and a list of named content
 * templates.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    public class CompiledTraderComponentConfiguration
    {
        public string? Scope { get; set; }
        public string? Style { get; set; }
        public List<Template>? Templates { get; set; }
    }

    public class Template
    {
        public string? Name { get; set; }
        public string? Content { get; set; }
    }
}
