/*
 * Renders a content slot. It loads a stored model by key, then shows it either through a component
 * type named by Scope or through TraderComponent. Under an in-process JS runtime it listens to the
 * editing service. While editing is on, it wraps its output in a clickable element that makes this
 * slot the active editing context. Editing events only trigger rerenders; the model is fetched
 * again on every parameter set and on Reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using ZenlaNia.Core.ContentManagement.Shared.Components.Content;
using ZenlaNia.Core.ContentManagement.Shared.Components.Layouts;
using ZenlaNia.Core.ContentManagement.Shared.Events;
using ZenlaNia.Core.ContentManagement.Shared.Models;
using ZenlaNia.Core.ContentManagement.Shared.Services;
using ZenlaNia.Core.ContentManagement.Shared.Services.Render;

namespace ZenlaNia.Core.ContentManagement.Shared.Components.Content
{
    public class ContentSlot : ComponentBase, IDisposable
    {
        [Parameter]
        [EditorRequired]
        public string Scope { get; set; }

        [Parameter]
        public string Key { get; set; }

        [Parameter]
        public bool Native { get; set; }

        [Parameter]
        public bool Preview { get; set; }

        /// <summary>
        /// When set, OnParametersSet stores this instance in Holder.Slot, which gives the holder's
        /// owner a handle for calling Reload.
        /// </summary>
        [Parameter]
        public ContentSlotHolder? Holder { get; set; }

        [Parameter]
        public string DataSource { get; set; }

        [Inject]
        public IServiceProvider ServiceProvider { get; set; }

        [Inject]
        public IContentManagementApi ContentManagementApi { get; set; }

        [Inject]
        public IRenderContentSlotService ContentSlotService { get; set; }

        [Inject]
        public IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Null until the first fetch completes, so only the editing wrapper renders before then.
        /// After that a missing result becomes an empty string, which still renders the inner
        /// component.
        /// </summary>
        public string? Model { get; private set; }

        /// <summary>
        /// Example: with Key null and Scope "promo" this gives "promo"; a Key set by TraderLayout
        /// from an item id wins over Scope.
        /// </summary>
        public string ContentKey => Key ?? Scope;

        [Inject] public IEnumerable<ILayoutComponent> LayoutComponents { get; set; }

        private ILayoutComponent? _native;
        private Type? _nativeType;
        private ContentManagementEditingService _contentManagementEditingService;
        /// <summary>
        /// The editing service is resolved and subscribed only when this is true; otherwise it
        /// stays null.
        /// </summary>
        private bool _isClient => JsRuntime is IJSInProcessRuntime;

        protected override async Task OnInitializedAsync()
        {
            if (_isClient)
            {
                _contentManagementEditingService = ServiceProvider.GetService<ContentManagementEditingService>();
                _contentManagementEditingService.Editing += Editing;
                _contentManagementEditingService.EditingContextChanged += EditingContextChanged;
            }
            await base.OnInitializedAsync();
        }

        private void EditingContextChanged(object? sender, ActiveEditingContext context)
        {
            StateHasChanged();
        }

        private void Editing(object? sender, bool e)
        {
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The wrapper opens only while editing, and the check near the end repeats this
            // condition so the element is closed exactly when it was opened; the two checks must
            // stay in step. data-context reads "editing" only when the active context is a content
            // slot with this ContentKey. Clicks go to EditContentSlot without the default action
            // and without propagating to enclosing elements.
            if (_isClient && !Preview)
            {
                if (_contentManagementEditingService != null && _contentManagementEditingService.IsEditing)
                {
                    builder.OpenElement(0, "trader-component-v2");
                    builder.AddAttribute(1, "data-context", _contentManagementEditingService.ActiveContext.EditingContext == EditorType.ContentSlot && _contentManagementEditingService.ActiveContext.Key == ContentKey ? "editing" : "");
                    builder.AddAttribute(2, "onclick", EventCallback.Factory.Create(this, EditContentSlot));
                    builder.AddEventPreventDefaultAttribute(3, "onclick", true);
                    builder.AddEventStopPropagationAttribute(4, "onclick", true);
                }
            }

            if (Model != null)
            {
                // Native also needs Scope to resolve as a type name; if Type.GetType returned
                // null, the slot falls back to TraderComponent. Both branches use sequence 5
                // because only one is emitted per render.
                if (Native && _nativeType != null)
                {
                    builder.OpenComponent<DynamicComponent>(5);
                    builder.AddAttribute(6, "Type", _nativeType);
                    builder.AddAttribute(7, "Parameters", new Dictionary<string, object?>
                    {
                        { "Model", Model },
                        { "Preview", Preview }
                    });
                }
                else
                {
                    builder.OpenComponent<TraderComponent>(5);
                    builder.AddAttribute(6, "Scope", Scope);
                    builder.AddAttribute(7, "Model", Model);
                    builder.AddAttribute(8, "Preview", Preview);
                }
                builder.CloseComponent();
            }

            if (_isClient && !Preview)
            {
                if (_contentManagementEditingService != null && _contentManagementEditingService.IsEditing)
                {
                    builder.CloseElement();
                }
            }

            base.BuildRenderTree(builder);
        }

        /// <summary>
        /// Fetches with the extra true flag, unlike OnParametersSetAsync, then rerenders; returns
        /// early if the service is missing.
        /// </summary>
        public async void Reload()
        {
            if (ContentSlotService == null)
            {
                return;
            }

            var content = await ContentSlotService.Get(ContentKey, true);
            Model = content ?? "";
            StateHasChanged();
        }

        protected override async Task OnParametersSetAsync()
        {
            var content = await ContentSlotService.Get(ContentKey);
            Model = content ?? "";
            if (Native)
            {
                _nativeType = Type.GetType(Scope);
            }
            await base.OnParametersSetAsync();
        }

        protected override void OnParametersSet()
        {
            if (Holder != null)
            {
                Holder.Slot = this;
            }

            base.OnParametersSet();
        }

        /// <summary>
        /// Raises the service's EditingContextChanged with this slot as a content-slot context, so
        /// subscribed slots rerender and this one then carries the editing marker.
        /// </summary>
        private void EditContentSlot()
        {
           _contentManagementEditingService.EditingContextChanged.Invoke(this, new ActiveEditingContext()
           {
               Context = this,
               EditingContext = EditorType.ContentSlot,
               Key = ContentKey
           });
        }

        public void Dispose()
        {
            // Mirrors the subscriptions made in OnInitializedAsync under the same condition, so
            // the service's events stop holding this disposed slot.
            if (_isClient)
            {
                _contentManagementEditingService.EditingContextChanged -= EditingContextChanged;
                _contentManagementEditingService.Editing -= Editing;
            } 
        }
    }
}
