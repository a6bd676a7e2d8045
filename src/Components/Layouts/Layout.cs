/*
 * Defines the contract for layout container components that TraderLayout creates by type name,
 * passing Configuration and Items as parameters.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using ZenlaNia.Core.ContentManagement.Shared.Models;

namespace ZenlaNia.Core.ContentManagement.Shared.Components.Layouts
{
    public interface ILayoutContainer
    {
        [Parameter]
        public string? Configuration { get; set; }

        [Parameter]
        public List<Item> Items { get; set; }

        public string Name { get; }

        /// <summary>
        /// Yields "Namespace.Type, AssemblyName", a form Type.GetType can resolve across
        /// assemblies.
        /// </summary>
        public string FullName => GetType().FullName + ", " + GetType().Assembly.GetName().Name;
        Task<List<ComponentProperty>> GetProperties();
    }

    public class DummyProvider : ILayoutEditor
    {
        public Type Editor => typeof(DummyProvider);
    }
}
