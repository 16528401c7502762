using System;
using System.Collections.Generic;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A contour of line segments and elliptical arcs, in order, held in managed memory. It stands in for the
    /// engine's wrapper of the same name (CogGeneralContour.cs), which points into the native engine that is not
    /// rebuilt; it holds what the drawing callers use: walking the segments with a segment iterator, and adding line
    /// segments (267's height histogram draws its curve so).
    /// Each segment is kept as its own shape (a CogLineSegment or a CogEllipticalArc). The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogGeneralContour : CogShapeBase
    {
        public const long SfSegmentCount = 8589934592L;

        private readonly List<CogShapeBase> mSegments = new List<CogShapeBase>();
        private CogGeneralContourDOFConstants mGraphicDOFEnable = CogGeneralContourDOFConstants.All;

        public CogGeneralContour() { }

        /// <summary>A copy of other (its segments copied too).</summary>
        public CogGeneralContour(CogGeneralContour other) : base(other)
        {
            foreach (CogShapeBase s in other.mSegments) mSegments.Add((CogShapeBase)s.Clone());
            mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public CogGeneralContourDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        /// <summary>A copy mapped through the transform (see Map).</summary>
        public CogGeneralContour MapLinear(CogTransform2DLinear transform, CogCopyShapeConstants copyFlags)
        {
            return (CogGeneralContour)Map(transform, copyFlags);
        }

        public int SegmentCount { get { return mSegments.Count; } }

        /// <summary>An iterator standing on the segment at index (at the end when index is SegmentCount).</summary>
        public CogGeneralContourSegmentIterator CreateSegmentIterator(int index)
        {
            if (index < 0 || index > mSegments.Count) throw new ArgumentOutOfRangeException(nameof(index));
            return new CogGeneralContourSegmentIterator(mSegments, index);
        }

        /// <summary>
        /// Adds a line segment before the segment that nextSegment stands on (at the end when it is null). A start
        /// vertex flagged Connected joins the segment before it: the segment starts at that one's end point.
        /// </summary>
        public void AddLineSegment(CogGeneralContourSegmentIterator nextSegment, CogGeneralContourVertexConstants startFlags, double startX, double startY,
            CogGeneralContourVertexConstants endFlags, double endX, double endY)
        {
            int index = nextSegment == null ? mSegments.Count : nextSegment.Index;
            CogLineSegment before = index > 0 ? mSegments[index - 1] as CogLineSegment : null;
            if ((startFlags & CogGeneralContourVertexConstants.Connected) != 0 && before != null) { startX = before.EndX; startY = before.EndY; }
            CogLineSegment segment = new CogLineSegment { StartX = startX, StartY = startY, EndX = endX, EndY = endY };
            mSegments.Insert(index, segment);
            OnChanged(SfSegmentCount);
        }

        /// <summary>The distance to the nearest segment (infinity for an empty contour).</summary>
        public override double DistanceToPoint(double x, double y)
        {
            double d = double.PositiveInfinity;
            foreach (CogShapeBase s in mSegments) d = Math.Min(d, s.DistanceToPoint(x, y));
            return d;
        }

        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            CogGeneralContour mapped = new CogGeneralContour(this);
            for (int i = 0; i < mapped.mSegments.Count; i++) mapped.mSegments[i] = (CogShapeBase)mSegments[i].Map(transform, copyFlags);
            return mapped;
        }

        /// <summary>Scales and moves every segment so that the contour's enclosing rectangle becomes the box.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            if (mSegments.Count == 0) return;
            CogRectangle box = EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
            CogTransform2DLinear t = new CogTransform2DLinear();
            double sx = box.Width == 0 ? 1 : boundingRectangle.Width / box.Width, sy = box.Height == 0 ? 1 : boundingRectangle.Height / box.Height;
            t.SetScalingsRotationsTranslation(sx, sy, 0, 0, boundingRectangle.X - sx * box.X, boundingRectangle.Y - sy * box.Y);
            for (int i = 0; i < mSegments.Count; i++) mSegments[i] = (CogShapeBase)mSegments[i].Map(t, CogCopyShapeConstants.All);
            OnChanged(SfSegmentCount);
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (CogShapeBase s in mSegments)
            {
                CogRectangle r = s.EnclosingRectangle(copyFlags);
                minX = Math.Min(minX, r.X); minY = Math.Min(minY, r.Y);
                maxX = Math.Max(maxX, r.X + r.Width); maxY = Math.Max(maxY, r.Y + r.Height);
            }
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = SelectedSpaceName;
            if (mSegments.Count > 0) box.SetXYWidthHeight(minX, minY, maxX - minX, maxY - minY);
            else box.SetXYWidthHeight(0, 0, 0, 0);
            return box;
        }

        public override object Clone() { return new CogGeneralContour(this); }
    }

    /// <summary>
    /// A position in a contour's segments. The line and arc views (OwnedLineSegmentIterator,
    /// OwnedEllipticalArcSegmentIterator) stand on the same position: each makes a copy of the segment there.
    /// </summary>
    public class CogGeneralContourSegmentIterator
    {
        private readonly List<CogShapeBase> mSegments;
        private int mIndex;

        internal CogGeneralContourSegmentIterator(List<CogShapeBase> segments, int index) { mSegments = segments; mIndex = index; }

        public bool IsEnd { get { return mIndex >= mSegments.Count; } }

        internal int Index { get { return mIndex; } }

        public CogGeneralContourSegmentTypeConstants SegmentType
        {
            get { return Current is CogLineSegment ? CogGeneralContourSegmentTypeConstants.Line : CogGeneralContourSegmentTypeConstants.EllipticalArc; }
        }

        public CogGeneralContourSegmentIterator OwnedLineSegmentIterator { get { return this; } }
        public CogGeneralContourSegmentIterator OwnedEllipticalArcSegmentIterator { get { return this; } }

        public void MoveToNext()
        {
            if (IsEnd) throw new InvalidOperationException("The iterator is at the end of the contour.");
            mIndex++;
        }

        /// <summary>A copy of the line segment at the position.</summary>
        public CogLineSegment CreateLineSegment()
        {
            CogLineSegment s = Current as CogLineSegment;
            if (s == null) throw new InvalidOperationException("The segment at the iterator is not a line segment.");
            return new CogLineSegment(s);
        }

        /// <summary>A copy of the elliptical arc at the position.</summary>
        public CogEllipticalArc CreateEllipticalArc()
        {
            CogEllipticalArc a = Current as CogEllipticalArc;
            if (a == null) throw new InvalidOperationException("The segment at the iterator is not an elliptical arc.");
            return new CogEllipticalArc(a);
        }

        private CogShapeBase Current
        {
            get { if (IsEnd) throw new InvalidOperationException("The iterator is at the end of the contour."); return mSegments[mIndex]; }
        }
    }
}
