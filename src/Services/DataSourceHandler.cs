/*
 * Wraps a set of data source handlers so they can be looked up by type name and listed.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Services
{
    public class DataSourceHandler
    {
        readonly IEnumerable<IDataSourceHandler> _dataSourceHandlers;

        public DataSourceHandler(
            IEnumerable<IDataSourceHandler> dataSourceHandlers
        )
        {
            _dataSourceHandlers = dataSourceHandlers;
        }

        public IDataSourceHandler? GetHandler(string handler)
        {
           // Returns the first handler whose HandleTypeOf matches exactly, or null when none does.
           return _dataSourceHandlers.FirstOrDefault(h => h.HandleTypeOf == handler);
        }

        public Dictionary<string, string> GetRegisteredHandlers()
        {
            // Maps Name to HandleTypeOf, and a repeated Name makes ToDictionary throw.
            return _dataSourceHandlers.ToDictionary(k => k.Name, v => v.HandleTypeOf);
        }
    }
}
