/*
 * Event data holding a horizontal and vertical offset, both set only in the constructor because
 * the setters are private.
 */
using System;

namespace Cognex.Designer.Sequences.IDE.Internal
{
    internal class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(double x, double y)
        {
            OffsetX = x;
            OffsetY = y;
        }

        public double OffsetX { get; private set; }
        public double OffsetY { get; private set; }
    }
}
