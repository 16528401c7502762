/*
 * Adds a context-menu entry that binds a sequence pin to a tag. It opens a tag browser filtered by
 * the pin's direction, type and zone, and passes the chosen tag to AssignPinHelper.ToTag once the
 * dialog is confirmed. The entry is shown only for Pin subjects.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Properties;

using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [Shared]
    [ExportContextMenuEntry(HeaderSet = "_Assign To Tag", OrderSet = 0, CategorySet = "1New")]
    public class AssignPinToTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = (Pin)subject;

            TagBrowserWindow tagWindow = new TagBrowserWindow();
            tagWindow.Title = string.Format(Resources.TagSelectorFor01, pin.Name, TypeToStringConverter.Convert(pin.Type));

            // A pin with no parent leaves the browser's zone at its default.
            if (pin.Parent != null)
                tagWindow.Zone = ((IApplicationComponent)pin.Parent).Handle.Zone;

            // Input pins filter tags by the ToDataType, output pins by the FromDataType, and
            // output pins also require write access.
            if (pin.IsInput)
                tagWindow.ToDataType = pin.Type;
            else
                tagWindow.FromDataType = pin.Type;

            if (!pin.IsInput)
                tagWindow.WriteAccessRequired = true;

            // Comparing with true means any other result, such as cancel, skips the assignment.
            if (true == tagWindow.ShowTags(null))
                AssignPinHelper.ToTag(pin, tagWindow.ResolvedTag);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }
    }
}
