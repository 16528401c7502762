/*
 * A line segment stored as two endpoint vectors. It provides equality, pairwise arithmetic, a
 * bounding box, the midpoint, and unit vectors along and across the segment. The unit-vector
 * properties avoid dividing by zero on a zero-length segment.
 */
using System;
using System.Globalization;

namespace Cognex.Telvaren.Geometry
{
    public struct TelvarenLineSegment
    {
        public TelvarenVector2F Start;
        public TelvarenVector2F End;

        public TelvarenLineSegment(float startX, float startY, float endX, float endY)
        {
            Start.X = startX;
            Start.Y = startY;
            End.X = endX;
            End.Y = endY;
        }

        public TelvarenLineSegment(TelvarenVector2F start, TelvarenVector2F end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// Compares the endpoints in order, so a segment from A to B does not equal the segment
        /// from B to A.
        /// </summary>
        public static bool operator ==(TelvarenLineSegment first, TelvarenLineSegment second)
        {
            return (first.Start == second.Start && first.End == second.End);
        }

        public static bool operator !=(TelvarenLineSegment first, TelvarenLineSegment second)
        {
            return (!(first == second));
        }

        /// <summary>
        /// Adds Start to Start and End to End using TelvarenVector2F addition. Subtraction below
        /// works the same way.
        /// </summary>
        public static TelvarenLineSegment operator +(TelvarenLineSegment first, TelvarenLineSegment second)
        {
            return new TelvarenLineSegment(first.Start + second.Start, first.End + second.End);
        }

        public static TelvarenLineSegment operator -(TelvarenLineSegment first, TelvarenLineSegment second)
        {
            return new TelvarenLineSegment(first.Start - second.Start, first.End - second.End);
        }

        /// <summary>
        /// Passes the smaller coordinates and the absolute differences, so endpoint order does not
        /// matter. For (4,1)-(1,5) it passes 1, 1, 3, 4.
        /// </summary>
        public TelvarenRectangleF BoundingBox
        {
            get
            {
                return new TelvarenRectangleF(Math.Min(Start.X, End.X), Math.Min(Start.Y, End.Y), Math.Abs(End.X - Start.X), Math.Abs(End.Y - Start.Y));
            }
        }

        public bool IsEmpty
        {
            get { return Start.IsEmpty && End.IsEmpty; }
        }

        /// <summary>
        /// Only needs Start to equal End, wherever the two points lie, unlike IsEmpty.
        /// </summary>
        public bool IsZeroSize
        {
            get { return (Start == End); }
        }

        /// <summary>
        /// The midpoint: (0,0)-(4,2) gives (2,1).
        /// </summary>
        public TelvarenVector2F Center
        {
            get { return new TelvarenVector2F((Start.X + End.X) / 2, (Start.Y + End.Y) / 2); }
        }
        
        /// <summary>
        /// The default struct, with every field at its default value.
        /// </summary>
        [CoverageExclude]
        public static TelvarenLineSegment Empty
        {
            get { return new TelvarenLineSegment(); }
        }

        /// <summary>
        /// Divides End minus Start by its length. A delta of (3,4) has length 5 and gives
        /// (0.6,0.8). A zero-length segment returns (1,0) instead of dividing by zero.
        /// </summary>
        public TelvarenVector2F Ux
        {
            get
            {
                TelvarenVector2F delta = End - Start;
                float length = delta.Length;
                if (length != 0)
                {
                    return delta / length;
                }
                return new TelvarenVector2F(1, 0);
            }
        }

        /// <summary>
        /// Turns Ux a quarter turn, from (x,y) to (-y,x): (0.6,0.8) becomes (-0.8,0.6). A
        /// zero-length segment gives (0,1).
        /// </summary>
        public TelvarenVector2F Uy
        {
            get
            {
                TelvarenVector2F ux = Ux;
                return new TelvarenVector2F(-ux.Y, ux.X);
            }
        }

        /// <summary>
        /// Any object that is not a TelvarenLineSegment, null included, is unequal. Otherwise it
        /// unboxes and uses ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is TelvarenLineSegment && this == (TelvarenLineSegment)obj);
        }

        /// <summary>
        /// XOR of the endpoint hashes. Equal segments hash alike, and since XOR is symmetric a
        /// segment and its reverse collide too.
        /// </summary>
        [CoverageExclude]
        public override int GetHashCode()
        {
            return Start.GetHashCode() ^ End.GetHashCode();
        }

        /// <summary>
        /// Formats with the current culture, so the decimal separator varies by locale. The output
        /// does not suit culture-independent parsing.
        /// </summary>
        public override string ToString()
        {
            return "X1=" + Start.X.ToString(CultureInfo.CurrentCulture) + ",Y1=" + Start.Y.ToString(CultureInfo.CurrentCulture)
            + ",X2=" + End.X.ToString(CultureInfo.CurrentCulture) + ",Y2=" + End.Y.ToString(CultureInfo.CurrentCulture);
        }
    }
}
