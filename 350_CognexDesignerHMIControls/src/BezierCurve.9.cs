/*
 * A WPF graphic control that draws one cubic Bézier segment: a start point followed by three
 * Bézier points. Each coordinate and stroke setting lives in its own backing field, and every
 * accepted change is copied onto the displayed path by a synchronous call on that path's
 * dispatcher. Coordinate setters do nothing when IsModificationAllowed returns false, and after a
 * change they recompute the control's X, Y, Width and Height from the geometry's bounds.
 * Appearance setters skip both steps. Moving the control shifts all eight coordinates by the same
 * offset, and hit testing is done against the path's stroke.
 */
#pragma warning disable CA1050
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources;
    /// <summary>
    /// Represents a Bézier Curve which is composed of the Starting Point, Point 1, Point 2, and Point 3.
    /// </summary>
    [Category(typeof(Resources), "Graphics", "Graphics")]
    [DisplayName(typeof(Resources), "BezierSegment")]
    [TypeName("WPFBezierCurve")]
    [Description(typeof(Resources), "DisplaysAnAdjustableBezierCurve")]
    public partial class BezierCurve : GraphicControl, IBezierSegment
    {
        #region Properties
        /// <summary>
        /// Gets or sets the color to use when drawing the line.
        /// </summary>
        [Category(typeof(Resources), "Appearance")]
        [Bindable]
        [DisplayName(typeof(Resources), "Color")]
        [Editable]
        public Color LineColor
        {
            get { return _strokeColor; }
            set
            {
                // The brush is rebuilt only when SetBackingField returns true, so nothing is
                // pushed to the path otherwise.
                if (SetBackingField(ref _strokeColor, value))
                {
                    // Dispatcher.Invoke runs the assignment on the thread that owns the path and
                    // blocks until it finishes, so this setter may be called from another thread.
                    // Each accepted color creates a new SolidColorBrush.
                    _path.Dispatcher.Invoke(() => (_path.Stroke = new SolidColorBrush(value)));
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of line cap to draw at the end of the line.
        /// </summary>
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "EndCap")]
        [Editable]
        public PenLineCap LineEndCap
        {
            get { return _endCap; }
            set
            {
                if (SetBackingField(ref _endCap, value))
                {
                    // The cap change is applied on the path's dispatcher thread, like every other
                    // visual update in this class.
                    _path.Dispatcher.Invoke(() => (_path.StrokeEndLineCap = value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of line cap to draw at the beginning of the line.
        /// </summary>
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "StartCap")]
        [Editable]
        public PenLineCap LineStartCap
        {
            get { return _startCap; }
            set
            {
                if (SetBackingField(ref _startCap, value))
                {
                    _path.Dispatcher.Invoke(() => (_path.StrokeStartLineCap = value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the thickness of a line.
        /// </summary>
        [Category(typeof(Resources), "Appearance")]
        [Bindable]
        [DisplayName(typeof(Resources), "Thickness")]
        [Editable]
        public double LineThickness
        {
            get { return _strokeThickness; }
            set
            {
                if (SetBackingField(ref _strokeThickness, value))
                {
                    // Only the displayed stroke changes here; bounds are not recomputed, and hit
                    // testing in ContainsPoint does not use this thickness.
                    _path.Dispatcher.Invoke(() => (_path.StrokeThickness = value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the x-coordinate of the bezier Point 1.
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "Point1X")]
        [Editable]
        [Category(typeof(Resources), "FrequentlyUsed")]
        public double Point1X
        {
            get { return _point1X; }
            set
            {
                // The check comes before the field is stored, so a rejected value leaves both the
                // backing field and the drawn curve unchanged.
                if (!IsModificationAllowed())
                    return;

                if (SetBackingField(ref _point1X, value))
                {
                    // The point is rebuilt from the new X and the current Point1Y, because a WPF
                    // Point is a value that cannot be changed one coordinate at a time.
                    _path.Dispatcher.Invoke(() => (_bezier.Point1 = new Point(value, Point1Y)));
                    // Bounds are recomputed only after the geometry holds the new point, so the
                    // control's position and size follow the updated curve.
                    InvalidateBounds();
                }
            }
        }

        /// <summary>
        /// Gets or sets the y-coordinate of bezier Point 1.
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "Point1Y")]
        [Editable]
        [Category(typeof(Resources), "FrequentlyUsed")]
        public double Point1Y
        {
            get { return _point1Y; }
            set
            {
                if (!IsModificationAllowed())
                {
                    return;
                }

                if (SetBackingField(ref _point1Y, value))
                {
                    // The Y setter pairs the new value with the current Point1X. Setting X and
                    // then Y applies two separate geometry updates and two bounds recomputations.
                    _path.Dispatcher.Invoke(() => (_bezier.Point1 = new Point(Point1X, value)));
                    InvalidateBounds();
                }
            }
        }

        /// <summary>
        /// Gets or sets the x-coordinate of bezier Point 2.
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "Point2X")]
        [Editable]
        [Category(typeof(Resources), "FrequentlyUsed")]
        public double Point2X
        {
            get { return _point2X; }
            set
            {
                if (!IsModificationAllowed())
                    return;

                if (SetBackingField(ref _point2X, value))
                {
                    // Point2 is the segment's second control point. It is updated the same way as
                    // Point1, using the current Point2Y.
                    _path.Dispatcher.Invoke(() => (_bezier.Point2 = new Point(value, Point2Y)));
                    InvalidateBounds();
                }
            }
        }

        /// <summary>
        /// Gets or sets the y-coordinate of bezier Point 2.
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "Point2Y")]
        [Editable]
        [Category(typeof(Resources), "FrequentlyUsed")]
        public double Point2Y
        {
            get { return _point2Y; }
            set
            {
                if (!IsModificationAllowed())
                    return;

                if (SetBackingField(ref _point2Y, value))
                {
                    _path.Dispatcher.Invoke(() => (_bezier.Point2 = new Point(Point2X, value)));
                    InvalidateBounds();
                }
            }
        }

        /// <summary>
        /// Gets or sets the x-coordinate of bezier Point 3.
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "Point3X")]
        [Editable]
        [Category(typeof(Resources), "FrequentlyUsed")]
        public double Point3X
        {
            get { return _point3X; }
            set
            {
                if (!IsModificationAllowed())
                    return;

                if (SetBackingField(ref _point3X, value))
                {
                    // Point3 is the segment's end point. It is updated on the same pattern as the
                    // other Bézier points.
                    _path.Dispatcher.Invoke(() => (_bezier.Point3 = new Point(value, Point3Y)));
                    InvalidateBounds();
                }
            }
        }

        /// <summary>
        /// Gets or sets the y-coordinate of bezier Point 3.
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "Point3Y")]
        [Editable]
        [Category(typeof(Resources), "FrequentlyUsed")]
        public double Point3Y
        {
            get { return _point3Y; }
            set
            {
                if (!IsModificationAllowed())
                    return;

                if (SetBackingField(ref _point3Y, value))
                {
                    _path.Dispatcher.Invoke(() => (_bezier.Point3 = new Point(Point3X, value)));
                    InvalidateBounds();
                }
            }
        }

        /// <summary>
        /// Gets or sets the x-coordinate of the starting point.
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "StartX")]
        [Editable]
        [Category(typeof(Resources), "FrequentlyUsed")]
        public double StartX
        {
            get { return _startX; }
            set
            {
                if (!IsModificationAllowed())
                {
                    return;
                }

                // This is the only setter that passes its property name to SetBackingField
                // explicitly. The other setters call it without a name.
                if (SetBackingField(ref _startX, value, "StartX"))
                {
                    // The start point belongs to the figure, not to the Bézier segment, so it is
                    // written to the figure's StartPoint.
                    _path.Dispatcher.Invoke(() => (_pathFigure.StartPoint = new Point(value, StartY)));
                    InvalidateBounds();
                }
            }
        }

        /// <summary>
        /// Gets or sets the y-coordinate of the starting point.
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "StartY")]
        [Editable]
        [Category(typeof(Resources), "FrequentlyUsed")]
        public double StartY
        {
            get { return _startY; }
            set
            {
                if (!IsModificationAllowed())
                {
                    return;
                }

                if (SetBackingField(ref _startY, value))
                {
                    _path.Dispatcher.Invoke(() => (_pathFigure.StartPoint = new Point(StartX, value)));
                    InvalidateBounds();
                }
            }
        }
        #endregion
        
        /// <inheritdoc/>
        public override bool ContainsPoint(Point point)
        {
            // The pen is 1 unit wide whatever LineThickness is, so the test follows a thin stroke
            // along the curve. The value 5 is passed as an absolute tolerance to StrokeContains.
            var pen = new Pen(_path.Stroke, 1);
            return _path.Data.StrokeContains(pen, point, 5, ToleranceType.Absolute);
        }

        /// <inheritdoc/>
        protected override FrameworkElement GetContent()
        {
            return _path;
        }

        /// <inheritdoc/>
        protected override Rect InternalGetBounds()
        {
            // Geometry.Bounds does not include the pen, so a thick line can extend past the
            // rectangle returned here.
            var data = _path.Data;
            return data.Bounds;
        }

        /// <inheritdoc/>
        protected override void InternalMove(double xOffset, double yOffset)
        {
            // Each addition goes through its property setter. A move therefore causes eight
            // dispatcher updates and eight bounds recomputations, and it shifts nothing when
            // modification is not allowed. For example, an offset of (10, -5) moves a start point
            // of (0, 0) to (10, -5) and shifts every Bézier point by the same amount.
            StartX += xOffset;
            StartY += yOffset;
            Point1X += xOffset;
            Point1Y += yOffset;
            Point2X += xOffset;
            Point2Y += yOffset;
            Point3X += xOffset;
            Point3Y += yOffset;
        }
        
        private void InvalidateBounds()
        {
            // The bounds are read on the path's dispatcher thread, where its geometry lives. The
            // resulting Rect is then used on the calling thread to set the layout properties.
            var bounds = _path.Dispatcher.Invoke(() => InternalGetBounds());
            // The control's position becomes the top-left of the curve's bounds, not the start
            // point. For example, if all four points lie on the line from (10, 40) to (50, 20),
            // the result is X = 10, Y = 20, Width = 40 and Height = 20.
            X = bounds.X;
            Y = bounds.Y;
            Height = bounds.Height;
            Width = bounds.Width;
        }
    }
}
