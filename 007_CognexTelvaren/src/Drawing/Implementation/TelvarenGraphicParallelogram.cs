using System;
using System.Collections.Generic;
using System.Drawing;

using Cognex.Telvaren.Core;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
	/// <summary>
	/// Default implementation of a parallelogram <see cref="ITelvarenGraphic"/>.
	/// </summary>
	public class TelvarenGraphicParallelogram : TelvarenGraphicBase, ITelvarenRotatableGraphic
	{
		#region Member Variables

		private TelvarenVector2F _location;
		private float _width;
		private float _height;
		private float _rotation;
		private float _interiorAngle;

		// Special variables for manipulating the angle.
		private float _startAngle;
		private TelvarenVector2F _startLocation;

        private TelvarenVector2F _maximumSize;
        private TelvarenVector2F _minimumSize;

		#endregion

		#region TelvarenGraphicParallelogram

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenGraphicParallelogram"/> class.
		/// </summary>
		/// <param name="brush">The region brush.</param>
		/// <param name="pen">The region pen.</param>
		/// <param name="pointA">The first point that defines the parallelogram.</param>
		/// <param name="pointB">The second point that defines the parallelogram.</param>
		/// <param name="pointC">The third point that defines the parallelogram.</param>
		/// <param name="label">The Label.</param>
		public TelvarenGraphicParallelogram(ITelvarenBrush brush, ITelvarenPen pen, TelvarenVector2F pointA, TelvarenVector2F pointB, TelvarenVector2F pointC, string label) :
            base(brush, pen)
		{
            this.LabelText = label;

            this.InitializeFromPoints(pointA, pointB, pointC);
		}
		/// <summary>
		/// Initializes the parallelogram values, given the values for three points of the parallelogram.
		/// </summary>
		/// <param name="pointA">The first point that defines the parallelogram.</param>
		/// <param name="pointB">The second point that defines the parallelogram.</param>
		/// <param name="pointC">The third point that defines the parallelogram.</param>
		internal void InitializeFromPoints(TelvarenVector2F pointA, TelvarenVector2F pointB, TelvarenVector2F pointC)
		{
			float deltaX = pointC.X - pointB.X;
			float deltaY = pointB.Y - pointC.Y;
			// Rotation is the direction from B to C; Y is taken as B.Y minus C.Y so that a corner
			// above B on screen gives a positive angle. For B=(0,0) and C=(10,-10) the rotation is
			// 45 degrees and the width is about 14.14.
			double rotation = Math.Atan2(deltaY, deltaX);
			double width = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

			deltaX = pointA.X - pointB.X;
			deltaY = pointB.Y - pointA.Y;
			double height = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

			// The direction from B to A, measured the same way as the rotation; the interior angle
			// is the difference, so an upright rectangle with C to the right of B and A above B
			// gives 90.
			double angleABC = Math.Atan2(deltaY, deltaX);

			double newInteriorAngle = angleABC - rotation;

			// B becomes the origin, so GetCornerPoints returns A, B, C and the fourth corner in
			// that order, and Clone can rebuild from corners 0 to 2.
			this._location = pointB;
			this._width = (float)(width);
			this._height = (float)(height);
			this._rotation = (float)(rotation * 180.0 / Math.PI);
			this._interiorAngle = (float)(newInteriorAngle * 180.0 / Math.PI);
		}
		#endregion

		#region Base class overrides

		/// <summary>
		/// Gets or sets the <see cref="ITelvarenGraphic"/> origin, relative to its parent.
		/// </summary>
		public override TelvarenVector2F Location
		{
			get { return this._location; }
			set
			{
				this._location = value;
				this.Invalidate();
			}
		}

        public TelvarenVector2F MaximumSize
        {
            get { return _maximumSize; }
            set
            {
                if (_maximumSize != value)
                {
                    _maximumSize = value;
                    Invalidate();
                }
            }
        }

        public TelvarenVector2F MinimumSize
        {
            get { return _minimumSize; }
            set
            {
                if (_minimumSize != value)
                {
                    _minimumSize = value;
                    Invalidate();
                }
            }
        }

		/// <summary>
		/// Gets the height.
		/// </summary>
		/// <value>The height.</value>
		public float Height
		{
			get { return this._height; }
			set
			{
				this._height = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets the width.
		/// </summary>
		/// <value>The width.</value>
		public float Width
		{
			get { return this._width; }
			set
			{
				this._width = value;
				this.Invalidate();
			}
		}

		public float InteriorAngle
		{
			get { return this._interiorAngle; }
			set
			{
				// insure that the angle is valid.
				this._interiorAngle = (float)TelvarenMath.NormalizeAngle(value);
				this.Invalidate();
			}
		}

        public TelvarenGraphicParallelogram.LabelPlacement LabelPosition { get; set; }

		/// <summary>
		/// Gets the Bounding box of rotated visible graphic.
		/// </summary>
		public TelvarenRectangleF BoundingBox
		{
			get
			{
				TelvarenVector2F[] corners = this.GetCornerPoints();
				float minY = Math.Min(corners[0].Y, Math.Min(corners[1].Y, Math.Min(corners[2].Y, corners[3].Y)));
				float minX = Math.Min(corners[0].X, Math.Min(corners[1].X, Math.Min(corners[2].X, corners[3].X)));
				float maxY = Math.Max(corners[0].Y, Math.Max(corners[1].Y, Math.Max(corners[2].Y, corners[3].Y)));
				float maxX = Math.Max(corners[0].X, Math.Max(corners[1].X, Math.Max(corners[2].X, corners[3].X)));
				TelvarenRectangleF boundingBox = new TelvarenRectangleF(minX, minY, maxX - minX, maxY - minY);
				return boundingBox;
			}
		}

		/// <summary>
		/// Draws the <see cref="ITelvarenGraphic"/> using the specified <see cref="ITelvarenSurface"/>.
		/// </summary>
		/// <param name="surface">The <see cref="ITelvarenSurface"/> to draw on.</param>
		public override void Draw(ITelvarenSurface surface)
		{
			surface.DrawPolygon(this.Brush, this.Pen, surface.FrameToClientTransform, this.GetCornerPoints());

            this.DrawGraphicLabel(surface);
		}

		/// <summary>
		/// Creates a new <see cref="TelvarenGraphicParallelogram"/> with the same settings.
		/// </summary>
		/// <returns>A new copy of this <see cref="TelvarenGraphicParallelogram"/>.</returns>
		public override object Clone()
		{
			TelvarenVector2F[] points = this.GetCornerPoints();
			TelvarenGraphicParallelogram clone = new TelvarenGraphicParallelogram(this.Brush,
                                               this.Pen,
                                               points[0],
                                               points[1],
                                               points[2],
                                               this.LabelText);
			clone._maximumSize = this._maximumSize;
			clone._minimumSize = this._minimumSize;
			clone.LabelPosition = this.LabelPosition;
			return clone;
		}

        protected override TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
        {
            TelvarenRectangleF boundingBox = this.GetBoundingBox(surface);

            // The label is centred horizontally and placed above the box by a fifth of its height.
            return new TelvarenVector2F(boundingBox.X + (boundingBox.SizeX / 2.0f),
                                   boundingBox.Y - (boundingBox.SizeY / 5.0f));
        }

		/// <summary>
		/// Returns the corner points of the parallelogram.
		/// </summary>
		/// <returns>The corner with a given index.</returns>
		public TelvarenVector2F[] GetCornerPoints()
		{
			// Pre-calculate the sine and cosine of the angles.
			float heightXOffset = (float)(this._height * Math.Cos((this._interiorAngle + this._rotation) / 180f * Math.PI));
			float heightYOffset = -(float)(this._height * Math.Sin((this._interiorAngle + this._rotation) / 180f * Math.PI));

			// Record the origin and calculate the distance along the X and Y axes to both the top edge and the opposite corner.
			float x2 = this._location.X;
			float y2 = this._location.Y;

			float widthXOffset = (float)(this._width * Math.Cos(this._rotation / 180f * Math.PI));
			float widthYOffset = -(float)(this._width * Math.Sin(this._rotation / 180f * Math.PI));
			
			// Calculate the location of the point opposite the origin.
			float x4 = x2 + heightXOffset + widthXOffset;
			float y4 = y2 + heightYOffset + widthYOffset;

			// Calculate the coordinates of the points relative to the location.
			heightXOffset += this._location.X;
			heightYOffset += this._location.Y;
			widthXOffset += this._location.X;
			widthYOffset += this._location.Y;

			// Corner order is fixed: 0 is the end of the height edge, 1 is the origin, 2 is the
			// end of the width edge and 3 is opposite the origin. The side handles, the corner
			// handle and the rotate handle all index into this order.
			return new TelvarenVector2F[]
			       	{
			       		new TelvarenVector2F(heightXOffset, heightYOffset),
			       		new TelvarenVector2F(x2, y2),
			       		new TelvarenVector2F(widthXOffset, widthYOffset),
			       		new TelvarenVector2F(x4, y4)
			       	};
		}

		/// <summary>
		/// Returns the corner point of the parallelogram.
		/// </summary>
		/// <returns>The corner with a given index.</returns>
		public TelvarenVector2F GetCornerPoints(int index)
		{
			// An index outside 0 to 3 yields Empty instead of throwing.
			if (index > 3 || index < 0)
				return TelvarenVector2F.Empty;
			return this.GetCornerPoints()[index];
		}

		/// <summary>
		/// Returns a <see cref="TelvarenRectangleF"/> representing the bounding rectangle of the graphic.
		/// </summary>
		/// <param name="surface">The surface the graphic is to be drawn on.</param>
		/// <returns>The bounding rectangle of the graphic's draw area.</returns>
		[Obsolete("Use Parallelogram.BoundingBox property")]
		public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
		{
			TelvarenRectangleF bounds = this.BoundingBox;

			if (surface != null)
				return bounds.MapLinear(surface.FrameToClientTransform);


			return bounds;
		}

		/// <summary>
		/// Lets the rectangular region know it is starting a rotation operation.
		/// </summary>
		public void StartRotation()
		{
			this._startAngle = this._rotation;
			this._startLocation = this._location;
		}

		/// <summary>
		/// Rotates the parallelogram by a specified angle, where the angle given is relative to the angle returned from
		/// the <see cref="StartRotation"/> method.  This allows the <see cref="TelvarenRotateGraphicEditHandle"/> to be created
		/// through some simple math calculations.  Note that this method does not limit the angle rounding.
		/// </summary>
		/// <param name="angle">The additional degrees to rotate the parallelogram.</param>
		/// <param name="centerOfRotation">The center of rotation.</param>
		/// <param name="decimalPlaces"></param>
		public void RotateBy(float angle, TelvarenVector2F centerOfRotation, int decimalPlaces)
		{
			// Rounding is applied to the absolute angle, so the result lands on whole steps of the
			// requested precision and not on whole steps of the delta.
			float newAngle = (float)Math.Round(this._startAngle + angle, decimalPlaces);

			// The delta is normalized before it is added to the start angle, so the stored
			// rotation stays near the start angle even when the drag crosses the wrap point.
			float usedAngle = (float)TelvarenMath.NormalizeAngle(newAngle - this._startAngle);

			// The origin is rotated from the location captured in StartRotation, so repeated drag
			// calls do not accumulate error. StartRotation must be called first.
			this._location = TelvarenMath.RotatePoint(centerOfRotation, this._startLocation, usedAngle);
			this._rotation = this._startAngle + usedAngle;

			this.Invalidate();
		}

		/// <summary>
		/// Lets the rectangular region know it is ending a rotation operation.
		/// </summary>
		public void FinishRotation()
		{
		}

		/// <summary>
		/// Gets the angle of rotation.
		/// </summary>
		public float Angle
		{
			get { return this._rotation; }
		}

		#endregion

		#region Editable Graphic Overrides

		/// <summary>
		/// Create the editable handle <see cref="ITelvarenEditableGraphicHandle"/> used to adjust this <see cref="ITelvarenEditableGraphic"/>.
		/// </summary>
		/// <returns>An array of <see cref="TelvarenEditableGraphicHandle"/> objects.</returns>
		protected override ITelvarenEditableGraphicHandle[] CreateHandles()
		{
			List<ITelvarenEditableGraphicHandle> result = new List<ITelvarenEditableGraphicHandle>();

			if (this.CanEdit(TelvarenGraphicChangeMode.Move))
				result.Add(new TelvarenGraphicBase.MoveEditHandle(this));

			if (this.CanEdit(TelvarenGraphicChangeMode.Resize) && this.CanEdit(TelvarenGraphicChangeMode.YSize))
				result.Add(new ParallelogramSideEditHandle(Strings.Resize,
				                                           TelvarenGraphicChangeMode.YSize,
				                                           TelvarenCardinalDirections.North | TelvarenCardinalDirections.South,
				                                           this, 3));

			if (this.CanEdit(TelvarenGraphicChangeMode.Resize) && this.CanEdit(TelvarenGraphicChangeMode.XSize))
				result.Add(new ParallelogramSideEditHandle(Strings.Resize,
				                                           TelvarenGraphicChangeMode.XSize,
				                                           TelvarenCardinalDirections.North | TelvarenCardinalDirections.South,
				                                           this, 1));

			if (this.CanEdit(TelvarenGraphicChangeMode.Resize) && this.CanEdit(TelvarenGraphicChangeMode.SkewRight))
				result.Add(new ParallelogramSideEditHandle(Strings.Resize,
				                                           TelvarenGraphicChangeMode.SkewRight,
				                                           TelvarenCardinalDirections.East | TelvarenCardinalDirections.West,
				                                           this, 0));

			if (this.CanEdit(TelvarenGraphicChangeMode.Resize) && this.CanEdit(TelvarenGraphicChangeMode.SkewLeft))
				result.Add(new ParallelogramSideEditHandle(Strings.Resize,
				                                           TelvarenGraphicChangeMode.SkewLeft,
				                                           TelvarenCardinalDirections.East | TelvarenCardinalDirections.West,
				                                           this, 2));

			if (this.CanEdit(TelvarenGraphicChangeMode.Rotate))
				result.Add(new ParallelogramCornerEditHandle(this, false));

			if (this.CanEdit(TelvarenGraphicChangeMode.Rotate))
				result.Add(new ParallelogramRotateEditHandle(this));

			return result.ToArray();
		}

        internal abstract class ParallelogramEditHandle : TelvarenEditableGraphicHandle
        {
            protected TelvarenGraphicParallelogram _graphic;

            protected TelvarenGraphicParallelogram _originalGraphic;

            protected ParallelogramEditHandle(string displayName, TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections, TelvarenGraphicParallelogram graphic) :
                base(displayName, changeMode, nudgeDirections, null, null)
            {
                _graphic = graphic;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);

                // A snapshot taken at drag start: every DragTo measures from this copy, so deltas
                // are absolute and never compound.
                _originalGraphic = (TelvarenGraphicParallelogram)_graphic.Clone();
            }

            protected float LimitHeight(float height)
            {
                // An empty MaximumSize means no upper limit, while the minimum is always applied.
                // When the two conflict, the minimum wins because it is checked last.
                if (_graphic.MaximumSize.IsEmpty == false)
                {
                    if (height > _graphic.MaximumSize.Y)
                    {
                        height = _graphic.MaximumSize.Y;
                    }
                }

                if (height < _graphic.MinimumSize.Y)
                {
                    height = _graphic.MinimumSize.Y;
                }

                return height;
            }

            protected float LimitWidth(float width)
            {
                if (_graphic.MaximumSize.IsEmpty == false)
                {
                    if (width > _graphic.MaximumSize.X)
                    {
                        width = _graphic.MaximumSize.X;
                    }
                }

                if (width < _graphic.MinimumSize.X)
                {
                    width = _graphic.MinimumSize.X;
                }

                return width;
            }
        }

        internal abstract class ParallelogramResizingEditHandle : ParallelogramEditHandle
		{
			private readonly bool _allowsWidthChange;
			private readonly bool _allowsHeightChange;
			private readonly bool _isLeftSideHandle;
			private readonly bool _isBottomSideHandle;

			internal ParallelogramResizingEditHandle(string displayName, TelvarenGraphicChangeMode changeMode,
													TelvarenCardinalDirections nudgeDirections, TelvarenGraphicParallelogram parallelogram,
													bool allowsWidthChange, bool isLeftSideHandle,
													bool allowsHeightChange, bool isBottomSideHandle) :
				base(displayName, changeMode, nudgeDirections, parallelogram)
			{
				_allowsWidthChange = allowsWidthChange;
				_allowsHeightChange = allowsHeightChange;
				_isLeftSideHandle = isLeftSideHandle;
				_isBottomSideHandle = isBottomSideHandle;
			}

			public override void DragTo(TelvarenVector2F location)
			{
				this.ResizeRectRegion(ClippedLocation(location));
				base.OnHandleMoved();
			}

			protected bool IsBottomSideHandle
			{
				get { return _isBottomSideHandle; }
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

			private void ResizeRectRegion(TelvarenVector2F location)
			{
				double widthDelta = 0;
				double heightDelta = 0;

				// Uses the rotation from the snapshot and not the live graphic, which the drag
				// keeps changing.
				double rotation = _originalGraphic.Angle * Math.PI / 180.0;
				
				double sinRotation = Math.Sin(rotation);
				double cosRotation = Math.Cos(rotation);

				double distanceToCursorXAxis = Math.Round(location.X - DragStart.X, 2);
				double distanceToCursorYAxis = Math.Round(location.Y - DragStart.Y, 2);

				if (_allowsWidthChange)
				{
					// Projects the cursor movement onto the rotated width axis; with Y negated for
					// screen space. A left-side handle grows when dragged the opposite way.
					widthDelta = ((distanceToCursorXAxis * cosRotation) - (distanceToCursorYAxis * sinRotation));
					if (_isLeftSideHandle)
						widthDelta = -widthDelta;
				}

				if (_allowsHeightChange)
				{
					// Height change is the cursor distance times the cosine of the angle between
					// the drag direction and the corner 0 to corner 1 edge, which gives the
					// component along that edge.
					double angleXToCursor = (TelvarenMath.PointToPointAngle(DragStart, location) -
					                         TelvarenMath.PointToPointAngle(_originalGraphic.GetCornerPoints(0), _originalGraphic.GetCornerPoints(1)))
												* Math.PI / 180.0;

					heightDelta = Math.Sqrt (distanceToCursorXAxis * distanceToCursorXAxis + 
											 distanceToCursorYAxis * distanceToCursorYAxis) * Math.Cos(angleXToCursor);

					if (_isBottomSideHandle == false)
						heightDelta = -heightDelta;			
				}


				// Limits are applied to the resulting size and turned back into deltas, so the
				// location shift below uses the clamped amount.
				heightDelta = LimitHeight(_originalGraphic.Height + (float)heightDelta) - _originalGraphic.Height;
				widthDelta = LimitWidth(_originalGraphic.Width + (float)widthDelta) - _originalGraphic.Width;

				

				// On a rotated shape, a further 0.001 is taken off both sizes before they are
				// rounded to two places.
				if (rotation != 0)
				{
					_graphic._width = _originalGraphic._width + (float)widthDelta - .001f;
					_graphic._height = _originalGraphic._height + (float)heightDelta - .001f;
				}
				else
				{
					_graphic._width = _originalGraphic._width + (float)widthDelta;
					_graphic._height = _originalGraphic._height + (float)heightDelta;
				}

				TelvarenVector2F newLocation = _originalGraphic.Location;

				// For left and bottom handles the origin moves by the size change along that edge,
				// which keeps the opposite side fixed.
				if (_isLeftSideHandle)
				{
					newLocation.Y += (float)(widthDelta * sinRotation);
					newLocation.X -= (float)(widthDelta * cosRotation);
				}

				if (_isBottomSideHandle)
				{
					double heightRotation = (_originalGraphic.Angle + _originalGraphic.InteriorAngle) * Math.PI / 180.0;
					double heightSinRotation = Math.Sin(heightRotation);
					double heightCosRotation = Math.Cos(heightRotation);

					newLocation.Y += (float)(heightDelta * heightSinRotation);
					newLocation.X -= (float)(heightDelta * heightCosRotation);
				}

				_graphic._width = (float)Math.Round(_graphic._width, 2);
				_graphic._height = (float)Math.Round(_graphic._height, 2);
				// Location is set last through the property, so a single Invalidate covers the
				// size fields that were written directly.
				_graphic.Location = new TelvarenVector2F((float)Math.Round(newLocation.X, 2), (float)Math.Round(newLocation.Y, 2));
			}

			protected void ChangeHeight(double newHeight)
			{
				try
				{
					_graphic.Height = (float)(newHeight);
				}
				catch (Exception)
				{
					// ignore error
				}
			}

			protected void ChangeWidth(double newWidth)
			{
				try
				{
					_graphic.Width = (float)(newWidth);
				}
				catch (Exception)
				{
					// ignore error
				}
			}
		}

		internal class ParallelogramSideEditHandle : ParallelogramResizingEditHandle
		{
			readonly int _sideIndex;

			public ParallelogramSideEditHandle(string displayName, TelvarenGraphicChangeMode changeMode,
				TelvarenCardinalDirections nudgeDirections, TelvarenGraphicParallelogram parallelogram, int side) :
				base(displayName, changeMode, nudgeDirections, parallelogram, side == 0 || side == 2, side == 0, side == 3 || side == 1,side == 1)
			{
				this._sideIndex = side;
			}

			public override TelvarenVector2F Location
			{
				get
				{
					TelvarenVector2F[] corners = this._graphic.GetCornerPoints();

					TelvarenVector2F start = corners[this._sideIndex];
					TelvarenVector2F end = corners[(this._sideIndex + 1) % 4];

					// The handle sits at the midpoint of its side.
					return new TelvarenVector2F((start.X + end.X)/2, (start.Y + end.Y)/2);
				}
			}

			/// <summary>
			/// Gets the parameters associated with the <see cref="ITelvarenEditHandle"/>.
			/// </summary>
			/// <returns>The parameters associated with the <see cref="ITelvarenEditHandle"/>.</returns>
			public override ITelvarenEditableNumber[] GetParameters()
			{
				if (this._graphic == null)
					return null;
			    ITelvarenEditableNumber[] result = new ITelvarenEditableNumber[1];

                if (this.AllowsHeightChange)
                {
                    float height = this._graphic._height;
                    result[0] = (new TelvarenEditableNumber(null, height, height, Strings.Height + " {0:F1}",
                                                        minimum: 0, maximum: double.PositiveInfinity, 
                                                        stepSize: .1, decimalPlaces: 1));
                }
                else
                {
                    float width = this._graphic._width;
                    result[0] = (new TelvarenEditableNumber(null, width, width, Strings.Width + " {0:F1}",
                                                        minimum: 0, maximum: double.PositiveInfinity, 
                                                        stepSize: .1, decimalPlaces: 1));
                }

			    return result;
			}

			/// <summary>
			/// Sets the parameter with the specified index to the specified value.
			/// </summary>
			/// <param name="index">The index.</param>
			/// <param name="value">The value.</param>
			public override void SetParameter(int index, double value)
			{
				try
				{
                    // Values are rounded to one decimal, matching the editable number shown.
                    // Height takes precedence when a handle allows both.
                    if (this.AllowsHeightChange)
                        ChangeHeight(Math.Round(value, 1));
                    else if (this.AllowsWidthChange)
                        ChangeWidth(Math.Round(value, 1));
				}
				catch
				{
				}
			}
		}

        internal class ParallelogramCornerEditHandle : ParallelogramEditHandle
        {
            protected TelvarenVector2F _dragStart;
            protected float StartInteriorAngle;

            readonly bool _supportParameter;

            public ParallelogramCornerEditHandle(TelvarenGraphicParallelogram parallelogram, bool supportParameter) :
                base(Strings.Angle, TelvarenGraphicChangeMode.YSize, TelvarenCardinalDirections.Clockwise | TelvarenCardinalDirections.CounterClockwise, parallelogram)
            {
                _supportParameter = supportParameter;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                _dragStart = location;
                _graphic.StartRotation();
                StartInteriorAngle = _graphic.InteriorAngle;
            }

            public override void DragTo(TelvarenVector2F location)
            {
                // The skew delta is the change in the cursor's angle as seen from the origin
                // corner.
                double newAngle = (TelvarenMath.PointToPointAngle(_graphic.GetCornerPoints()[1], location) -
                                    TelvarenMath.PointToPointAngle(_graphic.GetCornerPoints()[1], this.DragStart));
               
                this.SkewRegion((float)TelvarenMath.NormalizeAngle(newAngle));
                base.OnHandleMoved();
            }

            public void SkewRegion(float angle)
            {
                //There are two angles that need to be appropriately handled here
                // - the interior Angle of the skew
                // - the rotation of the parallelogram as a whole.
                // Both are additive, so they must both add up to 360 degrees, as
                // an angle of -10 degrees would appropriately be a rotation of 350
                // and an skew of 10.

                //Soo, add the delta given to the initial grip to the original angle.
                float deltaDegrees = this.StartInteriorAngle + angle;

                //Then normalize it.
                float trueDeltaDegrees = (float)TelvarenMath.NormalizeAngle(deltaDegrees - this.StartInteriorAngle);
                // The interior angle is clamped to 0 through 180. Results above 270 count as small
                // negative angles and snap to 0, while results from 180 to 270 snap to 180.
                double testAngle = TelvarenMath.NormalizeAngle(this.StartInteriorAngle + trueDeltaDegrees);
                
                //The first test is to make sure they are between our limits, 
                // Why less than 270? I don't know, it just sets us safe,
                // it shouldn't ever get to -90.
                if (testAngle < 0 || testAngle > 270) 
                    trueDeltaDegrees = (float)TelvarenMath.NormalizeAngle(0 - this.StartInteriorAngle);
                else if (testAngle > 180) 
                    trueDeltaDegrees = (float)TelvarenMath.NormalizeAngle(180 - this.StartInteriorAngle);

                
                //Apply the normalized change for the interior angle.
                _graphic.InteriorAngle = (float)TelvarenMath.NormalizeAngle(this.StartInteriorAngle + trueDeltaDegrees);
            }

            public override TelvarenVector2F Location
            {
                get { return _graphic.GetCornerPoints()[0]; }
            }

            public override void Nudge(float distance, TelvarenCardinalDirections direction)
            {
                TelvarenVector2F start = this.Location;

                BeginDrag(start);

                // Clockwise moves the handle by a negative angle. The distance is used as degrees
                // of rotation about the origin corner.
                double sign = AppliedNudgeDirection(direction) == TelvarenCardinalDirections.Clockwise ? -distance : distance;


                TelvarenVector2F newPoint = TelvarenMath.RotatePoint(_graphic.GetCornerPoints()[1], start, sign);

                DragTo(newPoint);
                EndDrag();
            }

            /// <summary>
            /// Gets the parameters associated with the <see cref="ITelvarenEditHandle"/>.
            /// </summary>
            /// <returns>The parameters associated with the <see cref="ITelvarenEditHandle"/>.</returns>
            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (this._graphic != null && this._supportParameter)
                {
                    float interiorAngle = this._graphic.InteriorAngle;
                    return new ITelvarenEditableNumber[]
                               {
                                   new TelvarenEditableNumber(null, interiorAngle, interiorAngle,
                                                         Strings.Angle + "{0:F1}°",
                                                         double.NegativeInfinity,
                                                         double.PositiveInfinity,
                                                         .1,
                                                         1)
                               };
                }

                return null;
            }

            /// <summary>
            /// Sets the parameter with the specified index to the specified value.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <param name="value">The value.</param>
            public override void SetParameter(int index, double value)
            {
                try
                {
                    if (this._graphic != null && this._supportParameter)
                    {
                        // A typed value is turned into a delta and applied as a counter-clockwise
                        // nudge, so it passes through the same clamping as a drag.
                        double delta = Math.Round(value, 1) - this._graphic.InteriorAngle;

                        if (delta != 0)
                            this.Nudge((float)delta, TelvarenCardinalDirections.CounterClockwise);
                    }
                }
                catch
                {

                }
            }

        }


        internal class ParallelogramRotateEditHandle : RotateEditHandle
        {
            private readonly TelvarenGraphicParallelogram _parallelogram;

            public ParallelogramRotateEditHandle(TelvarenGraphicParallelogram parallelogram)
                : base(parallelogram, false)
            {
                _parallelogram = parallelogram;
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    TelvarenVector2F[] points = _parallelogram.GetCornerPoints();
                    try
                    {
                        return points[3];
                    }
                    catch
                    {

                    }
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

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);

                this._dragStart = location;
                // Rotation pivots on the centre of the unmapped frame bounding box, fixed at drag
                // start.
                this._rotateCenter = _graphic.GetBoundingBox(null).Center;

                this._graphic.StartRotation();
                this._dragStartAngle = this._graphic.Angle;
            }

            public override void DragTo(TelvarenVector2F location)
            {
                double newAngle = (TelvarenMath.PointToPointAngle(_rotateCenter, location) -
                                     TelvarenMath.PointToPointAngle(_rotateCenter, this.DragStart));

                // The precision is zero decimal places, so dragging rotates in whole degrees.
                this._graphic.RotateBy((float)TelvarenMath.NormalizeAngle(newAngle), this._rotateCenter, 0);

                base.OnHandleMoved();
            }
        }
        #endregion

        /// <summary>
        /// The label placement on the parallelogram
        /// </summary>
        public enum LabelPlacement
        {
            Default = 0,

            /// <summary>
            /// Values are powers of two, so placements may be combined as flags.
            /// </summary>
            TopEdge = 1,

            BottomEdge = 2,

            LeftEdge = 4,

            RightEdge = 8, TopRight = TopEdge | RightEdge, BottomRight = BottomEdge | RightEdge, TopLeft = TopEdge | LeftEdge, BottomLeft = BottomEdge | LeftEdge
        }

    }
}
