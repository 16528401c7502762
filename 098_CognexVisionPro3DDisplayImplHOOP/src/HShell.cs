/*
 * Holds the raw data of one HOOPS shell. It has flat x, y, z float arrays for vertices and
 * normals, several connectivity forms, optional per-vertex color indices and a shell color. It
 * also counts leading vertices whose normals merge with the previous shell.
 */
using Cognex.VisionPro;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    class HShell
    {
        internal float[] Vertices = null;

        internal float[] VertexNormals = null;

        internal int[] VertexColorIndices = null;

        internal float[] VertexColorFIndices = null;

        internal int[] FaceList = null;

        internal int[] TriangleList = null;

        internal int[] TriangleStrips = null;

        internal CogColor4F? Color = null;

        /// <summary>
        /// The vertices' grey levels (0 to 255) from VertexColorFIndices (0 to 1), or null without grey data.
        /// </summary>
        internal byte[] VertexGreyValues
        {
            get
            {
                if (VertexColorFIndices == null)
                    return null;
                byte[] grey = new byte[VertexColorFIndices.Length];
                for (int i = 0; i < grey.Length; i++)
                    grey[i] = (byte)(255 * System.Math.Min(1f, System.Math.Max(0f, VertexColorFIndices[i])));
                return grey;
            }
        }

        internal int LastMergeNormalsCount = 0;
    }
}
