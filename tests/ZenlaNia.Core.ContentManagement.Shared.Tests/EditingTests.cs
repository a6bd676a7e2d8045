/*
 * Checks ContentManagementEditingService together with rendered ContentSlot and TraderLayout
 * components. The service comes from the container the components use, so toggling editing,
 * opening editors and closing the layout through it change what the rendered slots and layout
 * show. Tests subscribe to its events to see which slot and context each action raises.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using ZenlaNia.Core.ContentManagement.Shared.Components.Content;
using ZenlaNia.Core.ContentManagement.Shared.Events;
using ZenlaNia.Core.ContentManagement.Shared.Models;
using ZenlaNia.Core.ContentManagement.Shared.Services;
using Xunit;

namespace ZenlaNia.Core.ContentManagement.Shared.Tests
{
    public class EditingTests : BunitContext
    {
        private readonly ContentManagementEditingService _editing;

        public EditingTests()
        {
            // Two slots of the card template, a and b, and a home layout with Id 5 whose one
            // full-width container holds slot a.
            this.AddContentServices(new ContentPageResponse
            {
                TraderComponents = { ["card"] = HostServices.Template("card", "<b>{{Name}}</b>") },
                ContentSlots = { ["a"] = """{"Name":"A"}""", ["b"] = """{"Name":"B"}""" },
                Layouts =
                {
                    ["home"] = new Layout
                    {
                        Id = 5,
                        Rows = new() { new LayoutRow { Containers = new() { new LayoutContainer { StartColumn = 0, EndColumn = 12, Items = { new Item { Id = "a", Scope = "card" } } } } } }
                    }
                }
            });
            // The tests rely on this being the instance the rendered components share.
            _editing = Services.GetRequiredService<ContentManagementEditingService>();
        }

        private IRenderedComponent<IComponent> RenderTwoSlots()
        {
            // Sequence numbers 0 to 5 are fixed and distinct, as Blazor's render tree builder
            // requires for diffing.
            RenderFragment slots = builder =>
            {
                builder.OpenComponent<ContentSlot>(0);
                builder.AddAttribute(1, "Scope", "card");
                builder.AddAttribute(2, "Key", "a");
                builder.CloseComponent();
                builder.OpenComponent<ContentSlot>(3);
                builder.AddAttribute(4, "Scope", "card");
                builder.AddAttribute(5, "Key", "b");
                builder.CloseComponent();
            };
            var cut = Render(slots);
            // Waits until both slots have fetched and rendered their <b> output before a test acts
            // on them.
            cut.WaitForAssertion(() => Assert.Equal(2, cut.FindAll("b").Count));
            return cut;
        }

        [Fact]
        public async Task ToggleEditingWrapsEachSlotAndOffClearsTheContext()
        {
            var cut = RenderTwoSlots();

            // Turning editing on wraps each slot in a trader-component-v2 element.
            await cut.InvokeAsync(_editing.ToggleEditing);
            Assert.Equal(2, cut.FindAll("trader-component-v2").Count);

            await cut.InvokeAsync(() => _editing.OpenPropertiesEditor(cut.FindComponents<ContentSlot>()[0].Instance));
            // Turning editing off after opening a properties editor removes the wrappers and
            // resets the active context to None, with no key.
            await cut.InvokeAsync(_editing.ToggleEditing);
            Assert.Empty(cut.FindAll("trader-component-v2"));
            Assert.Equal(EditorType.None, _editing.ActiveContext.EditingContext);
            Assert.Null(_editing.ActiveContext.Key);
        }

        [Fact]
        public async Task OpenPropertiesEditorMarksOnlyThatSlotOnce()
        {
            var cut = RenderTwoSlots();
            var slotA = cut.FindComponents<ContentSlot>()[0].Instance;
            var opened = new List<ContentSlot>();
            _editing.EditInstanceProperties += (_, slot) => opened.Add(slot);
            await cut.InvokeAsync(_editing.ToggleEditing);

            // The second call for the same slot doesn't raise EditInstanceProperties again, so
            // opened holds slotA once. Only that slot's wrapper is marked editing, and slot b's
            // data-context is empty.
            await cut.InvokeAsync(() => _editing.OpenPropertiesEditor(slotA));
            await cut.InvokeAsync(() => _editing.OpenPropertiesEditor(slotA));

            Assert.Equal(new[] { "editing", "" }, cut.FindAll("trader-component-v2").Select(e => e.GetAttribute("data-context")));
            Assert.Equal(new[] { slotA }, opened);
        }

        [Fact]
        public async Task ClickOnASlotRaisesTheContentSlotContext()
        {
            var cut = RenderTwoSlots();
            ActiveEditingContext? raised = null;
            _editing.EditingContextChanged += (_, context) => raised = context;
            await cut.InvokeAsync(_editing.ToggleEditing);

            // Clicking slot b's wrapper raises EditingContextChanged carrying that slot instance,
            // the ContentSlot editor type and its key.
            cut.FindAll("trader-component-v2")[1].Click();

            Assert.Same(cut.FindComponents<ContentSlot>()[1].Instance, raised!.Context);
            Assert.Equal(EditorType.ContentSlot, raised.EditingContext);
            Assert.Equal("b", raised.Key);
        }

        [Fact]
        public void ServiceWorksWithNoSubscribersAndANullLayout()
        {
            // Built directly, outside any container and with no event subscribers, so each call
            // must work when nobody listens. A null layout gives a Layout context with no key.
            var editing = new ContentManagementEditingService();

            editing.ToggleEditing();
            editing.OpenTraderLayout(null);
            Assert.Equal(EditorType.Layout, editing.ActiveContext.EditingContext);
            Assert.Null(editing.ActiveContext.Key);
            editing.CloseTraderLayout();
            editing.ToggleEditing();

            Assert.False(editing.IsEditing);
            Assert.False(editing.IsEditingLayout);
        }

        [Fact]
        public async Task EditLayoutShowsTheEditorUntilClosed()
        {
            var cut = Render<TraderLayout>(p => p.Add(c => c.Scope, "home"));
            cut.WaitForAssertion(() => Assert.Single(cut.FindAll("b")));
            await cut.InvokeAsync(_editing.ToggleEditing);
            Assert.Contains("Edit Layout", cut.Find(".trader-layout__editor").TextContent);

            // Clicking Edit Layout swaps the layout for the layout editor, which shows the scope
            // and layout Id (home and 5), and sets IsEditingLayout.
            cut.Find(".trader-layout__editor button").Click();

            Assert.Equal("home|5", cut.Find("p.layout-editor").TextContent);
            Assert.Empty(cut.FindAll(".trader-layout"));
            Assert.True(_editing.IsEditingLayout);

            // Closing restores the rendered layout and clears the flag; WaitForAssertion waits for
            // slot a to render again.
            await cut.InvokeAsync(_editing.CloseTraderLayout);

            cut.WaitForAssertion(() => Assert.Single(cut.FindAll("b")));
            Assert.False(_editing.IsEditingLayout);
        }
    }
}
