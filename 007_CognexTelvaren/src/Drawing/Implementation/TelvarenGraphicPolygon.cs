/*
 * Draws a polygon or open polyline from an array of vertices, with optional dots at each vertex,
 * and lets a user move, rotate and drag single vertices through edit handles. The vertex array is
 * the shared state. Location, rotation and the handles all rewrite it, and each such change clears
 * the cached bounding box and calls Invalidate. GetBoundingBox builds the frame-space box lazily
 * and maps it to client space when given a surface, and GetLabelPoint relies on that mapping. A
 * rotation runs as StartRotation, any number of RotateBy calls, then FinishRotation, and each
 * RotateBy works from the snapshot taken at the start.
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
    public class TelvarenGraphicPolygon : TelvarenGraphicBase, ITelvarenRotatableGraphic
    {
        /// <summary>
        /// Vertices in frame coordinates; drawing and labelling map them through the surface's
        /// FrameToClientTransform.
        /// </summary>
        private TelvarenVector2F[] _shape;
        private bool _closed = true;
        private bool _connected = true;
        /// <summary>
        /// Tells whether _boundingBox matches _shape; code that moves vertices must clear it, or
        /// GetBoundingBox keeps returning the old box.
        /// </summary>
        private bool _boundingBoxValid = false;
        private float _dotRadius;
        private TelvarenRectangleF _boundingBox;
        private TelvarenVector2F _startingLocation;
        /// <summary>
        /// Copy of the vertices taken by StartRotation; RotateBy always rotates from this copy, so
        /// successive calls do not add up.
        /// </summary>
        private TelvarenVector2F[] _startingShape;
        /// <summary>
        /// Last angle given to RotateBy after rounding, reported through
        /// ITelvarenRotatableGraphic.Angle and reset to zero when a rotation starts or finishes.
        /// </summary>
        private float _angle;

        public TelvarenGraphicPolygon(ITelvarenBrush brush, ITelvarenPen pen, TelvarenVector2F[] shape) 
            : this(brush, pen, shape, true, true, 0)
        {
        }

        public TelvarenGraphicPolygon(ITelvarenBrush brush, ITelvarenPen pen, TelvarenVector2F[] shape, bool closed, bool connected, float dotRadius)
            : base(brush, pen)
        {
            // Cloning gives this graphic its own array, so the caller can later replace elements
            // of the array it passed without moving this graphic.
            _shape = (TelvarenVector2F[])shape.Clone();
            _closed = closed;
            _connected = connected;
            _dotRadius = dotRadius;
        }

        protected TelvarenGraphicPolygon()
        {
        }
        
        public override object Clone()
        {
            // Brush, pen, vertices, closed, connected and dot radius are copied.
            return new TelvarenGraphicPolygon(this.Brush, this.Pen, _shape, _closed, _connected, _dotRadius);
        }

        public TelvarenVector2F[] Shape
        {
            get
            {
                return _shape;
            }
            set
            {
                // Only a different array reference clears the cache and redraws, so callers change
                // vertices by assigning a new array, as SizeEditHandle.DragTo does with a clone.
                if (_shape != value) 
                {
                    _shape = value;
                    _boundingBoxValid = false;
                    Invalidate();
                }
            }
        }

        public override TelvarenVector2F Location 
        { 
            get
            {
                // The location is the average of the vertices; for (0,0), (4,0), (4,4) and (0,4)
                // it is (2,2).
                int count = _shape.Length;
                TelvarenVector2F centerOfMass = TelvarenVector2F.Empty;
                for (int i = 0; i < count; i++)
                {
                    centerOfMass = centerOfMass + _shape[i];
                }
                return centerOfMass / count;
            }

            set
            {
                // Shifting every vertex by the same delta moves the vertex average onto the new
                // value; a zero delta leaves the cache and the display untouched.
                TelvarenVector2F delta = value - this.Location;

                if (!delta.IsEmpty)
                {
                    for (int i = 0; i < _shape.Length; i++)
                    {
                        _shape[i] = _shape[i] + delta;
                    }

                    _boundingBoxValid = false;
                    Invalidate();
                }
            }
        }

        public bool Closed
        {
            get
            {
                return _closed;
            }

            set
            {
                if (_closed != value)
                {
                    _closed = value;
                    // Closed does not affect vertex positions, so the cached box stays valid and
                    // only a redraw is requested.
                    Invalidate();
                }
            }
        }

        public bool Connected
        {
            get
            {
                return _connected;
            }

            set
            {
                if (_connected != value)
                {
                    _connected = value;
                    Invalidate();
                }
            }
        }

        public float DotRadius
        {
            get
            {
                return _dotRadius;
            }

            set
            {
                if (_dotRadius != value)
                {
                    _dotRadius = value;
                    Invalidate();
                }
            }
        }

        public int LabelPlacement { get; set; }

        public int Id { get; set; }

        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            if (!_boundingBoxValid)
            {
                // Starts from a zero-size rectangle at the first vertex and unions in each later
                // vertex; with no vertices the cache holds a default-constructed rectangle.
                TelvarenRectangleF boundingBox = new TelvarenRectangleF();

                for (int i = 0; i < _shape.Length; i++)
                {
                    TelvarenVector2F location = _shape[i];
                    if (i == 0)
                    {
                        boundingBox = new TelvarenRectangleF(location, TelvarenVector2F.Empty);
                    }
                    else
                    {
                        boundingBox = TelvarenRectangleF.Union(
                            boundingBox,
                            new TelvarenRectangleF(location, TelvarenVector2F.Empty));
                    }
                }

                _boundingBox = boundingBox;
                _boundingBoxValid = true;
            }

            // With a surface the frame-space box is mapped to client space; with null the
            // frame-space box itself is returned.
            if (surface != null)
            {
                return _boundingBox.MapLinear(surface.FrameToClientTransform);
            }

            return _boundingBox;
        }

        public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            if (brush != null)
            {
                // Draw the shape on the surface
                if (_closed)
                {
                    surface.DrawPolygon(brush, null, surface.FrameToClientTransform, _shape);
                }
            }
        }

        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            if (pen != null)
            {
                // Connected decides whether edges are drawn; a closed shape gets its closing edge
                // through DrawPolygon, an open one is drawn through DrawPolyline.
                if (_connected)
                {
                    if (_closed)
                    {
                        surface.DrawPolygon(null, pen, surface.FrameToClientTransform, _shape);
                    }
                    else
                    {
                        surface.DrawPolyline(pen, surface.FrameToClientTransform, _shape);
                    }
                }

                if (_dotRadius > 0)
                {
                    ITelvarenTransform2DLinear transform = surface.FrameToClientTransform;
                    // The dot size is twice the client-space radius, rounded, plus one; a radius
                    // of 2 at scale 1 gives 5, and at scale 0.5 it gives 3.
                    float size = (float)(Math.Round(transform.MapVector(new TelvarenVector2F(_dotRadius, 0.0f)).Length) * 2 + 1);

                    // Small dots are left out when edges are drawn. A size of 3 therefore shows
                    // dots only on unconnected shapes, while 5 exceeds 4.5 and shows them always.
                    if (size > 4.5 || !_connected)
                    {
                        // Both ellipse radii take the computed size, and each vertex is mapped to
                        // client space to give the dot's center.
                        TelvarenVector2F radii = new TelvarenVector2F(size, size);
                        for (int i = 0; i < _shape.Length; i++)
                        {
                            TelvarenVector2F dotCenter = _shape[i];
                            // Map the center to client space
                            TelvarenVector2F center = transform.MapPoint(dotCenter);
                            TelvarenEllipse ellipse = new TelvarenEllipse(center, radii);
                            surface.DrawEllipse(pen, ellipse);
                        }
                    }
                }
            }
        }

        protected override TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
        {
            try
            {
                // Placements 0 to 3 put the label at the top, right, bottom or left of the
                // client-space bounding box; any other value puts it at the mapped vertex average.
                if (LabelPlacement >= 0 && LabelPlacement <= 3)
                {
                    float zoom = surface.ContentScale;
                    ITelvarenFont font = GetScaledFont(surface, this.LabelFont);
                    // The text is measured with ContentScale set to 1, and the old value is put
                    // back afterwards, so the size comes from the scaled font alone.
                    surface.ContentScale = 1.0f;
                    TelvarenVector2F labelSize = surface.MeasureString(this.LabelText, font);
                    surface.ContentScale = zoom;

                    // Four units of padding are added to each measured dimension.
                    float labelWidth = Math.Abs(labelSize.X) + 4;
                    float labelHeight = Math.Abs(labelSize.Y) + 4;
                    TelvarenRectangleF boundingBox = GetBoundingBox(surface);

                    // x and y are offsets from the center
                    TelvarenVector2F labelOffset;
                    // For a box 40 high and text 16 high, Bottom gives labelHeight 20 and an
                    // offset of 20 + 20 = 40, and the extra 4 below puts the point 44 below the
                    // center.
                    switch (LabelPlacement)
                    {
                        case 1:    // Right
                            labelOffset = new TelvarenVector2F(boundingBox.SizeX / 2 + labelWidth / 2, boundingBox.SizeY / 2);
                            break;
                        case 2:    // Bottom
                            labelOffset = new TelvarenVector2F(0, labelHeight + boundingBox.SizeY / 2);
                            break;
                        case 3:    // Left
                            labelOffset = new TelvarenVector2F(-(boundingBox.SizeX / 2 + labelWidth / 2), boundingBox.SizeY / 2);
                            break;
                        default:    // Top
                            labelOffset = new TelvarenVector2F(0, -boundingBox.SizeY / 2);
                            break;
                    }

                    // Center the text at the point
                    TelvarenVector2F labelLocation = new TelvarenVector2F(
                        boundingBox.Center.X + (float)labelOffset.X, 
                        boundingBox.Center.Y + (float)labelOffset.Y + 4);

                    return labelLocation;
                }

                return surface.FrameToClientTransform.MapPoint(this.Location);
            }
            catch (Exception)
            {
                // Any failure while measuring or mapping yields Empty instead of an exception.
                return TelvarenVector2F.Empty;
            }
        }

        void ITelvarenRotatableGraphic.StartRotation()
        {
            _startingShape = (TelvarenVector2F[])_shape.Clone();
            _startingLocation = this.Location;
            _angle = 0;
        }

        void ITelvarenRotatableGraphic.RotateBy(float angle, TelvarenVector2F centerOfRotation, int decimalPlaces)
        {
            int len = _shape.Length;

            // Make sure we've got a valid starting shape
            if (_startingShape == null || _startingShape.Length != len)
            {
                ((ITelvarenRotatableGraphic)this).StartRotation();
            }

            // The angle is absolute, measured against the snapshot, and rounded to decimalPlaces;
            // 12.346 with 2 places gives 12.35.
            _angle = (float)Math.Round(angle, decimalPlaces);

            for (int i = 0; i < len; i++)
            {
                _shape[i] = TelvarenMath.RotatePoint(centerOfRotation, _startingShape[i], _angle);
            }

            _boundingBoxValid = false;
            Invalidate();
        }

        void ITelvarenRotatableGraphic.FinishRotation()
        {
            // Dropping the snapshot makes the next RotateBy take a fresh one from the current
            // vertices.
            _startingShape = null;
            _angle = 0;
        }

        float ITelvarenRotatableGraphic.Angle
        {
            get
            {
                return _angle;
            }
        }

        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            // Handles are added in this order: a move handle, a rotate handle, then one resize
            // handle per vertex, each only if CanEdit allows its change mode.
            List<ITelvarenEditableGraphicHandle> handles = new List<ITelvarenEditableGraphicHandle>();

            if (CanEdit(TelvarenGraphicChangeMode.Translate))
            {
                handles.Add(new MoveEditHandle(this));
            }

            if (this.CanEdit(TelvarenGraphicChangeMode.Rotate))
            {
                handles.Add(new PolygonRotateEditHandle(this));
            }

            if (this.CanEdit(TelvarenGraphicChangeMode.Reshape))
            {
                for (int i = 0; i < this.Shape.Length; i++)
                {
                    handles.Add(new SizeEditHandle(this, i));
                }
            }

            return handles.ToArray();
        }

        /// <summary>
        /// Base for the vertex handles; it holds the graphic being edited and, from BeginDrag on, a
        /// snapshot of its vertices used for drag offsets.
        /// </summary>
        private abstract class PolygonEditHandle : TelvarenEditableGraphicHandle
        {
            protected readonly TelvarenGraphicPolygon _graphic;
            protected TelvarenGraphicPolygon _originalGraphic;

            public PolygonEditHandle(
                string displayName, 
                TelvarenGraphicChangeMode changeMode, 
                TelvarenCardinalDirections nudgeDirections,
                TelvarenGraphicPolygon graphic)
                : base(displayName, changeMode, nudgeDirections, null, null)
            {
                _graphic = graphic;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);

                // The polygon constructor clones the array, so the snapshot keeps the
                // start-of-drag positions while _graphic.Shape is replaced during the drag.
                _originalGraphic = new TelvarenGraphicPolygon(null, null, _graphic.Shape);
            }
        }

        private class SizeEditHandle : PolygonEditHandle
        {
            /// <summary>
            /// Index of the vertex this handle moves; if the array shrinks below it, Location
            /// returns Empty.
            /// </summary>
            private readonly int _index;

            internal SizeEditHandle(TelvarenGraphicPolygon graphic, int index)
                : base(Cognex.Telvaren.Core.Strings.Resize, TelvarenGraphicChangeMode.Resize, TelvarenCardinalDirections.All, graphic)
            {
                _index = index;
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    try
                    {
                        return _graphic.Shape[_index];
                    }
                    catch
                    {
                        return TelvarenVector2F.Empty;
                    }
                }
            }

            public override void DragTo(TelvarenVector2F location)
            {
                try
                {
                    TelvarenVector2F[] shape = (TelvarenVector2F[])_graphic.Shape.Clone();
                    // The vertex goes to its start-of-drag position plus the cursor's travel since
                    // DragStart, passed through ClippedLocation; start (10,10), DragStart (50,50)
                    // and cursor (55,48) give (15,8) before clipping.
                    shape[_index] = ClippedLocation(_originalGraphic.Shape[_index] + location - DragStart);
                    // Assigning a new array is what makes the Shape setter clear the box cache and
                    // redraw.
                    _graphic.Shape = shape;
                }
                catch
                {
                    // Guard against invalid parameter combinations
                }
                // OnHandleMoved is called even when the update threw.
                OnHandleMoved();
            }
        }

        private class PolygonRotateEditHandle : TelvarenGraphicBase.RotateEditHandle
        {
            private readonly TelvarenGraphicPolygon _polygon;

            public PolygonRotateEditHandle(TelvarenGraphicPolygon polygon)
                : base(polygon, false)
            {
                _polygon = polygon;
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    TelvarenVector2F[] shape = _polygon.Shape;
                    try
                    {
                        // The rotate handle sits at the midpoint of the first edge, falls back to
                        // the vertex of a one-vertex shape, and falls back to Empty when there are
                        // no vertices.
                        return (shape[0] + shape[1]) / 2;
                    }
                    catch
                    {
                        // Guard out of range
                    }
                    try
                    {
                        return shape[0];
                    }
                    catch
                    {
                        // Guard out of range or empty shape
                    }
                    return TelvarenVector2F.Empty;
                }
            }
        }
    }
}
