#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System.Composition;
    using System.Linq;

    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Internal.Converters;
    using Cognex.Designer.Sequences.IDE.Internal.Actions;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.Sequences.Internal;

    /// <summary>
    /// Menu item for assigning a tag to a pin.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), "_AssignToTag", OrderSet = 0, CategorySet = "1New")]
    [Shared]
    public class AssignPinToTagMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Executes the default menu item action.
        /// </summary>
        /// <param name="subject">
        /// The menu item subject.
        /// </param>
        protected override void InternalExecuteDefault(object subject)
        {
            // Direct cast, so this relies on InternalGetIsVisible admitting only Pin subjects.
            var pin = (Pin)subject;
            var tagBrowserWindow = new TagBrowserWindow();

            tagBrowserWindow.Title = string.Format(
                Resources.TagSelectorFor01,
                pin.Name,
                TypeToStringConverter.Convert( pin.Type ) );

            if (pin.Parent != null)
            {
                // Limits the tag browser to the zone of the pin's owning component, so tags are
                // chosen within that zone.
                tagBrowserWindow.Zone = ((IApplicationComponent)pin.Parent).Handle.Zone;
            }

            // An input pin reads from the tag, so the tag must convert to the pin type. An output
            // pin writes to the tag, so the pin type must convert to the tag type.
            if (pin.IsInput)
            {
                tagBrowserWindow.ToDataType = pin.Type;
            }
            else
            {
                tagBrowserWindow.FromDataType = pin.Type;
            }

            // Output pins write their value into the tag, so only writable tags are offered.
            if (!pin.IsInput)
            {
                tagBrowserWindow.WriteAccessRequired = true;
            }

            // The pin is bound only when the user confirms a selection. Cancelling leaves the pin
            // unchanged.
            if (tagBrowserWindow.ShowTags(null))
            {
                string fullName = tagBrowserWindow.ResolvedTag;
                AssignPinHelper.ToTag(pin, fullName);
            }
        }

        /// <summary>
        /// Determines whether this menu item can be executed.
        /// </summary>
        /// <param name="subject">
        /// The menu item subject.
        /// </param>
        /// <returns>
        /// <b>true</b> if this menu item can be executed.
        /// </returns>
        protected override bool InternalGetIsEnabled(object subject)
        {
            // With "as", a non-Pin subject gives null here. This action is blocked when any
            // existing link of the pin refuses to disconnect.
            if ((subject as Pin).GetAllLinks().Any(link => !link.SourcePin.CanDisconnectLinkTo( link.DestinationPin )))
            {
                return false;
            }

            // Pins without access control may always be assigned to a tag.
            if (!(subject is IPinAccessControl pinAccessControl))
            {
                return true;
            }

            return pinAccessControl.CanAssignToTag();
        }

        /// <summary>
        /// Determines whether this menu item is visible.
        /// </summary>
        /// <param name="subject">
        /// The menu item subject.
        /// </param>
        /// <returns>
        /// <b>true</b> if this menu item is visible.
        /// </returns>
        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }
    }
}
