/*
 * Opens a modal by raising ModalRequested with a new ModalRequestSource; the returned task
 * completes only when a subscriber sets that source's result, so with no subscriber it never
 * completes.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Components.Modal
{
    public class VelvodorModalService : IVelvodorModalService
    {
        public event EventHandler<ModalRequestSource>? ModalRequested;

        public Task<ModalResult> Open(ModalRequest request)
        {
            var source = new ModalRequestSource(request);
            ModalRequested?.Invoke(this, source);
            return source.Task;
        }
    }
}
