using System;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Handles a click on, or the end of a drag of, a shape in a display.
    /// </summary>
    public delegate void CogShapeEventHandler(object sender, CogShapeEventArgs e);

    /// <summary>
    /// Names the shape that was clicked or dragged in a display.
    /// </summary>
    public class CogShapeEventArgs : EventArgs
    {
        private readonly object mShape;

        public CogShapeEventArgs(object shape)
        {
            mShape = shape;
        }

        /// <summary>
        /// The shape (an ICogGraphic) that the event concerns; null when no shape was hit.
        /// </summary>
        public object Shape
        {
            get { return mShape; }
        }
    }
}
