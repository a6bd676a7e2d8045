/*
 * Exposes a single Type through Editor; nothing here says how it is used.
 */
using System;

namespace ZenlaNia.Core.ContentManagement.Shared.Components.Layouts
{
    public interface ILayoutEditor
    {
        Type Editor { get; }
    }
}
