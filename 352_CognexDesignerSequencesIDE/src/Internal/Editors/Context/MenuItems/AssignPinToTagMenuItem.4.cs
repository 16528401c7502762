/*
 * Adds a pin context-menu command that lets the user choose an existing tag in a TagBrowserWindow
 * and binds it with AssignPinHelper.ToTag. Before showing the window, the code sets it up from the
 * pin: the title from the pin's name and type, the zone from the pin's parent, and a type filter
 * whose direction depends on the pin direction. Output pins also require write access. The entry
 * is visible for every Pin.
 */
using System;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Converters;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.IDE.Controls.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [System.Composition.Shared]
    [ExportContextMenuEntry(typeof(Resources), resourceKey: "_AssignToTag", designerFacility: null, OrderSet = 0, CategorySet = "1New")]
    public class AssignPinToTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            var pin = (Pin)subject;
            var tagBrowserWindow = new TagBrowserWindow();
            tagBrowserWindow.Title =
                string.Format(Resources.TagSelectorFor01,pin.Name, TypeToStringConverter.Convert(pin.Type));
            // set the zone in which to show tags
            if (pin.Parent != null)
              tagBrowserWindow.Zone = pin.Parent.Handle.Zone;
            // Exactly one of ToDataType or FromDataType is set, so tags are filtered in the pin's
            // data-flow direction.
            if (pin.IsInput)
            {
                tagBrowserWindow.ToDataType = pin.Type;
            }
            else
            {
                tagBrowserWindow.FromDataType = pin.Type;
            }

            // Only non-input pins require the chosen tag to be writable.
            if (!pin.IsInput)
            {
                tagBrowserWindow.WriteAccessRequired = true;
            }

            // When ShowTags returns false, the pin is left unchanged.
            if (tagBrowserWindow.ShowTags(null))
            {
                string selection = tagBrowserWindow.ResolvedTag;
                AssignPinHelper.ToTag(pin, selection);
            }
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin pin;
        }
    }
}
