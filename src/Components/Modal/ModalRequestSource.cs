namespace ZenlaNia.Core.ContentManagement.Shared.Components.Modal
{
    /// <summary>
    /// Handed to the host that shows the modal. Setting its result completes the task that Open
    /// returned.
    /// </summary>
    public class ModalRequestSource : TaskCompletionSource<ModalResult>
    {
        public ModalRequestSource(ModalRequest request)
        {
            Request = request;
        }

        public ModalRequest Request { get; }
    }
}
