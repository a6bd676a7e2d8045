/*
 * Renders a model through a template loaded for its Scope. The first template of the fetched
 * configuration is compiled once, and the model, given as JSON text or as an object, becomes
 * InternalModel. A collection model is split into one nested instance per item, each rendering the
 * same Scope. Any other model is passed to the compiled template, and the result is inserted as
 * markup.
 */
using System;
using System.Collections;
using System.Dynamic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using HandlebarsDotNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using ZenlaNia.Core.ContentManagement.Shared.Models;
using ZenlaNia.Core.ContentManagement.Shared.Services;
using ZenlaNia.Core.ContentManagement.Shared.Services.Render;

namespace ZenlaNia.Core.ContentManagement.Shared.Components.Content;

public class TraderComponent : ComponentBase, IDisposable
{
    [Inject] public IRenderTraderComponentService TraderComponentService { get; set; }

    public Guid Instance = Guid.NewGuid();

    [Inject] public IJSRuntime JSRuntime { get; set; }

    [Parameter] public string Scope { get; set; }
    [Parameter] public object? Model { get; set; }
    public object? InternalModel { get; private set; }
    [Parameter] public string? Key { get; set; }

    [Parameter] public bool Preview { get; set; }

    private CompiledTraderComponentConfiguration? _configuration;
    private HandlebarsTemplate<object, object> _template;
    private bool _isEditingInstance = false;

    protected override async Task OnInitializedAsync()
    {
        // UpdateInternalModel does nothing while the configuration is null, so it is called right
        // after the fetch and again from OnParametersSet on later parameter changes. Compile
        // errors are only logged, which leaves _template null and the component empty.
        _configuration = await TraderComponentService.Get(Scope);
        UpdateInternalModel();
        if (_configuration != null)
        {
            var content = _configuration.Templates.First().Content;
            try
            {
                _template = Handlebars.Compile(content);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
        await base.OnInitializedAsync();
    }

    protected override void OnParametersSet()
    {
        UpdateInternalModel();
        base.OnParametersSet();
    }

    /// <summary>
    /// Rerenders when this instance becomes or stops being the edited one. Example: editing was
    /// true and another component arrives, so _isEditingInstance turns false and the change still
    /// triggers a rerender.
    /// </summary>
    private void ComponentChanged(object? sender, TraderComponent component)
    {
        var editing = _isEditingInstance;
        _isEditingInstance = component == this;
        if (_isEditingInstance || editing)
        {
            StateHasChanged();    
        }
    }

    private void UpdateInternalModel()
    {
        if (_configuration != null)
        {
            // Empty text maps to an empty ExpandoObject, as does a null model. Non-string objects,
            // such as the items passed to nested instances, are used as they are.
            if (Model is string json)
            {
                InternalModel = string.IsNullOrEmpty(json)
                    ? new ExpandoObject()
                    : JsonSerializer.Deserialize<object>(json, ContentManagementEditingService.Options);
            }
            else if (Model != null)
            {
                InternalModel = Model;
            }
            else
            {
               InternalModel = new ExpandoObject();
            }
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var index = 1;
        if (_configuration != null)
        {
            if(_template != null)
            {
                if (InternalModel is ICollection internalModelAsCollection)
                {
                    // Each item gets its own region numbered from 1, so the inner sequence numbers
                    // can restart at 0 for every item; three items give regions 1, 2 and 3.
                    foreach (var item in internalModelAsCollection)
                    {
                        builder.OpenRegion(index);
                        builder.OpenComponent<TraderComponent>(0);
                        builder.AddAttribute(1, "Scope", Scope);
                        builder.AddAttribute(2, "Model", item);
                        builder.CloseComponent();
                        builder.CloseRegion();
                        index++;
                    }
                }
                else
                {
                    try
                    {
                        // A template failure is logged and replaced by a fixed message, so the
                        // rest of the page still renders.
                        builder.AddMarkupContent(0, _template(InternalModel));
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        builder.AddContent(0, "Unable to render template due to error.");
                    }
                }
            }
        }

        base.BuildRenderTree(builder);
    }

    public void Dispose()
    {
    }
}
