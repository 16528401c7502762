/*
 * Draws a WPF panel that looks raised or inset by painting parts of its XAML template lighter or
 * darker than a base color. Each property setter stores its value in a field and then calls one
 * refresh method: Color and Inset call Update, Roundness calls UpdateCornerRadius, and Thickness
 * calls UpdateBorderThickness. The refresh methods read only those fields, so they can run in any
 * order.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Properties;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Interaction logic for Panel.xaml
    /// </summary>
    [Category(typeof(Resources), "UserInputs", "User Inputs")]
    [DisplayName(typeof(Resources), "Panel")]
    [TypeName("WPFPanel")]
    [Description(typeof(Resources), "DisplaysARaisedOrInsetPanel")]

    public partial class Panel : Element
    {

        /// <summary>
        /// Derived shades that Update recomputes from color and isInset on every call.
        /// </summary>
        private Color darkerColor;
        private bool isInset;
        private Color color;
        private double roundness;
        private double thickness;
        private Color lighterColor;

        /// <summary>
        /// Panel constructor
        /// </summary>
        public Panel()
        {
            // With the default of 5, corner radii are 5, the padding rows and columns are 10, and
            // the gradient offsets are 0.4 and 0.6.
            roundness = 5;
            thickness = 5;

            // The later refresh calls write to elements created from the XAML, so they must come
            // after InitializeComponent.
            InitializeComponent();
            color = Colors.LightGray;
            Update();
            UpdateBorderThickness();
            UpdateCornerRadius();
        }

        /// <summary>
        /// Background color of the panel
        /// </summary>
        [Bindable(true)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "BackColor")]
        [Editable(false)]
        public Color Color 
        {
            get 
            { 
                return color; 
            }

            set 
            { 
                // There is no equality check, so every assignment rebuilds the three brushes.
                color = value;
                Update();
            }
        }

        /// <summary>
        /// Whether or not the panel is inset from the surface
        /// </summary>
        [Bindable(true)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Inset")]
        [Editable(false)]
        public bool Inset 
        { 
            get 
            { 
                return isInset;
            } 
            
            set 
            {
                // Swapping the shading depends on this flag, so the colors are recomputed.
                isInset = value; 
                Update();
            }
        }

        /// <summary>
        /// Roundness of the corners
        /// </summary>
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "Roundness")]
        [Editable(false)]
        public double Roundness
        {
            get 
            { 
                return roundness; 
            }

            set 
            { 
                roundness = value;
                UpdateCornerRadius();
            }
        }

        /// <summary>
        /// Thickness of the panel border
        /// </summary>
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "BorderThickness")]
        [Editable(false)]
        public double Thickness
        {
            get 
            { 
                return thickness; 
            }

            set 
            { 
                thickness = value;
                UpdateBorderThickness();
            }
        }
        
        private void Update()
        {
            darkerColor = Color.Multiply(color, .8f);
            lighterColor = Color.Multiply(color, 1.2f);

            // Inset swaps the two shades, so the top-left darkens and the bottom-right lightens,
            // which reverses the apparent depth.
            if (Inset)
            {
                darkerColor = Color.Multiply(color, 1.2f);
                lighterColor = Color.Multiply(color, .8f);
            }

            lighterColor.A = 255;
            darkerColor.A = 255;

            // The left gradient stops and topLeftRect get one shade, and the right stops and
            // bottomRightRect get the other. The center keeps the unshaded base color.
            gradientStopTopLeft.Color = lighterColor;
            gradientStopBottomLeft.Color = lighterColor;
            gradientStopTopRight.Color = darkerColor;
            gradientStopBottomRight.Color = darkerColor;
            topLeftRect.Fill = new SolidColorBrush(lighterColor);
            bottomRightRect.Fill = new SolidColorBrush(darkerColor);
            main.Fill = new SolidColorBrush(color);
        }

        private void UpdateCornerRadius()
        {
            // Offsets move away from the 0.5 center by roundness/50. For example, roundness 10
            // gives 0.3 and 0.7, and roundness 25 reaches 0 and 1.
            gradientStopBottomLeft.Offset = .5 - (roundness / 50);
            gradientStopTopLeft.Offset = .5 - (roundness / 50);
            gradientStopTopRight.Offset = .5 + (roundness / 50);
            gradientStopBottomRight.Offset = .5 + (roundness / 50);

            // The padding is twice the radius, which is one full corner diameter.
            leftEdgePadding.Width = new System.Windows.GridLength(roundness * 2);
            rightEdgePadding.Width = new System.Windows.GridLength(roundness * 2);
            topEdgePadding.Height = new System.Windows.GridLength(roundness * 2);
            bottomEdgePadding.Height = new System.Windows.GridLength(roundness * 2);

            // The same value is used for RadiusX and RadiusY, so the corners are circular rather
            // than elliptical.
            topLeftRect.RadiusX = roundness;
            topRightRect.RadiusX = roundness;
            bottomLeftRect.RadiusX = roundness;
            bottomRightRect.RadiusX = roundness;

            main.RadiusX = roundness;

            topLeftRect.RadiusY = roundness;
            topRightRect.RadiusY = roundness;
            bottomLeftRect.RadiusY = roundness;
            bottomRightRect.RadiusY = roundness;

            main.RadiusY = roundness;
        }

        private void UpdateBorderThickness()
        {
            // The edge rows and columns take absolute pixel sizes equal to thickness, which sets
            // how wide the shaded border looks.
            leftEdge.Width = new System.Windows.GridLength(thickness);
            rightEdge.Width = new System.Windows.GridLength(thickness);
            topEdge.Height = new System.Windows.GridLength(thickness);
            bottomEdge.Height = new System.Windows.GridLength(thickness); 
        }
    }
}
