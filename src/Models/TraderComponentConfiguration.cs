namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    /// <summary>
    /// A scope's stored configuration, which the server compiles into a
    /// CompiledTraderComponentConfiguration.
    /// </summary>
    public class TraderComponentConfiguration
    {
        public string? Scope { get; set; }
        public string? Style { get; set; }
        public List<Template>? Templates { get; set; }
    }
}
