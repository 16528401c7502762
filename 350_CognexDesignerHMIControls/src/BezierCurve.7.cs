/*
 * Partial class for a designer graphic control that draws a Bezier curve from a start point
 * through three further points, shown as a WPF Path. Each property setter first stores the value
 * through SetBackingField and stops early when that call returns false. The geometry setters also
 * stop early when IsModificationAllowed is false. The setter then pushes the value onto the WPF
 * object through its Dispatcher and, for coordinates, calls Recalculate so the control's X, Y,
 * Width and Height follow the curve's bounds.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.HMI.Internal;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources;
    /// <summary>
    ///     Displays a Bezier curve with defined start and end points and two control points.
    /// </summary>
    [TypeName("WPFBezierCurve")]
    [Description(typeof(Resources), "DisplaysAnAdjustableBezierCurve")]
    [DisplayName(typeof(Resources), "BezierSegment")]
    [Category(typeof(Resources), "Graphics", "Graphics")]
    public partial class BezierCurve : GraphicControl, IBezierSegment
    {
        [DisplayName(typeof(Resources), "Color")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "Appearance")]
        [Bindable]
        public Color LineColor
        {
            get => m_lineColor;
            set
            {
                // A false result from SetBackingField leaves the stroke brush as it is, so no
                // dispatcher call is made.
                if (!SetBackingField(ref m_lineColor, value))
                {
                    return;
                }

                // Dispatcher.Invoke runs the assignment synchronously on the thread that owns
                // _path, so the setter may be called from another thread; a new brush is built on
                // every change.
                _path.Dispatcher.Invoke(() => _path.Stroke = new SolidColorBrush(value));
            }
        }

        [DisplayName(typeof(Resources), "EndCap")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "Appearance")]
        public PenLineCap LineEndCap
        {
            get => m_lineEndCap;
            set
            {
                if (!SetBackingField(ref m_lineEndCap, value))
                {
                    return;
                }

                // The end cap is pushed to the Path only; it does not change the geometry, so no
                // Recalculate is needed.
                _path.Dispatcher.Invoke(() => _path.StrokeEndLineCap = value);
            }
        }

        [DisplayName(typeof(Resources), "StartCap")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "Appearance")]
        public PenLineCap LineStartCap
        {
            get => m_lineStartCap;
            set
            {
                if (!SetBackingField(ref m_lineStartCap, value))
                {
                    return;
                }

                _path.Dispatcher.Invoke(() => _path.StrokeStartLineCap = value);
            }
        }

        [DisplayName(typeof(Resources), "Thickness")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "Appearance")]
        [Bindable]
        public double LineThickness
        {
            get => m_lineThickness;
            set
            {
                if (!SetBackingField(ref m_lineThickness, value))
                {
                    return;
                }

                // Thickness only changes the stroke; the bounds read by Recalculate come from the
                // geometry, so the control's size is not refreshed here.
                _path.Dispatcher.Invoke(() => _path.StrokeThickness = value);
            }
        }

        [DisplayName(typeof(Resources), "Point1X")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        public double Point1X
        {
            get => m_point1X;
            set
            {
                // The check is short-circuited, so when modification is not allowed the backing
                // field is never written and the curve stays unchanged.
                if (!IsModificationAllowed() || !SetBackingField(ref m_point1X, value))
                {
                    return;
                }

                // The point is rebuilt from the new X and the current Point1Y, so the Y coordinate
                // keeps its value.
                _segment.Dispatcher.Invoke(() => _segment.Point1 = new Point(value, Point1Y));
                // This runs after the synchronous Invoke has returned, so the bounds it reads
                // already include the new point.
                Recalculate();
            }
        }

        [DisplayName(typeof(Resources), "Point1Y")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        public double Point1Y
        {
            get => m_point1Y;
            set
            {
                if (!IsModificationAllowed() || !SetBackingField(ref m_point1Y, value))
                {
                    return;
                }

                _segment.Dispatcher.Invoke(() => _segment.Point1 = new Point(Point1X, value));
                Recalculate();
            }
        }

        [DisplayName(typeof(Resources), "Point2X")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        public double Point2X
        {
            get => m_point2X;
            set
            {
                if (!IsModificationAllowed() || !SetBackingField(ref m_point2X, value))
                {
                    return;
                }

                _segment.Dispatcher.Invoke(() => _segment.Point2 = new Point(value, Point2Y));
                Recalculate();
            }
        }

        [DisplayName(typeof(Resources), "Point2Y")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        public double Point2Y
        {
            get => m_point2Y;
            set
            {
                if (!IsModificationAllowed() || !SetBackingField(ref m_point2Y, value))
                {
                    return;
                }

                _segment.Dispatcher.Invoke(() => _segment.Point2 = new Point(Point2X, value));
                Recalculate();
            }
        }

        [DisplayName(typeof(Resources), "Point3X")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        public double Point3X
        {
            get => m_point3X;
            set
            {
                if (!IsModificationAllowed() || !SetBackingField(ref m_point3X, value))
                {
                    return;
                }

                _segment.Dispatcher.Invoke(() => _segment.Point3 = new Point(value, Point3Y));
                Recalculate();
            }
        }

        [DisplayName(typeof(Resources), "Point3Y")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        public double Point3Y
        {
            get => m_point3Y;
            set
            {
                if (!IsModificationAllowed() || !SetBackingField(ref m_point3Y, value))
                {
                    return;
                }

                _segment.Dispatcher.Invoke(() => _segment.Point3 = new Point(Point3X, value));
                Recalculate();
            }
        }

        [DisplayName(typeof(Resources), "StartX")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        public double StartX
        {
            get => m_startPointX;
            set
            {
                if (!IsModificationAllowed() || !SetBackingField(ref m_startPointX, value))
                {
                    return;
                }
                // The start point belongs to the path figure _Path_pathBezier rather than to
                // _segment, which holds only Point1 to Point3.
                _Path_pathBezier.Dispatcher.Invoke(() => _Path_pathBezier.StartPoint = new Point(value, StartY));
                Recalculate();
            }
        }

        [DisplayName(typeof(Resources), "StartY")]
        [Editable(EditableType.Default)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Bindable]
        public double StartY
        {
            get => m_startPointY;
            set
            {
                if (!IsModificationAllowed() || !SetBackingField(ref m_startPointY, value))
                {
                    return;
                }

                _Path_pathBezier.Dispatcher.Invoke(() => _Path_pathBezier.StartPoint = new Point(StartX, value));
                Recalculate();
            }
        }

        public override bool ContainsPoint(Point point)
        {
            // The hit test uses a 1-unit pen with a tolerance of 5 units, whatever LineThickness
            // is. A click about 5 units from the line counts as a hit, and only the stroke is
            // tested, not any enclosed area.
            return _path.Data.StrokeContains(new
                Pen(_path.Stroke, 1d), point, 5d, ToleranceType.Absolute);
        }

        protected override FrameworkElement GetContent()
        {
            // _path is the element hosted for this control.
            return _path;
        }

        protected override Rect InternalGetBounds()
        {
            // These are the bounds of the geometry data, so stroke thickness and caps are not
            // included.
            return _path.Data.Bounds;
        }

        protected override void InternalMove(double xOffset, double yOffset)
        {
            // Each assignment goes through its setter, so the move makes eight dispatcher calls
            // and eight Recalculate calls. Between these calls the bounds show a partly moved
            // curve. For an offset of (10, -5), a start point at (0, 0) ends at (10, -5), and
            // every other point moves the same way, so the shape is kept.
            StartX += xOffset;
            StartY += yOffset;
            Point1X += xOffset;
            Point1Y += yOffset;
            Point2X += xOffset;
            Point2Y += yOffset;
            Point3X += xOffset;
            Point3Y += yOffset;
        }

        private void Recalculate()
        {
            // The bounds are read on the UI thread through the returning overload of Invoke. X, Y,
            // Width and Height are then set on the calling thread. For geometry spanning x 10 to
            // 110 and y 20 to 70, this gives X = 10, Y = 20, Width = 100 and Height = 50.
            System.Windows.Rect rect = _path.Dispatcher.Invoke(() => InternalGetBounds());
            X = rect.X;
            Y = rect.Y;
            Height = rect.Height;
            Width = rect.Width;
        }
    }
}
