/*
 * Draws one adjustable cubic Bezier curve as a WPF Path whose PathGeometry holds a single
 * PathFigure; the figure's StartPoint and its one BezierSegment supply the four points. Every
 * coordinate and style value is mirrored in a backing field that the host reads and binds. A
 * setter stores the new value with SetBackingField, then pushes it to the WPF object on that
 * object's dispatcher. Geometry setters also call UpdateBoundingRect so the base X, Y, Width and
 * Height follow the curve. InternalMove shifts all four points through those same setters, and
 * ContainsPoint hit-tests against the stroke.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Controls.Properties;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [TypeName("WPFBezierCurve")]
    [DisplayName(typeof(Resources), "BezierSegment")]
    [Description(typeof(Resources), "DisplaysAnAdjustableBezierCurve")]
    [Category(typeof(Resources), "Graphics", "Graphics")]
    public class BezierCurve : GraphicControl, IBezierSegment
    {
        /// <summary>
        /// The segment, path and figure are built once in the constructor and are only mutated
        /// afterwards, never replaced, so the geometry the Path draws stays the one these setters
        /// edit.
        /// </summary>
        private readonly BezierSegment _segment;
        private readonly Path _control;
        private readonly PathFigure _pathFigure;
        /// <summary>
        /// Mirrors of the segment's three points, kept so a setter can rebuild a Point from the
        /// unchanged coordinate without reading the WPF object off its thread.
        /// </summary>
        private double _point1X;
        private double _point1Y;
        private double _point2X;
        private double _point2Y;
        private double _point3X;
        private double _point3Y;
        private Color _lineColor;
        /// <summary>
        /// Mirror of the figure's StartPoint, seeded from its default of (0,0).
        /// </summary>
        private double _startX;
        private double _startY;
        private PenLineCap _lineEndCap;
        private PenLineCap _lineStartCap;
        private double _lineThickness;

        /// <summary>
        /// Builds the Path, PathGeometry, PathFigure and BezierSegment chain and seeds each backing
        /// field from the WPF object it shadows, so both sides agree before any setter runs. The
        /// default curve starts at (0,0), pulls toward (80,25) and (120,125), and ends at
        /// (200,150).
        /// </summary>
        public BezierCurve() : base(null)
        {
            _segment = new BezierSegment();
            _segment.Point1 = new Point(80, 25);
            _point1X = _segment.Point1.X;
            _point1Y = _segment.Point1.Y;

            _segment.Point2 = new Point(120, 125);
            _point2X = _segment.Point2.X;
            _point2Y = _segment.Point2.Y;

            _segment.Point3 = new Point(200, 150);
            _point3X = _segment.Point3.X;
            _point3Y = _segment.Point3.Y;

            _pathFigure = new PathFigure();
            _pathFigure.Segments.Add(_segment);

            _startX = _pathFigure.StartPoint.X;
            _startY = _pathFigure.StartPoint.Y;
            var figures = new PathGeometry();
            figures.Figures.Add(_pathFigure);

            _control = new Path();
            _control.Data = figures;
            _control.Stroke = new SolidColorBrush(Colors.Black);
            _control.StrokeThickness = 1;
            // Tag points back to this control, so code holding only the Path can reach the owning
            // BezierCurve.
            _control.Tag = this;

            // The caps are read from the Path's own defaults rather than set, so the fields start
            // equal to what is drawn.
            _lineEndCap = _control.StrokeEndLineCap;
            _lineStartCap = _control.StrokeStartLineCap;

            _lineColor = Colors.Black;

            _lineThickness = 1;
        }

        [Bindable]
        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Thickness")]
        public double LineThickness
        {
            get => _lineThickness;
            set
            {
                // The Path is touched only when SetBackingField returns true; Dispatcher.Invoke
                // runs the assignment on the Path's thread and blocks until it completes.
                if (SetBackingField(ref _lineThickness, value))
                {
                    _control.Dispatcher.Invoke(() => _control.StrokeThickness = value);
                }
            }
        }

        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "StartCap")]
        public PenLineCap LineStartCap
        {
            get => _lineStartCap;
            set
            {
                if (SetBackingField(ref _lineStartCap, value))
                {
                    _control.Dispatcher.Invoke(() => _control.StrokeStartLineCap = value);
                }
            }
        }

        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "EndCap")]
        public PenLineCap LineEndCap
        {
            get => _lineEndCap;
            set
            {
                if (SetBackingField(ref _lineEndCap, value))
                {
                    _control.Dispatcher.Invoke(() => _control.StrokeEndLineCap = value);
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Color")]
        public Color LineColor
        {
            get => _lineColor;
            set
            {
                if (SetBackingField(ref _lineColor, value))
                {
                    // A fresh SolidColorBrush is created for each change rather than recoloring
                    // the existing one.
                    _control.Dispatcher.Invoke(() => _control.Stroke = new SolidColorBrush(value));
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point1X")]
        public double Point1X
        {
            get => _point1X;
            set
            {
                // IsModificationAllowed is checked first and short-circuits, so when it refuses,
                // the backing field keeps its old value and the segment and bounds are left
                // untouched.
                if (IsModificationAllowed() && SetBackingField(ref _point1X, value))
                {
                    // Point1Y inside the lambda reads the already-stored backing field, so the Y
                    // coordinate is kept while only X changes.
                    _segment.Dispatcher.Invoke(() => _segment.Point1 = new Point(value, Point1Y));
                    // The bounds are refreshed after the segment is updated, because
                    // InternalGetBounds reads the geometry and would otherwise return the old
                    // extent.
                    UpdateBoundingRect();
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point1Y")]
        public double Point1Y
        {
            get => _point1Y;
            set
            {
                if (IsModificationAllowed() && SetBackingField(ref _point1Y, value))
                {
                    _segment.Dispatcher.Invoke(() => _segment.Point1 = new Point(Point1X, value));
                    UpdateBoundingRect();
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point2X")]
        public double Point2X
        {
            get => _point2X;
            set
            {
                if (IsModificationAllowed() && SetBackingField(ref _point2X, value))
                {
                    // Same pattern as Point1: the unchanged coordinate comes from the backing
                    // field and the bounds are recomputed afterwards.
                    _segment.Dispatcher.Invoke(() => _segment.Point2 = new Point(value, Point2Y));
                    UpdateBoundingRect();
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point2Y")]
        public double Point2Y
        {
            get => _point2Y;
            set
            {
                if (IsModificationAllowed() && SetBackingField(ref _point2Y, value))
                {
                    _segment.Dispatcher.Invoke(() => _segment.Point2 = new Point(Point2X, value));
                    UpdateBoundingRect();
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point3X")]
        public double Point3X
        {
            get => _point3X;
            set
            {
                if (IsModificationAllowed() && SetBackingField(ref _point3X, value))
                {
                    // Point3 is the curve's end point; changing it moves where the curve finishes,
                    // not just its shape.
                    _segment.Dispatcher.Invoke(() => _segment.Point3 = new Point(value, Point3Y));
                    UpdateBoundingRect();
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Point3Y")]
        public double Point3Y
        {
            get => _point3Y;
            set
            {
                if (IsModificationAllowed() && SetBackingField(ref _point3Y, value))
                {
                    _segment.Dispatcher.Invoke(() => _segment.Point3 = new Point(Point3X, value));
                    UpdateBoundingRect();
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "StartX")]
        public double StartX
        {
            get => _startX;
            set
            {
                if (IsModificationAllowed() && SetBackingField(ref _startX, value))
                {
                    // The start point lives on the PathFigure, not the segment, so this is the
                    // only setter that writes to _pathFigure.
                    _pathFigure.Dispatcher.Invoke(() => _pathFigure.StartPoint = new Point(value, StartY));
                    UpdateBoundingRect();
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Design)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "StartY")]
        public double StartY
        {
            get => _startY;
            set
            {
                if (IsModificationAllowed() && SetBackingField(ref _startY, value))
                {
                    _pathFigure.Dispatcher.Invoke(() => _pathFigure.StartPoint = new Point(StartX, value));
                    UpdateBoundingRect();
                }
            }
        }

        /// <summary>
        /// Hit-tests the stroke only, not the area under the curve. The pen is always 1 wide
        /// whatever LineThickness is, and 5 is passed as an absolute tolerance.
        /// </summary>
        public override bool ContainsPoint(Point point)
        {
            return _control.Data.StrokeContains(new Pen(_control.Stroke, 1), point, 5, ToleranceType.Absolute);
        }

        protected override FrameworkElement GetContent()
        {
            return _control;
        }

        /// <summary>
        /// Geometry.Bounds covers the curve's shape without the stroke width. The read is
        /// marshalled through the dispatcher because setters may call it from another thread.
        /// </summary>
        protected override Rect InternalGetBounds()
        {
            return _control.Dispatcher.Invoke(() => _control.Data.Bounds);
        }

        /// <summary>
        /// Goes through the public setters, so each of the eight steps is gated by
        /// IsModificationAllowed and recomputes the bounds. For example, an offset of (10, -5)
        /// takes the start from (0,0) to (10,-5) and the end from (200,150) to (210,145). If
        /// modification is refused, nothing moves.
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

        /// <summary>
        /// Copies the geometry's current bounds into the base class position and size, so layout
        /// and selection in the host match the curve after every point change.
        /// </summary>
        private void UpdateBoundingRect()
        {
            var bounds = InternalGetBounds();

            X = bounds.X;
            Y = bounds.Y;
            Height = bounds.Height;
            Width = bounds.Width;
        }
    }
}
