namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
    using System.Drawing;

    /// <summary>
    /// Provides all the functionality of IEditablePolylineShape,
    /// and scalability in the X and Y dimension.
    /// </summary>
    public interface IScalablePolylineShape : IEditablePolylineShape
    {
        /// <summary>
        /// Take this copy before a scale drag begins; Scale works from the copy and the original
        /// box.
        /// </summary>
        SolmetorImageLocation[] CloneVertices();

        /// <summary>
        /// The scale is computed from the original box and points, not from the current ones, so
        /// repeated drag updates do not add error onto each other.
        /// </summary>
        void Scale(float dx, float dy, ScaleHandleSide side, RectangleF originalBox, SolmetorImageLocation[] originalPoints);
    }

    /// <summary>
    /// The handle being dragged, which decides the side the scale works from.
    /// </summary>
    public enum ScaleHandleSide
    {
        ScaleTop,

        ScaleRight,

        ScaleBottom,

        ScaleLeft,

        ScaleCenter,
    }
}
