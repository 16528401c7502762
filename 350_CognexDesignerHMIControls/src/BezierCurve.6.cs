/*
 * A control that draws an adjustable Bezier curve: it stores a start point, three further points
 * and stroke settings in backing fields, and copies each change onto the WPF path objects (_path,
 * _pathFigure, _lineSegment) through their dispatchers. Stroke setters only restyle the path.
 * Point setters first check IsModificationAllowed, then call SetBounds, which reads the geometry
 * bounds and copies them into X, Y, Width and Height. Moving shifts all points through those same
 * setters, and hit testing asks the geometry whether its stroke passes near a point.
 */
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.Controls
{
	[TypeName("WPFBezierCurve")]
	[Description(typeof(Properties.Resources), "DisplaysAnAdjustableBezierCurve")]
	[Category(typeof(Properties.Resources), "Graphics", "Graphics")]
	[DisplayName(typeof(Properties.Resources), "BezierSegment")]
	public partial class BezierCurve : Internal.GraphicControl, IBezierSegment
	{
		[Editable(false), Bindable]
		[DisplayName(typeof(Properties.Resources), "Color")]
		[Category(typeof(Properties.Resources), "Appearance")]
		public Color LineColor
		{
			get
			{
				return _lineColor;
			}
			set
			{
				// The brush is rebuilt only when SetBackingField returns true. Dispatcher.Invoke
				// runs the change synchronously on the path's owning thread, so the setter may be
				// called from another thread.
				if (base.SetBackingField(ref _lineColor, value))
				{
					this._path.Dispatcher.Invoke(() =>
					{
						// Each change creates a new SolidColorBrush; ContainsPoint later reuses
						// this brush for its hit-test pen.
						this._path.Stroke = new SolidColorBrush(value);
					});
				}
			}
		}

		[Editable(false)]
		[DisplayName(typeof(Properties.Resources), "EndCap")]
		[Category(typeof(Properties.Resources), "Appearance")]
		public PenLineCap LineEndCap
		{
			get
			{
				return _lineEndCap;
			}
			set
			{
				if (base.SetBackingField(ref _lineEndCap, value))
				{
					this._path.Dispatcher.Invoke(delegate()
					{
						this._path.StrokeEndLineCap = value;
					});
				}
			}
		}

		[Editable(false)]
		[DisplayName(typeof(Properties.Resources), "StartCap")]
		[Category(typeof(Properties.Resources), "Appearance")]
		public PenLineCap LineStartCap
		{
			get
			{
				return _lineStartCap;
			}
			set
			{
				if (base.SetBackingField(ref _lineStartCap, value))
				{
					this._path.Dispatcher.Invoke(delegate()
					{
						this._path.StrokeStartLineCap = value;
					});
				}
			}
		}

		[Editable(false), Bindable]
		[DisplayName(typeof(Properties.Resources), "Thickness")]
		[Category(typeof(Properties.Resources), "Appearance")]
		public double LineThickness
		{
			get
			{
				return _lineThickness;
			}
			set
			{
				if (base.SetBackingField(ref _lineThickness, value))
				{
					this._path.Dispatcher.Invoke(delegate()
					{
						this._path.StrokeThickness = value;
					});
				}
			}
		}

		[Editable(false), Bindable]
		[DisplayName(typeof(Properties.Resources), "Point1X")]
		[Category(typeof(Properties.Resources), "FrequentlyUsed")]
		public double Point1X
		{
			get
			{
				return _point1X;
			}
			set
			{
				// The && short-circuits, so when modification is not allowed the backing field is
				// left unchanged and no redraw or bounds update happens.
				if (base.IsModificationAllowed() && base.SetBackingField(ref _point1X, value))
				{
					this._lineSegment.Dispatcher.Invoke(() =>
					{
						// The other coordinate comes from the getter, which is the stored field,
						// so setting X and then Y yields the point (new X, new Y).
						this._lineSegment.Point1 = new Point(value, this.Point1Y);
					});
					// This runs after the synchronous Invoke, so the bounds it reads already
					// include the moved point.
					this.SetBounds();
				}
			}
		}

		[Editable(false), Bindable]
		[DisplayName(typeof(Properties.Resources), "Point1Y")]
		[Category(typeof(Properties.Resources), "FrequentlyUsed")]
		public double Point1Y
		{
			get
			{
				return _point1Y;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField(ref _point1Y, value))
				{
					this._lineSegment.Dispatcher.Invoke(() =>
					{
						this._lineSegment.Point1 = new Point(this.Point1X, value);
					});
					this.SetBounds();
				}
			}
		}

		[Editable(false), Bindable]
		[DisplayName(typeof(Properties.Resources), "Point2X")]
		[Category(typeof(Properties.Resources), "FrequentlyUsed")]
		public double Point2X
		{
			get
			{
				return _point2X;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField(ref _point2X, value))
				{
					this._lineSegment.Dispatcher.Invoke(() =>
					{
						this._lineSegment.Point2 = new Point(value, this.Point2Y);
					});
					this.SetBounds();
				}
			}
		}

		[Editable(false), Bindable]
		[DisplayName(typeof(Properties.Resources), "Point2Y")]
		[Category(typeof(Properties.Resources), "FrequentlyUsed")]
		public double Point2Y
		{
			get
			{
				return _point2Y;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField(ref _point2Y, value))
				{
					this._lineSegment.Dispatcher.Invoke(() =>
					{
						this._lineSegment.Point2 = new Point(this.Point2X, value);
					});
					this.SetBounds();
				}
			}
		}

		[Editable(false), Bindable]
		[DisplayName(typeof(Properties.Resources), "Point3X")]
		[Category(typeof(Properties.Resources), "FrequentlyUsed")]
		public double Point3X
		{
			get
			{
				return _point3X;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField(ref _point3X, value))
				{
					this._lineSegment.Dispatcher.Invoke(() =>
					{
						this._lineSegment.Point3 = new Point(value, this.Point3Y);
					});
					this.SetBounds();
				}
			}
		}

		[Editable(false), Bindable]
		[DisplayName(typeof(Properties.Resources), "Point3Y")]
		[Category(typeof(Properties.Resources), "FrequentlyUsed")]
		public double Point3Y
		{
			get
			{
				return _point3Y;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField(ref _point3Y, value))
				{
					this._lineSegment.Dispatcher.Invoke(() =>
					{
						this._lineSegment.Point3 = new Point(this.Point3X, value);
					});
					this.SetBounds();
				}
			}
		}

		[Editable(false), Bindable]
		[DisplayName(typeof(Properties.Resources), "StartX")]
		[Category(typeof(Properties.Resources), "FrequentlyUsed")]
		public double StartX
		{
			get
			{
				return _startX;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField(ref _startX, value))
				{
					this._pathFigure.Dispatcher.Invoke(() =>
					{
						// The start point belongs to the figure, not the segment, but it changes
						// the bounds the same way the control points do.
						this._pathFigure.StartPoint = new Point(value, this.StartY);
					});
					this.SetBounds();
				}
			}
		}

		[Editable(false), Bindable]
		[DisplayName(typeof(Properties.Resources), "StartY")]
		[Category(typeof(Properties.Resources), "FrequentlyUsed")]
		public double StartY
		{
			get
			{
				return _startY;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField(ref _startY, value))
				{
					this._pathFigure.Dispatcher.Invoke(() =>
					{
						this._pathFigure.StartPoint = new Point(this.StartX, value);
					});
					this.SetBounds();
				}
			}
		}

		public override bool ContainsPoint(Point point)
		{
			// The test uses a fixed 1-unit pen and a 5.0 absolute tolerance, so LineThickness does
			// not affect hits. For example, with thickness 20, a click 8 units from the centre
			// line lies on the visible stroke but misses.
			return this._path.Data.StrokeContains(new Pen(this._path.Stroke, 1), point, 5.0, ToleranceType.Absolute);
		}

		protected override FrameworkElement GetContent()
		{
			return this._path;
		}

		protected override Rect InternalGetBounds()
		{
			// Geometry bounds cover only the curve shape and leave out the stroke width, so a
			// thick line draws past the stored Width and Height.
			return this._path.Data.Bounds;
		}

		protected override void InternalMove(double xOffset, double yOffset)
		{
			// Each += goes through a setter, so SetBounds runs eight times and the bounds briefly
			// reflect a half-moved curve. With offset (10, 0), a start of (0, 0) becomes (10, 0),
			// and Point1 to Point3 shift right by 10 one coordinate at a time.
			this.StartX += xOffset;
			this.StartY += yOffset;
			this.Point1X += xOffset;
			this.Point1Y += yOffset;
			this.Point2X += xOffset;
			this.Point2Y += yOffset;
			this.Point3X += xOffset;
			this.Point3Y += yOffset;
		}

		private void SetBounds()
		{
			// The Func overload of Invoke returns the Rect, so the geometry is read on the
			// dispatcher thread and the result is used on the caller's thread.
			Rect rect = this._path.Dispatcher.Invoke(() => this.InternalGetBounds());
			// X and Y take the top-left corner of the curve, not the start point. For example, a
			// curve from (50, 50) whose control point rises to (60, 10) gets Y = 10 or less.
			this.X = rect.X;
			this.Y = rect.Y;
			base.Height = rect.Height;
			base.Width = rect.Width;
		}
	}
}
