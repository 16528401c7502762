using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Tools
{
    /// <summary>
    /// A set of static methods for helping determine when to do drag-drop.
    /// </summary>
    public static class DragDropHelper
    {
        /// <summary>
        /// Determines if a mouse event should fire a drag drop event based on a start point and where it is now.
        /// </summary>
        public static bool ShouldInitiateDragDrop(Point start, Point current, bool large = false)
        {
            var dragSize = SystemInformation.DragSize;
            if (large)
            {
                // A large dead zone is twice the system drag size in each direction.
                dragSize.Width *= 2;
                dragSize.Height *= 2;
            }

            // Create a rectangle centered on the mouse position inside of which dragging
            // should not happen.
            var rect = System.Drawing.Rectangle.Empty;
            // Example: a 4x4 DragSize around start (100,100) covers x and y from 98 to 101.
            // Contains excludes the right and bottom edges, so (102,100) starts a drag.
            rect.X = start.X - (dragSize.Width / 2);
            rect.Y = start.Y - (dragSize.Height / 2);
            rect.Width = dragSize.Width;
            rect.Height = dragSize.Height;

            return !rect.Contains(current);
        }
    }
}
