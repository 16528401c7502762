/*
 * Defines an editable cubic Bezier curve for a designer graphic control, backed by fields for the
 * start point, three further points, stroke color, caps and thickness. Setters that change a value
 * forward it synchronously onto aPath, iBezierSegment or pathFigure through their Dispatcher.
 * Coordinate changes are allowed only when IsModificationAllowed returns true, and each such
 * change then resizes the control to the geometry's bounds. Moving and hit-testing are built on
 * those same setters and on the path geometry.
 */
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.HMI.Controls
{
	using Core;
	using HMI.Controls.Internal;
	using HMI.Controls.Properties;
	using HMI.Internal;

	[TypeName("WPFBezierCurve")]
	[Description(typeof(Resources), nameof(Resources.DisplaysAnAdjustableBezierCurve))]
    [Category(typeof(Resources), nameof(Resources.Graphics))]
	[DisplayName(typeof(Resources), nameof(Resources.BezierSegment))]
	public partial class BezierCurve : GraphicControl, IBezierSegment
	{
		[DisplayName(typeof(Resources), nameof(Resources.Color))]
		[Editable(EditableMode.InTemplate)]
		[Category(typeof(Resources), nameof(Resources.Appearance))]
		[Bindable]
		public Color LineColor
		{
			get { return this.lineColor; }
			set
			{
				// A false result from SetBackingField ends the setter, so no new SolidColorBrush
				// is created for it.
				if (!this.SetBackingField(ref this.lineColor, value)) return;
				this.aPath.Dispatcher.Invoke(() => this.aPath.Stroke = new SolidColorBrush(value));
			}
		}

		[Category(typeof(Resources), nameof(Resources.Appearance))]
		[DisplayName(typeof(Resources), nameof(Resources.EndCap))]
		[Editable(EditableMode.InTemplate)]
		public PenLineCap LineEndCap
		{
			get { return this.endCap; }
			set
			{
				if (!this.SetBackingField(ref this.endCap, value)) return;
				this.aPath.Dispatcher.Invoke(() => this.aPath.StrokeEndLineCap = value);
			}
		}

		[Category(typeof(Resources), nameof(Resources.Appearance))]
		[DisplayName(typeof(Resources), nameof(Resources.StartCap))]
		[Editable(EditableMode.InTemplate)]

		public PenLineCap LineStartCap
		{
			get { return this.startCap; }
			set
			{
				if (!this.SetBackingField(ref this.startCap, value)) return;
				this.aPath.Dispatcher.Invoke(() => this.aPath.StrokeStartLineCap = value);
			}
		}

		[DisplayName(typeof(Resources), nameof(Resources.Thickness))]
		[Editable(EditableMode.InTemplate)]
		[Category(typeof(Resources), nameof(Resources.Appearance))]
		[Bindable]
		public double LineThickness
		{
			get { return this.thick; }
			set
			{
				if (!this.SetBackingField(ref this.thick, value)) return;
				this.aPath.Dispatcher.Invoke(() => this.aPath.StrokeThickness = value);
			}
		}

		[DisplayName(typeof(Resources), nameof(Resources.Point1X))]
		[Editable(EditableMode.InTemplate)]
		[Category(typeof(Resources), nameof(Resources.FrequentlyUsed))]
		[Bindable]
		public double Point1X
		{
			get { return this.point1X; }
			set
			{
				// While modification is disallowed, the assignment is dropped silently, and the
				// backing field keeps its old value.
				if (!this.IsModificationAllowed()) return;

				if (!this.SetBackingField(ref this.point1X, value)) return;
				// The current Point1Y is reused through its getter to rebuild the whole Point1.
				// Invoke waits until the segment is updated on its owning thread.
				this.iBezierSegment.Dispatcher.Invoke(() => this.iBezierSegment.Point1 = new Point(value,
					this.Point1Y));
				// The bounds are recomputed only after the segment holds the new point, because
				// the Invoke above is synchronous.
				this.UpdateBoundary();
			}
		}

		[DisplayName(typeof(Resources), nameof(Resources.Point1Y))]
		[Editable(EditableMode.InTemplate)]
		[Category(typeof(Resources), nameof(Resources.FrequentlyUsed))]
		[Bindable]
		public double Point1Y
		{
			get { return this.point1Y; }
			set
			{
				if (!this.IsModificationAllowed()) return;

				if (!this.SetBackingField(ref this.point1Y, value)) return;
				this.iBezierSegment.Dispatcher.Invoke(() => this.iBezierSegment.Point1 = new Point(this.Point1X,
					value));
				this.UpdateBoundary();
			}
		}

		[DisplayName(typeof(Resources), nameof(Resources.Point2X))]
		[Editable(EditableMode.InTemplate)]
		[Category(typeof(Resources), nameof(Resources.FrequentlyUsed))]
		[Bindable]
		public double Point2X
		{
            get { return this.point2X; }
			set
			{
				if (!this.IsModificationAllowed()) return;

				if (!this.SetBackingField(ref this.point2X, value)) return;
				this.iBezierSegment.Dispatcher.Invoke(() => this.iBezierSegment.Point2 = new Point(value, this.Point2Y));
				this.UpdateBoundary();
			}
		}

		[DisplayName(typeof(Resources), nameof(Resources.Point2Y))]
		[Editable(EditableMode.InTemplate)]
		[Category(typeof(Resources), nameof(Resources.FrequentlyUsed))]
		[Bindable]
		public double Point2Y
		{
			get { return this.point2Y; }
			set
			{
				if (!this.IsModificationAllowed()) return;

				if (!this.SetBackingField(ref this.point2Y, value)) return;
				this.iBezierSegment.Dispatcher.Invoke(() => this.iBezierSegment.Point2 = new Point(this.Point2X, value));
				this.UpdateBoundary();
			}
		}

		[DisplayName(typeof(Resources), nameof(Resources.Point3X))]
		[Editable(EditableMode.InTemplate)]
		[Category(typeof(Resources), nameof(Resources.FrequentlyUsed))]
		[Bindable]
		public double Point3X
		{
			get { return this.point3X; }
			set
			{
				if (!this.IsModificationAllowed()) return;
				if (!this.SetBackingField(ref this.point3X, value)) return;
				this.iBezierSegment.Dispatcher.Invoke(() => this.iBezierSegment.Point3 = new Point(value,
					this.Point3Y));
				this.UpdateBoundary();
			}
		}

		[DisplayName(typeof(Resources), nameof(Resources.Point3Y))]
		[Editable(EditableMode.InTemplate)]
		[Category(typeof(Resources), nameof(Resources.FrequentlyUsed))]
		[Bindable]
		public double Point3Y
		{
			get { return this.point3Y; }
			set
			{
				if (!this.IsModificationAllowed()) return;
				if (!this.SetBackingField(ref this.point3Y, value)) return;
				this.iBezierSegment.Dispatcher.Invoke(() => this.iBezierSegment.Point3 = new Point(this.Point3X,
					value));
				this.UpdateBoundary();
			}
		}

		[DisplayName(typeof(Resources), nameof(Resources.StartX))]
		[Editable(EditableMode.InTemplate)]
		[Category(typeof(Resources), nameof(Resources.FrequentlyUsed))]
		[Bindable]
		public double StartX
		{
			get { return this.startX; }
			set
			{
				if (!this.IsModificationAllowed()) return;

				if (!this.SetBackingField(ref this.startX, value)) return;
				// StartPoint belongs to the path figure, so this setter marshals to pathFigure's
				// dispatcher instead of the segment's.
				this.pathFigure.Dispatcher.Invoke(() => this.pathFigure.StartPoint = new Point(value,
					this.StartY));
				this.UpdateBoundary();
			}
		}

		[DisplayName(typeof(Resources), nameof(Resources.StartY))]
		[Editable(EditableMode.InTemplate)]
		[Category(typeof(Resources), nameof(Resources.FrequentlyUsed))]
		[Bindable]
		public double StartY
		{
			get { return this.startY; }
			set
			{
				if (!this.IsModificationAllowed()) return;

				if (!this.SetBackingField(ref this.startY, value)) return;
				this.pathFigure.Dispatcher.Invoke(() => this.pathFigure.StartPoint = new Point(this.StartX, value));
				this.UpdateBoundary();
			}
		}

		/// <summary>
		/// Hit-testing uses a fixed 1-unit pen, not LineThickness, with 5 as the absolute
		/// computational tolerance.
		/// </summary>
		public override bool ContainsPoint(Point point)
		{
			return this.aPath.Data.StrokeContains(new Pen(this.aPath.Stroke, 1), point, 5, ToleranceType.Absolute);
		}

		protected override FrameworkElement GetContent()
		{
			return this.aPath;
		}

		/// <summary>
		/// This rectangle excludes stroke width and line caps, because Geometry.Bounds ignores the
		/// pen.
		/// </summary>
		protected override Rect InternalGetBounds()
		{
			return this.aPath.Data.Bounds;
		}

		/// <summary>
		/// All eight coordinates are shifted through their setters. When IsModificationAllowed
		/// returns false, nothing moves, and when it returns true, the boundary is refreshed after
		/// each coordinate.
		/// </summary>
		protected override void InternalMove(double xOffset, double yOffset)
		{
			this.StartX += xOffset;
			this.StartY += yOffset;
			this.Point1X += xOffset;
			this.Point1Y += yOffset;
			this.Point2X += xOffset;
			this.Point2Y += yOffset;
			this.Point3X += xOffset;
			this.Point3Y += yOffset;
		}

        /// <summary>
        /// Copies the geometry bounds into the base control's position and size, so that layout
        /// follows the curve's extent.
        /// </summary>
        private void UpdateBoundary()
        {
            // Invoke returns the Rect computed on aPath's owning thread, which is where its Data
            // must be read.
            var bounds = this.aPath.Dispatcher.Invoke(() => this.InternalGetBounds());
            this.X = bounds.X;
            this.Y = bounds.Y;
            this.Height = bounds.Height;
            this.Width = bounds.Width;
        }
    }
}
