/*
 * Provides extension methods that copy arrays between the component and rectangle interfaces, and
 * that compute the axis-aligned box enclosing a rectangle rotated about its own center.
 * GetBoundingBox works from the center: it builds the four corner offsets, rotates each one
 * through RotVector by the element's Rotation in degrees, and then takes the minimum and maximum
 * of the resulting corners.
 */
namespace Cognex.Designer.IDE
{
    using Cognex.Designer.Core;
    using System;
    using System.Windows;

    public static class RectangleExtensions
    {
        public static IRectangle[] ToRectangles(this IApplicationComponent[] components)
        {
            IRectangle[] destinationArray = new IRectangle[components.Length];
            // Array.Copy casts each element on the way in, so every component must also implement
            // IRectangle, or the copy throws InvalidCastException.
            Array.Copy(components, destinationArray, components.Length);
            return destinationArray;
        }

        public static IApplicationComponent[] ToComponents(this IRectangle[] components)
        {
            IApplicationComponent[] destinationArray = new IApplicationComponent[components.Length];
            Array.Copy(components, destinationArray, components.Length);
            return destinationArray;
        }

        public static Rect GetBoundingBox(this IRectangle element)
        {
            // X and Y are the unrotated top-left corner, so the center is offset by half the size.
            // Example: X=0, Y=0, Width=4, Height=2 gives a center of (2,1).
            double x = element.X + (element.Width / 2.0), y = element.Y + (element.Height / 2.0);
            Point center = new Point(x, y);
            Vector topLeftV = (Vector) new Point(-element.Width / 2.0, -element.Height / 2.0);
            Vector topRightV = new Vector(element.Width / 2.0, -element.Height / 2.0);
            Vector bottomLeftV = new Vector(-element.Width / 2.0, element.Height / 2.0);
            Vector bottomRightV = new Vector(element.Width / 2.0, element.Height / 2.0);
            Point topLeft = Point.Add(center, RotVector(topLeftV, element.Rotation));
            Point topRight = Point.Add(center, RotVector(topRightV, element.Rotation));
            Point bottomLeft = Point.Add(center, RotVector(bottomLeftV, element.Rotation));
            Point bottomRight = Point.Add(center, RotVector(bottomRightV, element.Rotation));

            // At Rotation=90 the example corners land at (3,-1), (3,3), (1,-1) and (1,3), so the
            // result is Rect(1,-1,2,4): the width and height swap around the same center.
            double left = Math.Min(Math.Min(topLeft.X, topRight.X), Math.Min(bottomLeft.X, bottomRight.X));
            double right = Math.Max(Math.Max(topLeft.X, topRight.X), Math.Max(bottomLeft.X, bottomRight.X));
            double top = Math.Min(Math.Min(topLeft.Y, topRight.Y), Math.Min(bottomLeft.Y, bottomRight.Y));
            double bottom = Math.Max(Math.Max(topLeft.Y, topRight.Y), Math.Max(bottomLeft.Y, bottomRight.Y));

            return new Rect(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Applies the standard 2D rotation matrix after converting degrees to radians. In WPF's
        /// y-down coordinates a positive angle turns the vector clockwise on screen.
        /// </summary>
        static Vector RotVector(Vector vector, double rot)
        {
            Vector result = new Vector();
            double radians = rot * Math.PI / 180.0;
            result.X = vector.X * Math.Cos(radians) - vector.Y * Math.Sin(radians);
            result.Y = vector.X * Math.Sin(radians) + vector.Y * Math.Cos(radians);

            return result;
        }
    }
}
