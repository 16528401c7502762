/*
 * Context menu command that links a pin to an existing tag. It opens a tag browser titled with the
 * pin's name and type and scoped to the zone of the pin's parent component. Input pins pass their
 * type as ToDataType, while output pins pass it as FromDataType and also require write access. The
 * selected tag name goes to AssignPinHelper.ToTag. Enablement follows the same link and access
 * rules as the new-tag command, and the entry is shown for any Pin.
 */
using System.Composition;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    /// <summary>
    /// Provides an action to assign the connected tag to a pin to an already existing tag.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Properties.Resources), nameof(Properties.Resources._AssignToTag), null, OrderSet = 0, CategorySet = "1New")]
    public class AssignPinToTagMenuItem : SingleSubjectMenuItem
    {
        #region Construction

        [ImportingConstructor]
        public AssignPinToTagMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        #endregion
        
        #region IMenuItem overrides

        protected override void InternalExecuteDefault(object subject)
        {
            var pin = (Pin)subject;
            var tagBrowser = new TagBrowserWindow();

            tagBrowser.Title = (string)string.Format(Properties.Resources.TagSelectorFor01, pin.Name, TypeToStringConverter.Convert(pin.Type));

            // Without a parent no zone is set; the cast assumes the parent is an
            // IApplicationComponent.
            if (pin.Parent != null)
            {
                tagBrowser.Zone = ((IApplicationComponent)pin.Parent).Handle.Zone;
            }

            if (pin.IsInput)
            {
                tagBrowser.ToDataType = pin.Type;
            }
            else
            {
                tagBrowser.FromDataType = pin.Type;
            }

            // An output pin writes into the tag, so the browser is limited to writable tags.
            if (!pin.IsInput)
            {
                tagBrowser.WriteAccessRequired = true;
            }

            // ShowTags returning false means nothing was chosen, so the pin is left as it is.
            if (!tagBrowser.ShowTags())
                return;

            // The browser result is cast to a string and identifies the tag by name.
            var tagName = (string)tagBrowser.ResolvedTag;

            AssignPinHelper.ToTag(pin, tagName);            
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            var pin = subject as Pin;

            // tag connected, disable tag picker menu entry
            if (pin.GetAllLinks().Any(link => !link.SourcePin.CanDisconnectLinkTo(link.DestinationPin)))
            {
                return false;
            }

            // check for isinput
            if (subject is IPinAccessControl pinAccess)
            {
                return pinAccess.CanAssignToTag();
            }

            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }

        #endregion
    }
}
