using System;
using System.Linq;
using System.Windows.Media.Media3D;
using Cognex.VisionPro;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    /// <summary>
    /// Static helpers that insert fixed geometry into whichever HOOPS segment is open.
    /// </summary>
    static class HSegmentBuilder
    {

        static private float[] mArrowRadii;

        static HSegmentBuilder()
        {
            // Template radii for the four polycylinder points; CreateArrow copies them and
            // overwrites the first three, leaving the tip at 0.
            mArrowRadii = new float[4] { 1.0f, 1.0f, 2.0f, 0.0f };
        }

        const int mArrowDefPoints = 4;

        /// <summary>
        /// Creates an "arrow" of specified direction, length, base diameter and length (as a proportion) of the head.
        /// Returns the key of the inserted polycylinder.
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="length"></param>
        /// <param name="diameter"></param>
        /// <param name="headLength"></param>
        /// <returns></returns>
        internal static long CreateArrow(Cog3DVect3 direction, float length, float diameter = 2.0f, float headLength = 3)
        {
            // Shaft radius; the head base gets twice this, i.e. the full diameter.
            float baseDiameter = diameter / 2;

            // We have to convert direction into world coordinates manually here.
            // The direction is normalized to a unit axis, and the arrow points
            // are placed along that axis.

            double magnitude = direction.Length;

            float axisX = (float) (direction.X / magnitude);
            float axisY = (float)(direction.Y / magnitude);
            float axisZ = (float)(direction.Z / magnitude);

            float[] vertices = new float[mArrowDefPoints];
            vertices[0] = 0f;
            // Head length is diameter * headLength, a multiple of the diameter. E.g. length 20,
            // diameter 2, headLength 3 gives points at 0, 14, 14, 20 along the axis: radius 1 up
            // to 14, then 2 narrowing to 0 at the tip.
            vertices[1] = length - diameter * headLength;
            // Repeating the point gives a flat step from shaft radius to head radius.
            vertices[2] = vertices[1];
            vertices[3] = length;

            float[] vertices3f = new float[mArrowDefPoints * 3];

            for (int j = 0; j < mArrowDefPoints; ++j)
            {
                vertices3f[j * 3] = vertices[j] * axisX;
                vertices3f[j * 3 + 1] = vertices[j] * axisY;
                vertices3f[j * 3 + 2] = vertices[j] * axisZ;
            }

            // Adjust radius for base diameter
            float[] radii = new float[mArrowRadii.Length];
            Array.Copy(mArrowRadii, radii, mArrowRadii.Length); // just in case we need to reuse the radius later...
            radii[0] = baseDiameter;
            radii[1] = baseDiameter;
            radii[2] = baseDiameter * 2;

            return HCS.Insert_PolyCylinder(mArrowDefPoints, vertices3f, mArrowDefPoints, radii, "first");
        }

        /// <summary>
        /// Definition of a box entity
        /// </summary>
        static private float[] mVerticesBox = new float[24]{
                                                    0f,0f,0f, // Base of a box
                                                    1f,0f,0f,  
                                                    1f,1f,0f,
                                                    0f,1f,0f,
                                                    0f,0f,1f, // Top of a box
                                                    1f,0f,1f, 
                                                    1f,1f,1f,   
                                                    0f,1f,1f 
                                                  };
        /// <summary>
        /// Face list: each face is the count 4 followed by four indices into mVerticesBox; six
        /// faces make 30 ints.
        /// </summary>
        static private int[] mIndicesBoxSurface = new int[30] {4,0,3,7,4,
                                                        4,1,5,6,2,
                                                        4,0,4,5,1,
                                                        4,3,2,6,7,
                                                        4,0,1,2,3,
                                                        4,7,6,5,4};

        /// <summary>
        /// Creates a 3D box aligned with axes in world space, from [0, 0, 0] to [1, 1, 1]
        /// Returns the key of the inserted shell.
        /// </summary>
        /// <returns></returns>
        internal static long CreateBox()
        {
            return HCS.Insert_Shell(8, mVerticesBox, 30, mIndicesBoxSurface);
        }

        /// <summary>
        /// Definition of a rectangle entity
        /// </summary>
        static private float[] mVerticesRectangle = new float[12]{
                                                    0f,0f,0f, // XY plane
                                                    1f,0f,0f, 
                                                    1f,1f,0f,
                                                    0f,1f,0f};
        /// <summary>
        /// One quad face over the four rectangle vertices.
        /// </summary>
        static private int[] mIndicesRectangleSurface = new int[5] {4,0,1,2,3};

        /// <summary>
        /// Clears the content in the HSegmentBuilder
        /// </summary>
        internal static void ClearContent()
        {
            // Flushes the open segment, so callers must open the target segment first.
            HCS.Flush_Contents("...", "everything");
        }

        internal static long CreateRectangle()
        {
            long kRectangle = HCS.Insert_Shell(4, mVerticesRectangle, 5, mIndicesRectangleSurface);
            return kRectangle;
        }
    }
}
