using System;

namespace Cognex.Designer.Sequences.IDE.Internal
{
    /// <summary>
    /// Event args from the PositionChangedEventArgs
    /// </summary>
    internal class PositionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The ctor for PositionChangedEventArgs
        /// </summary>
        /// <param name="x">X value</param>
        /// <param name="y">Y value</param>
        public PositionChangedEventArgs(double x, double y)
        {
            // The values are stored exactly as passed, without being clamped or validated.
            OffsetX = x;
            OffsetY = y;
        }

        /// <summary>
        /// Gets the x offset value
        /// </summary>
        public double OffsetX { get; private set; }
        /// <summary>
        /// Gets the y offset value
        /// </summary>
        public double OffsetY { get; private set; }
    }
}
