/*
 * Adds a Rename entry to the context menu that opens a rename popup over the chosen element and
 * applies the new name through Edit.Rename. A GraphicControl gets a popup anchored on its Content
 * and placed by a callback at its bounding box's top-left corner. Any other subject is used as the
 * popup's anchor itself. The entry shows for every IElement except a Page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Cognex.Designer.Core;
using Cognex.Designer.HMI;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Actions;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Themes;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), "_Rename", null, CategorySet = "0New", OrderSet = 1, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png")]
    internal class RenameElementMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            var graphic = subject as GraphicControl;
            if (graphic != null)
            {
                // The callback ignores the popup size, target size and offset it is given and
                // returns one placement at the graphic's bounding box location.
                CustomPopupPlacementCallback func = (psize, tsize, poffset) =>
                {
                    var c = new CustomPopupPlacement();
                    c.PrimaryAxis = PopupPrimaryAxis.Horizontal;
                    var rect = ((IRectangle)graphic).GetBoundingBox();
                    var loc = rect.Location;
                    c.Point = new Point(loc.X, loc.Y);
                    return new[] { c };
                };
                var result = RenamePopup.CreateNew((UIElement)graphic.Content, (IApplicationComponent)subject, func, Edit.Rename);
                result.IsOpen = true;
            }
            else
            {
                // A subject that is not a UIElement makes this cast throw InvalidCastException.
                var result = RenamePopup.CreateNew((UIElement)subject, (IApplicationComponent)subject, Edit.Rename);
                result.IsOpen = true;
            }
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is IElement && !(subject is Page);
        }
    }
}
