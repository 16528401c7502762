/*
 * Adds a context menu entry that binds a pin to a tag. It opens a tag browser narrowed to the
 * pin's zone and data type, and if the user confirms a tag, it passes the resolved tag name to
 * AssignPinHelper.ToTag. The entry is shown only for Pin subjects. It is disabled when an existing
 * link cannot be disconnected or when the subject's own access control refuses.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Sequences.IDE.Internal.Extensions;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using System.Windows.Controls.Primitives;
using Cognex.Designer.Sequences.IDE.Internal.Views.Model;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Actions;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), "_AssignToTag", CategorySet = "1New")]
    [System.Composition.Shared]
    public class AssignPinToTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = subject as Pin;

            TagBrowserWindow browserWindow = null;
            browserWindow = new TagBrowserWindow();
            // The zone comes from the pin's parent block, so the browser lists tags of that zone;
            // a pin without a parent leaves the zone unset.
            if (pin.Parent != null)
                browserWindow.Zone = pin.Parent.Handle.Zone;
            // Input pins set the target type of the data flow; output pins set the source type and
            // also require a writable tag.
            if (pin.IsInput)
            {
                browserWindow.ToDataType = pin.Type;
            }
            else
            {
                browserWindow.FromDataType = pin.Type;
                browserWindow.WriteAccessRequired = true;
            }
            browserWindow.Title = string.Format(Resources.TagSelectorFor01, pin.Name, TypeToStringConverter.Convert(pin.Type));

            // ShowTags returning false means no tag was chosen, and nothing is assigned.
            if (browserWindow.ShowTags(null))
            {
                string tagMetaName = browserWindow.ResolvedTag;

                AssignPinHelper.ToTag(pin, tagMetaName);
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // If any link on the pin cannot be disconnected, the entry is disabled before the
            // access check below is consulted.
            if (PinExtensions.GetAllLinks(subject as Pin).Any(link => !PinExtensions.CanDisconnectLinkTo(link.SourcePin, link.DestinationPin)))
                return false;

            // Subjects implementing IPinAccessControl decide for themselves; all others stay
            // enabled.
            var iSwoAccess = subject as IPinAccessControl;
            if (iSwoAccess != null)
            {
                return iSwoAccess.CanAssignToTag();
            }

            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }
    }
}
