/*
 * Context-menu entry that binds a pin to an existing tag picked in a tag browser. The browser is
 * limited to the zone of the pin's parent and filtered by direction. Input pins set ToDataType to
 * the pin type; output pins set FromDataType and also require write access. The chosen tag name
 * goes to AssignPinHelper.ToTag.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Internal.Converters;
    using Cognex.Designer.Sequences.IDE.Internal.Actions;

    [System.Composition.Shared]
    [ExportContextMenuEntry(typeof(Cognex.Designer.Sequences.IDE.Properties.Resources), nameof(Cognex.Designer.Sequences.IDE.Properties.Resources._AssignToTag), OrderSet = 0.0, CategorySet = "1New")]
    public class AssignPinToTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            var pin = (Pin)subject;

            TagBrowserWindow dialog = new TagBrowserWindow();
            dialog.Title = String.Format(Cognex.Designer.Sequences.IDE.Properties.Resources.TagSelectorFor01, pin.Name, TypeToStringConverter.Convert(pin.Type));

            // A pin without a parent leaves the browser's Zone at its default.
            if (pin.Parent != null)
            {
                // The cast throws if the parent does not implement IApplicationComponent.
                dialog.Zone = ((Cognex.Designer.Core.IApplicationComponent)pin.Parent).Handle.Zone;
            }

            if (pin.IsInput)
            {
                dialog.ToDataType = pin.Type;
            }
            else
            {
                dialog.FromDataType = pin.Type;
                dialog.WriteAccessRequired = true;
            }

            // A false result, such as a cancelled browser, returns without changing the pin.
            if (!dialog.ShowTags(null))
            {
                return;
            }

            string tagName = dialog.ResolvedTag;

            AssignPinHelper.ToTag(pin, tagName);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Unlike the new-tag entry, this is visible for every pin regardless of its type.
            return (subject as Pin) != null;
        }
    }
}
