/*
 * CanRender tells whether a handler accepts a component property; Render builds a Blazor
 * RenderFragment for it from a value and optional get and set delegates.
 */
using ZenlaNia.Core.ContentManagement.Shared.Models;
using Microsoft.AspNetCore.Components;
using System;

namespace ZenlaNia.Core.ContentManagement.Shared.Services.Render
{
    public interface IRenderPropertyHandler
    {
        bool CanRender(ComponentProperty property);        
        RenderFragment Render(ComponentProperty property, object? value, Func<object?>? getValue, Action<object?>? setValue);
    }
}
