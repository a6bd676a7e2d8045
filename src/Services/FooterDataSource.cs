/*
 * Supplies the Footer schema's data source: a property handler that describes its properties and a
 * data source handler that builds the footer model. Both report the HandleTypeOf FooterHandler and
 * the Schema Footer. Because of that, DataSourceHandler and DataSourcePropertyHandler find them
 * under the same name, and GetRegisteredHandlers("Footer") lists the property handler.
 */
using ZenlaNia.Core.ContentManagement.Shared.Models;

namespace ZenlaNia.Core.ContentManagement.Shared.Services
{
    public class Footer
    {

    }

    public class FooterDataSourcePropertyHandler : IDataSourcePropertyHandler
    {
        /// <summary>
        /// Name is the label that GetRegisteredHandlers lists, and HandleTypeOf is the value that
        /// GetHandler matches.
        /// </summary>
        public string Name =>  "Footer Dynamic Compiler";

        public string HandleTypeOf => "FooterHandler";

        public string Schema => "Footer";

        /// <summary>
        /// Offers one Boolean value property named UseNow, whatever the configuration and scope
        /// are.
        /// </summary>
        public async Task<List<ComponentProperty>> CreateProperties(string configuration,  string scope)
        {
            return new List<ComponentProperty>
            {
                new()
                {
                    Name = "UseNow",
                    Type = PropertyType.Value,
                    ValueType = PropertyValueType.Boolean
                }
            };
        }
    }

    public class FooterDataSourceHandler : IDataSourceHandler
    {
        public string Name => "Footer Handler";

        public string HandleTypeOf => "FooterHandler";

        public string Schema => "Footer";

        /// <summary>
        /// Ignores the configuration and returns a fixed anonymous object holding a company name, a
        /// logo address and two link groups.
        /// </summary>
        public async Task<object?> Compile(string configuration)
        {
            return new
            {
                MediaCompanyName = "Wikipedia",
                MediaCompanyLogo = "https://upload.wikimedia.org/wikipedia/commons/7/77/Wikipedia_svg_logo.svg",
                Links = new[]
                {
                    new
                    {
                        Header = "Wiki",
                        Links = new[]
                        {
                            new 
                            {
                                // The first link's text carries the local time of this call in the
                                // full date and time pattern (F), so each compile yields a new
                                // value.
                                Name = $"Compiled at {DateTime.Now:F}",
                                Url = "/content/advertising"
                            },
                            new 
                            {
                                Name = "Find out more",
                                Url = "/content/advertising"
                            }
                        }
                    },
                    new
                    {
                        Header = "Wiki Advertising",
                        Links = new[]
                        {
                            new 
                            {
                                Name = "Need help with your business?",
                                Url = "/content/find-out-more"
                            }

                        }
                    }
                }
            };
        }
    }
}
