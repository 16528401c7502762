/*
 * Draws a ring as two concentric circles in the surface's client coordinates and lets the user
 * edit it with handles. Shape and Location write into the stored shape and call Invalidate only
 * when the value changes. Fill hands off to the base's FillWithMask, and FillMask builds a
 * ring-shaped mask. Outline strokes both circles. CreateHandles returns up to three handles: one
 * that moves the centre and two that set the inner and outer radius, each taking a copy of the
 * shape in BeginDrag so that DragTo measures from the centre the drag started with.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Drawing.Implementation
{
    /// <summary>
    /// TelvarenGraphicAnnulus : A shape that looks like a ring.
    /// </summary>
    public class TelvarenGraphicAnnulus : TelvarenGraphicBase
    {
        //*****************************
        // Member data
        //*****************************
        private TelvarenAnnulus _shape;

        //*****************************
        // Constructors
        //*****************************
        public TelvarenGraphicAnnulus(
            ITelvarenBrush brush,
            ITelvarenPen pen,
            TelvarenAnnulus shape)
        : base(brush, pen)
        {
            _shape = shape;
        }

        #region ICloneable Members
        public override object Clone()
        {
            return new TelvarenGraphicAnnulus(Brush, Pen, _shape);
        }
        #endregion

        /// <summary>
        /// Gets or sets the shape of this graphic.
        /// </summary>
        public TelvarenAnnulus Shape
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

        /// <summary>
        /// With no surface the box stays in frame coordinates, and with one it is mapped through
        /// FrameToClientTransform, so boxes being compared must all be taken the same way.
        /// </summary>
        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            return surface == null ? 
                _shape.BoundingBox : 
                _shape.BoundingBox.MapLinear(surface.FrameToClientTransform);
        }

        //---------------------
        // ITelvarenGraphic
        //---------------------
        public override TelvarenVector2F Location
        {
            get { return _shape.Center; }
            // Moving the graphic changes only the centre, so both radii stay the same and the ring
            // keeps its size.
            set
            {
                if (_shape.Center != value)
                {
                    _shape.Center = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// A null brush paints nothing; otherwise filling goes to the base's FillWithMask.
        /// </summary>
        public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            if (brush != null)
                FillWithMask(surface, brush);
        }

        public override void Outline(
            ITelvarenSurface surface,
            ITelvarenPen pen)
        {
            if (pen != null)
            {
                // Each circle is an ellipse whose size is the diameter on both axes, so an inner
                // radius of 5 gives a 10 by 10 ellipse centred on the ring's centre.
                TelvarenEllipse innerEllipse = new TelvarenEllipse(
                    _shape.Center,
                    new TelvarenVector2F(_shape.InnerRadius * 2.0f, _shape.InnerRadius * 2.0f));
                TelvarenEllipse outerEllipse = new TelvarenEllipse(
                    _shape.Center,
                    new TelvarenVector2F(_shape.OuterRadius * 2.0f, _shape.OuterRadius * 2.0f));

                // The inner circle is drawn first and then the outer one, each mapped from frame
                // to client coordinates just before drawing.
                surface.DrawEllipse(
                    pen,
                    innerEllipse.MapLinear(surface.FrameToClientTransform));
                surface.DrawEllipse(
                    pen,
                    outerEllipse.MapLinear(surface.FrameToClientTransform));
            }
        }

        protected override void FillMask(ITelvarenSurface surface, ITelvarenBrush foreground, ITelvarenBrush background)
        {
            TelvarenEllipse innerEllipse = new TelvarenEllipse(
                _shape.Center,
                new TelvarenVector2F(_shape.InnerRadius * 2.0f, _shape.InnerRadius * 2.0f));
            TelvarenEllipse outerEllipse = new TelvarenEllipse(
                _shape.Center,
                new TelvarenVector2F(_shape.OuterRadius * 2.0f, _shape.OuterRadius * 2.0f));

            // The order builds the mask: background over the whole clip area, then the outer disc
            // in foreground, then the inner disc in background again. That leaves foreground only
            // between the two radii, and swapping the last two calls would fill the whole outer
            // disc.
            surface.FillRectangle(background, surface.ClipBounds);
            surface.FillEllipse(
                foreground,
                outerEllipse.MapLinear(surface.FrameToClientTransform));
            surface.FillEllipse(
                background,
                innerEllipse.MapLinear(surface.FrameToClientTransform));
        }

        //-----------------------
        // TelvarenGraphicBase
        //-----------------------
        protected override TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
        {
            try
            {
                TelvarenVector2F locationPoint = Location;
                // Moves the point toward smaller Y by the outer radius less 2, which puts it 2
                // units inside the ring's edge: centre (100, 50) with outer radius 20 gives Y = 50
                // - 18 = 32 before mapping.
                locationPoint.Y -= _shape.OuterRadius - 2.0f;
                locationPoint = surface.FrameToClientTransform.MapPoint(locationPoint);
                return locationPoint;
            }
            catch (Exception)
            {
                // Any exception, a null surface included, yields TelvarenVector2F.Empty instead of
                // propagating.
                return TelvarenVector2F.Empty;
            }
        }

        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            // The list holds zero to three handles, depending on which change modes CanEdit
            // allows: the move handle for Relocate and the two radius handles for Resize.
            List<ITelvarenEditableGraphicHandle> handles = new List<ITelvarenEditableGraphicHandle>();

            if (CanEdit(TelvarenGraphicChangeMode.Relocate))
                handles.Add(new MoveEditHandle(this));

            if (CanEdit(TelvarenGraphicChangeMode.Resize))
            {
                // Lower left
                handles.Add(new SizeEditHandle(this, false));

                // Upper right
                handles.Add(new SizeEditHandle(this, true));
            }

            return handles.ToArray();
        }

        /// <summary>
        /// Dividing a radius by this puts a handle on a 45-degree diagonal at exactly that distance
        /// from the centre: radius 10 gives offsets of about 7.07 on both axes, and 7.07 squared
        /// twice sums to about 100.
        /// </summary>
        static readonly float Sqrt2 = (float)Math.Sqrt(2);

        // Base class for handles on this graphic that can be manipulated (moved or resized)
        abstract private class AnnulusEditHandle : TelvarenEditableGraphicHandle
        {
            //*****************************
            // Member data
            //*****************************
            protected readonly TelvarenGraphicAnnulus _graphic;

            /// <summary>
            /// Null until BeginDrag fills it with a copy of the shape taken at drag start, with no
            /// brush or pen; DragTo reads its centre, so every drag must begin with BeginDrag.
            /// </summary>
            protected TelvarenGraphicAnnulus _originalGraphic;

            //*****************************
            // Constructors
            //*****************************
            public AnnulusEditHandle(string displayName, TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections, TelvarenGraphicAnnulus graphic)
              : base(displayName, changeMode, nudgeDirections, null, null)
            {
                // The live graphic whose shape each drag or parameter change rewrites.
                _graphic = graphic;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                // Taking the copy here fixes the centre that the radius is measured from for the
                // whole drag.
                _originalGraphic = new TelvarenGraphicAnnulus(null, null, _graphic.Shape);
            }

        }


        //************************************************************
        // Edit handles
        //************************************************************
        private class SizeEditHandle : AnnulusEditHandle
        {
            //*****************************
            // Member data
            //*****************************
            private readonly bool _isOuterRadius;

            //*****************************
            // Constructors
            //*****************************
            internal SizeEditHandle(TelvarenGraphicAnnulus graphic, bool isOuterRadius)
              : base(
                Cognex.Telvaren.Core.Strings.Resize,
                TelvarenGraphicChangeMode.Resize,
                TelvarenCardinalDirections.NorthWest | TelvarenCardinalDirections.SouthEast,
                graphic)
            {
                // True edits the outer radius, and the handle sits at +X and −Y from the centre;
                // false edits the inner radius, at −X and +Y, so the two handles lie on opposite
                // sides of the same diagonal.
                _isOuterRadius = isOuterRadius;
            }

            //---------------------
            // ITelvarenEditableGraphicHandle
            //---------------------
            public override TelvarenVector2F Location
            {
                get
                {
                    TelvarenVector2F location = _graphic.Shape.Center;
                    if (_isOuterRadius)
                    {
                        location.X += _graphic.Shape.OuterRadius / Sqrt2;
                        location.Y -= _graphic.Shape.OuterRadius / Sqrt2;
                    }
                    else
                    {
                        location.X -= _graphic.Shape.InnerRadius / Sqrt2;
                        location.Y += _graphic.Shape.InnerRadius / Sqrt2;
                    }
                    return location;
                }
            }

            public override void DragTo(TelvarenVector2F location)
            {
                TelvarenAnnulus s = _graphic.Shape;
                // The new radius is the distance from the drag-start centre to the pointer after
                // ClippedLocation, not from the handle's previous position.
                float radius = TelvarenMath.PointToPointDist(_originalGraphic.Shape.Center, ClippedLocation(location));
                // Clamping keeps InnerRadius no larger than OuterRadius: with inner 10 and outer
                // 30, dragging the outer handle to distance 5 sets the outer radius to 10, and
                // dragging the inner handle to 40 sets the inner radius to 30.
                if (_isOuterRadius)
                    s.OuterRadius = Math.Max(radius, s.InnerRadius);
                else
                    s.InnerRadius = Math.Min(radius, s.OuterRadius);

                // Writing back through Shape sends the edit through its setter, which calls
                // Invalidate when the value differs; OnHandleMoved runs after that.
                _graphic.Shape = s;
                OnHandleMoved();
            }

            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null)
                    return null;

                // Each radius is bounded by the other: the outer ranges from the inner radius up
                // to half the smaller side of Bounds, so Bounds of 200 by 100 caps it at 50, while
                // the inner ranges from 0 up to the outer radius. The display format shows one
                // decimal.
                var currentRadius = _isOuterRadius ? _graphic.Shape.OuterRadius : _graphic.Shape.InnerRadius;
                var lower = _isOuterRadius ? _graphic.Shape.InnerRadius : 0;
                var upper = _isOuterRadius ? (float)Math.Min(Bounds.SizeX, Bounds.SizeY) / 2 : _graphic.Shape.OuterRadius;

                return new ITelvarenEditableNumber[]
                {
                    new TelvarenEditableNumber(
                        null,
                        currentRadius,
                        currentRadius,
                        Cognex.Telvaren.Core.Strings.Radius + "\n{0:F1}",
                        lower,
                        upper,
                        0.1,
                        1)
                };
            }

            /// <summary>
            /// The index is ignored because GetParameters returns a single number. The value is
            /// rounded to one decimal, so 12.34 becomes 12.3, and any exception is caught here and
            /// not reported.
            /// </summary>
            public override void SetParameter(int index, double value)
            {
                try
                {
                    var shape = _graphic.Shape;
                    if (_isOuterRadius)
                        shape.OuterRadius = (float)Math.Round(value, 1);
                    else
                        shape.InnerRadius = (float)Math.Round(value, 1);

                    _graphic.Shape = shape;
                }
                catch (Exception)
                {
                }
            }

            public string GetFeedback()
            {
                if (_graphic == null)
                    return string.Empty;

                var currentRadius = _isOuterRadius ? _graphic.Shape.OuterRadius : _graphic.Shape.InnerRadius;
                // The radius is formatted with one decimal in TelvarenApplication.Culture and
                // left-padded to seven characters, so 12.5 becomes "   12.5" after the label text.
                return Cognex.Telvaren.Core.Strings.Radius + currentRadius.ToString("F1", TelvarenApplication.Culture).PadLeft(7);
            }
        }
    }
}
