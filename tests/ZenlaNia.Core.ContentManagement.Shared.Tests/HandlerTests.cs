/*
 * Checks that handler registries find a handler by its HandleTypeOf key and list handlers as a map
 * from Name to HandleTypeOf, that the property registry filters that listing by schema, and that
 * LayoutContainer corrects column values that are out of range at both ends.
 */
using ZenlaNia.Core.ContentManagement.Shared.Models;
using ZenlaNia.Core.ContentManagement.Shared.Services;
using Xunit;

namespace ZenlaNia.Core.ContentManagement.Shared.Tests
{
    public class HandlerTests
    {
        /// <summary>
        /// A property handler whose Schema is null, so the schema listing test covers a handler
        /// that should not match any schema query.
        /// </summary>
        private class SchemalessPropertyHandler : IDataSourcePropertyHandler
        {
            public string Name => "Schemaless";
            public string HandleTypeOf => "SchemalessHandler";
            public string Schema => null!;
            public Task<List<ComponentProperty>?> CreateProperties(string configuration, string scope) => Task.FromResult<List<ComponentProperty>?>(null);
        }

        [Fact]
        public void DataSourceHandlerFindsByHandleTypeOfAndListsByName()
        {
            var handlers = new DataSourceHandler(new IDataSourceHandler[] { new FooterDataSourceHandler() });

            Assert.IsType<FooterDataSourceHandler>(handlers.GetHandler("FooterHandler"));
            // Lookup goes by HandleTypeOf only, so the display name "Footer Handler" finds nothing
            // and returns null.
            Assert.Null(handlers.GetHandler("Footer Handler"));
            // The listing is keyed by each handler's Name and maps it to its HandleTypeOf.
            Assert.Equal(new Dictionary<string, string> { ["Footer Handler"] = "FooterHandler" }, handlers.GetRegisteredHandlers());
        }

        [Fact]
        public void DataSourcePropertyHandlerFiltersBySchema()
        {
            var handlers = new DataSourcePropertyHandler(new IDataSourcePropertyHandler[] { new FooterDataSourcePropertyHandler(), new SchemalessPropertyHandler() });

            Assert.IsType<FooterDataSourcePropertyHandler>(handlers.GetHandler("FooterHandler"));
            // Of the two handlers, only the footer one appears under "Footer"; the schemaless one
            // is left out.
            Assert.Equal(new Dictionary<string, string> { ["Footer Dynamic Compiler"] = "FooterHandler" }, handlers.GetRegisteredHandlers("Footer"));
            Assert.Empty(handlers.GetRegisteredHandlers("Header"));
            // A null schema query returns nothing, even though the schemaless handler's Schema is
            // also null.
            Assert.Empty(handlers.GetRegisteredHandlers(null));
        }

        [Fact]
        public void LayoutContainerClampsAtBothEnds()
        {
            var low = new LayoutContainer { Columns = 0, ColumnIndex = 0, EndColumn = 0 };
            var high = new LayoutContainer { Columns = 20, ColumnIndex = 20, StartColumn = 12, EndColumn = 13 };

            // Zero for Columns, ColumnIndex and EndColumn each becomes 1.
            Assert.Equal(new byte[] { 1, 1, 1 }, new[] { low.Columns, low.ColumnIndex, low.EndColumn });
            // Columns 20 and ColumnIndex 20 are capped at 12, StartColumn 12 becomes 11 and
            // EndColumn 13 becomes 12.
            Assert.Equal(new byte[] { 12, 12, 11, 12 }, new[] { high.Columns, high.ColumnIndex, high.StartColumn, high.EndColumn });
        }
    }
}
