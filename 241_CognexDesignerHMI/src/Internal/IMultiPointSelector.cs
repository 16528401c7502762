using System.Windows;

namespace Cognex.Designer.HMI.Internal
{
    /// <summary>
    /// A selector for connectors that can contain multiple points (an array of points).
    /// </summary>
    public interface IMultiPointSelector
    {
        /// <summary>
        /// The number of points that are part of the connector. If the number of points are increaed this interface should
        /// set default values for the new values.
        /// </summary>
        int NumPoints { get; set; }
        /// <summary>
        /// Represnets an array of points that are the start and end points for each line segment of the connector
        /// </summary>
        Point Points { get; }
        /// <summary>
        /// Inserts a new point at the spescified point
        /// </summary>
        void AddPoint(int index, Point point);
        /// <summary>
        /// Moves the end of a point to an absolute position. The new position may be adjusted to avoid a zero length line segment.
        /// </summary>
        void MovePoint(int index, double newPositionX, double newPositionY);
        /// <summary>
        /// Removes and point from the connector.
        /// </summary>
        void RemovePoint(int index);
    }
}
