/*
 * Describes a layout component's name, schema and properties, with Model and Preview as component
 * parameters.
 */
using Microsoft.AspNetCore.Components;
using ZenlaNia.Core.ContentManagement.Shared.Models;

namespace ZenlaNia.Core.ContentManagement.Shared.Services.Render
{
    public interface ILayoutComponent
    {
        /// <summary>
        /// Gives the full type name, a comma and a space, then the assembly's simple name without
        /// version details.
        /// </summary>
        public string FullName => GetType().FullName +", "+GetType().Assembly.GetName().Name;
        string Name { get; }

        Task<List<ComponentProperty>> GetProperties();
        string Schema { get; }
        [Parameter]
        string? Model { get; set; }
        [Parameter]
        bool Preview { get; set; }
    }
}
