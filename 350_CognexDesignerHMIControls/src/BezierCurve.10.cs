/*
 * Shows a cubic Bezier curve as a designer graphic whose start point and three further points are
 * edited as eight separate coordinates. Each coordinate setter checks whether modification is
 * allowed, stores the value, pushes the new point into the WPF geometry on that object's
 * dispatcher, and then recomputes the control's position and size from the geometry's bounds.
 * Appearance setters only restyle the drawn path and never touch the bounds. Moving the control
 * shifts all eight coordinates through these same setters, so geometry and bounds stay in step.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Input;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Properties;

namespace Cognex.Designer.HMI.Controls
{
	using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[TypeName("WPFBezierCurve")]
	[Category(typeof(Resources), "Graphics", "Graphics")]
	[DisplayName(typeof(Resources), "BezierSegment")]
	[Description(typeof(Resources), "DisplaysAnAdjustableBezierCurve")]
	public partial class BezierCurve : GraphicControl, IBezierSegment
	{
        #region Making Changeable Properties Visible in the Designer (IBezierSegment)

        #region StartX, StartY properties aliase

        [Category(typeof(Resources), "FrequentlyUsed")]
        [Editable]
        [Bindable]
        [DisplayName(typeof(Resources), "StartX")]
        public double StartX
        {
            get { return _startX; }
            set
            {
                // When modification is not allowed, the assignment is dropped without any error,
                // so the backing field, the geometry and the bounds all keep their old values.
                if (!IsModificationAllowed())
                    return;
                // The work below runs only when SetBackingField reports a change, so assigning an
                // equal value does not touch the geometry or the bounds.
                if (SetBackingField(ref _startX, value))
                {
                    // The figure is updated through its own Dispatcher, so the setter can be
                    // called from a thread that does not own it. Invoke blocks until the update is
                    // done, so UpdateControlBounds then sees the new point.
                    m_PathFigure.Dispatcher.Invoke(() =>
                    {
                        // A new Point is built from the new X and the current StartY, so the Y
                        // coordinate of the start point is kept.
                        m_PathFigure.StartPoint = new Point(value, StartY);
                    });
                    UpdateControlBounds();
                }
            }
        }

        [Category(typeof(Resources), "FrequentlyUsed")]
        [Editable]
        [Bindable]
        [DisplayName(typeof(Resources), "StartY")]
        public double StartY
        {
            get { return _startY; }
            set
            {
                if (!IsModificationAllowed())
                    return;
                if (SetBackingField(ref _startY, value))
                {
                    m_PathFigure.Dispatcher.Invoke(() =>
                    {
                        m_PathFigure.StartPoint = new Point(StartX, value);
                    });
                    UpdateControlBounds();
                }
            }
        } // StartY //
        #endregion

        #region Point1X -> Point2X consecutive properties

        /// <summary>
        /// The Point1 and Point2 setters follow the same guard, store, dispatch and bounds sequence
        /// as StartX and StartY, writing the first and second control points of the Bezier segment.
        /// </summary>
        [Category(typeof(Resources), "FrequentlyUsed")]
		[Editable]
		[Bindable]
		[DisplayName(typeof(Resources), "Point1X")]
		public double Point1X {
			get { return _point1X; }
			set {
				if (!IsModificationAllowed())
					return;
				if (SetBackingField(ref _point1X, value)) {
					m_BezierSegment.Dispatcher.Invoke(() => {
						m_BezierSegment.Point1 = new Point(value, Point1Y);
					});
					UpdateControlBounds();
				}
			}
		} // Point1X //

		[Category(typeof(Resources), "FrequentlyUsed")]
		[Editable]
		[Bindable]
		[DisplayName(typeof(Resources), "Point1Y")]
		public double Point1Y {
			get { return _point1Y; }
			set {
				if (!IsModificationAllowed())
					return;
				if (SetBackingField(ref _point1Y, value)) {
					m_BezierSegment.Dispatcher.Invoke(() => {
						m_BezierSegment.Point1 = new Point(Point1X, value);
					});
					UpdateControlBounds();
				}
			}
		} // Point1Y //

		[Category(typeof(Resources), "FrequentlyUsed")]
		[Editable]
		[Bindable]
		[DisplayName(typeof(Resources), "Point2X")]
		public double Point2X {
			get { return _point2X; }
			set {
				if (!IsModificationAllowed())
					return;
				if (SetBackingField(ref _point2X, value)) {
					m_BezierSegment.Dispatcher.Invoke(() => {
						m_BezierSegment.Point2 = new Point(value, Point2Y);
					});
					UpdateControlBounds();
				}
			}
		} // Point2X //

		[Category(typeof(Resources), "FrequentlyUsed")]
		[Editable]
		[Bindable]
		[DisplayName(typeof(Resources), "Point2Y")]
		public double Point2Y {
			get { return _point2Y; }
			set {
				if (!IsModificationAllowed())
					return;
				if (SetBackingField(ref _point2Y, value)) {
					m_BezierSegment.Dispatcher.Invoke(() => {
						m_BezierSegment.Point2 = new Point(Point2X, value);
					});
					UpdateControlBounds();
				}
			}
		} // Point2Y //
        #endregion

        #region Point3X -> Point3Y consecutive properties

        /// <summary>
        /// Point3 is the segment's end point, so changing it moves the end of the curve and resizes
        /// the control.
        /// </summary>
        [Category(typeof(Resources), "FrequentlyUsed")]
		[Editable]
		[Bindable]
		[DisplayName(typeof(Resources), "Point3X")]
		public double Point3X {
			get { return _point3X; }
			set {
				if (!IsModificationAllowed())
					return;
				if (SetBackingField(ref _point3X, value)) {
					m_BezierSegment.Dispatcher.Invoke(() => {
						m_BezierSegment.Point3 = new Point(value, Point3Y);
					});
					UpdateControlBounds();
				}
			}
		} // Point3X //

		[Category(typeof(Resources), "FrequentlyUsed")]
		[Editable]
		[Bindable]
		[DisplayName(typeof(Resources), "Point3Y")]
		public double Point3Y {
			get { return _point3Y; }
			set {
				if (!IsModificationAllowed())
					return;
				if (SetBackingField(ref _point3Y, value)) {
					m_BezierSegment.Dispatcher.Invoke(() => {
						m_BezierSegment.Point3 = new Point(Point3X, value);
					});
					UpdateControlBounds();
				}
			}
		} // Point3Y //
        #endregion
        #endregion

        #region Making Non-Changeable Properties Visible in the Designer
        #region Appearanse properties

        /// <summary>
        /// Unlike the coordinate properties, the appearance setters do not check
        /// IsModificationAllowed and do not recompute the bounds, even when the thickness changes.
        /// </summary>
        [Category(typeof(Resources), "Appearance")]
		[Editable]
		[Bindable]
		[DisplayName(typeof(Resources), "Color")]
		public Color LineColor {
			get { return _lineColor; }
			set {
				if (SetBackingField(ref _lineColor, value)) {
					m_PolyLine.Dispatcher.Invoke(() =>
					{
						// Each colour change creates a new brush rather than editing the existing
						// one.
						m_PolyLine.Stroke = new SolidColorBrush(value);
					});
				}
			}
		} // LineColor //

		[Category(typeof(Resources), "Appearance")]
		[Editable]
		[Bindable]
		[DisplayName(typeof(Resources), "Thickness")]
		public double LineThickness {
			get { return _lineThickness; }
			set {
				if (SetBackingField(ref _lineThickness, value)) {
					m_PolyLine.Dispatcher.Invoke(() =>
					{
						m_PolyLine.StrokeThickness = value;
					});
				}
			}
		} // LineThickness //

		/// <summary>
		/// LineStartCap and LineEndCap carry no Bindable attribute, unlike the colour and
		/// thickness.
		/// </summary>
		[Category(typeof(Resources), "Appearance")]
		[Editable]
		[DisplayName(typeof(Resources), "StartCap")]
		public PenLineCap LineStartCap {
			get { return _lineStartCap; }
			set {
				if (SetBackingField(ref _lineStartCap, value))
					m_PolyLine.Dispatcher.Invoke(() => { m_PolyLine.StrokeStartLineCap = value; });
			}
		} // LineStartCap //

		[Category(typeof(Resources), "Appearance")]
		[Editable]
		[DisplayName(typeof(Resources), "EndCap")]
		public PenLineCap LineEndCap {
			get { return _lineEndCap; }
			set {
				if (SetBackingField(ref _lineEndCap, value)) {
					m_PolyLine.Dispatcher.Invoke(() => { m_PolyLine.StrokeEndLineCap = value; });
				}
			}
		} // LineEndCap //
        #endregion
        #endregion

        #region Storage of fields
        /// <summary>
        /// All eight coordinates default to zero, so every point starts at the origin until it is
        /// assigned.
        /// </summary>
        private double _startX;
        private double _startY;
        private double _point1X;
        private double _point1Y;
        private double _point2X;
        private double _point2Y;
        private double _point3X;
        private double _point3Y;

        /// <summary>
        /// Only the colour field has a non-default start value; thickness starts at zero and both
        /// caps at the first PenLineCap value, Flat.
        /// </summary>
        private Color _lineColor = Colors.Black;
		private double _lineThickness;
		private PenLineCap _lineStartCap;
		private PenLineCap _lineEndCap;
        #endregion


        #region Methods implementation

        /// <summary>
        /// The drawn path is the element the base graphic control shows as its content.
        /// </summary>
        protected override FrameworkElement GetContent()
		{
			return m_PolyLine;
		}

		public override bool ContainsPoint(Point point)
		{
			// The hit test uses a pen 1.0 wide and an absolute tolerance of 5.0, so a point counts
			// as on the curve when it lies within about 5 units of the centre line, whatever
			// LineThickness is.
			return m_PolyLine.Data.StrokeContains(new Pen(m_PolyLine.Stroke, 1.0), point, 5.0, ToleranceType.Absolute);
		}

		protected override Rect InternalGetBounds()
		{
			// The bounds come from the geometry alone, so they cover the curve's shape but not the
			// stroke width or the caps.
			return m_PolyLine.Data.Bounds;
		}

		/// <summary>
		/// Each += goes through the public setter. When modification is not allowed, every
		/// coordinate refuses the change, and otherwise the bounds are recomputed after each
		/// changed coordinate, up to eight times per move. For an offset of (10, -5), a start point
		/// at (0, 0) ends at (10, -5), and every other point shifts by the same amount.
		/// </summary>
		protected override void InternalMove(double xOffset, double yOffset)
		{
			StartX += xOffset;
			StartY += yOffset;

			Point1X += xOffset;
			Point1Y += yOffset;

			Point2X += xOffset;
			Point2Y += yOffset;

			Point3X += xOffset;
			Point3Y += yOffset;
		}
        #endregion


        #region Internal

        // Update control bounds
        private void UpdateControlBounds()
		{
			// The bounds are read on the path's dispatcher, and Invoke returns the resulting Rect
			// to the calling thread.
			var bounds = m_PolyLine.Dispatcher.Invoke(() => InternalGetBounds());

			// The control's X, Y, Width and Height are set to the curve's bounding box. For points
			// whose X values span 20 to 120, the control sits at X 20 with Width 100.
			X = bounds.X;
			Y = bounds.Y;

			Height = bounds.Height;
			Width = bounds.Width;
		}
        #endregion
    } // BezierCurve class //
} // Cognex.Designer.HMI.Controls namespace //
