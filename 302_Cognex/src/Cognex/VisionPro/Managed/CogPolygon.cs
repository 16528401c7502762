using System;
using System.Collections.Generic;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A polygon as its vertices, held in managed memory. It stands in for the engine's wrapper of the same name
    /// (CogPolygon.i.cs), which points into the native engine that is not rebuilt; it holds what its callers use
    /// (part 163's contours, 222's colour editor that moves a region): vertices added, read, moved. The state flags
    /// are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogPolygon : CogShapeBase, ICogRegion
    {
        public const long SfNumVertices = 0x200000000L;
        public const long SfGetVertexX = 0x800000000L;
        public const long SfGetVertexY = 0x1000000000L;
        public const long SfPerimeter = 0x10000000000L;
        public const long SfArea = 0x80000000000L;
        private const long Geometry = SfGetVertexX | SfGetVertexY | SfPerimeter | SfArea;

        private CogPolygonDOFConstants mGraphicDOFEnable = CogPolygonDOFConstants.All;

        private readonly List<KeyValuePair<double, double>> mVertices = new List<KeyValuePair<double, double>>();

        public CogPolygon() { }

        /// <summary>A copy of other.</summary>
        public CogPolygon(CogPolygon other) : base(other)
        {
            mVertices.AddRange(other.mVertices);
            mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public CogPolygonDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        public int NumVertices => mVertices.Count;

        /// <summary>Inserts a vertex before the given index; -1 appends it.</summary>
        public void AddVertex(double x, double y, int index)
        {
            if (index == -1) index = mVertices.Count;
            if (index < 0 || index > mVertices.Count) throw new ArgumentOutOfRangeException(nameof(index));
            mVertices.Insert(index, new KeyValuePair<double, double>(x, y));
            OnChanged(SfNumVertices | Geometry);
        }

        public double GetVertexX(int index) => mVertices[index].Key;
        public double GetVertexY(int index) => mVertices[index].Value;

        public void GetVertex(int index, out double x, out double y)
        {
            x = mVertices[index].Key;
            y = mVertices[index].Value;
        }

        public void SetVertex(int index, double x, double y)
        {
            if (index < 0 || index >= mVertices.Count) throw new ArgumentOutOfRangeException(nameof(index));
            if (mVertices[index].Key == x && mVertices[index].Value == y) return;
            mVertices[index] = new KeyValuePair<double, double>(x, y);
            OnChanged(Geometry);
        }

        /// <summary>The mean of the vertices (0, 0 for an empty polygon).</summary>
        public void MeanVertex(out double x, out double y)
        {
            x = y = 0;
            if (mVertices.Count == 0) return;
            foreach (KeyValuePair<double, double> v in mVertices) { x += v.Key; y += v.Value; }
            x /= mVertices.Count;
            y /= mVertices.Count;
        }

        public double Perimeter
        {
            get
            {
                double sum = 0;
                for (int i = 0, n = mVertices.Count; i < n && n > 1; i++)
                {
                    KeyValuePair<double, double> a = mVertices[i], b = mVertices[(i + 1) % n];
                    sum += Math.Sqrt((b.Key - a.Key) * (b.Key - a.Key) + (b.Value - a.Value) * (b.Value - a.Value));
                }
                return sum;
            }
        }

        /// <summary>The area the edges enclose (the shoelace formula, as a positive number).</summary>
        public double Area
        {
            get
            {
                double sum = 0;
                for (int i = 0, n = mVertices.Count; i < n; i++)
                {
                    KeyValuePair<double, double> a = mVertices[i], b = mVertices[(i + 1) % n];
                    sum += a.Key * b.Value - b.Key * a.Value;
                }
                return Math.Abs(sum) / 2;
            }
        }

        /// <summary>The distance to the nearest edge: negative inside (even-odd rule), positive outside.</summary>
        public override double DistanceToPoint(double x, double y)
        {
            int n = mVertices.Count;
            if (n == 0) return double.MaxValue;
            double best = double.MaxValue;
            bool inside = false;
            for (int i = 0, j = n - 1; i < n; j = i++)
            {
                double ax = mVertices[j].Key, ay = mVertices[j].Value, bx = mVertices[i].Key, by = mVertices[i].Value;
                double dx = bx - ax, dy = by - ay, l2 = dx * dx + dy * dy;
                double t = l2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - ax) * dx + (y - ay) * dy) / l2));
                double ex = x - ax - t * dx, ey = y - ay - t * dy;
                best = Math.Min(best, Math.Sqrt(ex * ex + ey * ey));
                if ((ay > y) != (by > y) && x < ax + (y - ay) * dx / dy) inside = !inside;
            }
            return inside ? -best : best;
        }

        /// <summary>Every vertex mapped.</summary>
        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            CogPolygon mapped = new CogPolygon(this);
            for (int i = 0; i < mVertices.Count; i++)
            {
                double mx, my;
                transform.MapPoint(mVertices[i].Key, mVertices[i].Value, out mx, out my);
                mapped.mVertices[i] = new KeyValuePair<double, double>(mx, my);
            }
            return mapped;
        }

        /// <summary>Moves and scales the vertices so that their box becomes the given box.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            if (mVertices.Count == 0) return;
            CogRectangle box = EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
            double sx = box.Width == 0 ? 1 : boundingRectangle.Width / box.Width, sy = box.Height == 0 ? 1 : boundingRectangle.Height / box.Height;
            for (int i = 0; i < mVertices.Count; i++)
                mVertices[i] = new KeyValuePair<double, double>(boundingRectangle.X + (mVertices[i].Key - box.X) * sx,
                    boundingRectangle.Y + (mVertices[i].Value - box.Y) * sy);
            OnChanged(Geometry);
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            double minX = 0, minY = 0, maxX = 0, maxY = 0;
            for (int i = 0; i < mVertices.Count; i++)
            {
                double x = mVertices[i].Key, y = mVertices[i].Value;
                if (i == 0) { minX = maxX = x; minY = maxY = y; continue; }
                minX = Math.Min(minX, x); maxX = Math.Max(maxX, x); minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
            }
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = SelectedSpaceName;
            box.SetXYWidthHeight(minX, minY, maxX - minX, maxY - minY);
            return box;
        }

        public override object Clone() { return new CogPolygon(this); }
    }
}
