/*
 * Carries the same Name, HandleTypeOf and Schema as the data source handler, but turns a
 * configuration string and a scope into a list of component properties, or null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenlaNia.Core.ContentManagement.Shared.Models;

namespace ZenlaNia.Core.ContentManagement.Shared.Services
{
    public interface IDataSourcePropertyHandler
    {
        public string Name { get; }
        public string HandleTypeOf { get; }
        public string Schema { get; }

        public Task<List<ComponentProperty>?> CreateProperties(string configuration, string scope);
    }
}
