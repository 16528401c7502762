/*
 * Draws an open polyline with a rectangle of width PathWidth around each segment, outlined with a
 * separate box pen, and adds a handle for editing that width. The polygon base supplies the
 * vertices, the polyline drawing and the move, rotate and per-vertex handles; it is built with
 * closed false, connected true and no dots. GetBoundingBox and Outline compute the segment
 * rectangles the same way. The width handle writes PathWidth, whose setter requests a redraw.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing.Implementation
{
    [TelvarenSerializable]
    public class TelvarenGraphicPolylinePath : TelvarenGraphicPolygon
    {
        /// <summary>
        /// Full width of each segment rectangle; half of it lies on each side of the segment.
        /// </summary>
        private float _pathWidth;
        private ITelvarenPen _boxPen;

        public TelvarenGraphicPolylinePath(
            ITelvarenBrush brush, ITelvarenPen pen, ITelvarenPen boxPen, 
            TelvarenVector2F[] shape, float pathWidth)
            : base(brush, pen, shape, false, true, 0)
        {
            _pathWidth = pathWidth;
            _boxPen = boxPen;
        }

        private TelvarenGraphicPolylinePath()
        {
        }

        public override object Clone()
        {
            // Shape is passed as it is because the polygon constructor clones the array.
            return new TelvarenGraphicPolylinePath(this.Brush, this.Pen, this.BoxPen, this.Shape, this.PathWidth);
        }

        public ITelvarenPen BoxPen
        {
            get
            {
                return _boxPen;
            }

            set
            {
                if (!ReferenceEquals(_boxPen, value))
                {
                    _boxPen = value;
                    Invalidate();
                }
            }
        }

        public float PathWidth
        {
            get
            {
                return _pathWidth;
            }
            set
            {
                if (_pathWidth != value)
                {
                    _pathWidth = value;
                    Invalidate();
                }
            }
        }

        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            TelvarenVector2F[] shape = this.Shape;
            // The box is not cached. Each call rebuilds it from the corners of every segment
            // rectangle, starting from a zero-size box at the first vertex, so a one-vertex path
            // gives a point box and an empty path a box at Empty.
            TelvarenRectangleF boundingBox = new TelvarenRectangleF(shape.Length > 0 ? shape[0] : TelvarenVector2F.Empty, TelvarenVector2F.Empty);
            
            for (int i = 0; i < shape.Length - 1; i++)
            {
                // Get the direction of the line segment
                TelvarenVector2F lineDirection = shape[i + 1] - shape[i];
                // The perpendicular (dy, -dx) is scaled to length PathWidth / 2. For (0,0) to
                // (10,0) with width 4 it is (0,-2), giving corners (0,-2), (10,-2), (10,2) and
                // (0,2); a zero-length segment uses (0, PathWidth / 2) instead.
                float length = lineDirection.Length;
                // Get the vector perpendicular to the line segment
                TelvarenVector2F perpendicular = length <= 0 ? new TelvarenVector2F(0, PathWidth / 2) : new TelvarenVector2F(lineDirection.Y, -lineDirection.X) * (PathWidth / (2.0f * length));
                // Extend the union as if drawing clockwise
                boundingBox = TelvarenRectangleF.Union(boundingBox, shape[i] + perpendicular);
                boundingBox = TelvarenRectangleF.Union(boundingBox, shape[i] + perpendicular + lineDirection);
                boundingBox = TelvarenRectangleF.Union(boundingBox, shape[i] - perpendicular + lineDirection);
                boundingBox = TelvarenRectangleF.Union(boundingBox, shape[i] - perpendicular);
            }

            if (surface != null)
            {
                return boundingBox.MapLinear(surface.FrameToClientTransform);
            }

            return boundingBox;
        }

        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            TelvarenVector2F[] shape = this.Shape;
            for (int i = 0; i < shape.Length - 1; i++)
            {
                // Get the direction of the line segment
                TelvarenVector2F lineDirection = shape[i + 1] - shape[i];
                float length = lineDirection.Length;
                // Get the vector perpendicular to the line segment
                TelvarenVector2F perpendicular = 
                    length <= 0 ? new TelvarenVector2F(0, PathWidth / 2) : 
                    new TelvarenVector2F(lineDirection.Y, -lineDirection.X) * (PathWidth / 2 / length);

                // Corners run from one side of the start, along the segment, across by twice the
                // perpendicular, and back, ending at the start minus the perpendicular.
                TelvarenVector2F[] rectangle = new TelvarenVector2F[4];
                rectangle[0] = shape[i] + perpendicular;
                rectangle[1] = rectangle[0] + lineDirection;
                rectangle[2] = rectangle[1] - perpendicular * 2;
                rectangle[3] = rectangle[2] - lineDirection;
                // Rectangles use BoxPen rather than the pen argument, so they are drawn even when
                // no pen is given.
                surface.DrawPolygon(null, this.BoxPen, surface.FrameToClientTransform, rectangle);
            }
            // The base then draws the path line with the given pen; because the path is open, that
            // goes through DrawPolyline.
            base.Outline(surface, pen);
        }

        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            // The width handle comes after the inherited move, rotate and vertex handles.
            List<ITelvarenEditableGraphicHandle> handles = new List<ITelvarenEditableGraphicHandle>(base.CreateHandles());

            if (CanEdit(TelvarenGraphicChangeMode.Reshape))
            {
                handles.Add(new EditPathWidthHandle(this));
            }

            return handles.ToArray();
        }

        internal class EditPathWidthHandle : TelvarenEditableGraphicHandle
        {
            private readonly TelvarenGraphicPolylinePath _graphic;

            /// <summary>
            /// Segment that the width is measured against; Location and BeginDrag both rebuild it
            /// from the current vertices.
            /// </summary>
            private TelvarenLineSegment _handleSegment;

            public EditPathWidthHandle(TelvarenGraphicPolylinePath graphic)
                : base(Cognex.Telvaren.Core.Strings.Resize, TelvarenGraphicChangeMode.Resize, TelvarenCardinalDirections.East | TelvarenCardinalDirections.West, null, null)
            {
                _graphic = graphic;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                // Guess the best handle location and then call base class with that.
                int midpoint = Math.Min(_graphic.Shape.Length / 2, _graphic.Shape.Length - 2);
                // The segment runs from vertex min(n/2, n-2) to the next one; five vertices give
                // segment 2 to 3, and two give 0 to 1. This indexing needs at least two vertices.
                _handleSegment = new TelvarenLineSegment(_graphic.Shape[midpoint], _graphic.Shape[midpoint + 1]);

                base.BeginDrag(location);
            }

            public override void DragTo(TelvarenVector2F location)
            {
                TelvarenVector2F unit = _handleSegment.Uy;
                TelvarenVector2F deltaFromCenter = location + MouseToHandleOffset - _handleSegment.Start;

                // The width is twice the projection onto Uy of the cursor plus
                // MouseToHandleOffset, measured from the segment start and clamped at zero; a
                // projection of 3 gives width 6, and a negative one gives 0.
                _graphic.PathWidth = 2 * Math.Max(0, unit.Dot(deltaFromCenter));
                OnHandleMoved();
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    // Compute an offset that sets the width edit handle halfway between the midpoint and a point counter-clockwise along the screen normal.
                    int midpoint = Math.Min(_graphic.Shape.Length / 2, _graphic.Shape.Length - 2);
                    _handleSegment = new TelvarenLineSegment(_graphic.Shape[midpoint], _graphic.Shape[midpoint + 1]);
                    // The handle sits at the segment's center, offset along its Uy by half the
                    // width.
                    return _handleSegment.Center + _handleSegment.Uy * (_graphic.PathWidth / 2);
                }
            }

            /// <summary>
            /// East widens and West narrows the path by the nudge distance, never below zero; other
            /// directions change nothing but still call OnHandleMoved.
            /// </summary>
            public override void Nudge(float distance, TelvarenCardinalDirections direction)
            {
                try
                {
                    switch (direction)
                    {
                        case TelvarenCardinalDirections.East:
                            _graphic.PathWidth = Math.Max(0, _graphic.PathWidth + distance);
                            break;

                        case TelvarenCardinalDirections.West:
                            _graphic.PathWidth = Math.Max(0, _graphic.PathWidth - distance);
                            break;
                    }

                    OnHandleMoved();
                }
                catch
                {
                    // Don't fail if the exact coordinate isn't available
                }
            }

            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null)
                {
                    return null;
                }

                float width = _graphic.PathWidth;
                // Offers a single editable value, the current width, with bounds 0 and 32767.
                return new ITelvarenEditableNumber[] 
                    { 
                        new TelvarenEditableNumber(null, width, width, 
                        Cognex.Telvaren.Core.Strings.Width + "{0:F1}", 0, 32767, 0.1, 1) 
                    };
            }

            public override void SetParameter(int index, double value)
            {
                try
                {
                    // The index is ignored and the value is rounded to one decimal, so 3.46
                    // becomes 3.5.
                    _graphic.PathWidth = (float)Math.Round(value, 1);
                    OnHandleMoved();
                }
                catch
                {
                    // Don't fail if the exact option isn't available
                }
            }
        }
    }
}
