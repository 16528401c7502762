using System;
using Cognex.VisionPro;

namespace Cognex.VisionPro.ELSegment.Controls.ViewModels {
    /// <summary>
    /// Represents a point in a drawable region.
    /// </summary>
    internal class CogDrawingPoint {
        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the name of the selected space.
        /// </summary>
        public string SelectedSpaceName { get; set; }

        /// <summary>
        /// Constructs a new drawing point with the specified x, y, and selected space name.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="selectedSpaceName">Name of the selected space in which the points are contained.</param>
        public CogDrawingPoint(double x, double y, string selectedSpaceName = ".") {
            X = x;
            Y = y;
            SelectedSpaceName = selectedSpaceName;
        }

        /// <summary>
        /// Returns the distance to the provided point in the same selected space as this point.
        /// </summary>
        /// <param name="other">The to point to calculate distance from.</param>
        public double DistanceToPoint(CogDrawingPoint other) {
            // Distance is only meaningful within one coordinate space; points are never mapped
            // here to compare them.
            if (other.SelectedSpaceName != SelectedSpaceName) {
                throw new ArgumentException("Points must be in same selected space");
            } else {
                return Math.Sqrt(Math.Pow(X - other.X, 2) + Math.Pow(Y - other.Y, 2));
            }
        }

        /// <summary>
        /// Returns whether this point is within the provided image
        /// </summary>
        /// <param name="image">The image to check.</param>
        public bool IsInImage(ICogImage image) {
            if (image == null) throw new ArgumentNullException(nameof(image));
            // Maps into root space "#"; the result is labelled "." although the coordinates are
            // root space, and bounds are checked against 0..Width and 0..Height inclusive.
            CogTransform2DLinear transform = image.GetTransform("#", SelectedSpaceName) as CogTransform2DLinear;
            CogDrawingPoint pointInImageSpace = Map(transform, ".");
            bool isInImage;
            isInImage = ((pointInImageSpace.X >= 0) && (pointInImageSpace.Y >= 0) && (pointInImageSpace.X <= image.Width)
                    && (pointInImageSpace.Y <= image.Height));
            return isInImage;
        }

        /// <summary>
        /// Returns the coordinates of this point in the context of the image it was marked in.
        /// </summary>
        /// <param name="image">The class image markings are derived from.</param>
        /// <returns>The point transformed from its SelectedSpace to the coordinates in which it was marked in the given image.</returns>
        public CogDrawingPoint NearestPointInImage(ICogImage image) {
            if (image == null) throw new ArgumentNullException(nameof(image));
            // Inside points are returned as the same instance, not a copy.
            if (IsInImage(image)) {
                return this;
            }
            CogTransform2DLinear transform = image.GetTransform("#", SelectedSpaceName) as CogTransform2DLinear;
            CogDrawingPoint rootSpacePoint = Map(transform, "#");
            // Clamps each axis separately in root space, e.g. (-5, 300) on a 200x100 image becomes
            // (0, 100).
            rootSpacePoint.X = Math.Min(image.Width, Math.Max(rootSpacePoint.X, 0));
            rootSpacePoint.Y = Math.Min(image.Height, Math.Max(rootSpacePoint.Y, 0));

            // Mapped back with the inverse transform so the clamped point returns in its original
            // coordinates and selected space.
            CogTransform2DLinear fromTransform = image.GetTransform(SelectedSpaceName, "#") as CogTransform2DLinear;
            CogDrawingPoint nearestPoint = rootSpacePoint.Map(fromTransform, SelectedSpaceName);
            return nearestPoint;
        }

        /// <summary>
        /// Returns this point transformed from its from from its SelectedSpace to the requested SelectedSpace.
        /// </summary>
        /// <param name="transform">The CogTransform2DLinear to transform point.</param>
        /// <param name="toSelectedSpaceName">Required SelectedSpace by caller.</param>
        public CogDrawingPoint Map(CogTransform2DLinear transform, string toSelectedSpaceName) {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            // The result carries toSelectedSpaceName as given; nothing checks that it matches the
            // transform.
            transform.MapPoint(X, Y, out double mappedPointX, out double mappedPointY);
            return new CogDrawingPoint(mappedPointX, mappedPointY, toSelectedSpaceName);
        }
    }
}
