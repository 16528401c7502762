/*
 * Converts arrays between IApplicationComponent and IRectangle element by element, and computes
 * the axis-aligned box enclosing a rotated rectangle. GetBoundingBox rotates the four corner
 * offsets about the centre with Rotate, then takes their minimum and maximum coordinates.
 */
using System;
using System.Windows;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE
{
    public static class RectangleExtensions
    {
        public static IRectangle[] ToRectangles(
            this IApplicationComponent[] components)
        {
            // Array.Copy casts each element, so every component must implement IRectangle or an
            // InvalidCastException is thrown; null elements stay null.
            var source = new IRectangle[components.Length];
            Array.Copy(components, source, components.Length);
            return source;
        }

        public static IApplicationComponent[] ToComponents(this IRectangle[] components)
        {
            var dest = new IApplicationComponent[components.Length];
            Array.Copy(components, dest, components.Length);
            return dest;
        }

        #region Calculate Bounding Box

        public static Rect GetBoundingBox(this IRectangle element)
        {
            // Corner offsets are relative to the centre, which is found by treating X and Y as the
            // unrotated top-left corner.
            var p1 = new Vector(-element.Width / 2, -element.Height / 2);
            var p2 = new Vector(element.Width / 2, -element.Height / 2);
            var p3 = new Vector(-element.Width / 2, element.Height / 2);
            var p4 = new Vector(element.Width / 2, element.Height / 2);

            var center = new Point(element.X + element.Width / 2, element.Y + element.Height / 2);

            var pTRSed1 = Point.Add(center, Rotate(p1, element.Rotation));
            var pTRSed2 = Point.Add(center, Rotate(p2, element.Rotation));
            var pTRSed3 = Point.Add(center, Rotate(p3, element.Rotation));
            var pTRSed4 = Point.Add(center, Rotate(p4, element.Rotation));

            var bl = new Point(Math.Min(Math.Min(pTRSed1.X, pTRSed2.X), Math.Min(pTRSed3.X, pTRSed4.X)),
                Math.Min(Math.Min(pTRSed1.Y, pTRSed2.Y), Math.Min(pTRSed3.Y, pTRSed4.Y)));
            var tr = new Point(Math.Max(Math.Max(pTRSed1.X, pTRSed2.X), Math.Max(pTRSed3.X, pTRSed4.X)),
                Math.Max(Math.Max(pTRSed1.Y, pTRSed2.Y), Math.Max(pTRSed3.Y, pTRSed4.Y)));

            // For a 2 by 1 rectangle rotated 90 degrees, corner (1, -0.5) maps to (0.5, 1), giving
            // a box 1 wide and 2 tall.
            return new Rect(bl.X, bl.Y, tr.X - bl.X, tr.Y - bl.Y);
        }

        private static Vector Rotate(Vector v, double angle)
        {
            Vector newV = new Vector();
            // Rotation is read in degrees, so 90 becomes pi/2 radians.
            var rad = angle * Math.PI / 180.0;
            newV.X = v.X * Math.Cos(rad) - v.Y * Math.Sin(rad);
            newV.Y = v.X * Math.Sin(rad) + v.Y * Math.Cos(rad);
            return newV;
        }

        #endregion
    }
}
