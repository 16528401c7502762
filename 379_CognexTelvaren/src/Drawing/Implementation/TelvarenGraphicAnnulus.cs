using System.Collections.Generic;
using clr = System.ComponentModel;
using System.Linq.Expressions;
using Cognex.Telvaren.Collections;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
    /// <summary>
    /// Represents an annulus drawn on a layer.
    /// </summary>
    public class TelvarenGraphicAnnulus : TelvarenGraphicBase
    {
        /// <summary>
        /// The annulus is a value that is copied: handles read Shape, change the copy and assign it
        /// back so the setter can compare and invalidate.
        /// </summary>
        private TelvarenAnnulus _shape;

        /// <summary>
        /// Initializes a new instance of the TelvarenGraphicAnnulus class from the specified pens, brushes, and annulus.
        /// </summary>
        /// <param name="brush">The brush used to fill the annulus.</param>
        /// <param name="pen">The pen used to outline the annulus.</param>
        /// <param name="shape">The annulus represented by this graphic.</param>
        public TelvarenGraphicAnnulus(ITelvarenBrush brush, ITelvarenPen pen, TelvarenAnnulus shape)
            : base(brush, pen)
        {
            _shape = shape;
        }

        /// <summary>
        /// Gets a deep copy of this graphic.
        /// </summary>
        public override object Clone()
        {
            // The new graphic keeps the same brush and pen references and a copy of the current
            // annulus.
            return new TelvarenGraphicAnnulus(Brush, Pen, _shape);
        }

        /// <summary>
        /// Gets or sets the annulus.
        /// </summary>
        /// <value>The member value.</value>
        public TelvarenAnnulus Shape
        {
            get { return _shape; }
            set
            {
                // Assigning an equal annulus does not invalidate, so an unchanged drag does not
                // cause a redraw.
                if (_shape != value)
                {
                    _shape = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the axis-aligned client-coordinate bounding rectangle of this graphic.
        /// </summary>
        /// <param name="surface">The surface.</param>
        /// <returns>A bounding rectangle in client coordinates.</returns>
        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            // With no surface the box stays in frame coordinates, so callers get unmapped values.
            return surface != null ? _shape.BoundingBox.MapLinear(surface.FrameToClientTransform) : _shape.BoundingBox;
        }

        /// <summary>
        /// Gets or sets the location of the graphic in frame coordinates.
        /// </summary>
        /// <value>The location of the graphic in frame coordinates.</value>
        public override TelvarenVector2F Location
        {
            get 
            { 
                return _shape.Center; 
            }
            set 
            {
                // Center is changed on the field itself, so a move needs no reassignment through
                // Shape.
                if (_shape.Center != value)
                {
                    _shape.Center = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Fills the graphic on the specified surface.
        /// </summary>
        /// <param name="surface">The surface on which the graphic is to be filled.</param>
        /// <param name="brush">The brush to use in filling the graphic.</param>
        public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            if (brush != null)
                FillWithMask(surface, brush);
        }

        /// <summary>
        /// Outlines the graphic on the specified surface.
        /// </summary>
        /// <param name="surface">The surface on which the graphic is to be outlined.</param>
        /// <param name="pen">The pen to use in outlining the graphic.</param>
        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            if (pen != null)
            {
                // The diameter is twice the radius; a radius of 5 gives a 10 by 10 ellipse around
                // the center.
                TelvarenEllipse innerEllipse = new TelvarenEllipse(_shape.Center, new TelvarenVector2F(_shape.InnerRadius * 2, _shape.InnerRadius * 2));
                TelvarenEllipse outerEllipse = new TelvarenEllipse(_shape.Center, new TelvarenVector2F(_shape.OuterRadius * 2, _shape.OuterRadius * 2));
                surface.DrawEllipse(pen, innerEllipse.MapLinear(surface.FrameToClientTransform));
                surface.DrawEllipse(pen, outerEllipse.MapLinear(surface.FrameToClientTransform));
            }
        }

        /// <summary>
        /// Fills client-coordinate region for the graphic in the specified surface clipping rectangle with
        /// the foreground brush and fills the rest of the rectangle with the background brush.
        /// </summary>
        /// <param name="surface">The surface on which the graphic is to be filled.</param>
        /// <param name="foreground">The brush to use to fill the graphic.</param>
        /// <param name="background">The brush to use to fill the background of <paramref name="surface.ClipRectangle"/>.</param>
        protected override void FillMask(ITelvarenSurface surface, ITelvarenBrush foreground, ITelvarenBrush background)
        {
            TelvarenEllipse innerEllipse = new TelvarenEllipse(_shape.Center, new TelvarenVector2F(_shape.InnerRadius * 2, _shape.InnerRadius * 2));
            TelvarenEllipse outerEllipse = new TelvarenEllipse(_shape.Center, new TelvarenVector2F(_shape.OuterRadius * 2, _shape.OuterRadius * 2));
            // The order matters: background over the clip area, then the outer disk in foreground,
            // then the inner disk back in background. Only the ring stays foreground.
            surface.FillRectangle(background, surface.ClipBounds);
            surface.FillEllipse(foreground, outerEllipse.MapLinear(surface.FrameToClientTransform));
            surface.FillEllipse(background, innerEllipse.MapLinear(surface.FrameToClientTransform));
        }

        /// <summary>
        /// Gets the label point corresponding to the graphic.
        /// </summary>
        /// <param name="surface">The surface.</param>
        /// <returns>The label point in client coordinates.</returns>
        protected override TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
        {
            try
            {
                TelvarenVector2F location = Location;
                // In frame coordinates the point sits 2 units inside the top edge of the outer
                // circle. With radius 20 and center Y 100, Y becomes 82.
                location.Y -= _shape.OuterRadius - 2;                                    
                return surface.FrameToClientTransform.MapPoint(location);
            }
            catch(System.Exception)
            {
                // A mapping failure gives an empty point, so the label is drawn at the origin and
                // drawing does not stop.
                return TelvarenVector2F.Empty;
            }
        }


        /// <summary>
        /// Creates the edit handles for an editable graphic.
        /// </summary>
        /// <returns>The created edit handles.</returns>
        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            List<ITelvarenEditableGraphicHandle> handles = new List<ITelvarenEditableGraphicHandle>();
            if (CanEdit(TelvarenGraphicChangeMode.Move))
                handles.Add(new MoveEditHandle(this));

            if (CanEdit(TelvarenGraphicChangeMode.Size))
            {
                // The false handle edits the inner radius and the true handle edits the outer one.
                // Both are added only when resizing is allowed.
                handles.Add(new SizeEditHandle(this, false)); // resize inner radius
                handles.Add(new SizeEditHandle(this, true)); // resize outer radius
            }
            return handles.ToArray();
        }

        private abstract class AnnulusEditHandle : TelvarenEditableGraphicHandle
        {
            protected readonly TelvarenGraphicAnnulus _graphic;
            /// <summary>
            /// This is set in BeginDrag and holds the center from the start of the drag. DragTo
            /// depends on BeginDrag having run first.
            /// </summary>
            protected TelvarenGraphicAnnulus _originalGraphic;
            public AnnulusEditHandle(string displayName, TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections, TelvarenGraphicAnnulus graphic)
                : base(displayName, changeMode, nudgeDirections, null, null)
            {
                _graphic = graphic;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                // The new graphic has no brush and no pen, because it only keeps the starting
                // shape.
                _originalGraphic = new TelvarenGraphicAnnulus(null, null, _graphic.Shape);
            }
               
        }

        private class SizeEditHandle : AnnulusEditHandle
        {
            private readonly bool _isOuterRadius;

            internal SizeEditHandle(TelvarenGraphicAnnulus graphic, bool isOuterRadius)
                : base(Strings.Resize, TelvarenGraphicChangeMode.Size, TelvarenCardinalDirections.NE, graphic)
            {
                _isOuterRadius = isOuterRadius;
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    TelvarenVector2F center = _graphic.Shape.Center;
                    if (_isOuterRadius)
                    {
                        // Dividing by √2 on both axes puts the handle on the 45° diagonal, exactly
                        // on the circle. With radius 10 the offset is about (7.07, -7.07).
                        center.X += _graphic.Shape.OuterRadius / Sqrt2;
                        center.Y -= _graphic.Shape.OuterRadius / Sqrt2;
                    }
                    else
                    {
                        // The inner handle sits on the opposite diagonal, so the two handles do
                        // not overlap when the radii are equal.
                        center.X -= _graphic.Shape.InnerRadius / Sqrt2;
                        center.Y += _graphic.Shape.InnerRadius / Sqrt2;

                    }
                    return center;
                }
            }

            private static readonly float Sqrt2 = (float)(System.Math.Sqrt(2));

            public override void DragTo(TelvarenVector2F location)
            {
                TelvarenAnnulus shape = _graphic.Shape;
                // The new radius is the distance from the center at drag start to the clipped
                // pointer.
                float radius = TelvarenMath.PointToPointDist(_originalGraphic.Shape.Center, ClippedLocation(location));
                if (_isOuterRadius)
                    shape.OuterRadius = System.Math.Max(radius, shape.InnerRadius);
                else
                    shape.InnerRadius = System.Math.Min(radius, shape.OuterRadius);
                _graphic.Shape = shape;
                OnHandleMoved();
            }

            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null)
                    return null;


                float radiusValue = _isOuterRadius ? _graphic.Shape.OuterRadius : _graphic.Shape.InnerRadius;
                float radiusMinimum = _isOuterRadius ? _graphic.Shape.InnerRadius : 0.0f;
                // The outer radius is limited by half the shorter side of Bounds, so the circle
                // fits inside them.
                float radiusMaximum = _isOuterRadius ? (float)(System.Math.Min(Bounds.SizeX, Bounds.SizeY) / 2.0f) : _graphic.Shape.OuterRadius;
                return new ITelvarenEditableNumber[]{
                    new TelvarenEditableNumber((ITelvarenDynamicValue)null, radiusValue, radiusValue, Strings.Radius + "\n{0:F1}", radiusMinimum, radiusMaximum, 0.1, 1)
                };
            }

            public override void SetParameter(int index, double value)
            {
                try
                {
                    TelvarenAnnulus shape = _graphic.Shape;
                    if (_isOuterRadius)
                        shape.OuterRadius = (float)(System.Math.Round(value, 1));
                    else
                        shape.InnerRadius = (float)(System.Math.Round(value, 1));
                    _graphic.Shape = shape;
                }
                catch (System.Exception)
                {
                }
            }

            public string GetFeedback()
            {
                if (_graphic == null)
                    return string.Empty;
                float radiusValue = _isOuterRadius ? _graphic.Shape.OuterRadius : _graphic.Shape.InnerRadius;
                // The number is right-aligned in 7 characters and uses the application culture.
                return Strings.Radius + radiusValue.ToString("F1", TelvarenApplication.Culture).PadLeft(7);
            }
        }
    }
}
