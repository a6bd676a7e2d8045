/*
 * Checks that the modal service raises ModalRequested with a source holding the request, and that
 * the task returned by Open stays pending until the subscriber sets a result on that source. Also
 * checks that the toast service hands each opened request to its ToastRequested subscribers.
 */
using ZenlaNia.Core.ContentManagement.Shared.Components.Modal;
using ZenlaNia.Core.ContentManagement.Shared.Components.Toast;
using Xunit;

namespace ZenlaNia.Core.ContentManagement.Shared.Tests
{
    public class ModalToastTests
    {
        [Fact]
        public async Task ModalOpenCompletesOnlyWhenTheHostCompletesTheSource()
        {
            var modals = new VelvodorModalService();
            ModalRequestSource? shown = null;
            modals.ModalRequested += (_, source) => shown = source;

            var open = modals.Open(new ModalRequest(typeof(object), "Pick"));

            Assert.Equal("Pick", shown!.Request.Title);
            // Open does not finish on its own; it waits for the host to complete the source.
            Assert.False(open.IsCompleted);
            // Setting the result on the source completes the task returned by Open with that
            // result.
            shown.SetResult(new ModalResult(false, 42));
            Assert.Equal(new ModalResult(false, 42), await open);
        }

        [Fact]
        public void ToastReachesTheSubscriber()
        {
            var toasts = new VelvodorToastService();
            var shown = new List<VelvodorToastRequest>();
            toasts.ToastRequested += (_, request) => shown.Add(request);

            toasts.Open(new VelvodorToastRequest("Saved"));

            Assert.Equal("Saved", Assert.Single(shown).Message);
        }
    }
}
