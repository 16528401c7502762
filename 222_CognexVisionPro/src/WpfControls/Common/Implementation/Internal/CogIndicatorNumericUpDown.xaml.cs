/*
 * Shows a decimal Value as an inner progress bar measured against a warning level. Changes to
 * Value, Minimum, ScaleMinimum and WarningLevel each pass through a static callback into
 * UpdateIndicator. UpdateIndicator clamps the bar between ProgressBarMinimum and WarningLevel, and
 * colours it salmon at or above the warning level and sky blue below it. ProgressBarMinimum is
 * computed rather than stored, so the minimum callbacks raise PropertyChanged for it by hand. The
 * tooltip is the localized label followed by the warning level; it is built in the constructor and
 * rebuilt on each WarningLevel change. Maximum, Step, DecimalPlaces and DecimalSeparatorType are
 * only stored here.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    /// <summary>
    /// Interaction logic for CogIndicatorNumericUpDown.xaml
    /// </summary>
    [ToolboxItem(false)]
    internal partial class CogIndicatorNumericUpDown : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Read once in the constructor and reused as the prefix of every tooltip rebuild in
        /// WarningLevelChanged.
        /// </summary>
        private readonly string mMaximumLocalized;

        public CogIndicatorNumericUpDown() : base()
        {
            InitializeComponent();

            // Must be assigned before the tooltip is built below, and before any WarningLevel
            // change, because both paths prefix it.
            this.mMaximumLocalized = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkIndicatorMaximum");
            decimal warningLvl = WarningLevel;
            // The default WarningLevel does not fire WarningLevelChanged, so the first tooltip is
            // built here; " 0.##" gives a space and at most two decimals, so 80 gives " 80".
            this.ToolTipString = this.mMaximumLocalized + warningLvl.ToString(" 0.##", CultureInfo.InvariantCulture);
        }

        public decimal Value
        {
            get { return this.DispatchedGet<decimal>(ValueProperty); }
            set { this.DispatchedSet(ValueProperty, value); }
        }

        /// <summary>
        /// No default is given, so Value starts at 0.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(decimal), typeof(CogIndicatorNumericUpDown), new PropertyMetadata(ValueChanged));

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast yields null for any other DependencyObject, and the callback then does
            // nothing.
            CogIndicatorNumericUpDown instance = d as CogIndicatorNumericUpDown;
            if (instance == null)
            {
                return;
            }
            instance.UpdateIndicator();
        }

        public decimal Minimum
        {
            get { return this.DispatchedGet<decimal>(MinimumProperty); }
            set { this.DispatchedSet(MinimumProperty, value); }
        }

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(decimal), typeof(CogIndicatorNumericUpDown), new PropertyMetadata(MinimumChanged));

        private static void MinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CogIndicatorNumericUpDown instance = d as CogIndicatorNumericUpDown;
            if (instance == null)
            {
                return;
            }
            instance.UpdateIndicator();
            // ProgressBarMinimum is a plain property, so bindings to it only refresh through this
            // notification.
            instance.RaisePropertyChanged("ProgressBarMinimum");
        }

        public decimal? ScaleMinimum
        {
            get { return this.DispatchedGet<decimal?>(ScaleMinimumProperty); }
            set { this.DispatchedSet(ScaleMinimumProperty, value); }
        }

        public static readonly DependencyProperty ScaleMinimumProperty = DependencyProperty.Register("ScaleMinimum", typeof(decimal?), typeof(CogIndicatorNumericUpDown), new PropertyMetadata(ScaleMinimumChanged));

        private static void ScaleMinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CogIndicatorNumericUpDown instance = d as CogIndicatorNumericUpDown;
            if (instance == null)
            {
                return;
            }
            instance.UpdateIndicator();
            // ScaleMinimum overrides Minimum in ProgressBarMinimum, so both changes need the same
            // notification.
            instance.RaisePropertyChanged("ProgressBarMinimum");
        }

        public decimal Maximum
        {
            get { return this.DispatchedGet<decimal>(MaximumProperty); }
            set { this.DispatchedSet(MaximumProperty, value); }
        }

        /// <summary>
        /// Defaults to 100. There is no change callback, so setting Maximum does not re-run
        /// UpdateIndicator.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(decimal), typeof(CogIndicatorNumericUpDown), new PropertyMetadata(100m));

        public decimal WarningLevel
        {
            get { return this.DispatchedGet<decimal>(WarningLevelProperty); }
            set { this.DispatchedSet(WarningLevelProperty, value); }
        }

        /// <summary>
        /// Defaults to 80, which is both the cap of the bar and the threshold for the warning
        /// colour.
        /// </summary>
        public static readonly DependencyProperty WarningLevelProperty = DependencyProperty.Register("WarningLevel", typeof(decimal), typeof(CogIndicatorNumericUpDown), new PropertyMetadata(80m, WarningLevelChanged));

        private static void WarningLevelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            CogIndicatorNumericUpDown instance = d as CogIndicatorNumericUpDown;
            if (instance == null)
            {
                return;
            }
            instance.UpdateIndicator();
            // For example, a WarningLevel of 92.456 gives the label followed by " 92.46".
            instance.ToolTipString = instance.mMaximumLocalized + instance.WarningLevel.ToString(" 0.##", CultureInfo.InvariantCulture);
        }

        public string ToolTipString
        {
            get { return this.DispatchedGet<string>(ToolTipStringProperty); }
            set { this.DispatchedSet(ToolTipStringProperty, value); }
        }

        public static readonly DependencyProperty ToolTipStringProperty = DependencyProperty.Register("ToolTipString", typeof(string), typeof(CogIndicatorNumericUpDown));

        public int DecimalPlaces
        {
            get { return this.DispatchedGet<int>(DecimalPlacesProperty); }
            set { this.DispatchedSet(DecimalPlacesProperty, value); }
        }

        public static readonly DependencyProperty DecimalPlacesProperty = DependencyProperty.Register("DecimalPlaces", typeof(int), typeof(CogIndicatorNumericUpDown));

        public decimal Step
        {
            get { return this.DispatchedGet<decimal>(StepProperty); }
            set { this.DispatchedSet(StepProperty, value); }
        }
        /// <summary>
        /// Defaults to 1.
        /// </summary>
        public static readonly DependencyProperty StepProperty = DependencyProperty.Register("Step", typeof(decimal), typeof(CogIndicatorNumericUpDown), new PropertyMetadata(Decimal.One));

        public DecimalSeparatorType DecimalSeparatorType
        {
            get { return this.DispatchedGet<DecimalSeparatorType>(DecimalSeparatorTypeProperty); }
            set { this.DispatchedSet(DecimalSeparatorTypeProperty, value); }
        }

        public static readonly DependencyProperty DecimalSeparatorTypeProperty = DependencyProperty.Register("DecimalSeparatorType", typeof(DecimalSeparatorType), typeof(CogIndicatorNumericUpDown));


        /// <summary>
        /// Lower bound used when clamping the bar. For example, with Minimum 0, ScaleMinimum 10 and
        /// WarningLevel 80, a Value of 5 shows 10 and a Value of 95 shows 80 in salmon.
        /// </summary>
        public decimal ProgressBarMinimum
        {
            get
            {
                // A null ScaleMinimum falls back to Minimum.
                return ScaleMinimum.HasValue ? ScaleMinimum.Value : Minimum;
            }
        }

        /// <summary>
        /// Updates the indicator.
        /// </summary>
        private void UpdateIndicator()
        {
            //Cap the maximum to WarningLevel and the minimum to ScaleMinimum or Minimum
            this.InnerProgressBar.Value = (double)Math.Max(Math.Min(Value, WarningLevel), ProgressBarMinimum);

            //Change the color
            this.InnerProgressBar.Foreground = Value >= WarningLevel ? Brushes.LightSalmon : Brushes.SkyBlue;
            // Called after Foreground is replaced, so it runs with the new brush.
            this.InnerProgressBar.UpdateAnimationColor();
        }

        #region INotifyPropertyChanged members

        /// <summary>
        /// Occurs when a new property value is set.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed-event.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // Copying the handler to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        private void ProgressbarLoaded(object sender, RoutedEventArgs e)
        {
            // Default values never fire the change callbacks, so the initial clamp and colour are
            // applied here once the bar has loaded.
            this.UpdateIndicator();
        }
    }
}
