/*
 * Adds a Rename context-menu entry that opens an in-place rename popup over a single HMI element
 * other than a page. For a graphic control, the popup is anchored to the control's content and
 * placed by a callback at the top-left corner of its bounding box. Any other subject is its own
 * anchor. Either way, the popup is given Edit.Rename and opened at once.
 */
namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.HMI.Controls;
    using Cognex.Designer.HMI.Controls.Internal;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.Editor.Modes;
    using System.Composition;
    using System.Windows;
    using System.Windows.Controls.Primitives;

    [ExportContextMenuEntry(typeof(Resources), "_Rename",
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png",
        OrderSet = 1d,
        CategorySet = "0New")]
    class RenameElementMenuItem : SingleSubjectMenuItem
    {
        [ImportingConstructor]
        public RenameElementMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        protected override void InternalExecuteDefault(object subject)
        {
            var graphicControl = subject as GraphicControl;

            RenamePopup renamePopup;
            if (graphicControl != null)
            {
                // For GraphicControls, the rename edit box is placed at the top-left corner
                // of the graphic control's bounding box.
                CustomPopupPlacementCallback customPopupPlacementCallback =
                    (size, targetSize, offset) =>
                    {
                        // WPF calls this when it places the popup, so the bounding box is read at
                        // that moment rather than when this method runs. The size, targetSize and
                        // offset arguments are ignored.
                        var customPopupPlacement = new CustomPopupPlacement();
                        customPopupPlacement.PrimaryAxis = PopupPrimaryAxis.Horizontal;

                        // Get the bounding rect of the graphic control
                        var boundingBox = graphicControl.GetBoundingBox();

                        // Get the top-left point of the bounding rect
                        var target = boundingBox.Location;

                        // For example, a bounding box at (40, 25) that is 100 by 30 gives the
                        // placement point (40, 25); its width and height play no part.
                        customPopupPlacement.Point = new Point(target.X, target.Y);

                        // Return an array with one placement element to let WPF place the popup exactly where we want
                        return new[] { customPopupPlacement };
                    };

                renamePopup = RenamePopup.CreateNew((UIElement)graphicControl.Content, (IApplicationComponent)subject, customPopupPlacementCallback, HMI.IDE.Actions.Edit.Rename);
            }
            else
            {
                // In this branch the subject must itself be both a UIElement and an
                // IApplicationComponent, or the casts throw InvalidCastException.
                renamePopup = RenamePopup.CreateNew((UIElement)subject, (IApplicationComponent)subject, HMI.IDE.Actions.Edit.Rename);
            }

            renamePopup.IsOpen = true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is HMI.Internal.IElement && !(subject is HMI.Controls.Internal.Page);
        }
    }
}
