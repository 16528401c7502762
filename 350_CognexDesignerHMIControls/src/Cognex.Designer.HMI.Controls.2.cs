/*
 * A designer shape control that wraps an inner WPF rectangle named rect and exposes its fill,
 * stroke, corner radii and stroke thickness as designer properties. Fill_ and Stroke_ each keep a
 * brush wrapper in a field and copy its brush into rect. The corner radii and border thickness
 * read and write rect directly. InitializeComponent must run before the brush setters, because
 * they read from rect. Hit testing depends on whether the control is in run mode.
 */
namespace Cognex.Designer.HMI.Controls {
    /// <summary>
    /// Rectangle
    /// </summary>
    [Designer.Core.TypeName("WPFRectangle")] 
    [Designer.Core.Category(typeof(Properties.Resources), "Graphics", "Graphics")]
    [Designer.Core.DisplayName(typeof(Properties.Resources), "Rectangle")]
    [Designer.Core.Description(typeof(Properties.Resources), "DisplaysARectangleShape")]
    
    public partial class Rectangle : Element {
        
        /// <summary>
        /// Wrapper for rect's fill, kept in step with rect.Fill through Fill_.
        /// </summary>
        private Cognex.Designer.HMI.AdvBrushes.BrushBase mFill;
        
        private Cognex.Designer.HMI.AdvBrushes.BrushBase mStroke;
        
        public Rectangle() {
            
            this.InitializeComponent();
            // Seeds both wrappers from the brushes rect got from markup, so Fill_ and Stroke_ are
            // not null after construction.
            this.Fill_ = Cognex.Designer.HMI.AdvBrushes.BrushUtility.ToAdvBrush(this.rect.Fill);
            this.Stroke_ = Cognex.Designer.HMI.AdvBrushes.BrushUtility.ToAdvBrush(this.rect.Stroke);
        }
        
        [Designer.Core.Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [Designer.Core.DisplayName(typeof(Properties.Resources), "Fill")]
        [Designer.Core.Editable(false)]
        [Designer.Core.Expandable()]
        [Designer.Core.TypeEditor("Brush", new object[] {})]
        public Cognex.Designer.HMI.AdvBrushes.BrushBase Fill_ {
            get {
                return this.mFill;
            }
            set {
                // Null does not clear the fill: the wrapper is rebuilt from rect's current brush,
                // and rect.Fill is left as it was.
                if ((value == null)) {
                    this.mFill = Cognex.Designer.HMI.AdvBrushes.BrushUtility.ToAdvBrush(this.rect.Fill);
				} else {
                    this.mFill = value;
					// Only a non-null value pushes a brush into rect, and the cast requires
					// InternalBrush to be a WPF Brush.
					this.rect.Fill = (System.Windows.Media.Brush)this.mFill.InternalBrush;
				}

				// Notification is raised in both branches, including when null only rebuilds the
				// wrapper.
				base.OnPropertyChanged(nameof(Fill_));
            }
        }
        
        /// <summary>
        /// RadiusX and RadiusY pass straight through to rect, with no stored copy and no change
        /// notification.
        /// </summary>
        [Designer.Core.Bindable()]
        [Designer.Core.Category(typeof(Properties.Resources), "Appearance")]
        [Designer.Core.DisplayName(typeof(Properties.Resources), "CornerRadiusX")]
        [Designer.Core.Editable(false)]
        public double RadiusX {
            get {
                return this.rect.RadiusX;
            }
            set {
				this.rect.RadiusX = value;
			}
        }

		[Designer.Core.Bindable()]
		[Designer.Core.Category(typeof(Properties.Resources), "Appearance")]
		[Designer.Core.DisplayName(typeof(Properties.Resources), "CornerRadiusY")]
		[Designer.Core.Editable(false)]
		public double RadiusY {
			get {
				return this.rect.RadiusY;
			}
			set {
				this.rect.RadiusY = value;
			}
		}

		/// <summary>
		/// Maps onto rect.StrokeThickness, which is the width of the border drawn by Stroke_.
		/// </summary>
		[Designer.Core.Bindable()]
        [Designer.Core.Category(typeof(Properties.Resources), "Appearance")]
		[Designer.Core.DisplayName(typeof(Properties.Resources), "BorderThickness")]
		[Designer.Core.Editable(false)]
		public double RectangleBorderThickness
		{
			get {
				return this.rect.StrokeThickness;
			}
			set
			{
				this.rect.StrokeThickness = value;
			}
        }
        
        [Designer.Core.Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [Designer.Core.DisplayName(typeof(Properties.Resources), "BorderBrush")]
        [Designer.Core.Editable(false)]
        [Designer.Core.Expandable()]
        [Designer.Core.TypeEditor("Brush", new object[] {})]
        public Cognex.Designer.HMI.AdvBrushes.BrushBase Stroke_  {
            get {
                return this.mStroke;
            }
            set {
				// As with Fill_, null rebuilds the wrapper from rect.Stroke instead of removing
				// the border.
				if ((value == null)) {
                    this.mStroke = Cognex.Designer.HMI.AdvBrushes.BrushUtility.ToAdvBrush(this.rect.Stroke);
				} else {
					this.mStroke = value;
					this.rect.Stroke = (System.Windows.Media.Brush)this.mStroke.InternalBrush;
				}

				base.OnPropertyChanged(nameof(Stroke_));
            }
        }

        protected override System.Windows.Media.HitTestResult HitTestCore(
            System.Windows.Media.PointHitTestParameters hitTestParameters)
        {
            // In run mode, ordinary WPF hit testing of the rendered content applies.
            if (base.RunEnabled)
            {
                return base.HitTestCore(hitTestParameters);
            }
            // Otherwise any point strictly inside the Width by Height box hits rect, even where
            // nothing is painted. With Width 100, X 50 hits, while X 0 or X 100 misses. If Width
            // is NaN, every comparison fails and null is returned.
            var point = hitTestParameters.HitPoint;
            if ((((point.X > 0d)
                        && (point.X < this.Width))
                        && ((point.Y > 0d)
                        && (point.Y < Height))))
            {
                return new System.Windows.Media.PointHitTestResult(this.rect, hitTestParameters.HitPoint);
            }
            // Null reports that this element was not hit.
            return null;
        }
        
    }
}
