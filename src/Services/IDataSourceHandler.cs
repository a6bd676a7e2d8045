/*
 * A named handler that reports a HandleTypeOf string and a Schema string, and asynchronously
 * compiles a configuration string into an object.
 */
using System.Threading.Tasks;

namespace ZenlaNia.Core.ContentManagement.Shared.Services
{
    public interface IDataSourceHandler
    {
        public string Name { get; }
        public string HandleTypeOf { get; }
        public string Schema { get; }

        public Task<object> Compile(string configuration);
    }
}
