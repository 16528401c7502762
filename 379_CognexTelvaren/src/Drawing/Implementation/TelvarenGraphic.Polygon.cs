/*
 * Draws and edits a point-list shape that can render as a filled polygon, an open polyline or a
 * set of vertex dots, plus a derived path that also outlines a fixed-width box around each
 * segment. Points are held in frame coordinates and are mapped through the surface's
 * FrameToClientTransform only when drawing or measuring. Each setter that changes the points, and
 * RotateBy, clears the cached bounding box and calls Invalidate, so GetBoundingBox rebuilds the
 * box on its next call. Editing goes through handles made by CreateHandles: a move handle, a
 * rotate handle, one resize handle per vertex and, for the path, a width handle.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
    // -----------------------------------------------------------
    ///<summary>Serializable polygon.</summary> 
    [TelvarenSerializable]
    public class TelvarenGraphicPolygon : TelvarenGraphicBase, ITelvarenRotatableGraphic
    {
        /// <summary>
        /// Vertices in frame coordinates; the public constructor stores a copy of the caller's
        /// array, but the Shape setter keeps the given array itself.
        /// </summary>
        TelvarenVector2F[]               _shape;
        /// <summary>
        /// False until GetBoundingBox fills _boundingBox; cleared by any change to the points, but
        /// not by Closed, Connected or DotRadius, which don't affect the box.
        /// </summary>
        bool                        _boundingBoxValid;

        /// <summary>
        /// Radius of the vertex dots in frame units; zero or less draws no dots.
        /// </summary>
        float                       _dotRadius;
        /// <summary>
        /// Cached frame-coordinate bounds of the vertices, meaningful only while _boundingBoxValid
        /// is true.
        /// </summary>
        TelvarenRectangleF               _boundingBox;
        TelvarenVector2F                 _startingLocation;
        /// <summary>
        /// Snapshot of the vertices taken by StartRotation; RotateBy always rotates from this copy,
        /// so successive angles don't accumulate.
        /// </summary>
        TelvarenVector2F[]               _startingShape;
        /// <summary>
        /// Last angle applied by RotateBy, after rounding; reset to zero on start and on finish.
        /// </summary>
        float                       _angle;


        // -----------------------------------------------------------
        public TelvarenGraphicPolygon( ITelvarenBrush brush, ITelvarenPen pen, TelvarenVector2F[] shape ) : this( brush, pen, shape, true, true, 0.0f )
        {
        }
        /// <summary>
        /// Closed with a brush gives a filled polygon, and closed together with connected outlines
        /// the closing edge as well.
        /// </summary>
        private bool                _closed                     = true;
        /// <summary>
        /// Connected draws line segments between vertices; when false only dots can be drawn, and
        /// they are drawn whatever their on-screen size.
        /// </summary>
        private bool                _connected                  = true;

        // -----------------------------------------------------------
        public TelvarenGraphicPolygon( ITelvarenBrush brush, ITelvarenPen pen, TelvarenVector2F[] shape, bool closed, bool connected, float dotRadius ) : base( brush, pen )
        {
            // Copies the array so later edits by the caller don't move this graphic; a null shape
            // throws here.
            _shape              = (TelvarenVector2F[])shape.Clone();
            _closed             = closed;
            _connected          = connected;
            _dotRadius          = dotRadius;
        }

        // -----------------------------------------------------------
        protected TelvarenGraphicPolygon()
        {
        }

        /// <summary>
        /// The copy goes through the public constructor, which clones the points again, so the two
        /// graphics share no vertex array; LabelPlacement, Id and rotation state are not passed on.
        /// </summary>
        public override object Clone()
        {
            return new TelvarenGraphicPolygon(Brush, Pen, _shape, _closed, _connected, _dotRadius);
        }

        // -----------------------------------------------------------
        public TelvarenVector2F[] Shape
        {
            get
            {
                return _shape;
            }
            set
            {
                // Compares array references, so assigning the same array after editing it in place
                // is ignored; pass a new array to have the change seen and the box rebuilt.
                if( _shape != value )
                {
                    _shape = value;
                    _boundingBoxValid = false;
                    Invalidate();
                }
            }
        }

        // -----------------------------------------------------------
        public override TelvarenVector2F Location
        {
            get
            {
                // Location is the mean of the vertices, e.g. (0,0), (4,0), (4,2) sum to (8,2) and
                // give (8/3, 2/3).
                int     numPoints = _shape.Length;
                TelvarenVector2F location = TelvarenVector2F.Empty;
                for( int i = 0; i < numPoints; i++ )
                {
                    location += _shape[i];
                }
                return location / numPoints;
            }
            set
            {
                // Shifts every vertex by the difference between the new and current centroid, so
                // the shape translates unchanged; the array is edited in place, so the Shape
                // reference stays the same.
                TelvarenVector2F delta = value - Location;
                if( !delta.IsEmpty )
                {
                    for( int i = 0; i < _shape.Length; i++ )
                    {
                        _shape[i] += delta;
                    }
                    // Needed by hand because the in-place edit doesn't go through the Shape
                    // setter.
                    _boundingBoxValid = false;
                    Invalidate();
                }
            }
        }

        // -----------------------------------------------------------
        public bool Closed
        {
            get
            {
                return _closed;
            }
            set
            {
                // Only a redraw is requested; the cached box depends on the points alone.
                if( _closed != value )
                {
                    _closed = value;
                    Invalidate();
                }
            }
        }

        // -----------------------------------------------------------
        public bool Connected
        {
            get
            {
                return _connected;
            }
            set
            {
                if( _connected != value )
                {
                    _connected = value;
                    Invalidate();
                }
            }
        }

        // -----------------------------------------------------------
        public float DotRadius
        {
            get
            {
                return _dotRadius;
            }
            set
            {
                if( _dotRadius != value )
                {
                    _dotRadius = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Selects where GetLabelPoint puts the label: 0 to 3 pick a position around the bounding
        /// box, any other value puts it at the centroid.
        /// </summary>
        public int LabelPlacement { get; set; }

        public int Id { get; set; }

        // -----------------------------------------------------------
        public override TelvarenRectangleF GetBoundingBox( ITelvarenSurface surface )
        {
            // The box is built once in frame coordinates and reused; only the mapping to client
            // coordinates is redone on each call, so a changed transform needs no rebuild.
            if( !_boundingBoxValid )
            {
                TelvarenRectangleF   rect = new TelvarenRectangleF();
                for( int i = 0; i < _shape.Length; i++ )
                {
                    TelvarenVector2F location = _shape[i];
                    // The first vertex seeds a zero-size rectangle at its own position and each
                    // later one is unioned in; with no vertices the box stays a default rectangle.
                    if( i == 0 )
                    {
                        rect = new TelvarenRectangleF(location, TelvarenVector2F.Empty);
                    }
                    else
                    {
                        rect = TelvarenRectangleF.Union( rect, new TelvarenRectangleF(location, TelvarenVector2F.Empty) );
                    }
                }
                _boundingBox = rect;
                _boundingBoxValid = true;
            }
            // A null surface returns frame coordinates; otherwise the cached box is mapped to
            // client coordinates.
            if( surface != null )
            {
                return _boundingBox.MapLinear( surface.FrameToClientTransform );
            }
            else
            {
                return _boundingBox;
            }
        }

        // -----------------------------------------------------------
        public override void Fill( ITelvarenSurface surface, ITelvarenBrush brush )
        {
            // Open shapes are never filled; the brush goes in the fill slot and the pen slot is
            // null, so no outline is drawn here.
            if ((brush != null) && (_closed))
            {
                surface.DrawPolygon(brush, null, surface.FrameToClientTransform, _shape);
            }
        }

        // -----------------------------------------------------------
        public override void Outline( ITelvarenSurface surface, ITelvarenPen pen )
        {
            if( pen != null )
            {
                // Closed and connected draws the closing edge too, connected but open draws a
                // polyline, and not connected draws no lines at all.
                if( _connected && _closed )
                {
                    surface.DrawPolygon(null, pen, surface.FrameToClientTransform, _shape);
                }
                else if( _connected )
                {
                    surface.DrawPolyline(pen, surface.FrameToClientTransform, _shape);
                }
                if( _dotRadius > 0.0f )
                {
                    // clients request _dotRadius be specified in Frame coordinates, so that
                    // its size is independent of the zoom level
                    ITelvarenTransform2DLinear   fromFrame = surface.FrameToClientTransform;
                    // The client-space diameter is twice the rounded mapped radius plus one, so it
                    // is always odd. Example: radius 2 at a scale of 1.5 maps to length 3 and
                    // gives 7. Math.Round rounds halves to even, so a mapped length of 0.5 rounds
                    // to 0 and gives 1.
                    float   diameter = (float)(Math.Round(fromFrame.MapVector(new TelvarenVector2F(_dotRadius, 0)).Length) * 2.0 + 1.0);
                    // On connected shapes dots appear only when the diameter is 5 or more, i.e. a
                    // mapped radius that rounds to 2 or more; unconnected shapes always get dots,
                    // since they show no lines.
                    if( (diameter > 4.5) || (!_connected) )
                    {
                        TelvarenVector2F     size = new TelvarenVector2F(diameter, diameter);
                        foreach( TelvarenVector2F point in _shape )
                        {
                            // Each ellipse is built from the vertex mapped to client coordinates
                            // and the client-space size computed above.
                            surface.DrawEllipse(pen, new TelvarenEllipse(fromFrame.MapPoint(point), size));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the label anchor in client coordinates.
        /// </summary>
        protected override TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
        {
            try
            {
                if (LabelPlacement >= 0 && LabelPlacement <= 3)
                {
                    // The text is measured at a content scale of 1 using the font from
                    // GetScaledFont, and the surface's previous scale is written back right after.
                    float scale = surface.ContentScale;
                    ITelvarenFont font = GetScaledFont(surface, LabelFont);
                    surface.ContentScale = 1.0f;
                    TelvarenVector2F size = surface.MeasureString(LabelText, font);
                    surface.ContentScale = scale;
                    // Adds 4 units of padding to each dimension of the measured label.
                    float w = Math.Abs(size.X) + 4.0f, h = Math.Abs(size.Y) + 4.0f;
                    // Bounds come from the surface, so they and every offset below are in client
                    // coordinates.
                    TelvarenRectangleF bounds = GetBoundingBox(surface);
                    TelvarenVector2F delta;
                    // Worked case for placement 1: a 100 by 40 box and a 30-wide label give w = 34
                    // and delta (50 + 17, 20); the final point is the box center plus (67, 24)
                    // after the extra 4 below.
                    switch (LabelPlacement)
                    {
                        case 1:
                            delta = new TelvarenVector2F(bounds.SizeX / 2.0f + w / 2.0f, bounds.SizeY / 2.0f);
                            break;
                        case 2:
                            delta = new TelvarenVector2F(0, h + bounds.SizeY / 2.0f );
                            break;
                        case 3:
                            delta = new TelvarenVector2F(-(bounds.SizeX / 2.0f + w / 2.0f), bounds.SizeY / 2.0f);
                            break;
                        default:
                            // Placement 0, the default branch, shifts by half the box height
                            // toward smaller Y.
                            delta = new TelvarenVector2F(0, -bounds.SizeY / 2.0f);
                            break;
                    }
                    // Every placement gets a further 4 added to Y.
                    return new TelvarenVector2F(bounds.Center.X + delta.X, bounds.Center.Y + delta.Y + 4.0f);
                }
                // Placements outside 0 to 3 use the centroid mapped to client coordinates.
                return surface.FrameToClientTransform.MapPoint(Location);
            }
            catch (Exception)
            {
                // Any failure, for instance in measuring or mapping, yields the empty vector
                // instead of reaching the caller.
                return TelvarenVector2F.Empty;
            }
        }

        #region ITelvarenRotatableGraphic

        // ---------------------------------------------------------------------------------
        void ITelvarenRotatableGraphic.StartRotation()
        {
            // Snapshots the current vertices so that each later RotateBy call starts from the same
            // shape.
            _startingShape = (TelvarenVector2F[])_shape.Clone();
            _startingLocation = this.Location;
            _angle = 0.0f;
        }

        // ---------------------------------------------------------------------------------
        void ITelvarenRotatableGraphic.RotateBy( float angle, TelvarenVector2F centerOfRotation, int decimalPlaces )
        {
            int     numPoints = _shape.Length;
            // If StartRotation wasn't called, or the vertex count changed since it was, a fresh
            // snapshot is taken from the current shape.
            if( (_startingShape == null) || (_startingShape.Length != numPoints) )
            {
                ((ITelvarenRotatableGraphic)this).StartRotation();
            }
            // The angle is absolute relative to the snapshot: RotateBy(10) then RotateBy(25)
            // leaves the shape at 25 from where it started, not 35. Math.Round rejects
            // decimalPlaces outside 0 to 15.
            _angle = (float)Math.Round(angle, decimalPlaces);
            for( int i = 0; i < numPoints; i++ )
            {
                // Writes into the existing array in place, so the bounding box flag and Invalidate
                // are set by hand below.
                _shape[i] = TelvarenMath.RotatePoint(centerOfRotation, _startingShape[i], _angle);
            }               
            _boundingBoxValid = false;
            Invalidate();
        }

        // ---------------------------------------------------------------------------------
        void ITelvarenRotatableGraphic.FinishRotation()
        {
            // Drops the snapshot so the next RotateBy takes a new one from the rotated shape.
            _startingShape = null;
            _angle = 0.0f;
        }

        // ---------------------------------------------------------------------------------
        float ITelvarenRotatableGraphic.Angle
        {
            get
            {
                return _angle;
            }
        }
        #endregion ITelvarenRotatableGraphic

        #region Editing

        // --------------------------------------------------------------------------------
        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            List<ITelvarenEditableGraphicHandle>     handles = new List<ITelvarenEditableGraphicHandle>();

            // The ordering of the handles here determines the Z ordering when there are
            // overlaps.  The move handle comes first so that it takes precedence over
            // the sizing handles when the graphic is small, since the user can fix this
            // by moving the graphic.
            if( CanEdit(TelvarenGraphicChangeMode.Move) )
            {
                handles.Add(new MoveEditHandle(this));
            }

            // Then the rotate handle, since it's somewhat between a move and move+resize
            // in effect on the graphic.
            if( CanEdit(TelvarenGraphicChangeMode.Rotate) )
            {
                handles.Add(new PolygonRotateEditHandle(this));
            }

            // Then the size handles, which will always favor under the resize cursor
            // over moving the shape when the user is wanting to resize.
            if( CanEdit(TelvarenGraphicChangeMode.Reshape) )
            {
                // Gated on Reshape, though each handle is created with the Resize mode; one handle
                // per vertex index as of now, and a handle whose index later falls outside the
                // shape reports the empty vector.
                for( int j=0; j<Shape.Length; ++j )
                {
                    handles.Add(new SizeEditHandle(this,j));
                }
            }

            return handles.ToArray();
        }

        // --------------------------------------------------------------------------------
        // A handle to edit a point within a polygon, be it resizing the polygon, or
        // rotating it.  This is an abstract base class because it stores a pointer to
        // the polygon that's being edited, and it needs to store this information in
        // case the user wants to perform an "indirect" modification to the shape, like
        // a rotation.  In this model, repeated rotations are done relative to the
        // beginning of each polygon handle drag operation, so it needs to be able to
        // store the original shape of the edited polygon.
        private abstract class PolygonEditHandle : TelvarenEditableGraphicHandle
        {
            /// <summary>
            /// Polygon being edited; the handle reads and writes its Shape directly.
            /// </summary>
            protected readonly TelvarenGraphicPolygon    _graphic;
            /// <summary>
            /// Copy of the shape taken at BeginDrag; drags offset the starting vertex from it
            /// instead of accumulating onto the current one.
            /// </summary>
            protected TelvarenGraphicPolygon             _originalGraphic;

            /// <summary>
            /// Passes null getter and setter delegates to the base; the subclasses supply Location
            /// and DragTo overrides instead.
            /// </summary>
            public PolygonEditHandle( string displayName, TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections, TelvarenGraphicPolygon graphic )
                : base(displayName, changeMode, nudgeDirections, null, null )
            {
                _graphic = graphic;
            }  

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag( location );
                // The snapshot is taken after base.BeginDrag records the drag start; brush and pen
                // are null because the copy only holds points.
                _originalGraphic = new TelvarenGraphicPolygon(null, null, _graphic.Shape); // clone since shape may be modified
            }
        }

        // --------------------------------------------------------------------------------
        // A handle to control the size of a polygon.  The handle just pops it to the
        // indexed location in the polygon's shape.  effectively resizing the shape.
        private class SizeEditHandle : PolygonEditHandle
        {
            /// <summary>
            /// Vertex index this handle moves.
            /// </summary>
            private readonly int                    _index;

            internal SizeEditHandle( TelvarenGraphicPolygon graphic, int index )
                : base( Strings.Resize, TelvarenGraphicChangeMode.Resize, TelvarenCardinalDirections.All, graphic)
            {
                _index = index;
            }    
 
            // Resize handle for polygons
            public override TelvarenVector2F Location
            {
                get
                {
                    try
                    {
                        // An index outside the current shape, for example after the vertex list
                        // shrank, yields the empty vector.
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
                    // A new array is built because the Shape setter only reacts to a different
                    // reference; the change then clears the bounding box and invalidates.
                    TelvarenVector2F[]   newValue = (TelvarenVector2F[])_graphic.Shape.Clone();
                    // The new vertex is its position at drag start plus the mouse travel. Example:
                    // vertex (5,5), drag started at (10,10), mouse now at (13,8) gives (8,3)
                    // before ClippedLocation.
                    newValue[_index] = ClippedLocation(_originalGraphic.Shape[_index] + location - DragStart);
                    _graphic.Shape = newValue;
                }
                catch
                {  // pass... nonfatal issue.
                }
                // Runs even when the update above failed.
                OnHandleMoved();
            }
        }

        // --------------------------------------------------------------------------------
        // A handle to control the angle of a polygon.  The RotateEditHandle base class does
        // all the work, and we just supply special cases for its display location.
        private class PolygonRotateEditHandle : TelvarenGraphicBase.RotateEditHandle
        {
            private readonly TelvarenGraphicPolygon      _polygon;

            public PolygonRotateEditHandle( TelvarenGraphicPolygon polygon )
                : base(polygon, false)
            {
                _polygon = polygon;
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    TelvarenVector2F[] points = _polygon.Shape;
                    try
                    {
                        // The center of the first (height) side of the polygon fits nicely
                        // across the entirety of a neighborhood finder, no matter how the 
                        // region is placed in the image, but we need to handle polygon shapes
                        // created by the user, which have all coordinates empty.  In this
                        // case try the first point of the shape alone.
                        return (points[0] + points[1]) / 2.0f;
                    }
                    catch
                    {
                    }
                    // Reached when there are fewer than two points; with none the empty vector is
                    // returned.
                    try
                    {
                        return points[0];
                    }
                    catch
                    {
                        return TelvarenVector2F.Empty;
                    }
                }
            }
        }

        #endregion Editing
    }

    // ---------------------------------------------------------------------------------
    ///<summary>Path defined by a sequence of points, each connected with a line segment.</summary> 
    ///
    ///<remarks>Anything about this graphic that is defined as an instance variable is set up to be serialized<p/>
    ///<b>Except</b> for the fact that GetBoundingBox() uses the shape differently than the base class<br/>
    ///so presumably a new serialization version could clear that up</remarks>
    [TelvarenSerializable]
    public class TelvarenGraphicPolylinePath : TelvarenGraphicPolygon
    {
        /// <summary>
        /// Full width of the box drawn around each segment, in frame units; half of it lies on each
        /// side of the segment.
        /// </summary>
        private float _pathWidth;
        /// <summary>
        /// Pen for the per-segment boxes; the inherited Pen still draws the center line.
        /// </summary>
        private ITelvarenPen _boxPen;

        // ---------------------------------------------------------------------------------
        public TelvarenGraphicPolylinePath( ITelvarenBrush brush, ITelvarenPen pen, ITelvarenPen boxPen, TelvarenVector2F[] shape, float pathWidth ) : base(brush, pen, shape, false, true, 0)
        {
            this._pathWidth = pathWidth;
            this._boxPen = boxPen;
        }

        // ---------------------------------------------------------------------------------
        private TelvarenGraphicPolylinePath()  // unuseful... only here to support serialization
        {
            // nothing
        }

        /// <summary>
        /// Passes Shape, which the base constructor copies, so the clone owns its own points.
        /// </summary>
        public override object Clone()
        {
            return new TelvarenGraphicPolylinePath(Brush, Pen, BoxPen, Shape, PathWidth);
        }

        // ---------------------------------------------------------------------------------
        public ITelvarenPen BoxPen
        {
            get
            {
                return _boxPen;
            }
            set
            {
                if (_boxPen != value)
                {
                    this._boxPen = value;
                    Invalidate();
                }
            }
        }

        // ---------------------------------------------------------------------------------
        public float PathWidth
        {
            get
            {
                return this._pathWidth;
            }
            set
            {
                if (this._pathWidth != value)
                {
                    this._pathWidth = value;
                    Invalidate();
                }
            }
        }
        // ---------------------------------------------------------------------------------
        // Return the bounding box for each of the line segments that make up this polygon.
        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            TelvarenVector2F[] points = this.Shape;

            // Starts from a zero-size box at the first point, or at the empty vector when there
            // are no points; the box is rebuilt on every call instead of using the base cache.
            TelvarenRectangleF box = new TelvarenRectangleF(points.Length > 0 ? points[0] : TelvarenVector2F.Empty, TelvarenVector2F.Empty);
            for (int i = 0; i < points.Length - 1; i++)
            {
                TelvarenVector2F d = points[i + 1] - points[i];
                float length = d.Length;
                // crossD is perpendicular to the segment with length PathWidth/2. Example: segment
                // (0,0) to (10,0) with width 4 gives d = (10,0) and crossD = (0,-2), so the
                // corners are (0,-2), (10,-2), (10,2), (0,2). A zero-length segment uses (0,
                // PathWidth/2) instead, which avoids dividing by zero.
                TelvarenVector2F crossD = length <= 0 ? new TelvarenVector2F(0, PathWidth/2) : new TelvarenVector2F(d.Y, -d.X) * (PathWidth/2/length);
                // All four corners of each segment's box are unioned in; a single-point shape runs
                // no loop and gives just that point.
                box = TelvarenRectangleF.Union(box, points[i] + crossD);
                box = TelvarenRectangleF.Union(box, points[i] + crossD + d);
                box = TelvarenRectangleF.Union(box, points[i] - crossD + d);
                box = TelvarenRectangleF.Union(box, points[i] - crossD);
            }
            if (surface != null)
            {
                return box.MapLinear(surface.FrameToClientTransform);
            }
            else
            {
                return box;
            }
        }


        // ---------------------------------------------------------------------------------
        // Creates a rectangle around each line segment.  same width, just not overlapping (hopefully)
        // Then draws the from the base class
        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            TelvarenVector2F[] points = Shape;
            // Draws one box per segment with BoxPen: n points give n-1 boxes, and a single point
            // gives none.
            for (int i = 0; i < points.Length - 1; i++)
            {
                TelvarenVector2F d = points[i + 1] - points[i];
                float length = d.Length;
                TelvarenVector2F crossD = length <= 0 ? new TelvarenVector2F(0, PathWidth/2) : new TelvarenVector2F(d.Y, - d.X) * (PathWidth/2/length);
                TelvarenVector2F[] box = new TelvarenVector2F[4];
                box[0] = points[i] + crossD;
                box[1] = box[0] + d;
                // box[2] steps back across by the full width to the far side, so the four corners
                // go around the rectangle in order.
                box[2] = box[1] - crossD*2;
                box[3] = box[2] - d;
                surface.DrawPolygon(null, BoxPen, surface.FrameToClientTransform, box);
            }
            // The base then draws the center polyline and any dots with the given pen; as
            // constructed the path is open and connected, so no closing edge is drawn unless
            // Closed is changed.
            base.Outline(surface, pen);
        }

        #region Editing

        // ---------------------------------------------------------------------------------
        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            // The width handle is added after all base handles, so it comes last in the list.
            List<ITelvarenEditableGraphicHandle>     handles = new List<ITelvarenEditableGraphicHandle>(base.CreateHandles());
            if (CanEdit(TelvarenGraphicChangeMode.Reshape))
            {
                handles.Add(new EditPathWidthHandle(this));
            }
            return handles.ToArray();
        }


        /// <summary>
        /// Handle that sets PathWidth by dragging across a middle segment, by nudging, or by a
        /// typed value.
        /// </summary>
        internal class EditPathWidthHandle : TelvarenEditableGraphicHandle
        {
            private readonly TelvarenGraphicPolylinePath _graphic;
            /// <summary>
            /// Segment the handle sits on; recomputed from the current shape by both BeginDrag and
            /// Location.
            /// </summary>
            private TelvarenLineSegment _handleSegment;

            public EditPathWidthHandle(TelvarenGraphicPolylinePath graphic)
                : base(Strings.Resize, TelvarenGraphicChangeMode.Resize, TelvarenCardinalDirections.Up | TelvarenCardinalDirections.Down, null, null)
            {
                _graphic = graphic;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                // Picks segment index min(n/2, n-2): 2 points give segment 0, while 4 and 5 points
                // both give segment 2. At least two points are needed, otherwise the index is
                // negative and indexing throws.
                int index = Math.Min(_graphic.Shape.Length / 2, _graphic.Shape.Length - 2);
                _handleSegment = new TelvarenLineSegment(_graphic.Shape[index], _graphic.Shape[index + 1]);
                base.BeginDrag(location);
            }

            public override void DragTo(TelvarenVector2F location)
            {
                // Width is twice the signed distance of the mouse, adjusted by
                // MouseToHandleOffset, from the segment start along Uy, clamped at zero; since
                // Location puts the handle half the width along Uy, dragging it to distance 3
                // gives width 6.
                TelvarenVector2F unitVector = _handleSegment.Uy;
                TelvarenVector2F deltaX = location + this.MouseToHandleOffset - _handleSegment.Start;
                _graphic.PathWidth = 2 * Math.Max(0, unitVector.Dot(deltaX));
                OnHandleMoved();
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    int index = Math.Min(_graphic.Shape.Length / 2, _graphic.Shape.Length - 2);
                    _handleSegment = new TelvarenLineSegment(_graphic.Shape[index], _graphic.Shape[index + 1]);
                    // The handle sits at the segment's center, offset by half the width along Uy.
                    return _handleSegment.Center + _handleSegment.Uy * (_graphic.PathWidth / 2);
                }
            }

            public override void Nudge(float distance, TelvarenCardinalDirections direction)
            {
                try
                {
                    // Up widens and Down narrows by distance, clamped at zero; other directions
                    // change nothing but still notify.
                    switch (direction)
                    {
                        case TelvarenCardinalDirections.Up:
                            _graphic.PathWidth = (float)Math.Max(0, _graphic.PathWidth + distance);
                            break;
                        case TelvarenCardinalDirections.Down:
                            _graphic.PathWidth = (float)Math.Max(0, _graphic.PathWidth - distance);
                            break;
                    }
                    OnHandleMoved();
                }
                catch
                {
                }
            }

            /// <summary>
            /// Exposes the width as a single editable number with the bounds 0 and 32767 as passed,
            /// formatted with one decimal.
            /// </summary>
            public override Data.ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null)
                {
                    return null;
                }
                float value = _graphic.PathWidth;
                return new Data.ITelvarenEditableNumber[] 
                    { 
                        new Data.Implementation.TelvarenEditableNumber(null, (double)value, (double)value,
                        Strings.Width + "{0:F1}", 0.0, 32767.0, 0.1, 1) 
                    };
            }

            public override void SetParameter(int index, double value)
            {
                try
                {
                    // The index is ignored because there is only one parameter; the value is
                    // rounded to one decimal, halves to even.
                    _graphic.PathWidth = (float)Math.Round(value, 1);
                    OnHandleMoved();
                }
                catch
                {
                }
            }
        }

        #endregion Editing
    }
}
