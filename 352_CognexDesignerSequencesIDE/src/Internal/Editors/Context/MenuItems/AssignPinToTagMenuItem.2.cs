using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using System;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
    /// <summary>
    /// Provides the 'Assign to Tag...' context menu entry for pins.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._AssignToTag),
        OrderSet = 0, CategorySet = "1New")]
    [Shared]
    public class AssignPinToTagMenuItem : Designer.IDE.Explorer.Internal.MenuItems.SingleSubjectMenuItem
    {
        /// <summary>
        /// Invoked when the menu item is selected.
        /// </summary>
        /// <param name="subject">The subject.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            // Only reached for a Pin, since the entry is visible only when the subject is a Pin,
            // so the cast cannot fail here.
            Pin pin = (Pin)subject;
            TagBrowserWindow selector = new TagBrowserWindow();
            selector.Title = string.Format(Resources.TagSelectorFor01, pin.Name, TypeToStringConverter.Convert(pin.Type));

            if (pin.Parent != null)
            {
                // include the location of the task in the tag zone
                selector.Zone = ((IApplicationComponent)pin.Parent).Handle.Zone;
            }

            // An input pin reads from the tag, so the browser offers tags convertible to the pin's
            // type; an output pin writes to the tag, so the tag must accept the pin's type and be
            // writable.
            if (pin.IsInput)
            {
                selector.ToDataType = pin.Type;
            }
            else
            {
                selector.FromDataType = pin.Type;
                selector.WriteAccessRequired = true;
            }

            // Nothing is assigned when the browser is cancelled.
            if (selector.ShowTags(null))
            {
                // The resolved name is used rather than the text typed in the browser, so the
                // stored reference points at the tag's full location.
                string resolvedTagName = (string)selector.ResolvedTag;
                AssignPinHelper.ToTag(pin, resolvedTagName);
            }
        }

        /// <summary>
        /// Identifies if the specified 'subject' is enabled.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <returns>Returns true if the 'subject' is enabled in UI.</returns>
        protected override bool InternalGetIsEnabled(object subject)
        {
            // not allowed while any link of the pin cannot be disconnected
            if ((subject as Pin).GetAllLinks().Any(link => !link.SourcePin.CanDisconnectLinkTo(link.DestinationPin)))
            {
                // Assigning to a tag would need these links removed, so the entry is greyed out
                // instead of failing partway.
                return false;
            }

            IPinAccessControl access = subject as IPinAccessControl;
            // Pins without access control place no extra limit on assignment.
            return access != null ? access.CanAssignToTag() : true;
        }

        /// <summary>
        /// Identifies if the specified 'subject' is visible.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <returns>Returns true if the 'subject' is visible in UI.</returns>
        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }
    }
}
