/*
 * Renders the content components with bUnit against content served from one ContentPageResponse,
 * and checks a render service's caching. The constructor registers the content services over
 * _content and keeps the RecordingHandler they use, so a test can change _content between calls
 * and count the requests sent. Markup is awaited with WaitForAssertion because the components
 * fetch their content asynchronously.
 */
using Bunit;
using ZenlaNia.Core.ContentManagement.Shared.Clients;
using ZenlaNia.Core.ContentManagement.Shared.Components.Content;
using ZenlaNia.Core.ContentManagement.Shared.Components.Layouts;
using ZenlaNia.Core.ContentManagement.Shared.Models;
using ZenlaNia.Core.ContentManagement.Shared.Services;
using ZenlaNia.Core.ContentManagement.Shared.Services.Render;
using ZenlaNia.Core.ContentManagement.Shared.Tests.Components;
using Xunit;

namespace ZenlaNia.Core.ContentManagement.Shared.Tests
{
    public class ComponentTests : BunitContext
    {
        /// <summary>
        /// Shared content: "card" fills its template from a Name field; "broken" names a partial
        /// that doesn't exist, so rendering it throws; slot "one" holds the JSON model for card.
        /// </summary>
        private readonly ContentPageResponse _content = new()
        {
            TraderComponents =
            {
                ["card"] = HostServices.Template("card", "<b>{{Name}}</b>"),
                ["broken"] = HostServices.Template("broken", "{{> missing}}")
            },
            ContentSlots = { ["one"] = """{"Name":"Lamp"}""" }
        };

        private readonly RecordingHandler _handler;

        public ComponentTests()
        {
            // Each test gets a fresh context and handler, so request counts start at zero.
            _handler = this.AddContentServices(_content);
        }

        [Fact]
        public void TraderComponentFillsTheTemplateFromJson()
        {
            var cut = Render<TraderComponent>(p => p.Add(c => c.Scope, "card").Add(c => c.Model, """{"Name":"Lamp"}"""));

            cut.WaitForAssertion(() => Assert.Equal("<b>Lamp</b>", cut.Markup));
        }

        [Fact]
        public void TraderComponentRendersAnArrayOncePerItem()
        {
            // An array model renders the template once per element, in order: two items give two
            // <b> elements with nothing between them.
            var cut = Render<TraderComponent>(p => p.Add(c => c.Scope, "card").Add(c => c.Model, """[{"Name":"A"},{"Name":"B"}]"""));

            cut.WaitForAssertion(() => Assert.Equal("<b>A</b><b>B</b>", cut.Markup));
        }

        [Fact]
        public void TraderComponentShowsAnErrorWhenTheTemplateThrows()
        {
            var cut = Render<TraderComponent>(p => p.Add(c => c.Scope, "broken").Add(c => c.Model, "{}"));

            // The template error is caught and replaced by this fixed message, so the render
            // itself does not fail.
            cut.WaitForAssertion(() => Assert.Equal("Unable to render template due to error.", cut.Markup));
        }

        [Fact]
        public async Task ContentSlotRendersItsContentAndReloads()
        {
            // The slot looks up its model by Key ("one") and renders it through the
            // TraderComponent for Scope ("card").
            var cut = Render<ContentSlot>(p => p.Add(c => c.Scope, "card").Add(c => c.Key, "one"));
            cut.WaitForAssertion(() => Assert.Equal("<b>Lamp</b>", cut.FindComponent<TraderComponent>().Markup));

            // The served content changes after the first render, so Chair appears only if Reload
            // fetches the slot again instead of reusing the first result.
            _content.ContentSlots["one"] = """{"Name":"Chair"}""";
            await cut.InvokeAsync(cut.Instance.Reload);

            cut.WaitForAssertion(() => Assert.Equal("<b>Chair</b>", cut.Markup));
        }

        [Fact]
        public void NativeContentSlotRendersItsComponentType()
        {
            // With Native set, Scope is read as an assembly-qualified component type, and that
            // component renders in place of a template. The expected text joins the slot's raw
            // JSON and the Preview flag with a bar.
            var cut = Render<ContentSlot>(p => p
                .Add(c => c.Scope, typeof(NativeComponent).AssemblyQualifiedName!)
                .Add(c => c.Key, "one")
                .Add(c => c.Native, true)
                .Add(c => c.Preview, true));

            cut.WaitForAssertion(() => Assert.Equal("""{"Name":"Lamp"}|True""", cut.Find("p.native").TextContent));
        }

        [Fact]
        public void TraderLayoutRendersItsContainers()
        {
            // Column widths come from EndColumn minus StartColumn: 1 to 5 gives col-md-4, 5 to 6
            // gives col-md-1, and 6 to 12 gives col-md-6. The shadow container keeps its column
            // but renders no children. The third container uses its Default type, whose output
            // joins Configuration and the item Id as wide|x.
            _content.Layouts["home"] = new Layout
            {
                Id = 5,
                Rows = new()
                {
                    new LayoutRow
                    {
                        Containers = new()
                        {
                            new LayoutContainer { StartColumn = 1, EndColumn = 5, Items = { new Item { Id = "one", Scope = "card" } } },
                            new LayoutContainer { StartColumn = 5, EndColumn = 6, IsShadow = true, Items = { new Item { Id = "one", Scope = "card" } } },
                            new LayoutContainer
                            {
                                StartColumn = 6,
                                EndColumn = 12,
                                Default = new LayoutContainerDefault { Type = ((ILayoutContainer)new ContainerComponent()).FullName, Configuration = "wide" },
                                Items = { new Item { Id = "x" } }
                            }
                        }
                    }
                }
            };

            var cut = Render<TraderLayout>(p => p.Add(c => c.Scope, "home"));

            cut.WaitForAssertion(() =>
            {
                var columns = cut.FindAll(".row > div");
                Assert.Equal(new[] { "g-0 col-md-4", "g-0 col-md-1", "g-0 col-md-6" }, columns.Select(c => c.ClassName));
                Assert.Contains("<b>Lamp</b>", columns[0].InnerHtml);
                Assert.Empty(columns[1].Children);
                Assert.Equal("wide|x", columns[2].QuerySelector("p.container")!.TextContent);
            });
        }

        [Fact]
        public async Task RenderServiceReusesAResultUntilForced()
        {
            // A new service over its own guest client, so its cache starts empty and _handler
            // records every request it sends.
            var slots = new RenderContentSlotService(new ContentManagementGuestApiClient(_handler.Caller()));

            Assert.Equal("""{"Name":"Lamp"}""", await slots.Get("one"));
            _content.ContentSlots["one"] = "{}";
            // The result is cached: the changed content is not fetched, and still only one request
            // has gone out, its body naming the key in camel-case contentSlotScopes.
            Assert.Equal("""{"Name":"Lamp"}""", await slots.Get("one"));
            Assert.Single(_handler.Requests);
            Assert.Contains("\"contentSlotScopes\":[\"one\"]", _handler.Requests[0].Body);

            // forceUpdate sends a second request and returns the new content. An unknown key sends
            // a third and gives null, which is then cached like any other result.
            Assert.Equal("{}", await slots.Get("one", true));
            Assert.Null(await slots.Get("missing"));
            Assert.Equal(3, _handler.Requests.Count);
        }
    }
}
