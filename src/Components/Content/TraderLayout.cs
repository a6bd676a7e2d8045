/*
 * Renders a page layout fetched for Scope as rows of grid columns. Each non-shadow container is
 * filled either with ContentSlot components or with a container component resolved from a type
 * name. Under an in-process JS runtime it subscribes to the editing service and shows an Edit
 * Layout button while editing. When the active context is a layout with this Scope, it replaces
 * its whole output with the editor component from ILayoutEditor. Editing and layout-change events
 * only trigger rerenders; the layout is fetched on initialization and on every parameter set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using ZenlaNia.Core.ContentManagement.Shared.Components.Layouts;
using ZenlaNia.Core.ContentManagement.Shared.Events;
using ZenlaNia.Core.ContentManagement.Shared.Services;
using ZenlaNia.Core.ContentManagement.Shared.Services.Render;

namespace ZenlaNia.Core.ContentManagement.Shared.Components.Content
{
    public class TraderLayout : ComponentBase, IDisposable
    {
        /// <summary>
        /// Added as a bare attribute to every element built here and repeated inside the button's
        /// markup, so style rules keyed on it match all of them.
        /// </summary>
        private const string CssScope = "b-7bhkty6ifz";

        public Guid Instance = Guid.NewGuid();

        [Inject]
        private IEnumerable<ILayoutContainer> _containers { get; set; }

        [Inject]
        private IServiceProvider _serviceProvider { get; set; }

        [Inject]
        private IJSRuntime _jsRuntime { get; set; }

        [Inject]
        private ILayoutEditor _layoutEditor { get; set; }

        [Inject]
        private IRenderTraderLayoutService _traderLayoutService { get; set; }

        [Parameter]
        [EditorRequired]
        public string Scope { get; set; }

        private ZenlaNia.Core.ContentManagement.Shared.Models.Layout? Layout { get; set; }
        private ContentManagementEditingService _contentManagementEditingService;
        /// <summary>
        /// _contentManagementEditingService is resolved only when this is true, and BuildRenderTree
        /// checks it before touching the service.
        /// </summary>
        private bool _isClient => _jsRuntime is IJSInProcessRuntime;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The editor replaces the layout only for a layout context whose Key equals Scope. It
            // receives the loaded layout's Id, or null if none has loaded, and the early return
            // skips the grid entirely.
            if (_isClient && _contentManagementEditingService.IsEditing && _contentManagementEditingService.ActiveContext.EditingContext == EditorType.Layout && _contentManagementEditingService.ActiveContext.Key == Scope)
            {
                builder.OpenComponent<DynamicComponent>(0);
                builder.AddAttribute(1, "Type", _layoutEditor.Editor);
                builder.AddAttribute(2, "Parameters", new Dictionary<string, object?>
                {
                    { "Scope", Scope },
                    { "LayoutId", Layout?.Id }
                });
                builder.CloseComponent();
                return;
            }

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "trader-layout");
            builder.AddAttribute(5, CssScope);
            if (_isClient && _contentManagementEditingService.IsEditing)
            {
                // The Edit Layout button appears on every layout that is not currently being
                // edited as a layout, including while a content slot is the active context.
                if (_contentManagementEditingService.ActiveContext.EditingContext != EditorType.Layout || _contentManagementEditingService.ActiveContext.Key != Scope)
                {
                    builder.OpenElement(6, "div");
                    builder.AddAttribute(7, "class", "trader-layout__editor");
                    builder.AddAttribute(8, CssScope);
                    builder.OpenElement(9, "button");
                    builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EditLayout));
                    builder.AddAttribute(11, "class", "velvodor-button secondary");
                    builder.AddAttribute(12, CssScope);
                    builder.AddMarkupContent(13, "<span class=\"velvodor-text label\" b-7bhkty6ifz><svg width=\"18\" height=\"18\" viewBox=\"0 0 24 24\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\" b-7bhkty6ifz><path d=\"M16 3L21 8L8 21H3V16L16 3Z\" stroke=\"currentColor\" stroke-width=\"2\" stroke-linecap=\"round\" stroke-linejoin=\"round\" b-7bhkty6ifz></path></svg>\r\n                        Edit Layout\r\n                    </span>");
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "trader-layout__wrapper");
            builder.AddAttribute(16, CssScope);
            if (Layout != null)
            {
                foreach (var row in Layout.Rows)
                {
                    builder.OpenElement(17, "div");
                    builder.AddAttribute(18, "class", "row");
                    builder.AddAttribute(19, CssScope);
                    foreach (var container in row.Containers)
                    {
                        builder.OpenElement(20, "div");
                        // Width is the column span: StartColumn 0 and EndColumn 6 yield col-md-6.
                        builder.AddAttribute(21, "class", $"g-0 col-md-{container.EndColumn - container.StartColumn}");
                        builder.AddAttribute(22, CssScope);
                        // Shadow containers still emit their sized column div, just without
                        // content.
                        if (!container.IsShadow)
                        {
                            // With no default container type, the items render directly as content
                            // slots, each keyed by its item id with its own Scope and Native flag.
                            if (string.IsNullOrWhiteSpace(container.Default.Type))
                            {
                                builder.OpenElement(23, "div");
                                builder.AddAttribute(24, "class", "d-flex flex-wrap");
                                builder.AddAttribute(25, CssScope);
                                foreach (var item in container.Items)
                                {
                                    builder.OpenComponent<ContentSlot>(26);
                                    builder.AddAttribute(27, "Native", item.Native);
                                    builder.AddAttribute(28, "Scope", item.Scope);
                                    builder.AddAttribute(29, "Key", item.Id);
                                    builder.CloseComponent();
                                }
                                builder.CloseElement();
                            }
                            else
                            {
                                // Type.GetType needs an assembly-qualified name for types outside
                                // this assembly, such as the ILayoutContainer.FullName form. An
                                // unresolved name leaves the column empty; a resolved one receives
                                // the container's configuration and items.
                                var containerType = Type.GetType(container.Default.Type);
                                if (containerType != null)
                                {
                                    builder.OpenComponent<DynamicComponent>(30);
                                    builder.AddAttribute(31, "Type", containerType);
                                    builder.AddAttribute(32, "Parameters", new Dictionary<string, object?>
                                    {
                                        { "Configuration", container.Default?.Configuration },
                                        { "Items", container.Items }
                                    });
                                    builder.CloseComponent();
                                }
                            }
                        }
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
            }
            // Closes the wrapper div, then the outer trader-layout div.
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Refetches on every parameter set, so a new Scope shows its own layout; on first render
        /// this runs after OnInitializedAsync has already fetched once.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            Layout = await _traderLayoutService.Get(Scope);
            await base.OnParametersSetAsync();
        }

        protected override void OnInitialized()
        {
            // These subscriptions are undone in Dispose under the same condition.
            if (_isClient)
            {
                _contentManagementEditingService = _serviceProvider.GetService<ContentManagementEditingService>();
                _contentManagementEditingService.Editing += Editing;
                _contentManagementEditingService.TraderLayoutChanged += TraderLayoutChanged;
            }
            base.OnInitialized();
        }

        protected override async Task OnInitializedAsync()
        {
            Layout = await _traderLayoutService.Get(Scope);
            await base.OnInitializedAsync();
        }

        private void TraderLayoutChanged(object? sender, TraderLayout e)
        {
            StateHasChanged();
        }

        private void Editing(object? sender, bool e)
        {
            StateHasChanged();
        }

        /// <summary>
        /// Hands this layout to the editing service's OpenTraderLayout. The switch to the editor
        /// shows once ActiveContext names this Scope as a layout.
        /// </summary>
        private void EditLayout()
        {
            _contentManagementEditingService.OpenTraderLayout(this);
        }

        public void Dispose()
        {
            if (_isClient)
            {
                _contentManagementEditingService.Editing -= Editing;
                _contentManagementEditingService.TraderLayoutChanged -= TraderLayoutChanged;
            } 
        }
    }
}
