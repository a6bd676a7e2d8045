/*
 * Describes a modal to show: component type, optional title, close and dismiss flags, fullscreen
 * mode and component parameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenlaNia.Core.ContentManagement.Shared.Components.Modal
{
    public record struct ModalRequest(Type Component, string? Title = null, bool DisableClose = false, bool DisableDismiss = false, bool Fullscreen = false, Dictionary<string, object?>? Parameters = null);
}
