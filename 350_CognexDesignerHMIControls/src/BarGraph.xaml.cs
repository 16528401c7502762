/*
 * Shows a value within a minimum-to-maximum range as a bar, by splitting two grid rows in star
 * proportions so the filled row grows with the value's distance above the minimum. The background
 * and fill brushes are designer brush wrappers, and their inner brushes are pushed onto two
 * rectangles. Setting the maximum, minimum or value always ends in UpdateBar, which clamps the
 * fill to the range and resizes both rows. The range setters first check the new bound against the
 * opposite one and keep the old bound if it is rejected. Values outside the range are logged but
 * still drawn, clamped to empty or full.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.Designer.HMI.AdvBrushes;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.HMI.Controls.Properties;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Interaction logic for BarGraph.xaml
    /// </summary>
    [Cognex.Designer.Core.DisplayName(typeof(Resources), "BarGraph")]
    [Cognex.Designer.Core.Category(typeof(Resources), "UserInputs", "User Inputs")]
    [Cognex.Designer.Core.TypeName("WPFBarGraph")]
    [Cognex.Designer.Core.Description(typeof(Resources), "DisplaysABarToVisualizeAValueBetweenARangeOf")]
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "This is required by Studio to identify the element.")]
    public partial class BarGraph : Element
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(BarGraph));
        private BrushBase background;
        private BrushBase fill;
        private double maximumValue;
        private double minimumValue;
        private double currentValue;
        /// <summary>
        /// The fields are assigned directly, not through the properties, because the setters call
        /// UpdateBar, which uses Row1 and Row2; those rows exist only after InitializeComponent.
        /// The minimum stays 0, so the defaults give a range of 0 to 100 with 50 filled.
        /// </summary>
        public BarGraph()
        {
            this.maximumValue = 100.0;
            this.currentValue = 50.0;
            InitializeComponent();
            // The rectangles' markup brushes are wrapped back into designer brushes so the
            // properties start from what the XAML defined, which is why this must follow
            // InitializeComponent.
            this.Background_ = this.rect1.Fill.ToAdvBrush();
            this.Fill_ = this.rect2.Fill.ToAdvBrush();
        }
        [Cognex.Designer.Core.Category(typeof(Resources), "Appearance")]
        [Cognex.Designer.Core.DisplayName(typeof(Resources), "Background")]
        [Cognex.Designer.Core.Editable(default)]
        [Cognex.Designer.Core.TypeEditor("Brush")]
        [Cognex.Designer.Core.Expandable]
        public BrushBase Background_
        {
            get
            {
                return this.background;
            }
            set
            {
                // The wrapper is kept for the getter while its InternalBrush paints rect1; the
                // Fill_ setter does the same for rect2.
                this.background = value;
                this.rect1.Fill = this.background.InternalBrush;
                base.OnPropertyChanged("Background_");
            }
        }
        [Cognex.Designer.Core.Category(typeof(Resources), "Appearance")]
        [Cognex.Designer.Core.DisplayName(typeof(Resources), "Fill")]
        [Cognex.Designer.Core.Editable(default)]
        [Cognex.Designer.Core.TypeEditor("Brush")]
        [Cognex.Designer.Core.Expandable]
        public BrushBase Fill_
        {
            get
            {
                return this.fill;
            }
            set
            {
                this.fill = value;
                this.rect2.Fill = this.fill.InternalBrush;
                this.OnPropertyChanged("Fill_");
            }
        }
        [Cognex.Designer.Core.Bindable]
        [Cognex.Designer.Core.Category(typeof(Resources), "FrequentlyUsed")]
        [Cognex.Designer.Core.DisplayName(typeof(Resources), "MaximumValue")]
        [Cognex.Designer.Core.Editable(default)]
        public double MaximumValue
        {
            get
            {
                return this.maximumValue;
            }
            set
            {
                // A rejected maximum (NaN or below the minimum) leaves the old maximum in place,
                // but the bar is still redrawn.
                if (this.IsValidMaximum(value))
                {
                    this.maximumValue = value;
                }
                this.UpdateBar();
            }
        }
        [Cognex.Designer.Core.Bindable]
        [Cognex.Designer.Core.Category(typeof(Resources), "FrequentlyUsed")]
        [Cognex.Designer.Core.DisplayName(typeof(Resources), "MinimumValue")]
        [Cognex.Designer.Core.Editable(default)]
        public double MinimumValue
        {
            get
            {
                return this.minimumValue;
            }
            set
            {
                if (this.IsValidMinimum(value))
                {
                    this.minimumValue = value;
                }
                this.UpdateBar();
            }
        }
        [Cognex.Designer.Core.Bindable]
        [Cognex.Designer.Core.Category(typeof(Resources), "FrequentlyUsed")]
        [Cognex.Designer.Core.DisplayName(typeof(Resources), "Value")]
        [Cognex.Designer.Core.Editable(default)]
        public double Value
        {
            get
            {
                return this.currentValue;
            }
            set
            {
                // Any value is stored, including NaN or one outside the range; UpdateBar decides
                // how it is drawn.
                this.currentValue = value;
                this.UpdateBar();
            }
        }
        private void UpdateBar()
        {
            // Out-of-range values are only traced, not rejected; the clamp below still draws them
            // as empty or full.
            if (this.currentValue < this.minimumValue || this.currentValue > this.maximumValue)
            {
                BarGraph.Logger.Trace(Resources.ValueShouldBeInRangeOfMaximumAndMinimum);
            }
            double range = this.maximumValue - this.minimumValue;
            double filled = this.currentValue - this.minimumValue;
            // A NaN value makes filled NaN, and returning here leaves both rows at their previous
            // heights.
            if (double.IsNaN(filled))
            {
                return;
            }
            // Example: minimum 10, maximum 20 and value 25 give filled 15, which is clamped to the
            // range of 10, so Row1 gets 0 stars and Row2 takes the whole height.
            if (filled < 0.0)
            {
                filled = 0.0;
            }
            else if (filled > range)
            {
                filled = range;
            }
            // Star units share the height by ratio, so only filled divided by range matters; the
            // defaults 0, 100 and 50 give each row 50 stars.
            this.Row2.Height = new GridLength(filled, GridUnitType.Star);
            this.Row1.Height = new GridLength(range - filled, GridUnitType.Star);
        }
        private bool IsValidMaximum(double b)
        {
            if (double.IsNaN(b))
            {
                return false;
            }
            // A maximum equal to the minimum passes, which gives UpdateBar a range of zero and
            // both rows zero stars.
            if (b < this.minimumValue)
            {
                BarGraph.Logger.Warn(Resources.BarGraph + Resources.MinimumValueCannotBeGreaterThanMaximumValue);
                return false;
            }
            return true;
        }
        private bool IsValidMinimum(double b)
        {
            if (double.IsNaN(b))
            {
                return false;
            }
            // This mirrors IsValidMaximum: NaN, or a minimum above the maximum, is refused, and
            // the setter keeps the old minimum.
            if (b > this.maximumValue)
            {
                BarGraph.Logger.Warn(Resources.BarGraph + Resources.MinimumValueCannotBeGreaterThanMaximumValue);
                return false;
            }
            return true;
        }
    }
}
