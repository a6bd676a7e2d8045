/*
 * Keeps the editor's shared state and announces each change through public handler fields. When
 * they change state, the open and close methods, and ToggleEditing when it switches off, replace
 * ActiveContext. The ActiveContext setter raises EditingContextChanged, and each method then
 * raises its own event, so listeners see the new context before the specific change. Leaving edit
 * mode or closing a layout resets the context to EditorType.None with no key.
 */
using ZenlaNia.Core.ContentManagement.Shared.Components.Content;
using ZenlaNia.Core.ContentManagement.Shared.Events;
using ZenlaNia.Core.ContentManagement.Shared.Extensions;
using System.Text.Json;
using System.Text.Json.Serialization;
using ZenlaNia.Core.ContentManagement.Shared.Models;

namespace ZenlaNia.Core.ContentManagement.Shared.Services
{
    public class ContentManagementEditingService
    {
        /// <summary>
        /// Built the same way as JsonHelpers.Options, but the two are separate instances.
        /// </summary>
        public static readonly JsonSerializerOptions Options = new()
        {
            Converters =
            {
                new ObjectAsPrimitiveConverter(
                    FloatFormat.Decimal,
                    UnknownNumberFormat.Error,
                    ObjectFormat.Expando)
            },
            WriteIndented = true
        };

        public EventHandler<bool>? Editing;
        public EventHandler<ContentSlot>? EditInstanceProperties;
        public EventHandler<string>? CloseInstanceProperties;
        public EventHandler<TraderLayout?>? TraderLayoutChanged;
        public System.EventHandler<CloseEditorsEvent>? CloseEditorsEvent;
        public EventHandler<ActiveEditingContext>? EditingContextChanged;
        public EventHandler<ContentUpdateEvent>? ContentUpdateEvent;
        public EventHandler<string>? KeyUpdated;
        public bool IsEditing { get; private set; }
        /// <summary>
        /// Set only by OpenTraderLayout and CloseTraderLayout, and ToggleEditing leaves it
        /// unchanged.
        /// </summary>
        public bool IsEditingLayout { get; private set; }
        public ActiveEditingContext ActiveContext
        {
            get => _activeContext;
            // Raises EditingContextChanged on each assignment, with no check against the previous
            // context.
            private set
            {
                _activeContext = value;
                EditingContextChanged?.Invoke(this, value);
            }
        }
        private ActiveEditingContext _activeContext = new();

        public void ToggleEditing()
        {
            IsEditing = !IsEditing;
            // Only the switch to off resets the context, and switching on keeps whatever context
            // is current.
            if (!IsEditing)
            {
                ActiveContext = new ActiveEditingContext
                {
                    EditingContext = EditorType.None,
                    Key = null
                };
            }
            
            Editing?.Invoke(this, IsEditing);
        }

        public void OpenPropertiesEditor(ContentSlot slot)
        {
            // Reopening the slot that is already being edited returns early, so neither
            // EditingContextChanged nor EditInstanceProperties fires again. Slots are matched by
            // ContentKey.
            if (ActiveContext.EditingContext == EditorType.ContentSlot && ActiveContext.Key == slot.ContentKey)
            {
                return;
            }
            ActiveContext = new ActiveEditingContext
            {
                EditingContext = EditorType.ContentSlot,
                Key = slot.ContentKey
            };
            EditInstanceProperties?.Invoke(this, slot);
        }

        public async void OpenTraderLayout(TraderLayout? layout)
        {
            IsEditingLayout = true;
            // A null layout still switches to the Layout editor, with a null key.
            ActiveContext = new ActiveEditingContext
            {
                EditingContext = EditorType.Layout,
                Key=layout?.Scope
            };
            TraderLayoutChanged?.Invoke(this, layout);
        }

        public void CloseTraderLayout()
        {
            IsEditingLayout = false;
            ActiveContext = new ActiveEditingContext
            {
                EditingContext = EditorType.None,
                Key = null
            };
            // Passes null as the layout after the state is reset, so IsEditingLayout is already
            // false when listeners receive it.
            TraderLayoutChanged?.Invoke(this, null);
        }
    }
}
