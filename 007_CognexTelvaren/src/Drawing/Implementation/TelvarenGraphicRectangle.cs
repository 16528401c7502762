/*
 * Holds a rectangle in frame coordinates and maps it through the surface's frame-to-client
 * transform for fill, outline and bounding box. Every change to the shape, whether through Shape,
 * Location or the edit handles, ends in Invalidate when the value differs. CreateHandles builds a
 * move handle at the center and up to eight resize handles at corners and edge midpoints, each
 * enabled by CanEdit. Dragging a handle calls the private Left, Right, Top, Bottom or Center
 * setters, which keep the size from going negative and write back through Shape.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing.Implementation
{
    /// <summary>
    /// Represents a rectangle
    /// </summary>
    [TelvarenSerializableAttribute]
    public class TelvarenGraphicRectangle : TelvarenGraphicBase
    {
        /// <summary>
        /// Kept in frame coordinates; only drawing and GetBoundingBox with a surface convert it to
        /// client coordinates.
        /// </summary>
        private TelvarenRectangleF _shape;

        /// <summary>
        /// Construct a new rectangle with the given shape.
        /// </summary>
        /// <param name="brush">The brush used to fill the graphic.  May be null.</param>
        /// <param name="pen">The pen used to outline the graphic.  May be null.</param>
        /// <param name="shape">The geometric shape of the graphic.</param>
        public TelvarenGraphicRectangle(ITelvarenBrush brush, ITelvarenPen pen, TelvarenRectangleF shape)
            : base(brush, pen)
        {
            _shape = shape;
        }

        // required for netCf serialization
        private TelvarenGraphicRectangle(){}

        /// <inheritdoc/>
        public override object Clone()
        {
            // Passes this graphic's Brush and Pen references and its current shape to the public
            // constructor.
            TelvarenGraphicRectangle result = new TelvarenGraphicRectangle(Brush, Pen, _shape);
            return result;
        }

        /// <summary>
        /// Gets or sets the shape of the graphic.
        /// </summary>
        public TelvarenRectangleF Shape
        {
            get { return _shape; }
            set
            {
                // Skipping equal values avoids needless Invalidate calls when a drag step does not
                // move the edge.
                if (_shape != value)
                {
                    _shape = value;
                    this.Invalidate();
                }
            }
        }

        /// <inheritdoc/>
        public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            if (brush != null)
            {
                surface.FillRectangle(brush, _shape.MapLinear(surface.FrameToClientTransform));
            }
        }

        /// <inheritdoc/>
        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            if (pen != null)
            {
                surface.DrawRectangle(pen, _shape.MapLinear(surface.FrameToClientTransform));
            }
        }

        /// <inheritdoc/>
        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            // Without a surface there is no transform, so the frame-space rectangle is returned
            // unchanged.
            if (surface != null)
            {
                return _shape.MapLinear(surface.FrameToClientTransform);
            }
            return _shape;
        }

        /// <inheritdoc/>
        public override TelvarenVector2F Location
        {
            get { return _shape.Center; }
            set
            {
                // Writes the center straight into the field instead of going through Shape, so it
                // repeats the equality check itself before invalidating.
                if (_shape.Center != value)
                {
                    _shape.Center = value;
                    Invalidate();
                }
            }
        }

        /// <inheritdoc/>
        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            var handles = new List<ITelvarenEditableGraphicHandle>();
            // Each handle pairs a getter, read in frame coordinates from the live field, with a
            // setter. Edge handles sit at side midpoints and are limited to north-south or
            // east-west motion, while the corners and the move handle may go in any direction.
            if (CanEdit(TelvarenGraphicChangeMode.Move))
            {
                handles.Add(new TelvarenEditableGraphicHandle(Strings.Move, TelvarenGraphicChangeMode.Move, TelvarenCardinalDirections.Any, () => _shape.Center, (location) => Center = location));
            }
            if (CanEdit(TelvarenGraphicChangeMode.ChangeShape))
            {
                // Corner handles pass the combined flags of both edges they move to CanEdit.
                if (CanEdit(TelvarenGraphicChangeMode.ResizeTop | TelvarenGraphicChangeMode.ResizeLeft))
                {
                    // A corner setter assigns two edges in turn, each writing back through Shape,
                    // so one drag step can invalidate twice.
                    handles.Add(new TelvarenEditableGraphicHandle(Strings.Resize, TelvarenGraphicChangeMode.ResizeTop | TelvarenGraphicChangeMode.ResizeLeft, TelvarenCardinalDirections.Any, () => _shape.Location, (location) => { Left = location.X; Top = location.Y; }));
                }
                if (CanEdit(TelvarenGraphicChangeMode.ResizeTop))
                {
                    handles.Add(new TelvarenEditableGraphicHandle(Strings.Resize, TelvarenGraphicChangeMode.ResizeTop, TelvarenCardinalDirections.North | TelvarenCardinalDirections.South, () => new TelvarenVector2F(_shape.X + (_shape.SizeX / 2f), _shape.Y), (location) => Top = location.Y));
                }
                if (CanEdit(TelvarenGraphicChangeMode.ResizeTop | TelvarenGraphicChangeMode.ResizeRight))
                {
                    handles.Add(new TelvarenEditableGraphicHandle(Strings.Resize, TelvarenGraphicChangeMode.ResizeTop | TelvarenGraphicChangeMode.ResizeRight, TelvarenCardinalDirections.Any, () => new TelvarenVector2F(_shape.LastX, _shape.Y), (location) => { Right = location.X; Top = location.Y; }));
                }
                if (CanEdit(TelvarenGraphicChangeMode.ResizeRight))
                {
                    handles.Add(new TelvarenEditableGraphicHandle(Strings.Resize, TelvarenGraphicChangeMode.ResizeRight, TelvarenCardinalDirections.East | TelvarenCardinalDirections.West, () => new TelvarenVector2F(_shape.LastX, _shape.Y + (_shape.SizeY / 2f)), (location) => Right = location.X));
                }
                if (CanEdit(TelvarenGraphicChangeMode.ResizeBottom | TelvarenGraphicChangeMode.ResizeRight))
                {
                    // This bottom-right corner handle is checked with the ResizeBottom and
                    // ResizeRight modes and sets Right and Bottom.
                    handles.Add(new TelvarenEditableGraphicHandle(Strings.Resize, TelvarenGraphicChangeMode.ResizeBottom | TelvarenGraphicChangeMode.ResizeRight, TelvarenCardinalDirections.Any, () => new TelvarenVector2F(_shape.LastX, _shape.LastY), (location) => { Right = location.X; Bottom = location.Y; }));
                }
                if (CanEdit(TelvarenGraphicChangeMode.ResizeBottom))
                {
                    handles.Add(new TelvarenEditableGraphicHandle(Strings.Resize, TelvarenGraphicChangeMode.ResizeBottom, TelvarenCardinalDirections.North | TelvarenCardinalDirections.South, () => new TelvarenVector2F(_shape.X + (_shape.SizeX / 2f), _shape.LastY), (location) => Bottom = location.Y));
                }
                if (CanEdit(TelvarenGraphicChangeMode.ResizeBottom | TelvarenGraphicChangeMode.ResizeLeft))
                {
                    handles.Add(new TelvarenEditableGraphicHandle(Strings.Resize, TelvarenGraphicChangeMode.ResizeBottom | TelvarenGraphicChangeMode.ResizeLeft, TelvarenCardinalDirections.Any, () => new TelvarenVector2F(_shape.X, _shape.LastY), (location) => { Left = location.X; Bottom = location.Y; }));
                }
                if (CanEdit(TelvarenGraphicChangeMode.ResizeLeft))
                {
                    handles.Add(new TelvarenEditableGraphicHandle(Strings.Resize, TelvarenGraphicChangeMode.ResizeLeft, TelvarenCardinalDirections.East | TelvarenCardinalDirections.West, () => new TelvarenVector2F(_shape.X, _shape.Y + (_shape.SizeY / 2f)), (location) => Left = location.X));
                }
            }
            // The array order follows the checks above: move, then going around from top-left
            // through top, right, bottom and left.
            return handles.ToArray();
        }

        #region Handle manipulation helper functions

        private TelvarenVector2F Center
        {
            get { return _shape.Center; }
            set
            {
                // Works on a local copy and assigns it back through Shape, so the equality check
                // and Invalidate run.
                TelvarenRectangleF shape = _shape;
                shape.Center = value;
                Shape = shape;
            }
        }

        private float Left
        {
            get { return _shape.X; }
            set
            {
                TelvarenRectangleF shape = _shape;
                // Clamping delta to SizeX stops the left edge at the right edge. Example: X=10,
                // SizeX=20 and value 40 give delta min(30,20)=20, so X=30 and SizeX=0; value 5
                // gives delta -5, X=5 and SizeX=25.
                float delta = Math.Min(value - shape.X, shape.SizeX);
                shape.X += delta;
                shape.SizeX -= delta;
                Shape = shape;
            }
        }

        private float Right
        {
            get { return _shape.LastX; }
            set
            {
                TelvarenRectangleF shape = _shape;
                // Width is value minus X, floored at zero, so dragging the right edge past the
                // left leaves an empty rectangle at X rather than a flipped one. Example: X=10 and
                // value 4 give SizeX 0.
                shape.SizeX = Math.Max(0F, value - shape.X);
                Shape = shape;
            }
        }

        private float Top
        {
            get { return _shape.Y; }
            set
            {
                TelvarenRectangleF shape = _shape;
                // Same clamp as Left on the vertical axis: the top edge moves toward smaller Y
                // freely but toward larger Y only by SizeY.
                float delta = Math.Min(value - shape.Y, shape.SizeY);
                shape.Y += delta;
                shape.SizeY -= delta;
                Shape = shape;
            }
        }

        private float Bottom
        {
            get { return _shape.LastY; }
            set
            {
                TelvarenRectangleF shape = _shape;
                // Height is floored at zero like Right, with Y kept fixed.
                shape.SizeY = Math.Max(0F, value - shape.Y);
                Shape = shape;
            }
        }

        #endregion
    }
}
