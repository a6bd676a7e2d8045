/*
 * Open takes a toast request, and ToastRequested passes requests of the same type to subscribers.
 */
using System;

namespace ZenlaNia.Core.ContentManagement.Shared.Components.Toast
{
    public interface IVelvodorToastService
    {
        void Open(VelvodorToastRequest request);
        event EventHandler<VelvodorToastRequest> ToastRequested;
    }
}
