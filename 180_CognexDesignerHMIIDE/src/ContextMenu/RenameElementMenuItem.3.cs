/*
 * Adds a "Rename" entry to the explorer context menu that opens a rename popup for the chosen
 * element, and passes the entered name to Edit.Rename. Graphic controls get the popup over their
 * edit-view content, placed at their bounding box; any other subject is both the popup's target
 * and the component being renamed. The entry is shown for every IElement except a Page.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Actions;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    /// <summary>
    /// Rename element
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources),
        nameof(Resources._Rename),
        null,
        IconSet = "pack://application:,,,/" + nameof(Cognex) + "." + nameof(Cognex.Designer) + "." +
                  nameof(Cognex.Designer.Themes) + ";component/Images/63-Rename_6779.png",
        OrderSet = 1.0,
        CategorySet = "0New")]
    internal class RenameElementMenuItem : SingleSubjectMenuItem
    {
        /// <inheritdoc />
        protected override void InternalExecuteDefault(object subject)
        {
            // Graphic controls need their Content as the popup target, so that the popup appears
            // on the edit view rather than on the control itself.
            if (subject is GraphicControl graphic)
            {
                // Show the RenamePopup on the edit view
                var rpop = RenamePopup.CreateNew((UIElement)graphic.Content,
                    (IApplicationComponent)subject,
                    (size, targetSize, offset) =>
                    {
                        // With a horizontal primary axis, WPF moves the popup sideways when it
                        // would cross a screen edge.
                        var placement = new System.Windows.Controls.Primitives.CustomPopupPlacement
                        {
                            PrimaryAxis = System.Windows.Controls.Primitives.PopupPrimaryAxis.Horizontal
                        };
                        // The size, targetSize and offset arguments are ignored, so the popup
                        // always opens at the control's bounding-box origin.
                        var bbox = graphic.GetBoundingBox();
                        var location = bbox.Location;
                        placement.Point = new System.Windows.Point(location.X, location.Y);
                        return new[] { placement };
                    },
                    (component, newName) => Edit.Rename(component, newName));

                rpop.IsOpen = true;
            }
            else
            {
                // Otherwise, show it where we were invoked
                var rpop = RenamePopup.CreateNew((UIElement)subject, (IApplicationComponent)subject,
                    (component, newName) => Edit.Rename(component, newName));

                // The subject must be both a UIElement and an IApplicationComponent, or the casts
                // above throw.
                rpop.IsOpen = true;
            }
        }

        /// <inheritdoc />
        protected override bool InternalGetIsVisible(object subject)
        {
            // Page is excluded even though it passes the IElement check.
            return subject is IElement && !(subject is Page);
        }
    }
}
