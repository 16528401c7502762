namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Provides all the API for IPolylineShape and IEditablePolylineShape,
    /// plus support for multiple vertex selections via a rubberband box.
    /// </summary>
    public interface IEditablePolylineShapeWithMultipleSelection : IEditablePolylineShape
    {
        /// <summary>
        /// Indices of the vertices inside the rubberband selection.
        /// </summary>
        IEnumerable<int> SelectedIndices { get; }

        void ClearSelection();

        /// <summary>
        /// Setting the area changes which vertices are selected.
        /// </summary>
        RectangleF SelectionArea { get; set; }

        /// <summary>
        /// Check this before DeleteSelectedPoints, because the shape may refuse to lose those
        /// points.
        /// </summary>
        bool CanDeleteSelectedPoints();

        void DeleteSelectedPoints();
    }
}
