// Stand-in for the maker's ZenlaNia.Core.CommonModule assembly: the keyed-record interface.
namespace ZenlaNia.Core.CommonModule.Data.EntityFramework.Interfaces
{
    /// <summary>
    /// A stored record that is found and replaced by its Id.
    /// </summary>
    public interface IKeyed
    {
        string? Id { get; }
    }
}
