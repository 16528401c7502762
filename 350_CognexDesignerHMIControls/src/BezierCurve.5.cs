/*
 * A designer graphic control that draws one cubic Bezier segment as a WPF Path, with its start
 * point, three control points and stroke settings held in plain fields that mirror the WPF
 * objects. The constructor nests a BezierSegment in a PathFigure in a PathGeometry, and that
 * geometry becomes the Path's Data. Each property setter stores its value through SetBackingField,
 * stops early when that reports no change, then pushes the value onto the WPF object through its
 * Dispatcher. Geometry setters also check IsModificationAllowed first and finish with
 * UpdateSizing, which copies the geometry bounds into X, Y, Width and Height.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using Color = System.Windows.Media.Color;

namespace Cognex.Designer.HMI.Controls
{
	using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[TypeName("WPFBezierCurve")]
	[Description(typeof(Resources), "DisplaysAnAdjustableBezierCurve")]
	[Category(typeof(Resources), "Graphics", "Graphics")]
	[DisplayName(typeof(Resources), "BezierSegment")]
	public class BezierCurve : GraphicControl, IBezierSegment
	{
		// Fields
		private readonly BezierSegment bezierSegment; 
		private readonly Path path;
		private readonly PathFigure pathFigure;
		private double point1X;
		private double point1Y;
		private double point2X;
		private double point2Y;
		private double point3X;
		private double point3Y;
		private Color lineColor;
		private double startX;
		private double startY;
		private PenLineCap lineEndCap;
		private PenLineCap lineStartCap;
		private double lineThickness;

		// Constructors
		public BezierCurve() : base(null)
		{
			// Instantiate a Bezier segment.
			this.bezierSegment = new BezierSegment();

			// Initial Bezier segment shape.
			this.bezierSegment.Point1 = new Point(80, 25);
			// The point fields copy the segment's coordinates. Getters read only these fields, and
			// each geometry setter rebuilds a Point from one new coordinate and one stored field,
			// so fields and segment must stay in step.
			this.point1X = this.bezierSegment.Point1.X;
			this.point1Y = this.bezierSegment.Point1.Y;

			this.bezierSegment.Point2 = new Point(120, 125);
			this.point2X = this.bezierSegment.Point2.X;
			this.point2Y = this.bezierSegment.Point2.Y;

			this.bezierSegment.Point3 = new Point(200, 150);
			this.point3X = this.bezierSegment.Point3.X;
			this.point3Y = this.bezierSegment.Point3.Y;

			// Instantiate a figure for the segment.
			this.pathFigure = new PathFigure();

			// Add the segment to the Figure Segments collection.
			this.pathFigure.Segments.Add(this.bezierSegment);

			// Initial path definition.
			this.startY = this.pathFigure.StartPoint.Y;
			// The figure's StartPoint is left at its default of (0,0), so StartX and StartY begin
			// at zero and the default curve runs from (0,0) to (200,150).
			this.startX = this.pathFigure.StartPoint.X;

			// Create a path geometry
			var geo = new PathGeometry();

			// Add the figure to the Path Figures collection.
			geo.Figures.Add(this.pathFigure);

			// Initial path shape.
			var p = new Path();
			p.Data = geo;
			// Tag points back at this control from the Path.
			p.Tag = this;

			this.lineColor = Colors.Black;
			p.Stroke = new SolidColorBrush(this.lineColor);
			p.StrokeThickness = 1;

			this.path = p;

			// The cap fields take the Path's default caps, and lineThickness matches the
			// StrokeThickness of 1 set above, so getters agree with the drawn line before any
			// setter runs.
			this.lineEndCap = this.path.StrokeEndLineCap;
			this.lineStartCap = this.path.StrokeStartLineCap;
			this.lineThickness = 1;
		}

		// Properties
		[Editable]
		[Bindable]
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "Color")]
		public Color LineColor
		{
			get { return this.lineColor; }
			set
			{
				// When SetBackingField reports no change, nothing is sent to the Path.
				if (!this.SetBackingField(ref this.lineColor, value))
				{
					return;
				}

				// Dispatcher.Invoke runs the assignment synchronously on the thread that owns the
				// Path, so the setter returns only after the new brush is applied; each change
				// creates a fresh brush.
				this.path.Dispatcher.Invoke(() => this.path.Stroke = new SolidColorBrush(value));
			}
		}

		[Editable]
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "EndCap")]
		public PenLineCap LineEndCap
		{
			get { return this.lineEndCap; }
			set
			{			
				if (!this.SetBackingField(ref this.lineEndCap, value))
				{
					return;
				}

				this.path.Dispatcher.Invoke(() => this.path.StrokeEndLineCap = value);
			}
		}

		[Editable]
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "StartCap")]
		public PenLineCap LineStartCap
		{
			get { return this.lineStartCap; }
			set
			{
				if (!this.SetBackingField(ref this.lineStartCap, value))
				{
					return;
				}

				this.path.Dispatcher.Invoke(() => this.path.StrokeStartLineCap = value);
			}
		}

		[Editable]
		[Bindable]
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "Thickness")]
		public double LineThickness
		{
			get { return this.lineThickness; }
			set
			{
				if (!this.SetBackingField(ref this.lineThickness, value))
				{
					return;
				}

				this.path.Dispatcher.Invoke(() => this.path.StrokeThickness = value);
			}
		}

		[Editable]
		[Bindable]
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "Point1X")]
		public double Point1X
		{
			get { return this.point1X; }
			set
			{
				// The permission check comes before the field update, so a refused change leaves
				// both the field and the drawn curve as they were.
				if (!this.IsModificationAllowed())
				{
					return;
				}

				if (!this.SetBackingField(ref this.point1X, value))
				{
					return;
				}

				// The new Point pairs the incoming X with the stored Point1Y, which is correct
				// only while point1Y still equals the segment's Y.
				this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point1 = new Point(value, this.Point1Y));
				// Bounds are recomputed after every single coordinate change, so X, Y, Width and
				// Height follow the curve.
				this.UpdateSizing();
			}
		}

		[Editable]
		[Bindable]
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "Point1Y")]
		public double Point1Y
		{
			get { return this.point1Y; }
			set
			{
				if (!this.IsModificationAllowed())
				{
					return;
				}

				if (!this.SetBackingField(ref this.point1Y, value))
				{
					return;
				}

				this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point1 = new Point(this.Point1X, value));
				this.UpdateSizing();
			}
		}

		[Editable]
		[Bindable]
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "Point2X")]
		public double Point2X
		{
			get { return this.point2X; }
			set
			{
				if (!this.IsModificationAllowed())
				{
					return;
				}

				if (!this.SetBackingField(ref this.point2X, value))
				{
					return;
				}

				this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point2 = new Point(value, this.Point2Y));
				this.UpdateSizing();
			}
		}

		[Editable]
		[Bindable]
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "Point2Y")]
		public double Point2Y
		{
			get { return this.point2Y; }
			set
			{
				if (!this.IsModificationAllowed())
				{
					return;
				}

				if (!this.SetBackingField(ref this.point2Y, value))
				{
					return;
				}

				this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point2 = new Point(this.Point2X, value));
				this.UpdateSizing();
			}
		}

		[Editable]
		[Bindable]
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "Point3X")]
		public double Point3X
		{
			get { return this.point3X; }
			set
			{
				if (!this.IsModificationAllowed())
				{
					return;
				}

				if (!this.SetBackingField(ref this.point3X, value))
				{
					return;
				}

				this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point3 = new Point(value, this.Point3Y));
				this.UpdateSizing();
			}
		}

		[Editable]
		[Bindable]
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "Point3Y")]
		public double Point3Y
		{
			get { return this.point3Y; }
			set
			{
				if (!this.IsModificationAllowed())
				{
					return;
				}

				if (!this.SetBackingField(ref this.point3Y, value))
				{
					return;
				}

				// Point3 is the curve's end point, so this also moves where the line stops.
				this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point3 = new Point(this.Point3X, value));
				this.UpdateSizing();
			}
		}

		[Editable]
		[Bindable]
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "StartX")]
		public double StartX
		{
			get { return this.startX; }
			set
			{
				if (!this.IsModificationAllowed())
				{
					return;
				}

				if (!this.SetBackingField(ref this.startX, value))
				{
					return;
				}

				// Changing the start point shifts the curve's first end; UpdateSizing below picks
				// up the new extent.
				this.pathFigure.Dispatcher.Invoke(() => this.pathFigure.StartPoint = new Point(value, this.StartY));
				this.UpdateSizing();
			}
		}

		[Editable]
		[Bindable]
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "StartY")]
		public double StartY
		{
			get { return this.startY; }
			set
			{
				if (!this.IsModificationAllowed())
				{
					return;
				}

				if (!this.SetBackingField(ref this.startY, value))
				{
					return;
				}

				this.pathFigure.Dispatcher.Invoke(() => this.pathFigure.StartPoint = new Point(this.StartX, value));
				this.UpdateSizing();
			}
		}

		// Methods
		public override bool ContainsPoint(Point point)
		{
			// The hit test widens the geometry with a 1-unit pen whatever LineThickness is, and
			// passes 5 as an absolute tolerance for the stroke test.
			return ((Geometry)this.path.Data).StrokeContains(new Pen(this.path.Stroke, 1), point, 5, ToleranceType.Absolute);
		}

		protected override FrameworkElement GetContent()
		{
			return this.path;
		}

		protected override Rect InternalGetBounds()
		{
			// Geometry bounds ignore stroke thickness and caps, so a thick line draws beyond this
			// rectangle.
			return ((Geometry)this.path.Data).Bounds;
		}

		protected override void InternalMove(double xOffset, double yOffset)
		{
			// Every shift goes through a public setter, so each of the eight steps runs the
			// permission check and UpdateSizing. With offsets (10,5) the default start moves from
			// (0,0) to (10,5) and Point3 from (200,150) to (210,155). If modification is refused,
			// none of the coordinates move.
			this.StartX += xOffset;
			this.StartY += yOffset;
			this.Point1X += xOffset;
			this.Point1Y += yOffset;
			this.Point2X += xOffset;
			this.Point2Y += yOffset;
			this.Point3X += xOffset;
			this.Point3Y += yOffset;
		}

		private void UpdateSizing()
		{
			// The geometry is read on its own dispatcher thread; the four layout properties are
			// then set on the calling thread from the returned Rect.
			var bounds = this.path.Dispatcher.Invoke(() => this.InternalGetBounds());
			this.X = bounds.X;
			this.Y = bounds.Y;
			this.Width = bounds.Width;
			this.Height = bounds.Height;
		}
	}
}
