namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
    /// <summary>
    /// Provides all IPolylineShape functionality,
    /// IEditablPolylineEditHandles functionality
    /// and rotation functionality, which is something
    /// which applies to the whole polyline shape,
    /// not the individual anchor points (i.e., upon
    /// rotation the distances 'between' anchor points
    /// remains constant).
    /// </summary>
    public interface IRotatablePolylineShape : IEditablePolylineShape
    {
        /// <summary>
        /// Rotates the whole shape, so the distances between vertices stay the same.
        /// </summary>
        void Rotate(double theta);
    }
}
