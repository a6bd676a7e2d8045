/*
 * Opening a modal request returns a task for its result, and ModalRequested passes a
 * ModalRequestSource to subscribers.
 */
using System;
using System.Threading.Tasks;

namespace ZenlaNia.Core.ContentManagement.Shared.Components.Modal
{
    public interface IVelvodorModalService
    {
        Task<ModalResult> Open(ModalRequest request);
        event EventHandler<ModalRequestSource> ModalRequested;
    }
}
