/*
 * Adds a pin context-menu command that assigns the pin to an existing tag picked in a tag browser.
 * The browser is configured from the pin's direction, type and zone, and the resolved tag name is
 * passed to AssignPinHelper.ToTag only if a tag was chosen. The command is shown for every Pin. It
 * is enabled under the same link and access-control rules as the command that assigns a pin to a
 * new tag.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
    using Cognex.Designer.IDE.Explorer.ContextMenu; // the namespace Cognex.Designer.Resources would hide it
    using System.Composition;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Internal.Converters;
    using Cognex.Designer.Sequences.IDE.Internal.Actions;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.Sequences.Internal;

    [ExportContextMenuEntry(typeof(Resources), "_AssignToTag", null, OrderSet = 0, CategorySet = "1New")]
    [Shared]
    public class AssignPinToTagMenuItem : SingleSubjectMenuItem
    {
        [ImportingConstructor]
        public AssignPinToTagMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        protected override void InternalExecuteDefault(object subject)
        {
            const bool writeAccessRequired = true;
            Pin pin = (Pin)subject;

            var browser = new TagBrowserWindow();

            // An input pin sets ToDataType to its own type. An output pin sets FromDataType
            // instead and also demands write access, since its value is written into the tag.
            if (pin.IsInput)
            {
                browser.ToDataType = pin.Type;
            }
            else
            {
                browser.FromDataType = pin.Type;
                browser.WriteAccessRequired = writeAccessRequired;
            }

            browser.Title = string.Format(Resources.TagSelectorFor01, pin.Name, TypeToStringConverter.Convert(pin.Type));
            // The browser zone comes from the parent component's handle, which requires the parent
            // to be an IApplicationComponent. A pin without a parent leaves the zone unset.
            if (pin.Parent != null)
            {
                browser.Zone = ((IApplicationComponent)pin.Parent).Handle.Zone;
            }

            // The pin is reassigned only when ShowTags reports a selection; ResolvedTag is read
            // only in that case.
            if (browser.ShowTags(null))
            {
                string tagName = browser.ResolvedTag;

                AssignPinHelper.ToTag(pin, tagName);
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // The item is disabled if any existing link on the pin cannot be disconnected.
            if (PinExtensions.GetAllLinks(subject as Pin).Any(link => !PinExtensions.CanDisconnectLinkTo(link.SourcePin, link.DestinationPin)))
            {
                return false;
            }

            IPinAccessControl pinAccessControl = subject as IPinAccessControl;
            if (pinAccessControl != null)
            {
                return pinAccessControl.CanAssignToTag();
            }

            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            if (subject is Pin)
            {
                return true;
            }

            return false;
        }
    }
}
