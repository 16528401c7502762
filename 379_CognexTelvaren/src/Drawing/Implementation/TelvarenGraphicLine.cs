/*
 * Represents a line segment graphic that can be moved and resized through edit handles. Location
 * is the segment centre, and setting it translates both ends by the same offset. CreateHandles
 * adds a move handle and one handle per endpoint, each only when the matching change mode is
 * allowed. Each size handle snapshots the segment at BeginDrag. On every DragTo it places its
 * endpoint at the snapshot position plus the pointer's travel since DragStart, while numeric edits
 * change width or height by moving that handle's endpoint.
 */
using System;
using System.Collections.Generic;

using Cognex.Telvaren.Core;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
    public class TelvarenGraphicLine : TelvarenGraphicBase
    {
        private TelvarenLineSegment _shape;

        public TelvarenGraphicLine(ITelvarenBrush brush, ITelvarenPen pen, TelvarenLineSegment shape)
            : base(brush, pen)
        {
            _shape = shape;
        }

        public override Object Clone()
        {
            return new TelvarenGraphicLine(Brush, Pen, _shape);
        }

        public TelvarenLineSegment Shape
        {
            get { return _shape; }
            set
            {
                // Invalidate runs only on an actual change, so assigning an equal segment does not
                // trigger a redraw.
                if (_shape != value) { _shape = value; Invalidate(); }
            }
        }

        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            // A null surface returns frame coordinates; otherwise the box is mapped by the surface
            // transform.
            return surface != null 
                ? _shape.BoundingBox.MapLinear(surface.FrameToClientTransform) 
                : _shape.BoundingBox;
        }

        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            if (pen == null) { return; }
            // Both endpoints are mapped to client coordinates before drawing.
            TelvarenLineSegment screenLine = new TelvarenLineSegment(surface.FrameToClientTransform.MapPoint(_shape.Start),
                surface.FrameToClientTransform.MapPoint(_shape.End));
            surface.DrawLine(pen, screenLine);
        }

        public override TelvarenVector2F Location
        {
            get { return _shape.Center; }
            set
            {
                TelvarenVector2F offset = value - _shape.Center;
                // A zero offset leaves the shape alone and skips Invalidate.
                if (offset.IsEmpty == false)
                {
                    _shape.Start += offset;
                    _shape.End += offset;
                    Invalidate();
                }
            }
        }

        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            List<ITelvarenEditableGraphicHandle> handles = new List<ITelvarenEditableGraphicHandle>();
            if (CanEdit(TelvarenGraphicChangeMode.Location))
            {
                handles.Add(new MoveEditHandle(this));
            }
            if (CanEdit(TelvarenGraphicChangeMode.SizeToLeft))
            {
                // Index 0 edits Start and index 1 edits End, as read by SizeEditHandle.Location
                // and DragTo.
                handles.Add(new SizeEditHandle(this, 0));
            }
            if (CanEdit(TelvarenGraphicChangeMode.SizeToRight))
            {
                handles.Add(new SizeEditHandle(this, 1));
            }
            return handles.ToArray();
        }

        #region LineEditHandle

        /// <summary>
        /// Passes null delegates to the base, so each subclass must override Location and DragTo.
        /// </summary>
        private abstract class LineEditHandle : TelvarenEditableGraphicHandle
        {
            protected readonly TelvarenGraphicLine _graphic;

            protected TelvarenGraphicLine _originalGraphic;

            public LineEditHandle(string displayName, TelvarenGraphicChangeMode changeMode,
                TelvarenCardinalDirections nudgeDirections, TelvarenGraphicLine graphic)
                : base(displayName, changeMode, nudgeDirections, null, null)
            {
                _graphic = graphic;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                // Snapshot of the segment at drag start. DragTo works from it rather than from the
                // current shape, so movement does not accumulate across DragTo calls.
                _originalGraphic = new TelvarenGraphicLine(null, null, _graphic.Shape);
            }
        }

        private class SizeEditHandle : LineEditHandle
        {
            private readonly int _index;

            internal SizeEditHandle(TelvarenGraphicLine graphic, int index)
                : base(Strings.Resize, TelvarenGraphicChangeMode.Size,
                TelvarenCardinalDirections.FourWay, graphic)
            {
                _index = index;
            }

            public override TelvarenVector2F Location
            {
                get { return _index > 0 ? _graphic.Shape.End : _graphic.Shape.Start; }
            }

            /// <summary>
            /// BeginDrag must run first, or _originalGraphic is null. Example: Start at (10,10),
            /// DragStart at (12,10) and the pointer now at (20,15) give a new Start of
            /// (10,10)+(8,5) = (18,15) before clipping. The other endpoint is untouched.
            /// </summary>
            public override void DragTo(TelvarenVector2F location)
            {
                TelvarenLineSegment shape = _graphic.Shape;
                if (_index <= 0)
                {
                    shape.Start = ClippedLocation(_originalGraphic.Shape.Start + location - DragStart);
                }
                else
                {
                    shape.End = ClippedLocation(_originalGraphic.Shape.End + location - DragStart);
                }
                _graphic.Shape = shape;
                OnHandleMoved();
            }

            /// <summary>
            /// Index 0 is height and 1 is width, the absolute extents of the segment, each allowed
            /// from minus to plus the matching Bounds size.
            /// </summary>
            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null) { return null; }

                ITelvarenEditableNumber[] result = new ITelvarenEditableNumber[2];

                float w = Math.Abs(_graphic.Shape.Start.X - _graphic.Shape.End.X);
                float h = Math.Abs(_graphic.Shape.Start.Y - _graphic.Shape.End.Y);

                result[0] = new TelvarenEditableNumber(null, h, h,
                    Strings.Height + "\n{0:F1}", -Bounds.SizeY, Bounds.SizeY, 0.1, 1);
                result[1] = new TelvarenEditableNumber(null, w, w,
                    Strings.Width + "\n{0:F1}", -Bounds.SizeX, Bounds.SizeX, 0.1, 1);
                return result;
            }

            /// <summary>
            /// Changes the extent by moving only this handle's endpoint p relative to the other
            /// endpoint q, with the change rounded to one decimal. Example: this handle is End at Y
            /// 30 and Start is at Y 10, so a new height of 25 gives offset 5 and p.Y becomes 35.
            /// This path assigns Shape directly, without BeginDrag, DragTo or HandleMoved.
            /// </summary>
            public override void SetParameter(int index, double value)
            {
                try
                {
                    TelvarenLineSegment line = _graphic.Shape;
                    TelvarenVector2F p = _index == 0 ? line.Start : line.End;
                    TelvarenVector2F q = _index == 0 ? line.End : line.Start;

                    if (index == 0)
                    {
                        float prev = Math.Abs(line.Start.Y - line.End.Y);
                        float offset = (float)Math.Round(value - prev, 1);
                        // When p has the smaller Y, subtracting moves it further from q, so a
                        // positive offset increases the extent on either side.
                        p.Y += p.Y < q.Y ? -offset : offset;
                    }
                    else
                    {
                        float prev = Math.Abs(line.Start.X - line.End.X);
                        float offset = (float) Math.Round(value - prev, 1);
                        p.X += p.X < q.X ? -offset : offset;
                    }
                    if (_index == 0)
                        line.Start = p;
                    else
                        line.End = p;
                    _graphic.Shape = line;
                }
                catch (Exception) { }
            }
        }
        #endregion
    }
}
