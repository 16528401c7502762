/*
 * Defines two 2D value types, an ellipse given by centre and full size and a line segment given by
 * two end points. Both compare by their vector fields, print with the current culture, give an
 * axis-aligned bounding box and have an all-zero Empty value. The ellipse can be mapped through a
 * linear transform that has no shear or non-orthogonal rotation, and the segment supplies unit
 * vectors along and across its direction.
 */
using System;
using System.Globalization;

namespace Cognex.Telvaren.Geometry {
    /// <summary>
    /// Size holds the full width and height, not radii, as BoundingBox shows.
    /// </summary>
    public struct TelvarenEllipse {
        public TelvarenVector2F Center;
        public TelvarenVector2F Size;

        public TelvarenEllipse(float centerX, float centerY, float sizeX, float sizeY) {
            Center.X = centerX;
            Center.Y = centerY;
            Size.X = sizeX;
            Size.Y = sizeY;
        }

        public TelvarenEllipse(TelvarenVector2F center, TelvarenVector2F size) {
            Center = center;
            Size = size;
        }

        public static bool operator ==(TelvarenEllipse first, TelvarenEllipse second) {
            return first.Center == second.Center && first.Size == second.Size;
        }

        public static bool operator !=(TelvarenEllipse first, TelvarenEllipse second) {
            return !(first == second);
        }

        public override bool Equals(object obj) {
            return (obj is TelvarenEllipse && (this == (TelvarenEllipse)obj));
        }

        [CoverageExclude]
        public override int GetHashCode() {
            return (Center.GetHashCode() ^ Size.GetHashCode());
        }

        public override string ToString() {
            CultureInfo ci = CultureInfo.CurrentCulture;
            return "CenterX=" + Center.X.ToString(ci) + ",CenterY=" + Center.Y.ToString(ci) + ",SizeX=" + Size.X.ToString(ci) + ",SizeY=" + Size.Y.ToString(ci);
        }

        public bool IsEmpty {
            get {
                return (Center.IsEmpty && Size.IsEmpty);
            }
        }

        /// <summary>
        /// True when either dimension is exactly zero; negative sizes do not count.
        /// </summary>
        public bool IsZeroSize {
            get {
                return (Size.X == 0 || Size.Y == 0);
            }
        }

        [CoverageExclude]
        public static TelvarenEllipse Empty {
            get {
                return new TelvarenEllipse();
            }
        }

        /// <summary>
        /// Centre (10,10) with size (4,2) gives the box at (8,9) of size 4 by 2.
        /// </summary>
        public TelvarenRectangleF BoundingBox {
            get {
                return new TelvarenRectangleF(Center.X - Size.X/2f, Center.Y - Size.Y/2f, Size.X, Size.Y);
            }
        }

        /// <summary>
        /// Returns this unchanged for a null or identity transform and throws for a non-orthogonal
        /// one. The centre is mapped as a point and the size as a vector, and Math.Abs turns any
        /// negative mapped component into a positive width or height.
        /// </summary>
        public TelvarenEllipse MapLinear(ITelvarenTransform2DLinear transform) {
            if (transform == null || transform.IsIdentity)
                return this;
            if (!transform.IsOrthogonal)
                throw new InvalidOperationException("Cannot map through a transform with non-orthogonal rotation or shear.");
            TelvarenVector2F ctr = transform.MapPoint(Center);
            TelvarenVector2F siz = transform.MapVector(Size);
            siz.X = (float)Math.Abs(siz.X);
            siz.Y = (float)Math.Abs(siz.Y);
            return new TelvarenEllipse(ctr, siz);
        }
    }

    public struct TelvarenLineSegment {
        public TelvarenVector2F Start;
        public TelvarenVector2F End;

        public TelvarenLineSegment(float startX, float startY, float endX, float endY) {
            Start.X = startX;
            Start.Y = startY;
            End.X = endX;
            End.Y = endY;
        }

        public TelvarenLineSegment(TelvarenVector2F start, TelvarenVector2F end) {
            Start = start;
            End = end;
        }

        public static bool operator ==(TelvarenLineSegment first, TelvarenLineSegment second) {
            return first.Start == second.Start && first.End == second.End;
        }

        public static bool operator !=(TelvarenLineSegment first, TelvarenLineSegment second) {
            return !(first == second);
        }

        /// <summary>
        /// Combines the end points pairwise, start with start and end with end; subtraction below
        /// works the same way.
        /// </summary>
        public static TelvarenLineSegment operator +(TelvarenLineSegment first, TelvarenLineSegment second) {
            return new TelvarenLineSegment(first.Start + second.Start, first.End + second.End);
        }

        public static TelvarenLineSegment operator -(TelvarenLineSegment first, TelvarenLineSegment second) {
            return new TelvarenLineSegment(first.Start - second.Start, first.End - second.End);
        }

        public override bool Equals(object obj) {
            return (obj is TelvarenLineSegment && (this == (TelvarenLineSegment)obj));
        }

        [CoverageExclude]
        public override int GetHashCode() {
            return (Start.GetHashCode() ^ End.GetHashCode());
        }

        public override string ToString() {
            CultureInfo ci = CultureInfo.CurrentCulture;
            return "X1=" + Start.X.ToString(ci) + ",Y1=" + Start.Y.ToString(ci) + ",X2=" + End.X.ToString(ci) + ",Y2=" + End.Y.ToString(ci);
        }

        public bool IsEmpty {
            get {
                return (Start.IsEmpty && End.IsEmpty);
            }
        }

        public bool IsZeroSize {
            get {
                return Start == End;
            }
        }

        /// <summary>
        /// Orders the end points so width and height never come out negative: (5,1) to (2,4) gives
        /// the box at (2,1) of size 3 by 3.
        /// </summary>
        public TelvarenRectangleF BoundingBox {
            get {
                return new TelvarenRectangleF(Math.Min(Start.X, End.X), Math.Min(Start.Y, End.Y), Math.Abs(End.X - Start.X), Math.Abs(End.Y - Start.Y));
            }
        }

        public TelvarenVector2F Center {
            get {
                return new TelvarenVector2F((Start.X + End.X) / 2, (Start.Y + End.Y) / 2);
            }
        }

        [CoverageExclude]
        public static TelvarenLineSegment Empty {
            get {
                return new TelvarenLineSegment();
            }
        }

        /// <summary>
        /// Unit vector from Start to End, e.g. (0,0) to (3,4) gives (0.6,0.8); a zero-length
        /// segment falls back to (1,0) instead of dividing by zero.
        /// </summary>
        public TelvarenVector2F Ux {
            get {
                TelvarenVector2F vector = End - Start;
                float len = vector.Length;
                if (len != 0)
                    return vector / len;
                return new TelvarenVector2F(1, 0);
            }
        }

        /// <summary>
        /// Ux turned a quarter turn by mapping (x,y) to (-y,x): (0.6,0.8) gives (-0.8,0.6), and a
        /// zero-length segment gives (0,1).
        /// </summary>
        public TelvarenVector2F Uy {
            get {
                TelvarenVector2F Ux = this.Ux;
                return new TelvarenVector2F(-Ux.Y, Ux.X);
            }
        }
    }
}
