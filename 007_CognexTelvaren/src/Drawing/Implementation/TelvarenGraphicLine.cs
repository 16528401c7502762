/*
 * Represents a straight line segment held in frame coordinates, with a move handle and one resize
 * handle per endpoint, created from the allowed change modes. Each endpoint handle copies the
 * segment when a drag begins and applies the pointer's offset from the drag start to that copy, so
 * repeated DragTo calls do not compound. The same handles expose the segment's width and height as
 * editable numbers and rewrite one endpoint when a value is set. Changes go through the Shape
 * setter, which calls Invalidate only when the segment differs.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;


namespace Cognex.Telvaren.Drawing.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
    public class TelvarenGraphicLine : TelvarenGraphicBase
    {
        #region Private members

        private TelvarenLineSegment _shape;

        #region Edit handles

        /// <summary>
        /// Base for endpoint handles: it keeps the edited graphic and, from BeginDrag on, an
        /// unstyled copy of its segment as it was when the drag started.
        /// </summary>
        private abstract class LineEditHandle : TelvarenEditableGraphicHandle
        {
            protected readonly TelvarenGraphicLine _graphic;
            protected TelvarenGraphicLine _originalGraphic;
            public LineEditHandle(string displayName,
                TelvarenGraphicChangeMode changeMode,
                TelvarenCardinalDirections nudgeDirections,
                TelvarenGraphicLine graphic)
                : base(displayName, changeMode, nudgeDirections, null, null)
            {
                _graphic = graphic;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                _originalGraphic = new TelvarenGraphicLine(null, null, _graphic.Shape);
            }
        }

        private class SizeEditHandle : LineEditHandle
        {
            /// <summary>
            /// 0 selects Start; any positive value selects End.
            /// </summary>
            readonly int _index;

            internal SizeEditHandle(TelvarenGraphicLine graphic, int index)
                : base(Strings.Resize, TelvarenGraphicChangeMode.Size, TelvarenCardinalDirections.All, graphic)
            {
                _index = index;
            }

            #region TelvarenEditableHandle Members

            public override TelvarenVector2F Location
            {
                get
                {
                    return _index > 0
                        ? _graphic.Shape.End : _graphic.Shape.Start;
                }
            }

            /// <summary>
            /// The new endpoint is the snapshot endpoint plus the total pointer offset since
            /// DragStart, passed through ClippedLocation: with the original End at (10,10),
            /// DragStart (12,12) and location (15,13), End is set from (13,11) while Start stays
            /// put.
            /// </summary>
            public override void DragTo(TelvarenVector2F location)
            {
                TelvarenLineSegment segment = _graphic.Shape;

                if (_index > 0)
                    segment.End = ClippedLocation(_originalGraphic.Shape.End + location - DragStart);
                else
                    segment.Start = ClippedLocation(_originalGraphic.Shape.Start + location - DragStart);
                // Writing back through Shape lets its setter compare and call Invalidate before
                // OnHandleMoved is raised.
                _graphic.Shape = segment;
                OnHandleMoved();
            }
            #endregion
            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null)
                    return null;

                // Height is slot 0 and width slot 1, matching the index SetParameter tests; both
                // are absolute extents shown to one decimal, ranging from minus to plus the
                // matching Bounds size.
                ITelvarenEditableNumber[] parms = new ITelvarenEditableNumber[2];

                float xsize = Math.Abs(_graphic.Shape.Start.X - _graphic.Shape.End.X);
                float ysize = Math.Abs(_graphic.Shape.Start.Y - _graphic.Shape.End.Y);
                parms[0] = new TelvarenEditableNumber(null, ysize, ysize, Strings.Height + "\n{0:F1}",
                    -Bounds.SizeY, Bounds.SizeY, .1, 1);
                parms[1] = new TelvarenEditableNumber(null, xsize, xsize, Strings.Width + "\n{0:F1}",
                    -Bounds.SizeX, Bounds.SizeX, .1, 1);
                return parms;
            }
            public override void SetParameter(int index, double value)
            {
                // Any exception thrown here is caught and discarded; if it happens before the
                // assignment to Shape, the segment is left unchanged.
                try
                {
                    TelvarenLineSegment seg = _graphic.Shape;
                    TelvarenVector2F curr_pt = (_index == 0) ? seg.Start : seg.End;
                    TelvarenVector2F fixed_pt = (_index == 0) ? seg.End : seg.Start;

                    // Only this handle's endpoint moves, away from the fixed one, by the change
                    // rounded to 0.1: with Start (0,0), End (0,10) and new height 15, handle 1
                    // moves End to y 15 and handle 0 moves Start to y -5.
                    if (index == 0) //change height
                    {
                        float old_height = Math.Abs(seg.Start.Y - seg.End.Y);
                        float height_change = (float)Math.Round(value - old_height, 1);
                        curr_pt.Y += (curr_pt.Y < fixed_pt.Y) ? -height_change : height_change;
                    }
                    else
                    {
                        float old_width = Math.Abs(seg.Start.X - seg.End.X);
                        float width_change = (float)Math.Round(value - old_width, 1);
                        curr_pt.X += (curr_pt.X < fixed_pt.X) ? -width_change : width_change;
                    }
                    if (_index == 0)
                        seg.Start = curr_pt;
                    else
                        seg.End = curr_pt;

                    _graphic.Shape = seg;
                }
                catch (Exception) { }
            }

            
        }
            
        #endregion
        #endregion
        

        public TelvarenGraphicLine(ITelvarenBrush brush, ITelvarenPen pen, TelvarenLineSegment shape)
            : base(brush, pen)
        {
            _shape = shape;
        }

        /// <summary>
        /// Builds a new line from Brush, Pen and the current segment.
        /// </summary>
        public override object Clone()
        {
            return new TelvarenGraphicLine(Brush, Pen, _shape);
        }

        #region Public members

        public TelvarenLineSegment Shape
        {
            get { return _shape; }
            set
            {
                if (_shape != value)
                {
                    _shape = value;
                    Invalidate();
                }
            }
        }

        #region TelvarenGraphicBase Members

        /// <summary>
        /// With no surface the box is returned in frame coordinates; otherwise it is mapped to
        /// client space.
        /// </summary>
        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            if (surface != null)
                return _shape.BoundingBox.MapLinear(surface.FrameToClientTransform);

            return _shape.BoundingBox;
        }

        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            // A null pen draws nothing; the endpoints are mapped to client space one by one before
            // drawing.
            if (pen != null)
            {
                TelvarenLineSegment line = new TelvarenLineSegment(
                    surface.FrameToClientTransform.MapPoint(_shape.Start),
                    surface.FrameToClientTransform.MapPoint(_shape.End));
                surface.DrawLine(pen, line);
            }
        }

        public override TelvarenVector2F Location
        {
            get
            {
                return _shape.Center;
            }
            set
            {
                // Both endpoints shift by the same delta, so the center reaches the new value with
                // length and angle kept; an empty delta skips Invalidate.
                TelvarenVector2F delta = value - _shape.Center;
                if (!delta.IsEmpty)
                {
                    _shape.Start += delta;
                    _shape.End += delta;
                    Invalidate();
                }
            }
        }

        #endregion

        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            List<ITelvarenEditableGraphicHandle> handles = new List<ITelvarenEditableGraphicHandle>();

            // Handles are added in the order move, Start, End, each only if its mode is allowed;
            // Left gives the Start handle (index 0) and Right the End handle (index 1).
            if (CanEdit(TelvarenGraphicChangeMode.Move))
                handles.Add(new MoveEditHandle(this));
            if (CanEdit(TelvarenGraphicChangeMode.Left))
                handles.Add(new SizeEditHandle(this, 0));
            if (CanEdit(TelvarenGraphicChangeMode.Right))
                handles.Add(new SizeEditHandle(this, 1));

            return handles.ToArray();
        }

        #endregion

    }
}
