using System;
using System.Collections.Generic;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A polygon as its vertices, held in managed memory. It stands in for the engine's wrapper of the same name
    /// (CogPolygon.i.cs), which points into the native engine that is not rebuilt; it holds only what its callers
    /// (part 163's contours) use: vertices added in order and read back.
    /// </summary>
    [Serializable]
    public class CogPolygon
    {
        private readonly List<KeyValuePair<double, double>> mVertices = new List<KeyValuePair<double, double>>();

        public int NumVertices => mVertices.Count;

        /// <summary>Inserts a vertex before the given index; -1 appends it.</summary>
        public void AddVertex(double x, double y, int index)
        {
            if (index == -1) index = mVertices.Count;
            if (index < 0 || index > mVertices.Count) throw new ArgumentOutOfRangeException(nameof(index));
            mVertices.Insert(index, new KeyValuePair<double, double>(x, y));
        }

        public double GetVertexX(int index) => mVertices[index].Key;
        public double GetVertexY(int index) => mVertices[index].Value;
    }
}
