/*
 * Does the same lookup as DataSourceHandler but over property handlers, and limits listing to one
 * schema.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Services
{
    public class DataSourcePropertyHandler
    {
        readonly IEnumerable<IDataSourcePropertyHandler> _dataSourceHandlers;

        public DataSourcePropertyHandler(
            IEnumerable<IDataSourcePropertyHandler> dataSourceHandlers
        )
        {
            _dataSourceHandlers = dataSourceHandlers;
        }

        public IDataSourcePropertyHandler? GetHandler(string handler)
        {
            return _dataSourceHandlers.FirstOrDefault(h => h.HandleTypeOf == handler);
        }

        public Dictionary<string, string> GetRegisteredHandlers(string? schema)
        {
            // A null schema yields an empty map rather than matching handlers whose Schema is
            // null.
            if (schema == null)
            {
                return new Dictionary<string, string>();
            }

            // Lists only handlers whose Schema equals the given one exactly, and a repeated Name
            // among them makes ToDictionary throw.
            return _dataSourceHandlers.Where(ds => schema == ds.Schema)
                .ToDictionary(k => k.Name, v => v.HandleTypeOf);
        }
    }
}
