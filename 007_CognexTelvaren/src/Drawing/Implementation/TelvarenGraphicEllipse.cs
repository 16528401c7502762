using System;
using System.Collections.Generic;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
    /// <summary>
    /// A graphic that draws an ellipse.
    /// </summary>
    public class TelvarenGraphicEllipse
        : TelvarenGraphicBase
    {

        #region Constructors

        /// <summary>
        /// Construct a new graphic ellipse.
        /// </summary>
        /// <param name="brush">The interior drawing parameters.</param>
        /// <param name="pen">The outline drawing parameters.</param>
        /// <param name="shape">The ellipse to draw.</param>
        public TelvarenGraphicEllipse(ITelvarenBrush brush, ITelvarenPen pen, TelvarenEllipse shape)
            : base(brush, pen)
        {
            _shape = shape;
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public override object Clone()
        {
            // The clone is given the same Brush and Pen references together with the current
            // shape.
            return new TelvarenGraphicEllipse(Brush, Pen, _shape);
        }

        /// <summary>
        /// Gets/sets the ellipse to draw.
        /// </summary>
        public TelvarenEllipse Shape
        {
            get { return _shape; }
            set
            {
                // Invalidate runs only on an actual change, so setting the same shape again does
                // not trigger a redraw.
                if (_shape != value)
                {
                    _shape = value;
                    Invalidate();
                }
            }
        }

        /// <inheritdoc />
        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            // Without a surface, the box stays in frame coordinates. With a surface, it is mapped
            // to client coordinates.
            if (surface != null)
                return _shape.BoundingBox.MapLinear(surface.FrameToClientTransform);

            return _shape.BoundingBox;
        }

        /// <inheritdoc />
        public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            if (brush != null)
                surface.FillEllipse(brush, _shape.MapLinear(surface.FrameToClientTransform));
        }

        /// <inheritdoc />
        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            if (pen != null)
                surface.DrawEllipse(pen, _shape.MapLinear(surface.FrameToClientTransform));
        }

        /// <inheritdoc />
        public override TelvarenVector2F Location
        {
            get { return _shape.Center; }
            set
            {
                if (_shape.Center != value)
                {
                    _shape.Center = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Get the point to draw ID labels.
        /// </summary>
        /// <param name="surface">The surface to draw on.</param>
        protected override TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
        {
            try
            {
                var bbox = GetBoundingBox(surface);
                // Labels go at the top centre of the bounding box.
                return new TelvarenVector2F(bbox.Center.X, bbox.Y);
            }
            catch (Exception)
            {
                // If the box cannot be computed, the base class's label point is used.
                return base.GetLabelPoint(surface);
            }
        }

        /// <inheritdoc />
        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            var ret = new List<ITelvarenEditableGraphicHandle>();

            // A handle is only offered for each edit mode the graphic allows, so the array may be
            // empty.
            if (CanEdit(TelvarenGraphicChangeMode.Position))
                ret.Add(new MoveEditHandle(this));
            if (CanEdit(TelvarenGraphicChangeMode.Size))
                ret.Add(new SizeEditHandle(this));

            return ret.ToArray();
        }

        #endregion

        #region Private Fields

        private TelvarenEllipse _shape;

        #endregion

        #region Private Classes

        /// <summary>
        /// Base class for handles while editing an ellipse.
        /// </summary>
        private abstract class EllipseEditHandle
            : TelvarenEditableGraphicHandle
        {
            /// <summary>
            /// Create a new ellipse edit handle.
            /// </summary>
            /// <param name="displayName">The handle name to display to the user.</param>
            /// <param name="changeMode">The change mode this handle performs.</param>
            /// <param name="nudgeDirections">The directions in which this handle can be nudged using the arrow keys.</param>
            /// <param name="graphic">The ellipse being edited.</param>
            public EllipseEditHandle(string displayName, TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections, TelvarenGraphicEllipse graphic)
                : base(displayName, changeMode, nudgeDirections, null, null)
            {
                _graphic = graphic;
            }

            /// <inheritdoc />
            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                // Snapshot of the shape when the drag starts. Brush and pen are not needed because
                // this copy is never drawn.
                _originalGraphic = new TelvarenGraphicEllipse(null, null, _graphic.Shape);
            }

            /// <summary>
            /// The graphic being edited.
            /// </summary>
            protected readonly TelvarenGraphicEllipse _graphic;

            /// <summary>
            /// A copy of the graphic being edited before the edit operation began.
            /// </summary>
            protected TelvarenGraphicEllipse _originalGraphic;
        }

        /// <summary>
        /// A handle for adjusting the size and radius of the ellipse being edited.
        /// </summary>
        private class SizeEditHandle
            : EllipseEditHandle
        {
            /// <summary>
            /// Create a size edit handle for the given graphic.
            /// </summary>
            internal SizeEditHandle(TelvarenGraphicEllipse graphic)
                : base(Strings.Resize, TelvarenGraphicChangeMode.Size, TelvarenCardinalDirections.NE | TelvarenCardinalDirections.SW, graphic)
            {
            }

            /// <inheritdoc />
            public override TelvarenVector2F Location
            {
                get
                {
                    TelvarenVector2F location = _graphic.Shape.Center;

                    // always position the handle on the outline of the ellipse, diagonally from its center
                    location.X += _graphic.Shape.Size.X * 0.5f / Sqrt2;
                    location.Y -= _graphic.Shape.Size.Y * 0.5f / Sqrt2;
                    return location;
                }
            }

            /// <inheritdoc />
            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                // Half the diagonal of the bounding size, not the true radius. For a circle of
                // diameter 10 this is 14.14/2 = 7.07, which is the radius times Sqrt2.
                _originalRadius = _originalGraphic.Shape.Size.Length / 2;
            }

            /// <inheritdoc />
            public override void DragTo(TelvarenVector2F location)
            {
                TelvarenEllipse shape = _graphic.Shape;

                // Measured from the centre at drag start, so every DragTo works from the snapshot
                // and changes do not build up across moves.
                float distance = TelvarenMath.PointToPointDist(_originalGraphic.Shape.Center, ClippedLocation(location));
                // A zero size would divide by zero below. Instead the shape becomes a circle whose
                // radius is the drag distance.
                if (_originalRadius != 0)
                {
                    // Multiplying by Sqrt2 cancels the Sqrt2 in the stored diagonal radius, so
                    // scale is distance over the true radius. For a diameter-10 circle, a drag to
                    // distance 5 gives 5/7.07*1.414 = 1, leaving the size unchanged. Both axes
                    // scale together, so the aspect ratio is kept.
                    float scale = distance / _originalRadius * Sqrt2;
                    shape.Size = new TelvarenVector2F(_originalGraphic.Shape.Size.X * scale, _originalGraphic.Shape.Size.Y * scale);
                }
                else
                    shape.Size = new TelvarenVector2F(distance * 2, distance * 2);

                _graphic.Shape = shape;
                OnHandleMoved();
            }

            /// <inheritdoc />
            public override Data.ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null)
                    return null;

                // Reports the Y half-axis as the radius. For a non-circular ellipse this ignores
                // X.
                float currentRadius = _graphic.Shape.Size.Y / 2;

                // The radius is limited to 0 through half of the smaller side of Bounds, and it is
                // edited in steps of 0.1.
                return new Data.ITelvarenEditableNumber[] { new Data.Implementation.TelvarenEditableNumber(null, currentRadius, currentRadius, Strings.Radius + "\n{0:F1}", 0, (float)Math.Min(Bounds.SizeX, Bounds.SizeY) / 2, 0.1, 1) };
            }

            /// <inheritdoc />
            public override void SetParameter(int index, double value)
            {
                try
                {
                    TelvarenEllipse shape = _graphic.Shape;

                    // radius
                    shape.Size.X = (float)Math.Round(2 * value, 1);
                    shape.Size.Y = shape.Size.X;

                    // Assigning the shape back goes through the Shape setter, which invalidates
                    // the display.
                    _graphic.Shape = shape;
                }
                catch (Exception)
                {
                }
            }

            private float _originalRadius;

            private static readonly float Sqrt2 = (float)Math.Sqrt(2.0);
        }

        #endregion

    }
}
