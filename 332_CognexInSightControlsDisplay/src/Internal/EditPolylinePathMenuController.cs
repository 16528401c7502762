/*
 * Builds the right-click menu entries for editing a displayable polyline path and runs the chosen
 * add or delete action on it. After each change it refreshes the interactive graphics' edit
 * handles.
 */
using System;
using Cognex.InSight;
using Cognex.InSight.Controls.UI.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class EditPolylinePathMenuController
    {
        private readonly SolmetorDisplayablePolylinePath mPolylinePath;
        private readonly SolmetorInSightDisplayInteractiveGraphics mInteractiveGraphics;

        public EditPolylinePathMenuController(SolmetorDisplayablePolylinePath graphic, SolmetorInSightDisplayInteractiveGraphics interactiveGraphics)
        {
            mPolylinePath = graphic;
            mInteractiveGraphics = interactiveGraphics;
        }

        public RadMenuItemBase[] ContextMenuItems
        {
            get
            {
                var canAdd = mPolylinePath.CanEdit(Graphic.SolmetorEditFlags.VertexSplit);
                var canDelete = mPolylinePath.CanEdit(Graphic.SolmetorEditFlags.MergeAdjacentVertices);
                var canMove = mPolylinePath.CanEdit(Graphic.SolmetorEditFlags.MoveResize);
                // If none of the three edit permissions is granted, an empty array is returned and
                // no menu items appear.
                if (!canAdd && !canDelete && !canMove)
                {
                    return new RadMenuItemBase[0];
                }

                var result = new[]
                {
                    MenuItemFactory.Create(Resources.InSightDisplay.AddPathSegment, ContextMenu_OnAddMenuPathSegment),
                    MenuItemFactory.Create(Resources.InSightDisplay.DeletePathSegment, ContextMenu_OnDelete)
                };

                // Each item needs both its edit permission and the path's own CanAdd or CanDelete
                // check. If only MoveResize is allowed, both items are shown but disabled.
                result[0].Enabled = canAdd && mPolylinePath.CanAdd();
                result[1].Enabled = canDelete && mPolylinePath.CanDelete();

                return result;
            }
        }

        private void ContextMenu_OnAddMenuPathSegment(object sender, EventArgs e)
        {
            mPolylinePath.AppendVertex();
            // The handles are refreshed after the change so they match the new vertex list.
            mInteractiveGraphics.RefreshEditHandles();
        }

        private void ContextMenu_OnDelete(object sender, EventArgs e)
        {
            // Only the currently selected point is deleted.
            mPolylinePath.DeleteVertex(mPolylinePath.SelectedPoint);
            mInteractiveGraphics.RefreshEditHandles();
        }
    }
}
