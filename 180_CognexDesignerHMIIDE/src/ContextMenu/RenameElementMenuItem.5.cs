/*
 * Adds a rename command for a single element that opens an inline rename popup, with the rename
 * handed to the edit actions. A graphic control gets the popup over its content, placed at its
 * bounding-box location, while any other subject is itself the popup target. Pages are excluded
 * from visibility.
 */
using System.Composition;
using System.Windows;
using System.Windows.Controls.Primitives;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Rename), null,
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png", OrderSet = 1,
        CategorySet = "0New")]
    internal class RenameElementMenuItem : SingleSubjectMenuItem
    {
        [ImportingConstructor]
        public RenameElementMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        protected override void InternalExecuteDefault(object subject)
        {
            RenamePopup popup;

            if (subject is Controls.Internal.GraphicControl node)
            {
                // The callback ignores the popup size, target size and offset, and reads the
                // bounding box again each time the popup is placed.
                var placementCallback = new CustomPopupPlacementCallback((size, targetSize, offset) =>
                    new[]
                    {
                        new CustomPopupPlacement(new Point(node.GetBoundingBox().Location.X,
                                node.GetBoundingBox().Location.Y),
                            PopupPrimaryAxis.Horizontal)
                    });

                popup = RenamePopup.CreateNew((UIElement)node.Content, (IApplicationComponent)subject,
                    placementCallback, Actions.Edit.Rename);
            }
            else
            {
                // The subject is cast straight to UIElement, so a subject that is not one throws
                // InvalidCastException here.
                popup = RenamePopup.CreateNew((UIElement)subject, (IApplicationComponent)subject,
                    Actions.Edit.Rename);
            }

            // Nothing is shown until IsOpen is set.
            popup.IsOpen = true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // A non-element subject or a page hides the entry.
            return subject is IElement && !(subject is Controls.Internal.Page);
        }
    }
}
