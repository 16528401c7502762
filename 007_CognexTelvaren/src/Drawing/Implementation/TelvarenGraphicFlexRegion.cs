/*
 * Draws a rectangle that can be bent into an arc and rotated, and supplies the interactive handles
 * that move, bend, rotate and resize it. Drawing, filling, outlining, bounds and label placement
 * all work from the dimensions returned by GetDimensions for the current Shape. Each handle
 * snapshots the graphic with Clone in BeginDrag, computes every drag step from that snapshot
 * rather than from the previous step, and writes a new Shape back. EndDrag then drops the
 * snapshot. Rotation through ITelvarenRotatableGraphic must run StartRotation, then RotateBy any
 * number of times, then FinishRotation, because RotateBy reads the snapshot that StartRotation
 * makes. Resizes are clamped by MinimumSize and MaximumSize.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing.Implementation
{
	/// <summary>
	/// A graphic that draws a flex region, a rectangle that can be bent into an arc and rotated.
	/// </summary>
	[TelvarenSerializable]
	public class TelvarenGraphicFlexRegion : TelvarenGraphicAxis, ITelvarenRotatableGraphic
	{
		/// <summary>
		/// Text drawn by DrawRegionLabel after the axis labels; changing it invalidates the
		/// graphic.
		/// </summary>
		private string _regionLabel;
        /// <summary>
        /// Upper size limit used by LimitWidth and LimitHeight; an empty vector means no upper
        /// limit.
        /// </summary>
        private TelvarenVector2F _maximumSize;
        /// <summary>
        /// Lower size limit used by LimitWidth and LimitHeight; it is applied even when MaximumSize
        /// is empty.
        /// </summary>
        private TelvarenVector2F _minimumSize;
		/// <summary>
		/// Read by bent-region height drags from the drag snapshot, so the value at BeginDrag is
		/// the one that counts.
		/// </summary>
		private bool _widthInvariantHeightChange;

		/// <summary>
		/// Holds null, rather than a fully transparent pen, whenever no center line should be
		/// drawn.
		/// </summary>
		private ITelvarenPen _centerLinePen;
        /// <summary>
        /// Snapshot made by StartRotation; RotateBy always works from its Shape, so each rotation
        /// step is relative to the shape at the start of the rotation.
        /// </summary>
        private TelvarenGraphicFlexRegion _startingGraphic;
        /// <summary>
        /// Dimensions of the rotation snapshot, set and cleared together with _startingGraphic.
        /// </summary>
        private TelvarenFlexRegionDimensions _startingDimensions;

        /// <summary>
		/// Initializes a new instance.
		/// </summary>
		public TelvarenGraphicFlexRegion(ITelvarenBrush brush, ITelvarenPen pen, TelvarenFlexRegion shape, DrawAxis drawAxis) :
            this(brush, pen, shape, false, drawAxis)
		{
		}

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public TelvarenGraphicFlexRegion(ITelvarenBrush brush, ITelvarenPen pen, TelvarenFlexRegion shape,
			bool widthInvariantHeightChange, DrawAxis drawAxis) : base(brush, pen, drawAxis)
		{
			// _shape is the field behind Shape; here it is assigned directly, without going
			// through the Shape setter.
			_shape = shape;
			_widthInvariantHeightChange = widthInvariantHeightChange;
		}

		protected TelvarenGraphicFlexRegion()
		{
		}

		/// <summary>
		/// Only brush, pen, shape, WidthInvariantHeightChange and DrawAxis reach the copy.
		/// RegionLabel, the size limits and CenterLinePen keep their defaults there, which is why
		/// the handles read size limits from the live graphic and not from the snapshot.
		/// </summary>
		public override object Clone()
		{
			return new TelvarenGraphicFlexRegion(Brush, Pen, Shape, WidthInvariantHeightChange, DrawAxis);
		}

		/// <summary>
		/// This setter and the setters below return early when the value is unchanged, so
		/// Invalidate runs only on a real change.
		/// </summary>
		public string RegionLabel
		{
		    get { return _regionLabel; }
			set
			{
				if (_regionLabel == value) return;
				_regionLabel = value;
				Invalidate();
			}
		}

		public TelvarenVector2F MaximumSize
		{
		    get { return _maximumSize; }
			set
			{
				if (_maximumSize == value) return;
				_maximumSize = value;
				Invalidate();
			}
		}

		public TelvarenVector2F MinimumSize
		{
		    get { return _minimumSize; }
			set
			{
                if (_minimumSize == value) return;
				_minimumSize = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Height changes will be done in units of the graphic's width.
		/// </summary>
		public bool WidthInvariantHeightChange
		{
			get { return _widthInvariantHeightChange; }
			set
			{
				if (_widthInvariantHeightChange ==value) return;
				_widthInvariantHeightChange = value;
				Invalidate();
			}
		}

        public ITelvarenPen CenterLinePen
        {
            get { return _centerLinePen; }
            set
            {
                // The comparison uses the incoming value before it is converted, so a transparent
                // pen that is stored as null still counts as a change next time.
                if (_centerLinePen == value) return;

                // A null pen and a pen with zero alpha both become null, which makes Draw skip the
                // center line entirely.
                _centerLinePen = value == null || value.Color.A == 0 ? null : value;
                Invalidate();
            }
        }


		/// <summary>
		/// Makes the graphic draw itself on the specified graphics context.
		/// </summary>
		/// <param name="surface">The <see cref="ITelvarenSurface"/> to draw on.</param>
		public override void Draw(ITelvarenSurface surface)
		{
			// The center line goes down first, then the filled and outlined polygon, then the axis
			// labels, and the region label comes last. Each is drawn in frame coordinates through
			// FrameToClientTransform.
			TelvarenFlexRegionDimensions dimensions=GetDimensions();

            if (CenterLinePen != null)
                surface.DrawPolyline(CenterLinePen, surface.FrameToClientTransform, dimensions.ToCenterline(.5f));

			surface.DrawPolygon(Brush, Pen, surface.FrameToClientTransform, dimensions.ToPolygon(.5f));

			// DrawAxisLabels returns the client rectangles its labels cover, so the region label
			// can be placed where it does not overlap them.
			TelvarenRectangleF[] occupiedBounds=DrawAxisLabels(surface, this.AxisPointToQuater);
			DrawRegionLabel(surface, occupiedBounds);
		}

		/// <summary>
		/// Uses the given brush in place of the graphic's own and passes no pen, so only the
		/// interior is painted.
		/// </summary>
		public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
		{
			TelvarenFlexRegionDimensions dimensions=GetDimensions();
			surface.DrawPolygon(brush, null, surface.FrameToClientTransform, dimensions.ToPolygon(0.5f));
		}
		
		/// <summary>
		/// The outline counterpart of Fill: it passes no brush and uses the given pen in place of
		/// the graphic's own.
		/// </summary>
		public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
		{
			TelvarenFlexRegionDimensions dimensions=GetDimensions();
			surface.DrawPolygon(null, pen, surface.FrameToClientTransform, dimensions.ToPolygon(0.5f));
		}
		
		public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
		{
			TelvarenFlexRegionDimensions dimensions=GetDimensions();
			// With a null surface the box stays in frame coordinates; otherwise it is mapped to
			// client coordinates with the surface transform.
			return surface != null ? dimensions.BoundingBox.MapLinear(surface.FrameToClientTransform) : dimensions.BoundingBox;
		}


		/// <summary>
		/// Location here means the rotation center of the dimensions model, not the raw
		/// Shape.Location.
		/// </summary>
		public override TelvarenVector2F Location
		{
			get
			{
				return GetDimensions().RotationCenter;
			}
			set
			{
				// Moving applies the difference between the requested point and the current
				// rotation center to Shape.Location, so reading Location afterwards returns the
				// requested point. An empty difference changes nothing and does not invalidate.
				TelvarenVector2F offset=value-Location;
				if (offset.IsEmpty) return;
				_shape.Location += offset;
                // Shape is changed in place rather than through its setter, so the stored
                // dimensions computed from the old location are discarded here.
                _shapeDimensions = null;
				Invalidate();
			}
		}


        /// <summary>
        /// Picks the label point that appears highest on screen, which is the smallest client Y
        /// after mapping. Example: mapped Y values 40, 12 and 30 give the point at Y 12.
        /// </summary>
        protected override TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
        {
            try
            {
                TelvarenVector2F[] cornerPoints = GetDimensions().LabelPoints;

                TelvarenVector2F labelPoint = surface.FrameToClientTransform.MapPoint(cornerPoints[0]);
                for (int index = 1; index < cornerPoints.Length; index++)
                {
                    TelvarenVector2F point = surface.FrameToClientTransform.MapPoint(cornerPoints[index]);
                    if (point.Y < labelPoint.Y)
                    {
                        labelPoint = point;
                    }
                }
                return labelPoint;
            }
            catch(Exception)
            {
                // Any failure falls back to the base label point, including an empty LabelPoints
                // array, where reading index 0 throws.
                return base.GetLabelPoint(surface);
            }
        }


        #region ITelvarenRotatableGraphic Members

        /// <summary>
        /// The snapshot gets no brush or pen because it is used only for its Shape and dimensions.
        /// </summary>
        void ITelvarenRotatableGraphic.StartRotation()
        {
            _startingGraphic = new TelvarenGraphicFlexRegion(null, null, Shape, DrawAxis);
            _startingDimensions = _startingGraphic.GetDimensions();
        }

        /// <summary>
        /// Rounds the target angle, moves the location around centerOfRotation by the actual change
        /// in angle, and stores the normalized angle. Example: a starting angle of 30 with angle
        /// 15.456 and one decimal place gives newAngle 45.5 and a rotation of 15.5. RotateBy throws
        /// if StartRotation was not called first.
        /// </summary>
        void ITelvarenRotatableGraphic.RotateBy(float angle, TelvarenVector2F centerOfRotation, int decimalPlaces)
        {
            TelvarenFlexRegion region = _startingGraphic.Shape;
            float newAngle = (float)Math.Round(region.Angle + angle, decimalPlaces);
            float deltaRotation = (float)TelvarenMath.NormalizeAngle(newAngle - region.Angle);
            region.Location = TelvarenMath.RotatePoint(centerOfRotation, region.Location, deltaRotation);
            region.Angle = (float)TelvarenMath.NormalizeAngle(newAngle);
            Shape = region;

            Invalidate();
        }

        /// <summary>
        /// Clears the snapshot; any later RotateBy needs a new StartRotation.
        /// </summary>
        void ITelvarenRotatableGraphic.FinishRotation()
        {
            _startingGraphic = null;
            _startingDimensions = null;
        }

        float ITelvarenRotatableGraphic.Angle
        {
            get { return Shape.Angle; }
        }
        #endregion

        #region Handles
        /// <summary>
        /// Handles are added in a fixed order: move, corner 0, side 0, corner 1, bend, side 1,
        /// corner 2, side 2, rotate, corner 3, side 3. Every resize handle requires Scale as well
        /// as its own change mode.
        /// </summary>
        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            List<ITelvarenEditableGraphicHandle> handles = new List<ITelvarenEditableGraphicHandle>();
            // Nudge directions for the width and radius-height sides. Up and Down are added
            // whenever the curve can be edited or the region is already bent.
            TelvarenCardinalDirections direction = TelvarenCardinalDirections.Left | TelvarenCardinalDirections.Right;
            if (CanEdit(TelvarenGraphicChangeMode.Curve) || Shape.Curve != 0)
            {
                direction |= TelvarenCardinalDirections.Up | TelvarenCardinalDirections.Down;
            }
            if (CanEdit(TelvarenGraphicChangeMode.Translation))
            {
                handles.Add(new MoveEditHandle(this));
            }
            // Corner indices 0 to 3 and side indices 0 to 3 are passed to the handle constructors.
            // These map to the top-left, top-right, bottom-right and bottom-left flags, and to the
            // top, right, bottom and left sides.
            if (CanEdit(TelvarenGraphicChangeMode.Scale) && CanEdit(TelvarenGraphicChangeMode.RadiusHeight | TelvarenGraphicChangeMode.Height))
            {
                handles.Add(new RegionCornerEditHandle(
                    Cognex.Telvaren.Core.Strings.Resize,
                    TelvarenGraphicChangeMode.RadiusHeight | TelvarenGraphicChangeMode.Height,
                    TelvarenCardinalDirections.All,
                    this, 0));
            }
            if (CanEdit(TelvarenGraphicChangeMode.Scale) && CanEdit(TelvarenGraphicChangeMode.Height))
            {
                handles.Add(new RegionSideEditHandle(
                    Cognex.Telvaren.Core.Strings.Resize,
                    TelvarenGraphicChangeMode.Height,
                    TelvarenCardinalDirections.Up | TelvarenCardinalDirections.Down,
                    this, 0));
            }
            if (CanEdit(TelvarenGraphicChangeMode.Scale) && CanEdit(TelvarenGraphicChangeMode.Width | TelvarenGraphicChangeMode.Height))
            {
                handles.Add(new RegionCornerEditHandle(
                    Cognex.Telvaren.Core.Strings.Resize,
                    TelvarenGraphicChangeMode.Width | TelvarenGraphicChangeMode.Height,
                    TelvarenCardinalDirections.All,
                    this, 1));
            }
            if (CanEdit(TelvarenGraphicChangeMode.Curve))
            {
                handles.Add(new RegionBendEditHandle(this));
            }
            if (CanEdit(TelvarenGraphicChangeMode.Scale) && CanEdit(TelvarenGraphicChangeMode.Width))
            {
                handles.Add(new RegionSideEditHandle(
                    Cognex.Telvaren.Core.Strings.Resize,
                    TelvarenGraphicChangeMode.Width,
                    direction,
                    this, 1));
            }
            if (CanEdit(TelvarenGraphicChangeMode.Scale) && CanEdit(TelvarenGraphicChangeMode.Radius | TelvarenGraphicChangeMode.Width))
            {
                handles.Add(new RegionCornerEditHandle(
                    Cognex.Telvaren.Core.Strings.Resize,
                    TelvarenGraphicChangeMode.Radius | TelvarenGraphicChangeMode.Width,
                    TelvarenCardinalDirections.All,
                    this, 2));
            }
            if (CanEdit(TelvarenGraphicChangeMode.Scale) && CanEdit(TelvarenGraphicChangeMode.Radius))
            {
                handles.Add(new RegionSideEditHandle(
                    Cognex.Telvaren.Core.Strings.Resize,
                    TelvarenGraphicChangeMode.Radius,
                    TelvarenCardinalDirections.Up | TelvarenCardinalDirections.Down,
                    this, 2));
            }
            if (CanEdit(TelvarenGraphicChangeMode.Rotation))
            {
                handles.Add(new RegionRotateEditHandle(this));
            }
            if (CanEdit(TelvarenGraphicChangeMode.Scale) && CanEdit(TelvarenGraphicChangeMode.RadiusHeight | TelvarenGraphicChangeMode.Radius))
            {
                handles.Add(new RegionCornerEditHandle(
                    Cognex.Telvaren.Core.Strings.Resize,
                    TelvarenGraphicChangeMode.RadiusHeight | TelvarenGraphicChangeMode.Radius,
                    TelvarenCardinalDirections.All,
                    this, 3));
            }
            if (CanEdit(TelvarenGraphicChangeMode.Scale) && CanEdit(TelvarenGraphicChangeMode.RadiusHeight))
            {
                handles.Add(new RegionSideEditHandle(
                    Cognex.Telvaren.Core.Strings.Resize,
                    TelvarenGraphicChangeMode.RadiusHeight,
                    direction,
                    this, 3));
            }
            return handles.ToArray();
        }

        /// <summary>
        /// A rotation handle placed on the side that runs from corner 2 to corner 3, or on the
        /// inner arc when the region is bent.
        /// </summary>
        internal class RegionRotateEditHandle : TelvarenGraphicBase.RotateEditHandle
        {
            private readonly TelvarenGraphicFlexRegion _region;

            public RegionRotateEditHandle(TelvarenGraphicFlexRegion region)
                : base(region, true)
            {
                _region = region;
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    TelvarenFlexRegionDimensions region = _region.GetDimensions();

                    // For a straight region the handle sits a quarter of the way from corner 3
                    // toward corner 2.
                    if (!region.IsCurved)
                        return region.CornerPoints[2] * .25f + region.CornerPoints[3] * .75f;

                    // For a bent region, the sign of the inner arc radius decides whether the
                    // point is taken at 25% or 75% along the arc.
                    if (region.InnerArc.Radius < 0)
                    {
                        TelvarenArc arc = region.InnerArc;
                        return arc.GetAlong(.25f);
                    }

                    return region.InnerArc.GetAlong(.75f);
                }
            }
        }

        /// <summary>
        /// Changes the curve by dragging around the bend center that was fixed at BeginDrag. Angle
        /// and location are adjusted so that the region's middle direction and its bend center stay
        /// where they were.
        /// </summary>
        internal class RegionBendEditHandle : RegionEditHandle
        {
            /// <summary>
            /// Bend center of the drag snapshot, captured in BeginDrag and reset in EndDrag.
            /// </summary>
            private TelvarenVector2F _curveCenter;

            public RegionBendEditHandle(TelvarenGraphicFlexRegion region)
                : base(Cognex.Telvaren.Core.Strings.Bend, TelvarenGraphicChangeMode.Curve, TelvarenCardinalDirections.Clockwise | TelvarenCardinalDirections.CounterClockwise, region)
            {
            }

            public override void DragTo(TelvarenVector2F location)
            {
                TelvarenFlexRegion region = _graphic.Shape;

                // the curve center always stays that of the drag start
                double dragStartRotation = TelvarenMath.PointToPointAngle(_curveCenter, DragStart);

                // The swept angle of the pointer around the bend center, measured from where the
                // drag started.
                var dragAngle = TelvarenMath.PointToPointAngle(_curveCenter, ClippedLocation(location)) - dragStartRotation;
                // Shifting by 180 before normalizing and back afterwards re-centers the wrapped
                // range, so a small drag across the wrap point gives a small signed change and not
                // almost a full turn.
                var angleChange = TelvarenMath.NormalizeAngle(dragAngle + 180) - 180;

                // The curve moves four times as fast as the pointer's angle. Example: a 5 degree
                // drag adds 20 degrees of curve, and the angle below drops by 10.
                double preliminaryCurve = _originalGraphic.Shape.Curve + 4 * angleChange;
                float maximumCurve = _originalDimensions.MaximumCurve;

                // When the curve would pass plus or minus MaximumCurve, angleChange is cut back to
                // exactly what reaches the limit, so curve and angle below stay consistent.
                if (preliminaryCurve > maximumCurve)
                {
                    angleChange = (maximumCurve - _originalGraphic.Shape.Curve) / 4;
                }
                else if (preliminaryCurve < -maximumCurve)
                {
                    angleChange = (-maximumCurve - _originalGraphic.Shape.Curve) / 4;
                }

                // Subtracting 2a from the angle while adding 4a to the curve leaves Angle +
                // Curve/2 unchanged, so the middle of the region keeps pointing the same way.
                region.Angle = (float)TelvarenMath.NormalizeAngle(_originalGraphic.Shape.Angle - 2 * angleChange);
                region.Curve = (float) (_originalGraphic.Shape.Curve + 4 * angleChange);

                // snap to straight when the new curve is really small
                if (Math.Abs(region.Curve) < 1)
                {
                    // Adding half of the discarded curve to the angle keeps Angle + Curve/2
                    // unchanged when the curve snaps to zero.
                    region.Angle = (float)TelvarenMath.NormalizeAngle(region.Angle + region.Curve/2);
                    region.Curve = 0;
                }
                else
                {
                    // Curves of one degree or more are kept in whole degrees.
                    region.Curve = (float)Math.Round(region.Curve);
                }


                // Bending moves the bend center, so the region is shifted by the gap between the
                // new bend center and the drag-start center to put it back.
                TelvarenVector2F postAdjustmentCurveCenter = new TelvarenFlexRegionDimensions(region).BendCenter;
                region.Location = new TelvarenVector2F(region.Location.X + (float)(_curveCenter.X  - postAdjustmentCurveCenter.X),
                                                    region.Location.Y + (float)(_curveCenter.Y  - postAdjustmentCurveCenter.Y));
                _graphic.Shape = region;

                OnHandleMoved();
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    TelvarenFlexRegionDimensions region = _graphic.GetDimensions();
                    // The bend handle sits a quarter of the way from corner 1 toward corner 2.
                    return region.CornerPoints[1] * .75f + region.CornerPoints[2] * .25f;
                }
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                // Must run after base.BeginDrag, which is what sets _originalDimensions.
                _curveCenter = _originalDimensions.BendCenter;
            }

            public override void EndDrag()
            {
                base.EndDrag();
                _curveCenter = TelvarenVector2F.Empty;
            }

            /// <summary>
            /// Runs a full BeginDrag and EndDrag cycle so that _curveCenter and the snapshot exist.
            /// A counter-clockwise nudge adds distance to the curve and a clockwise nudge subtracts
            /// it, with the result rounded to 0.1 and clamped to plus or minus MaximumCurve.
            /// Example: a curve of 10 nudged by 1 counter-clockwise becomes 11, and the angle drops
            /// by 0.5. Exceptions are swallowed.
            /// </summary>
            public override void Nudge(float distance, TelvarenCardinalDirections direction)
            {
                try
                {
                    BeginDrag(Location);
                    TelvarenFlexRegion region = _graphic.Shape;
                    double delta = AppliedNudgeDirection(direction) == TelvarenCardinalDirections.CounterClockwise ? distance : -distance;
                    double curveValue = Math.Round(region.Curve + delta, 1);

                    float maximumCurve = _originalDimensions.MaximumCurve;

                    curveValue = (float)Math.Max(-maximumCurve, Math.Min(maximumCurve, curveValue));
                    // Recomputes delta from the clamped value, so the angle is corrected only by
                    // the curve change that actually happened.
                    delta = curveValue - region.Curve;
                    region.Curve = (float)Math.Max(-maximumCurve, Math.Min(maximumCurve, curveValue));
                    region.Angle = (float)TelvarenMath.NormalizeAngle(region.Angle - delta / 2);
                    TelvarenVector2F postAdjustmentCurveCenter = new TelvarenFlexRegionDimensions(region).BendCenter;
                    region.Location = new TelvarenVector2F(region.Location.X + (float)(_curveCenter.X - postAdjustmentCurveCenter.X),
                                                        region.Location.Y + (float)(_curveCenter.Y - postAdjustmentCurveCenter.Y));
                    _graphic.Shape = region;
                    OnHandleMoved();
                    EndDrag();

                }
                catch
                {
                }
            }

            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null)
                    return null;

                // The curve is offered as one editable number with minus and plus MaximumCurve as
                // its bounds.
                float maximumCurvature = _graphic.GetDimensions().MaximumCurve;
                float curvature = _graphic.Shape.Curve;

                return new ITelvarenEditableNumber[] { new TelvarenEditableNumber(null, curvature, curvature, Cognex.Telvaren.Core.Strings.Angle + "{0:F1}°", -maximumCurvature, maximumCurvature, 0.1, 1) };
            }

            public override void SetParameter(int index, double value)
            {
                try
                {
                    // Goes through Nudge so that the typed value gets the same clamping, angle
                    // correction and bend-center pinning as a nudge; a zero difference does
                    // nothing.
                    double delta = Math.Round(value, 1) - _graphic.Shape.Curve;

                    if (delta != 0)
                        Nudge((float)delta, AppliedNudgeDirection(TelvarenCardinalDirections.CounterClockwise));
                }
                catch
                {
                }
            }

            /// <summary>
            /// Bend nudges follow the displayed rotation, which includes the region's orientation,
            /// while the other region handles use the unrotated base value.
            /// </summary>
            protected override int NudgeRotate
            {
                get { return DisplayRotate; }
            }
        }


        /// <summary>
        /// Base for the corner and side handles. Four flags fixed at construction choose which
        /// dimensions a handle changes and which edges it moves; a left or top handle also shifts
        /// the location so that the opposite edge stays put.
        /// </summary>
        internal abstract class RegionResizingEditHandle : RegionEditHandle
        {
            private readonly bool _allowsWidthChange;
            private readonly bool _allowsHeightChange;
            private readonly bool _isLeftSideHandle;
            private readonly bool _isTopSideHandle;
            /// <summary>
            /// Center of the snapshot's outer arc, set only when the drag starts on a bent region.
            /// </summary>
            private TelvarenVector2F _curveCenter;

            internal RegionResizingEditHandle(string displayName, TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections, TelvarenGraphicFlexRegion region,
                                                bool allowsWidthChange, bool isLeftSideHandle, bool allowsHeightChange, bool isTopSideHandle)
                : base(displayName, changeMode, nudgeDirections, region)
            {
                _allowsWidthChange = allowsWidthChange;
                _allowsHeightChange = allowsHeightChange;
                _isLeftSideHandle = isLeftSideHandle;
                _isTopSideHandle = isTopSideHandle;
            }

            public override void DragTo(TelvarenVector2F location)
            {
                // The choice between the bent and straight paths is based on the snapshot, so it
                // stays the same for the whole drag even if the curve changes.
                if (_originalDimensions.IsCurved)
                {
                    ResizeBentRegion(ClippedLocation(location));
                }
                else
                {
                    ResizeRectRegion(ClippedLocation(location));
                }
                OnHandleMoved();
            }

            #region Region Resizing

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                if (_originalDimensions.IsCurved)
                {
                    _curveCenter = _originalDimensions.OuterArc.Center;
                }
            }

            public override void EndDrag()
            {
                base.EndDrag();
                _curveCenter = TelvarenVector2F.Empty;
            }


            protected bool IsTopSideHandle
            {
                get { return _isTopSideHandle; }
            }

            protected bool IsLeftSideHandle
            {
                get { return _isLeftSideHandle; }
            }

            protected bool AllowsHeightChange
            {
                get { return _allowsHeightChange; }
            }

            protected bool AllowsWidthChange
            {
                get { return _allowsWidthChange; }
            }


            /// <summary>
            /// A corner handle runs both steps in turn. The radius step reads the Shape already
            /// written by the curve step.
            /// </summary>
            private void ResizeBentRegion(TelvarenVector2F location)
            {
                if (_allowsWidthChange)
                {
                    ResizeBentRegionCurve(location);
                }
                if (_allowsHeightChange)
                {
                    ResizeBentRegionRadius(location);
                }
            }

            /// <summary>
            /// Dragging a bent region's end changes its curve, and the width follows as the arc
            /// length at the middle radius.
            /// </summary>
            private void ResizeBentRegionCurve(TelvarenVector2F location)
            {
                TelvarenFlexRegion region = _graphic.Shape;
                TelvarenFlexRegionDimensions regionModel = new TelvarenFlexRegionDimensions(region);

                double radius = regionModel.OuterArc.Radius;
                // When the sweep is almost zero the outer arc radius is not used. The larger of
                // the distances from the bend center to corners 0 and 3 is used in its place.
                if (Math.Abs(regionModel.OuterArc.SweepAngle) < 0.01)
                {
                    double outerRadius = TelvarenMath.PointToPointDist(regionModel.CornerPoints[0], _curveCenter);
                    double innerRadius = TelvarenMath.PointToPointDist(regionModel.CornerPoints[3], _curveCenter);
                    radius = Math.Max(outerRadius, innerRadius);
                }

                int sign = _originalGraphic.Shape.Curve > 0 ? 1 : -1;
                TelvarenVector2F start = DragStart + MouseToHandleOffset;
                TelvarenVector2F end = location + MouseToHandleOffset;

                // The angle the handle has turned around the bend center since the drag began; a
                // left handle applies it with the opposite sign.
                double change = TelvarenMath.PointToPointAngle(_curveCenter, end) - TelvarenMath.PointToPointAngle(_curveCenter, start);

                double newCurve = _originalGraphic.Shape.Curve + (_isLeftSideHandle ? -change : change);
                // The curve is normalized after being made positive with the original curve's
                // sign, so the checks below treat both bend directions alike.
                newCurve = (float)TelvarenMath.NormalizeAngle(sign * newCurve);

                // When wrapping makes the curve jump across the circle, it is held at 360 if it
                // was above 270 and at 0 if it was below 90.
                if (Math.Abs(region.Curve) > 270 && newCurve < 180)
                {
                    newCurve = 360;
                }
                else if (Math.Abs(region.Curve) < 90 && newCurve > 180)
                {
                    newCurve = 0;
                }
                newCurve *= sign;
                double height = region.Size.Y;

                // Width is the arc length at the middle radius. Example: an outer radius of 100, a
                // height of 20 and a curve of 90 degrees give 90 × π/2, which is about 141.37.
                double newWidth = (float)Math.Abs((radius - height / 2) * newCurve * (Math.PI / 180));

                double limitedNewWidth = LimitWidth((float)newWidth);
                if (limitedNewWidth != newWidth)
                {
                    newWidth = limitedNewWidth;
                    // Recomputes the curve from the clamped width so that width and curve stay
                    // consistent. The result keeps the original sign of the curve.
                    newCurve = sign * newWidth / Math.Abs(radius - height / 2) * (180 / Math.PI);
                }

                region.Size.X = (float)newWidth;

                region.Curve = (float)newCurve;

                // For a left handle the angle takes up the change in curve, and the original
                // location is rotated around the original outer center by the same amount, so the
                // right end of the region stays in place.
                if (_isLeftSideHandle)
                {
                    double dCurve = _originalGraphic.Shape.Curve - (float)newCurve;
                    region.Angle = (float)TelvarenMath.NormalizeAngle(_originalGraphic.Shape.Angle + (dCurve) + Math.Sign(newCurve) * -.001);
                    region.Location = TelvarenMath.RotatePoint(_originalDimensions.OuterArc.Center, _originalGraphic.Shape.Location, dCurve);
                }
                else
                {
                    // The right end only offsets the angle by 0.001 in the direction of the
                    // curve's sign.
                    region.Angle = (float)TelvarenMath.NormalizeAngle(_originalGraphic.Shape.Angle + Math.Sign(newCurve)* 0.001);
                }
                _graphic.Shape = region;
            }

            /// <summary>
            /// Changes a bent region's thickness through the radial distance of the pointer from
            /// the bend center. The drag counts only while the pointer's angle, plus 90, lies
            /// inside the region's sector with 1 degree of tolerance; outside it the shape is left
            /// unchanged.
            /// </summary>
            private void ResizeBentRegionRadius(TelvarenVector2F location)
            {
                TelvarenFlexRegion region = _graphic.Shape;
                TelvarenVector2F start = DragStart + MouseToHandleOffset;
                TelvarenVector2F end = location + MouseToHandleOffset;
                double locationAngle = TelvarenMath.PointToPointAngle(_originalDimensions.OuterArc.Center, end) + 90;
                if (InSector(locationAngle, region.Angle, region.Curve, 1))
                {
                    double arcSweep = region.Curve * Math.PI / 180;
                    int sign = arcSweep > 0 ? 1 : -1;

                    double change =
                        TelvarenMath.PointToPointDist(_curveCenter, end) -
                        TelvarenMath.PointToPointDist(_curveCenter, start);

                    bool widthInvariant = _originalGraphic.WidthInvariantHeightChange;
                    // The radial change is flipped by the curve direction and by a top handle. In
                    // width-invariant mode it is doubled.
                    double newHeight = _originalGraphic.Shape.Size.Y + sign* (widthInvariant ? 2 : 1)*
                                       (_isTopSideHandle ? -change : change);
                    region.Size.Y = LimitHeight((float)newHeight);
                    if (widthInvariant)
                    {
                        // In width-invariant mode the height is capped at the absolute sum of the
                        // outer and inner arc radii. The location is then set along the direction
                        // of Angle at the outer radius plus half the height change.
                        region.Size.Y = Math.Min(region.Size.Y,
                                                 Math.Abs(_originalDimensions.OuterArc.Radius +
                                                     _originalDimensions.InnerArc.Radius));

                        double arcRadius = _originalDimensions.OuterArc.Radius + (region.Size.Y - _originalGraphic.Shape.Size.Y)/2;
                        double theta = region.Angle * Math.PI / 180;
                        TelvarenVector2F location2=new TelvarenVector2F(
                            (float)(_originalDimensions.OuterArc.Center.X - arcRadius * Math.Sin(theta)),
                            (float)(_originalDimensions.OuterArc.Center.Y - arcRadius * Math.Cos(theta)));

                        region.Location = location2;
                    }
                    else if(_isTopSideHandle)
                    {
                        // A top handle keeps the inner arc radius and sets the width to the arc
                        // length at inner radius + height/2. The location is placed at inner
                        // radius + height from the bend center.
                        region.Size.X =
                            (float)
                            Math.Abs((_originalDimensions.InnerArc.Radius +
                                        region.Size.Y/2)*arcSweep);

                        double arcRadius = _originalDimensions.InnerArc.Radius + region.Size.Y;
                        double theta = region.Angle * Math.PI / 180;
                        TelvarenVector2F location2=new TelvarenVector2F(
                            (float)(_originalDimensions.OuterArc.Center.X - arcRadius * Math.Sin(theta)),
                            (float)(_originalDimensions.OuterArc.Center.Y - arcRadius * Math.Cos(theta)));
                        region.Location = location2;
                    }
                    else
                    {
                        // A bottom handle keeps the outer arc radius, and the width becomes the
                        // arc length at outer radius − height/2.
                        region.Size.X =
                            (float)
                            Math.Abs((_originalDimensions.OuterArc.Radius -
                                        region.Size.Y/2)*arcSweep);
                    }

                    _graphic.Shape = region;
                }
            }


            /// <summary>
            /// Resizes a straight region by projecting the pointer's movement since drag start onto
            /// the region's rotated width and height axes. Example: at an angle of 90, a drag of 10
            /// units straight up (dy = −10) gives dWidth = 10 and dHeight = 0.
            /// </summary>
            private void ResizeRectRegion(TelvarenVector2F location)
            {
                TelvarenFlexRegion region = _graphic.Shape;
                double dWidth = 0;
                double dHeight = 0;

                double theta = _originalGraphic.Shape.Angle * Math.PI / 180;
                double sinTheta = Math.Sin(theta);
                double cosTheta = Math.Cos(theta);

                // Round to 2 decimal places so width and height of new dragged region matches original region.
                double dlong = Math.Round(location.X - DragStart.X, 2);
                double dshort = Math.Round(location.Y - DragStart.Y, 2);

                if (_allowsWidthChange)
                {
                    dWidth = (dlong *cosTheta - dshort * sinTheta);
                    if (_isLeftSideHandle)
                        dWidth = -dWidth;
                }
                if (_allowsHeightChange)
                {
                    dHeight = (dshort*cosTheta + dlong * sinTheta);
                    if (_isTopSideHandle)
                        dHeight = -dHeight;
                }

                // Both changes are recomputed from the clamped totals, so the location shift below
                // never exceeds what the size limits allowed.
                dHeight =
                    (LimitHeight(_originalGraphic.Shape.Size.Y + (float)dHeight)
                     - _originalGraphic.Shape.Size.Y);
                dWidth =
                    (LimitWidth(_originalGraphic.Shape.Size.X + (float)dWidth)
                     - _originalGraphic.Shape.Size.X);

                if (theta != 0)
                {
                    // Subtract .001 to compensate for floating point error,
                    // but only if theta (angle) is not 0.  This causes distortion when the angle is 0.
                    region.Size.X = (_originalGraphic.Shape.Size.X + (float)dWidth) - .001F;
                    region.Size.Y = (_originalGraphic.Shape.Size.Y + (float)dHeight) - .001F;
                }
                else
                {
                    region.Size.X = (_originalGraphic.Shape.Size.X + (float)dWidth);
                    region.Size.Y = (_originalGraphic.Shape.Size.Y + (float)dHeight);
                }

                TelvarenVector2F newLocation = _originalGraphic.Shape.Location;
                // A left or top handle moves the location back along the matching axis by the size
                // change, so the right or bottom edge stays fixed.
                if (_isLeftSideHandle)
                {
                    newLocation.Y += (float)(dWidth * sinTheta);
                    newLocation.X -= (float)(dWidth * cosTheta);
                }

                if (_isTopSideHandle)
                {
                    newLocation.Y -= (float)(dHeight* cosTheta);
                    newLocation.X -= (float)(dHeight* sinTheta);
                }
                //round
                region.Size.X = (float) Math.Round(region.Size.X, 2);
                region.Size.Y = (float) Math.Round(region.Size.Y, 2);
                region.Location.X = (float) Math.Round(newLocation.X, 2);
                region.Location.Y = (float) Math.Round(newLocation.Y, 2);

                _graphic.Shape = region;
            }

            /// <summary>
            /// Sets the height from a typed value. On a bent region the width changes by curve in
            /// radians × dH/2, keeping the arc length consistent with the new middle radius.
            /// Example: a curve of 90 and dH of 10 change the width by about 7.85, subtracted for a
            /// top handle and added otherwise. Exceptions are swallowed.
            /// </summary>
            protected void ChangeHeight(double newHeight)
            {
                try
                {
                    TelvarenFlexRegion region = _graphic.Shape;
                    double height = region.Size.Y;
                    double width = region.Size.X;
                    double curve = region.Curve;
                    double alpha = region.Angle;
                    double dH = newHeight - height;
         
                    if (curve != 0)
                    {
                        double dWidth = curve * (Math.PI / 180) * dH / 2;
                        region.Size.X = (float)Math.Round(IsTopSideHandle ? width - dWidth : width + dWidth, 1);
                    }

                    // A top handle also moves the location by dH along the direction of Angle,
                    // rounded to 0.1.
                    if (IsTopSideHandle)
                    {
                        region.Location.X -= (float)Math.Round(dH * Math.Sin(alpha * (Math.PI / 180)), 1);
                        region.Location.Y -= (float)Math.Round(dH * Math.Cos(alpha * (Math.PI / 180)), 1);
                    }
                    region.Size.Y = (float) newHeight;

                    _graphic.Shape = region;
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Sets the width from a typed value. On a bent region the curve scales in proportion
            /// to the width, which keeps the radius. Example: a curve of 60 at width 100 becomes 90
            /// at width 150. Exceptions are swallowed.
            /// </summary>
            protected void ChangeWidth(double newWidth)
            {
                try
                {
                    TelvarenFlexRegion region = _graphic.Shape;
                    double height = region.Size.Y;
                    double oldWidth = region.Size.X;
                    double curve = region.Curve;
                    double alphaStart = region.Angle; //degrees
                    double alphaOld = alphaStart; //degrees

                    if (curve != 0)
                    {
                        double newCurve = Math.Round(curve / oldWidth * newWidth, 1);
                        region.Curve = (float)newCurve;
                        // A left handle rotates the angle back by the added curve and moves the
                        // location around the bend by the same angle. The radius used is the width
                        // divided by the curve in radians, minus half the height.
                        if (IsLeftSideHandle)
                        {
                            alphaOld -= (newCurve - curve);
                            region.Angle = (float) alphaOld;
                            double sin_alphaStart = Math.Sin(alphaStart * (Math.PI / 180));
                            double sin_alphaOld = Math.Sin(alphaOld * (Math.PI / 180));
                            double cos_alphaStart = Math.Cos(alphaStart * (Math.PI / 180));
                            double cos_alphaOld = Math.Cos(alphaOld * (Math.PI / 180));
                            double radius = (oldWidth / (curve * (Math.PI / 180))) - height / 2;
                            region.Location.X += (float)Math.Round(radius * (sin_alphaOld - sin_alphaStart), 1);
                            region.Location.Y += (float)Math.Round(radius * (cos_alphaOld - cos_alphaStart), 1);
                        }
                    }
                    else
                    {
                        // On a straight region a left handle moves the location back along the
                        // width axis by the width change, keeping the right edge in place.
                        if (IsLeftSideHandle)
                        {
                            double sin_alphaStart = Math.Sin(alphaStart * (Math.PI / 180));
                            double cos_alphaStart = Math.Cos(alphaStart * (Math.PI / 180));
                            region.Location.X -= (float)Math.Round((newWidth - oldWidth) * cos_alphaStart, 1);
                            region.Location.Y += (float)Math.Round((newWidth - oldWidth) * sin_alphaStart, 1);
                        }
                    }
                    region.Size.X = (float)newWidth;

                    _graphic.Shape = region;
                }
                catch (Exception)
                {

                }
            }
            #endregion
        }

        internal class RegionCornerEditHandle : RegionResizingEditHandle
        {
            private readonly int _cornerIndex;

            public RegionCornerEditHandle(string displayName, TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections, TelvarenGraphicFlexRegion region,
                                        int cornerIndex)
                : base(displayName, changeMode, nudgeDirections, region, true, cornerIndex == 0 || cornerIndex == 3, true, cornerIndex == 0 || cornerIndex == 1)
            {
                _cornerIndex = cornerIndex;
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    return _graphic.GetDimensions().CornerPoints[_cornerIndex];
                }
            }

            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null)
                    return null;
                float height = _graphic.Shape.Size.Y;
                float width = _graphic.Shape.Size.X;

                // Offers two numbers, height at index 0 and width at index 1, each with a lower
                // bound of 0 and no upper bound; SetParameter uses the same order.
                return new ITelvarenEditableNumber[]{new TelvarenEditableNumber(null, height, height, Cognex.Telvaren.Core.Strings.Height + "\n{0:F1}", 0, Double.PositiveInfinity, 0.1, 1) ,
                                                new TelvarenEditableNumber(null, width, width, Cognex.Telvaren.Core.Strings.Width + "\n{0:F1}", 0, Double.PositiveInfinity, 0.1, 1)}; 
            }

            public override void SetParameter(int index, double value)
            {
                try
                {
                    if (index == 0)
                    {
                        ChangeHeight(Math.Round(value, 1));
                    }
                    else
                    {
                        ChangeWidth(Math.Round(value, 1));
                    }
                }
                catch
                {
                }
            }
        }

        internal class RegionSideEditHandle : RegionResizingEditHandle
        {
            private readonly int _sideIndex;

            public RegionSideEditHandle(string displayName, TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections, TelvarenGraphicFlexRegion region, int side)
                : base(displayName, changeMode, nudgeDirections, region, side == 1 || side == 3, side == 3, side == 0 || side == 2, side == 0)
            {
                _sideIndex = side;
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    TelvarenFlexRegionDimensions region = _graphic.GetDimensions();

                    // Straight sides, and every side of a straight region, take the midpoint of
                    // their two corners. On a bent region the top and bottom sides use arc
                    // midpoints instead, because the midpoint of the chord would lie off the
                    // curved edge.
                    if (_sideIndex == 1 || _sideIndex == 3 || !region.IsCurved)
                    {
                        TelvarenVector2F[] corners = region.CornerPoints;
                        TelvarenVector2F p1 = corners[_sideIndex];
                        TelvarenVector2F p2 = corners[(_sideIndex + 1)%4];
                        return new TelvarenVector2F((p1.X + p2.X)/2f, (p1.Y + p2.Y)/2f);
                    }
                    if (_sideIndex == 2)
                    {
                        TelvarenArc inner = region.InnerArc;
                        return inner.Midpoint;
                    }
                    return region.OuterArc.Midpoint;
                }
            }

            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null)
                    return null;

                // A side handle exposes a single number, the height for top and bottom sides or
                // the width for left and right sides.
                ITelvarenEditableNumber[] eps = new ITelvarenEditableNumber[1];

                if (AllowsHeightChange)
                {
                    float height = _graphic.Shape.Size.Y;
                    eps[0] = new TelvarenEditableNumber(null, height, height, Cognex.Telvaren.Core.Strings.Height + " {0:F1}", 0, Double.PositiveInfinity, 0.1, 1);
                }
                else
                {
                    float width = _graphic.Shape.Size.X;
                    eps[0] = new TelvarenEditableNumber(null, width, width, Cognex.Telvaren.Core.Strings.Width + " {0:F1}", 0, Double.PositiveInfinity, 0.1, 1);
                }
                return eps;
            }

            public override void SetParameter(int index, double value)
            {
                try
                {
                    if (AllowsHeightChange)
                    {
                        ChangeHeight(Math.Round(value, 1));
                    }
                    else if (AllowsWidthChange)
                    {
                        ChangeWidth(Math.Round(value, 1));
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shared base for all region handles. It holds the live graphic together with a clone and
        /// its dimensions, taken at BeginDrag and released at EndDrag, and it provides the size
        /// clamps, the handle rotation and the sector test.
        /// </summary>
        internal abstract class RegionEditHandle : TelvarenEditableGraphicHandle
        {
            protected TelvarenGraphicFlexRegion _graphic;
            protected TelvarenGraphicFlexRegion _originalGraphic;
            protected TelvarenFlexRegionDimensions _originalDimensions;


            protected RegionEditHandle(string displayName, TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections, TelvarenGraphicFlexRegion graphic)
                : base(displayName, changeMode, nudgeDirections, null, null)
            {
                _graphic = graphic;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                // Drag math reads original size, angle, curve and location from this clone, so
                // each step is absolute rather than accumulated.
                _originalGraphic = (TelvarenGraphicFlexRegion)_graphic.Clone();
                _originalDimensions = _originalGraphic.GetDimensions();
            }

            public override void EndDrag()
            {
                base.EndDrag();
                _originalGraphic = null;
                _originalDimensions = null;
            }

            protected float LimitHeight(float height)
            {
                // The maximum is checked first and the minimum second, so if the limits conflict
                // the minimum wins.
                if (!_graphic.MaximumSize.IsEmpty && height > _graphic.MaximumSize.Y)
                {
                    height = _graphic.MaximumSize.Y;
                }
                if (height < _graphic.MinimumSize.Y)
                {
                    height = _graphic.MinimumSize.Y;
                }
                return height;
            }

            protected float LimitWidth(float width)
            {
                if (!_graphic.MaximumSize.IsEmpty && width > _graphic.MaximumSize.X)
                {
                    width = _graphic.MaximumSize.X;
                }
                if (width < _graphic.MinimumSize.X)
                {
                    width = _graphic.MinimumSize.X;
                }
                return width;
            }
    
    

            protected override int DisplayRotate
            {
                get
                {
                    // The negative of the region's middle direction (Angle + Curve/2), added to
                    // the base rotation so that handle rotation follows the region.
                    float handleOwnerAngle = 360f - _graphic.Shape.Angle - _graphic.Shape.Curve / 2f;
                    return (int)Math.Round(TelvarenMath.NormalizeAngle(base.DisplayRotate + handleOwnerAngle));
                }
            }

            /// <summary>
            /// Nudges use the base rotation, without the region's orientation; the bend handle
            /// overrides this.
            /// </summary>
            protected override int NudgeRotate
            {
                get { return base.DisplayRotate; }
            }

            /// <summary>
            /// Tests whether an angle in degrees falls within a sweep from start, widened by the
            /// tolerance at both ends; negative sweeps are measured from start + 180 going
            /// downward. Example: start 350, sweep 40 and angle 10 become 370, which is less than
            /// 391, so the result is true. Any exception returns false.
            /// </summary>
            protected bool InSector(double angle, double start, double sweep, double tolerance)
            {
                try
                {
                    angle = TelvarenMath.NormalizeAngle(angle);
                    tolerance = Math.Abs(tolerance);
                    if (sweep >= 0)
                    {
                        start = TelvarenMath.NormalizeAngle(start);
                        // Adds whole turns until the angle is no longer below the start of the
                        // sector, so only the upper bound needs checking.
                        while (angle < start - tolerance)
                            angle += 360;

                        return angle < start + sweep + tolerance;
                    }

                    start = TelvarenMath.NormalizeAngle(start + 180);
                    // For a negative sweep, whole turns are subtracted until the angle is no
                    // longer above the start, and then the lower bound is checked.
                    while (angle > start + tolerance)
                        angle -= 360;

                    return angle > start + sweep - tolerance;
                }
                catch
                {
                    return false;
                }
            }
        }

        #endregion



	}

}
