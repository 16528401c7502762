/*
 * Exposes a Bezier curve graphic as designer-editable properties, each held in its own backing
 * field and mirrored onto WPF objects (path, bezierSegment, pathFigure) through those objects'
 * Dispatcher. The appearance setters push stroke color, caps and thickness to the path. The
 * geometry setters first ask IsModificationAllowed, then store the value and move a segment or
 * figure point, then recompute X, Y, Width and Height from the path geometry's bounds.
 * InternalMove shifts all four points through those same setters, and ContainsPoint hit-tests
 * against the path's stroke.
 */
#pragma warning disable CS1591

namespace Cognex.Designer.HMI.Controls
{
	using System.Windows;
	using System.Windows.Media;
	using Cognex.Designer.Core;
	using Cognex.Designer.HMI.Internal;
	using Cognex.Designer.HMI.Controls.Internal;
	using Cognex.Designer.HMI.Controls.Properties;
	
	[TypeName("WPFBezierCurve")]
    [Description(typeof(Resources), "DisplaysAnAdjustableBezierCurve")]
    [Category(typeof(Resources), "Graphics")]
    [DisplayName(typeof(Resources), "BezierSegment")]
    public partial class BezierCurve : GraphicControl, IBezierSegment
    {
	    /// <summary>
	    /// Each change builds a new SolidColorBrush from the stored color and assigns it on the
	    /// path's dispatcher thread; Dispatcher.Invoke blocks until that assignment has run.
	    /// </summary>
	    [Editable(0)]
        [DisplayName(typeof(Resources), "Color")]
        [Bindable]
        [Category(typeof(Resources), "Appearance")]
        public Color LineColor
        {
	        get
	        {
		        return this.LineColorCore;
	        }

	        set
	        {
		        // When SetBackingField returns false, the setter stops here, so the path stroke is
		        // not rebuilt.
		        if (!SetBackingField(ref this.LineColorCore, value, nameof(this.LineColor)))
		        {
			        return;
		        }

				this.path.Dispatcher.Invoke(() => this.path.Stroke = new SolidColorBrush(value));
	        }
        }

        /// <summary>
        /// The end cap is copied straight to the path's StrokeEndLineCap; unlike color and
        /// thickness, this property carries no Bindable attribute.
        /// </summary>
        [Editable(0)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "EndCap")]
        public PenLineCap LineEndCap
        {
	        get
	        {
		        return this.LineEndCapCore;
	        }

	        set
	        {
		        if (!SetBackingField(ref this.LineEndCapCore, value, nameof(this.LineEndCap)))
		        {
			        return;
		        }

				this.path.Dispatcher.Invoke(() => this.path.StrokeEndLineCap = value);
	        }
        }

        /// <summary>
        /// The start cap is copied to the path's StrokeStartLineCap in the same way.
        /// </summary>
        [Editable(0)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "StartCap")]
        public PenLineCap LineStartCap
        {
	        get
	        {
		        return this.LineStartCapCore;
	        }

	        set
	        {
		        if (!SetBackingField(ref this.LineStartCapCore, value, nameof(this.LineStartCap)))
		        {
			        return;
		        }

				this.path.Dispatcher.Invoke(() => this.path.StrokeStartLineCap = value);
	        }
        }

        [Bindable]
        [Editable(0)]
        [DisplayName(typeof(Resources), "Thickness")]
        [Category(typeof(Resources), "Appearance")]
        public double LineThickness
        {
	        get
	        {
		        return this.LineThicknessCore;
	        }

	        set
	        {
		        if (!SetBackingField(ref this.LineThicknessCore, value, nameof(this.LineThickness)))
		        {
			        return;
		        }

		        // The value is passed as-is to StrokeThickness. ContainsPoint does not read it,
		        // because hit testing uses its own 1-unit pen.
		        this.path.Dispatcher.Invoke(() => this.path.StrokeThickness = value);
	        }
        }

        /// <summary>
        /// Point1 of the WPF BezierSegment is the first control point, which pulls the curve near
        /// the start.
        /// </summary>
        [Bindable]
        [Editable(0)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point1X")]
        public double Point1X
        {
	        get
	        {
		        return this.Point1XCore;
	        }

	        set
	        {
		        // The permission check comes before the backing field is written, so a refused
		        // change leaves both the stored value and the drawn curve untouched.
		        if (!this.IsModificationAllowed())
		        {
			        return;
		        }

		        if (!this.SetBackingField(ref this.Point1XCore, value, nameof(this.Point1X)))
		        {
			        return;
		        }

		        // Point is a value type, so the whole Point1 is rebuilt from the new X and the
		        // current Point1Y.
		        this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point1 = new Point(value, this.Point1Y));

		        // The bounds are recomputed only after the segment has been moved, so they
		        // describe the new shape.
		        this.UpdateBounds();
	        }
        }

        [Bindable]
        [Editable(0)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point1Y")]
        public double Point1Y
        {
	        get
	        {
		        return this.Point1YCore;
	        }

	        set
	        {
		        if (!this.IsModificationAllowed())
		        {
			        return;
		        }

		        if (!this.SetBackingField(ref this.Point1YCore, value, nameof(this.Point1Y)))
		        {
			        return;
		        }

		        this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point1 = new Point(this.Point1X, value));

		        this.UpdateBounds();
			}
        }

        /// <summary>
        /// Point2 is the second control point, which pulls the curve near its end.
        /// </summary>
        [Bindable]
        [Editable(0)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point2X")]
        public double Point2X
        {
	        get
	        {
		        return this.Point2XCore;
	        }

	        set
	        {
		        if (!this.IsModificationAllowed())
		        {
			        return;
		        }

		        if (!this.SetBackingField(ref this.Point2XCore, value, nameof(this.Point2X)))
		        {
			        return;
		        }

		        this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point2 = new Point(value, this.Point2Y));

		        this.UpdateBounds();
	        }
        }

        [Bindable]
        [Editable(0)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point2Y")]
        public double Point2Y
        {
	        get
	        {
		        return this.Point2YCore;
	        }

	        set
	        {
		        if (!this.IsModificationAllowed())
		        {
			        return;
		        }

		        if (!this.SetBackingField(ref this.Point2YCore, value, nameof(this.Point2Y)))
		        {
			        return;
		        }

		        this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point2 = new Point(this.Point2X, value));

		        this.UpdateBounds();
	        }
        }

        /// <summary>
        /// Point3 is the curve's end point in the WPF BezierSegment.
        /// </summary>
        [Bindable]
        [Editable(0)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point3X")]
        public double Point3X
        {
	        get
	        {
		        return this.Point3XCore;
	        }

	        set
	        {
		        if (!this.IsModificationAllowed())
		        {
			        return;
		        }

		        if (!this.SetBackingField(ref this.Point3XCore, value, nameof(this.Point3X)))
		        {
			        return;
		        }

		        this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point3 = new Point(value, this.Point3Y));

		        this.UpdateBounds();
	        }
        }

        [Bindable]
        [Editable(0)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point3Y")]
        public double Point3Y
        {
	        get
	        {
		        return this.Point3YCore;
	        }

	        set
	        {
		        if (!this.IsModificationAllowed())
		        {
			        return;
		        }

		        if (!this.SetBackingField(ref this.Point3YCore, value, nameof(this.Point3Y)))
		        {
			        return;
		        }

		        this.bezierSegment.Dispatcher.Invoke(() => this.bezierSegment.Point3 = new Point(this.Point3X, value));

		        this.UpdateBounds();
	        }
        }

        /// <summary>
        /// The start point belongs to the pathFigure, not to the segment, so StartX and StartY
        /// update pathFigure.StartPoint.
        /// </summary>
        [Bindable]
        [Editable(0)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "StartX")]
        public double StartX
        {
	        get
	        {
		        return this.StartXCore;
	        }

	        set
	        {
		        if (!this.IsModificationAllowed())
		        {
			        return;
		        }

		        if (!this.SetBackingField(ref this.StartXCore, value, nameof(this.StartX)))
		        {
			        return;
		        }

		        // The current StartY is combined with the new X because StartPoint can only be
		        // replaced as a whole.
		        this.pathFigure.Dispatcher.Invoke(() => this.pathFigure.StartPoint = new Point(value, this.StartY));

		        this.UpdateBounds();
	        }
        }

        [Bindable]
        [Editable(0)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "StartY")]
        public double StartY
        {
	        get
	        {
		        return this.StartYCore;
	        }

	        set
	        {
		        if (!this.IsModificationAllowed())
		        {
			        return;
		        }

		        if (!this.SetBackingField(ref this.StartYCore, value, nameof(this.StartY)))
		        {
			        return;
		        }

		        this.pathFigure.Dispatcher.Invoke(() => this.pathFigure.StartPoint = new Point(this.StartX, value));

		        this.UpdateBounds();
			}
        }

        /// <summary>
        /// Hit testing tests the geometry's stroke with a fixed 1-unit pen and an absolute
        /// tolerance of 5, whatever LineThickness is set to.
        /// </summary>
        public override bool ContainsPoint(Point point)
        {
	        return this.path.Data.StrokeContains(
		        new Pen(this.path.Stroke, 1),
		        point,
		        5d,
		        ToleranceType.Absolute);
        }

        protected override FrameworkElement GetContent()
        {
	        return this.path;
        }

        /// <summary>
        /// The geometry bounds are read on the path's dispatcher thread. Geometry.Bounds leaves out
        /// the stroke, so a thick line can extend past the reported rectangle.
        /// </summary>
        protected override Rect InternalGetBounds()
        {
            return this.path.Dispatcher.Invoke(() =>
            {
                var data = (Geometry)this.path.Data;

                return data.Bounds;
            });
        }

        /// <summary>
        /// Each assignment goes through its property setter, so each one runs the permission check
        /// and recomputes bounds, which means eight recomputations per move. For example, an offset
        /// of (10, -5) moves the start point (0,0) to (10,-5) and every control point by the same
        /// amount, so the shape is unchanged. If modification is refused, every step is skipped.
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
        /// The geometry's bounding box becomes the control's position and size. For example, start
        /// (0,0), Point1 (25,0), Point2 (75,50) and Point3 (100,50) keep the curve inside its end
        /// points' box, which gives X=0, Y=0, Width=100 and Height=50.
        /// </summary>
        private void UpdateBounds()
        {
	        Rect bounds = this.InternalGetBounds();
	        this.X = bounds.X;
	        this.Y = bounds.Y;
	        this.Height = bounds.Height;
	        this.Width = bounds.Width;
        }
    }
}
