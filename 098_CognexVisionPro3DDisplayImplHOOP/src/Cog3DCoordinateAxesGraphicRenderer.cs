/*
 * Holds a private helper that scales a vector to unit length by dividing each component by the
 * vector's length.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D.Implementation;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    static class Cog3DCoordinateAxesGraphicRenderer
    {
        private static Cog3DVect3 Normalize(Cog3DVect3 v)
        {
            double length = v.Length;
            // A zero vector gives NaN components.
            return new Cog3DVect3(v.X / length, v.Y / length, v.Z / length);
        }
    }
}
