/*
 * A WPF ellipse element that wraps an inner ellipse shape, editEllipse, and exposes its fill,
 * stroke and stroke thickness as editable properties. Fill_ and Stroke_ keep a BrushBase wrapper
 * in step with the shape's WPF brush and raise change notifications. When RunEnabled is false, hit
 * testing uses an ellipse sized to the control, so clicks in the bounding box's corners miss.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.AdvBrushes;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.Controls.Properties;
using Point = System.Windows.Point;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Interaction logic for Ellipse.xaml
    /// </summary>
    [TypeName("WPFEllipse")]
    [Category(typeof (Resources), "Graphics", "Graphics")]
    [DisplayName(typeof (Resources), "Ellipse")]
    [Cognex.Designer.Core.Description(typeof (Resources), "DisplaysAnEllipseShape")]
    public partial class Ellipse : HMI.Controls.Element
    {
        private BrushBase fillBrush;
        private BrushBase strokeBrush;
        /// <summary>
        /// Reused by every hit test; it is resized on each call rather than rebuilt.
        /// </summary>
        private EllipseGeometry elrect;

        public Ellipse()
        {
            this.elrect = new EllipseGeometry();
            this.InitializeComponent();
            // This must follow InitializeComponent, because editEllipse exists only after it; it
            // seeds both wrappers from the brushes the markup gave the shape.
            this.Fill_ = (BrushBase) this.editEllipse.Fill.ToAdvBrush();
            this.Stroke_ = (BrushBase) this.editEllipse.Stroke.ToAdvBrush();
        }

        [DisplayName(typeof (Resources), "Fill")]
        [Editable(0)]
        [Category(typeof (Resources), "FrequentlyUsed")]
        [TypeEditor("Brush", new object[] {})]
        [Expandable]
        public BrushBase Fill_
        {
            get => this.fillBrush;
            set
            {
                this.fillBrush = value;
                // A null value does not clear the shape's brush; instead the field is rebuilt from
                // the brush the shape already has.
                if (value != null)
                    this.editEllipse.Fill = this.fillBrush.InternalBrush;
                else
                    this.fillBrush = this.editEllipse.Fill.ToAdvBrush();
                this.OnPropertyChanged("Fill_");
            }
        }

        [Bindable]
        [Editable(0)]
        [Category(typeof (Resources), "Appearance")]
        [DisplayName(typeof (Resources), "BorderThickness")]
        public double RectangleBorderThickness
        {
            // Reads and writes go straight to the shape, and no change notification is raised.
            get => this.editEllipse.StrokeThickness;
            set => this.editEllipse.StrokeThickness = value;
        }

        [DisplayName(typeof (Resources), "BorderBrush")]
        [Category(typeof (Resources), "FrequentlyUsed")]
        [Editable(0)]
        [TypeEditor("Brush", new object[] {})]
        [Expandable]
        public BrushBase Stroke_
        {
            get => this.strokeBrush;
            set
            {
                this.strokeBrush = value;
                if (value != null)
                    this.editEllipse.Stroke = this.strokeBrush.InternalBrush;
                else
                    this.strokeBrush = this.editEllipse.Stroke.ToAdvBrush();
                this.OnPropertyChanged("Stroke_");
            }
        }

        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            if (!this.RunEnabled)
            {
                // For example, a 100 by 40 control gives center (50,20) and radii 50 and 20, so
                // point (2,2) lies inside the bounds but outside the ellipse and returns null.
                this.elrect.Center = new Point(this.Width / 2.0, this.Height / 2.0);
                this.elrect.RadiusX = this.Width / 2.0;
                this.elrect.RadiusY = this.Height / 2.0;
                if (this.elrect.FillContains(hitTestParameters.HitPoint, 0.0, ToleranceType.Relative))
                    return new PointHitTestResult(this.editEllipse, hitTestParameters.HitPoint);
                return null;
            }
            // While RunEnabled is true, the base element's hit testing applies unchanged.
            return base.HitTestCore(hitTestParameters);
        }
    }
}
