/*
 * A WPF rectangle element whose properties forward to the inner shape `rect` created from XAML.
 * Fill_ and Stroke_ keep a BrushBase wrapper and push its InternalBrush onto rect. The corner
 * radii and border thickness have no stored copy and read and write rect directly. The constructor
 * must build the XAML before any property touches rect. Hit testing uses Width and Height when
 * RunEnabled is false, and the rendered size when it is true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Cognex.Designer.HMI.AdvBrushes;
using Cognex.Designer.Core;

namespace Cognex.Designer.HMI.Controls
{
    /// <summary>
    /// Interaction logic for Rectangle.xaml
    /// </summary>
    [Description(typeof(Properties.Resources), "DisplaysARectangleShape"),
     TypeName("WPFRectangle"),
     Category(typeof(Properties.Resources), "Graphics", "Graphics"),
     DisplayName(typeof(Properties.Resources), Name = "Rectangle")]
    public partial class Rectangle : Element
    {
        /// <summary>
        /// Wrapper for the fill; once set, rect.Fill holds this wrapper's InternalBrush.
        /// </summary>
        BrushBase _fill;
        BrushBase _stroke;

        public Rectangle()
            : base()
        {           
            // This must run first because it creates rect, which the next two lines read.
            this.InitializeComponent();
            // Wraps the brush the XAML gave rect and passes it through the setter, so _fill is
            // non-null after construction and rect.Fill is reassigned from the wrapper.
            Fill_ = rect.Fill.ToAdvBrush();
            Stroke_ = ((Shape)rect).Stroke.ToAdvBrush();
        }

        /// <summary>
        /// The fill color of the rectangle
        /// </summary>
        [Category(typeof(Properties.Resources), Name = "FrequentlyUsed")]
        [TypeEditor("Brush")]
        [Expandable()]
        [Editable(DisplayMode.Full)]
        [DisplayName(typeof(Properties.Resources), Name = "Fill")]
        public BrushBase Fill_
        {
            get { return _fill; }
            set
            {
                // Null does not clear the fill: it re-wraps rect's current brush, so the shape
                // keeps its look and the getter never returns null.
                if (value == null) _fill = (BrushBase)rect.Fill.ToAdvBrush();
                else _fill = value;
                rect.Fill = _fill.InternalBrush;

                // Raised only after rect already shows the new brush.
                this.OnPropertyChanged(() => Fill_);
            }
        }

        #region Appearance Group

        /// <summary>
        /// The radius of the x-axis for the round corners of the rectangle.
        /// </summary>

        [Editable(DisplayMode.Full)]
        [Category(typeof(Properties.Resources), Name = "Appearance")]
        [DisplayName(typeof(Properties.Resources), Name = "CornerRadiusX")]
        [Bindable]
        public double RadiusX
        {
            // The value lives only on rect, so no change notification is raised here.
            get { return this.rect.RadiusX; }
            set { this.rect.RadiusX = value; }
        }

        [Editable(DisplayMode.Full)]
        [Category(typeof(Properties.Resources), Name = "Appearance")]
        [DisplayName(typeof(Properties.Resources), Name = "CornerRadiusY")]
        [Bindable]
        public double RadiusY
        {
            get { return this.rect.RadiusY; }
            set { this.rect.RadiusY = value; }
        }

        /// <summary>
        /// The Thickness value of the rectangle
        /// </summary>
        [Editable(DisplayMode.Full)]
        [Bindable]
        [Category(typeof(Properties.Resources), Name = "Appearance")]
        [DisplayName(typeof(Properties.Resources), Name = "BorderThickness")]
        public double RectangleBorderThickness
        {
            // Maps to the outline width of rect.
            get { return this.rect.StrokeThickness; }
            set { this.rect.StrokeThickness = value; }
        }

        /// <summary>
        /// The rectangle outline color
        /// </summary>
        [Category(typeof(Properties.Resources), Name = "FrequentlyUsed")]
        [TypeEditor("Brush")]
        [Expandable()]
        [Editable(DisplayMode.Full)]
        [DisplayName(typeof(Properties.Resources), Name = "BorderBrush")]
        public BrushBase Stroke_
        {
            get { return (_stroke); }
            set
            {
                // Same null rule as Fill_: null re-wraps rect's current stroke.
                if (value != null) _stroke = value;
                else _stroke = ((Shape)rect).Stroke.ToAdvBrush();
                rect.Stroke = _stroke.InternalBrush;

                OnPropertyChanged(() => Stroke_);
            }
        }

        #endregion // end of Appearance group

        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            // All bounds are strict. For example, with Width 100, a point at X 100 or X 0 misses.
            // If Width or Height is unset (NaN), every comparison is false, so the method returns
            // null.
            if (!RunEnabled)
            {
                if (hitTestParameters.HitPoint.X > 0 && hitTestParameters.HitPoint.Y > 0 &&
                    hitTestParameters.HitPoint.X < this.Width && hitTestParameters.HitPoint.Y < this.Height)
                {
                    // Inside the bounds, the result comes from the base hit test.
                    return base.HitTestCore(hitTestParameters);
                }
            }
            else
            {
                // In run mode, any point strictly inside the rendered size reports the inner rect.
                if (hitTestParameters.HitPoint.X > 0 && hitTestParameters.HitPoint.Y > 0 &&
                    hitTestParameters.HitPoint.X < this.ActualWidth && hitTestParameters.HitPoint.Y < this.ActualHeight)
                    return new PointHitTestResult(this.rect, hitTestParameters.HitPoint);
            }


            // Null reports that the point does not hit this element.
            return null;
        }
    }
}
