/*
 * A designer ellipse element that mirrors editable fill, stroke and border thickness values onto
 * an inner WPF ellipse, editEllipse, and replaces hit testing while not running. The constructor
 * prepares the hit geometry, loads the XAML, then reads the authored brushes back through the
 * property setters. Setting a brush to null rewraps the inner ellipse's current brush instead of
 * clearing it, while a non-null brush pushes its InternalBrush down. With RunEnabled false, hits
 * are tested against an ellipse inscribed in the element's bounds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.AdvBrushes;

using Cognex.Designer.HMI.Controls.Properties;
using System.Windows.Markup;


namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Represents an ellipse shape.
    /// </summary>
    [TypeName("WPFEllipse")]
    [Category(typeof(Resources), "Graphics", "Graphics")]
    [DisplayName(typeof(Resources), "Ellipse")]
    [Description(typeof(Resources), "DisplaysAnEllipseShape")]
    public partial class Ellipse : Element
    {
        #region Private Members

        private BrushBase _fill;
        private BrushBase _BorderBrush;
        /// <summary>
        /// Reused by every hit test; its radii and center are reset from the current Width and
        /// Height on each call.
        /// </summary>
        private EllipseGeometry _hitEllipseGeometry;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public Ellipse()
        {

            _hitEllipseGeometry = new EllipseGeometry();

            // Must run before the two assignments below, since they read editEllipse, which only
            // exists after the XAML is loaded.
            InitializeComponent();

            // To Apply Authored values
            Fill_ = BrushUtility.ToAdvBrush(editEllipse.Fill);
            Stroke_ = BrushUtility.ToAdvBrush(editEllipse.Stroke);
        }

        #endregion

        #region Public Properties

        [Category(typeof(Resources), "FrequentlyUsed")]
        [TypeEditor("Brush")]
        [Expandable]
        [DisplayName(typeof(Resources), "Fill")]
        [Editable]
        public Cognex.Designer.HMI.AdvBrushes.BrushBase Fill_
        {
            get { return _fill; }
            set
            {
                // Null leaves the inner ellipse untouched and rewraps whatever fill it already
                // has, so Fill_ is refreshed rather than emptied.
                if (value == null)
                {
                    _fill = BrushUtility.ToAdvBrush(editEllipse.Fill);

                }
                else
                {
                    _fill = value;
                    editEllipse.Fill = _fill.InternalBrush;
                }
                OnPropertyChanged("Fill_");
            }
        }

        [Bindable]
        [Editable(isEditable: true)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "BorderThickness")]
        public double RectangleBorderThickness
        {
            // No backing field and no change notification; the value lives only on the inner
            // ellipse.
            get { return editEllipse.StrokeThickness; }
            set
            {
                editEllipse.StrokeThickness = value; 
            }
                
        }

        [Category(typeof(Resources), "FrequentlyUsed")]
        [TypeEditor("Brush")]
        [Expandable]
        [DisplayName(typeof(Resources), "BorderBrush")]
        [Editable]
        public BrushBase Stroke_
        {

            set
            {
                // Same null rule as Fill_: the current inner stroke is rewrapped and left in
                // place.
                if (value == null)
                {
                    _BorderBrush = BrushUtility.ToAdvBrush(editEllipse.Stroke);
                }
                else
                {
                    _BorderBrush = value;
                    editEllipse.Stroke = _BorderBrush.InternalBrush;
                }
                OnPropertyChanged("Stroke_");
            }
            get { return _BorderBrush; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Tests if the object specified by a point contains the element.
        /// </summary>
        /// <param name="hitTestParameters"></param>
        /// <returns>Returns the hit test result.</returns>
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            // Only while RunEnabled is false is the shape itself tested instead of the default
            // behaviour.
            if (RunEnabled == false)
            {
                _hitEllipseGeometry.RadiusX = Width / 2;
                _hitEllipseGeometry.RadiusY = Height / 2;
                // For a 100 by 40 element this gives radii 50 and 20 centered at (50, 20), so the
                // box corners fall outside.
                _hitEllipseGeometry.Center = new Point(Width / 2, Height / 2);

                // A hit reports editEllipse as the visual; a miss returns null, so the point
                // passes through.
                if (_hitEllipseGeometry.FillContains(hitTestParameters.HitPoint, 0, ToleranceType.Relative))
                    return new PointHitTestResult(editEllipse, hitTestParameters.HitPoint);
                else
                    return null;
            }
            return base.HitTestCore(hitTestParameters);
        }

        #endregion
    }
}
