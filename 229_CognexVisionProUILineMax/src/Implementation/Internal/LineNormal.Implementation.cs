/*
 * Declares the angle event of LineNormal and the helper that turns a centre-relative point into an
 * angle in radians.
 */
namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    public partial class LineNormal
    {
        #region Public Events

        public event EventHandler<AngleManipulatedEventArgs> AngleManipulated;

        #endregion

        #region Helpers

        private double ClientAngleFromRawPoint(Point rawPt)
        {
            // Transform from Canvas units to client units
            var clientPt = ImageFromClientTransform.Inverse.Transform(rawPt);
            // Atan2 copes with every quadrant, including x = 0, and returns a value from -pi to
            // pi.
            return Math.Atan2(clientPt.Y, clientPt.X);
        }

        #endregion
    }
}
