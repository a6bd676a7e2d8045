/*
 * Passes each toast request to the ToastRequested subscribers; with none subscribed, the request
 * is simply dropped.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Components.Toast
{
    public class VelvodorToastService : IVelvodorToastService
    {
        public event EventHandler<VelvodorToastRequest>? ToastRequested;

        public void Open(VelvodorToastRequest request)
        {
            ToastRequested?.Invoke(this, request);
        }
    }
}
