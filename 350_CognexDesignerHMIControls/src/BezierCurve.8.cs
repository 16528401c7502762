using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using System.Windows.Media;
using System.Windows;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources;
    [TypeName("WPFBezierCurve")]
    [Description(typeof(Resources), "DisplaysAnAdjustableBezierCurve")]
    [Category(typeof(Resources), "Graphics", "Graphics")]
    [DisplayName(typeof(Resources), "BezierSegment")]
    public partial class BezierCurve : GraphicControl, IBezierSegment
    {
        /// <summary>
        /// Gets the path's pen's Brush.
        /// </summary>
        /// <value>The color to paint the area of the path in. Default is <see cref="System.Windows.Media.Colors.Black"/>.</value>
        [Bindable]
        [DisplayName(typeof(Resources), "Color")]
        [Editable(false)]
        [Category(typeof(Resources), "Appearance")]
        public Color LineColor
        {
            get { return _lineColor; }
            set
            {
                // SetBackingField returns false when the value is unchanged, so the brush is only
                // rebuilt on a real change. The same early return is used by every setter below.
                if (!SetBackingField(ref _lineColor, value, "LineColor"))
                    return;
                // The brush is created from the value passed in and assigned through the path's
                // dispatcher, because the path may belong to another thread. Invoke waits until
                // the UI thread has applied it.
                _path.Dispatcher.Invoke(() => _path.Stroke = new SolidColorBrush(value));
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="PenLineCap"/> for the line end
        /// and to cap each dash on the ends.
        /// </summary>
        /// <value>An object that describes the characteristics of a graphical shape cap for an individual dash.</value>
        [DisplayName(typeof(Resources), "EndCap")]
        [Editable(false)]
        [Category(typeof(Resources), "Appearance")]
        public PenLineCap LineEndCap
        {
            get { return _lineEndCap; }
            set
            {
                if (!SetBackingField(ref _lineEndCap, value, "LineEndCap"))
                    return;
                _path.Dispatcher.Invoke(() => _path.StrokeEndLineCap = value);
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="PenLineCap"/> for the line start and
        /// to cap each dash on the start.
        /// </summary>
        /// <value>An object that describes the characteristics of a graphical shape cap for an individual dash.</value>
        [DisplayName(typeof(Resources), "StartCap")]
        [Editable(false)]
        [Category(typeof(Resources), "Appearance")]
        public PenLineCap LineStartCap
        {
            get { return _lineStartCap; }
            set
            {
                if (!SetBackingField(ref _lineStartCap, value, "LineStartCap"))
                    return;
                _path.Dispatcher.Invoke(() => _path.StrokeStartLineCap = value);
            }
        }
        /// <summary>
        /// Gets or sets the weight of the path.
        /// </summary>
        /// <value>The weight of the path.</value>
        [Bindable]
        [Editable(false)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Thickness")]
        public double LineThickness
        {
            get { return _lineThickness; }
            set
            {
                if (!SetBackingField(ref _lineThickness, value, "LineThickness"))
                    return;
                _path.Dispatcher.Invoke(() => _path.StrokeThickness = value);
            }
        }
        /// <summary>
        /// Gets or sets the X coordinate of the first control point of the curve.
        /// The coordinates are specified relative to <see cref="Control.X"/>.
        /// </summary>
        /// <value>The X coordinate of the first control point of the curve,
        /// relative to <see cref="Control.X"/>.</value>
        [Editable(false)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        [DisplayName(typeof(Resources), "Point1X")]
        public double Point1X
        {
            get { return _point1X; }
            set
            {
                // The modification check comes before the field is stored. A refused change
                // therefore leaves the field, the geometry and the bounds all untouched and raises
                // no change notification.
                if (!IsModificationAllowed())
                    return;
                if (!SetBackingField(ref _point1X, value, "Point1X"))
                    return;
                // Only X comes from the new value, and Y is read back from the stored field. The
                // two halves of a point are kept in separate fields and combined here each time
                // either half changes.
                _bezierSegment.Dispatcher.Invoke(() => _bezierSegment.Point1 = new Point(value, Point1Y));
                // The bounds are recalculated after the synchronous dispatcher call, so they are
                // taken from geometry that already includes the new point.
                RecalculateBoundingBox();
            }
        }

        /// <summary>
        /// Gets or sets the Y coordinate of the first control point of the curve.
        /// The coordinates are specified relative to <see cref="Control.Y"/>.
        /// </summary>
        /// <value>The Y coordinate of the first control point of the curve,
        /// relative to <see cref="Control.Y"/>.</value>
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        [DisplayName(typeof(Resources), "Point1Y")]
        [Editable(false)]
        public double Point1Y
        {
            get { return _point1Y; }
            set
            {
                if (!IsModificationAllowed())
                    return;
                if (!SetBackingField(ref _point1Y, value, "Point1Y"))
                    return;
                _bezierSegment.Dispatcher.Invoke(() => _bezierSegment.Point1 = new Point(Point1X, value));
                RecalculateBoundingBox();
            }
        }

        /// <summary>
        /// Gets or sets the X coordinate of the second control point of the curve.
        /// The coordinates are specified relative to <see cref="Control.X"/>.
        /// </summary>
        /// <value>The X coordinate of the second control point of the curve,
        /// relative to <see cref="Control.X"/>.</value>
        [Editable(false)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        [DisplayName(typeof(Resources), "Point2X")]
        public double Point2X
        {
            get { return _point2X; }
            set
            {
                if (!IsModificationAllowed())
                    return;
                if (!SetBackingField(ref _point2X, value, "Point2X"))
                    return;
                _bezierSegment.Dispatcher.Invoke(() => _bezierSegment.Point2 = new Point(value, Point2Y));
                RecalculateBoundingBox();
            }
        }
        /// <summary>
        /// Gets or sets the Y coordinate of the second control point of the curve.
        /// The coordinates are specified relative to <see cref="Control.Y"/>.
        /// </summary>
        /// <value>The Y coordinate of the second control point of the curve,
        /// relative to <see cref="Control.Y"/>.</value>
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        [DisplayName(typeof(Resources), "Point2Y")]
        [Editable(false)]
        public double Point2Y
        {
            get { return _point2Y; }
            set
            {
                if (!IsModificationAllowed())
                    return;
                if (!SetBackingField(ref _point2Y, value, "Point2Y"))
                    return;
                _bezierSegment.Dispatcher.Invoke(() => _bezierSegment.Point2 = new Point(Point2X, value));
                RecalculateBoundingBox();
            }
        }
        /// <summary>
        /// Gets or sets the X coordinate of the final control point of the curve.
        /// The coordinates are specified relative to <see cref="Control.X"/>.
        /// </summary>
        /// <value>The X coordinate of the final control point of the curve,
        /// relative to <see cref="Control.X"/>.</value>
        [Editable(false)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        [DisplayName(typeof(Resources), "Point3X")]
        public double Point3X
        {
            get { return _point3X; }
            set
            {
                if (!IsModificationAllowed())
                    return;
                if (!SetBackingField(ref _point3X, value, "Point3X"))
                    return;
                // Point3 is the end point of the segment. Together with StartX and StartY it fixes
                // where the drawn curve begins and ends, while Point1 and Point2 only pull the
                // curve between them.
                _bezierSegment.Dispatcher.Invoke(() => _bezierSegment.Point3 = new Point(value, Point3Y));
                RecalculateBoundingBox();
            }
        }
        /// <summary>
        /// Gets or sets the Y coordinate of the final control point of the curve.
        /// The coordinates are specified relative to <see cref="Control.Y"/>.
        /// </summary>
        /// <value>The Y coordinate of the final control point of the curve,
        /// relative to <see cref="Control.Y"/>.</value>
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        [DisplayName(typeof(Resources), "Point3Y")]
        [Editable(false)]
        public double Point3Y
        {
            get { return _point3Y; }
            set
            {
                if (!IsModificationAllowed())
                    return;
                if (!SetBackingField(ref _point3Y, value, "Point3Y"))
                    return;
                _bezierSegment.Dispatcher.Invoke(() => _bezierSegment.Point3 = new Point(Point3X, value));
                RecalculateBoundingBox();
            }
        }
        /// <summary>
        /// Gets or sets the X coordinate of the start of the curve.
        /// The coordinates are specified relative to <see cref="Control.X"/>.
        /// </summary>
        /// <value>The X coordinate of the curve's start, relative
        /// to <see cref="Control.X"/>.</value>
        [DisplayName(typeof(Resources), "StartX")]
        [Bindable]
        [Editable(false)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        public double StartX
        {
            get { return _startX; }
            set
            {
                if (!IsModificationAllowed())
                    return;
                if (!SetBackingField(ref _startX, value, "StartX"))
                    return;
                // The start point lives on the path figure, not on the Bezier segment, so this
                // setter uses the figure's dispatcher.
                _pathFigure.Dispatcher.Invoke(() => _pathFigure.StartPoint = new Point(value, StartY));
                RecalculateBoundingBox();
            }
        }
        /// <summary>
        /// Gets or sets the Y coordinate of the start of the curve.
        /// The coordinates are specified relative to <see cref="Control.Y"/>.
        /// </summary>
        /// <value>The Y coordinate of the curve's start, relative to
        /// <see cref="Control.Y"/>.</value>
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Editable(false)]
        [Bindable]
        [DisplayName(typeof(Resources), "StartY")]
        public double StartY
        {
            get { return _startY; }
            set
            {
                if (!IsModificationAllowed())
                    return;
                if (!SetBackingField(ref _startY, value, "StartY"))
                    return;
                _pathFigure.Dispatcher.Invoke(() => _pathFigure.StartPoint = new Point(StartX, value));
                RecalculateBoundingBox();
            }
        }
        /// <summary>
        /// A function to test whether a given x-y co-ordinate point lies
        /// on the Bezier curve path or not.
        /// </summary>
        /// <param name="point">Point to test.</param>
        /// <returns><c>true</c> if the shape contains the specified point; otherwise, <c>false</c>.</returns>
        public override bool ContainsPoint(Point point)
        {
            // The stroke is widened with a fixed 1-unit pen and an absolute tolerance of 5, so the
            // hit area does not change with LineThickness. A point counts as a hit when it is
            // within about 5.5 units of the centre line.
            return _path.Data.StrokeContains(new Pen(_path.Stroke, 1), point, 5, ToleranceType.Absolute);
        }

        /// <summary>
        /// Bezier curve content retrieval.
        /// </summary>
        /// <returns> Bezier curve content.</returns>
        protected override FrameworkElement GetContent()
        {
            // The designer hosts this single path as the whole visual, so the stroke, caps and
            // geometry set above are everything that gets drawn.
            return _path;
        }

        /// <summary>
        /// Get actual Bezier curve boundaries.
        /// </summary>
        /// <returns> Actual Bezier curve boundaries. </returns>
        protected override Rect InternalGetBounds()
        {
            return _path.Data.Bounds;
        }

        /// <summary>
        /// Moves control by an offset along x and y axis.
        /// </summary>
        /// <param name="xOffset"> A horizontal movement.</param> 
        /// <param name="yOffset"> A vertical movement.</param>
        protected override void InternalMove(double xOffset, double yOffset)
        {
            // Each setter below checks IsModificationAllowed on its own. When modification is
            // refused, the points that would have moved are left where they were, so the curve
            // keeps its shape and is not translated.
            StartX += xOffset;
            StartY += yOffset;
            Point1X += xOffset;
            Point1Y += yOffset;
            Point2X += xOffset;
            Point2Y += yOffset;
            Point3X += xOffset;
            Point3Y += yOffset;
        }

        /// <summary>
        /// Keeps X, Y, Width and Height equal to the geometry bounds of the path. It runs after
        /// every start or control point change, so the control's box always follows the curve and
        /// is not set on its own.
        /// </summary>
        private void RecalculateBoundingBox()
        {
            // The bounds come from the path geometry alone, without the stroke. A thick line or a
            // wide cap can paint slightly outside this box.
            var bounds = _path.Dispatcher.Invoke(() => InternalGetBounds());
            // For example, start (10,20), Point1 (40,0), Point2 (60,50) and Point3 (90,30) give
            // X=10 and Width=80. Y and Height come from the curve itself, so they can be tighter
            // than the control points' range of 0 to 50.
            X = bounds.X;
            Y = bounds.Y;
            Height = bounds.Height;
            Width = bounds.Width;
        }
    }
}
