/*
 * User control that shows a decimal Value as formatted text and as a progress bar, colouring the
 * bar orange once Value reaches WarningLevel and blue below it. Changes to Value, Minimum and
 * WarningLevel each run UpdateIndicator, which clamps the bar between Minimum and WarningLevel;
 * ProgressbarLoaded also runs it. The tooltip string is the localized maximum label followed by
 * WarningLevel, rebuilt whenever WarningLevel changes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.VisionPro.Implementation.Resources;


namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    [ToolboxItem(false)]
    internal partial class CogIndicatorNumberBox : UserControl
    {
        /// <summary>
        /// No default is given, so Value starts at 0m; the change callback reformats the text box
        /// and refreshes the bar.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof(decimal),
            typeof(CogIndicatorNumberBox),
            new PropertyMetadata(ValueChanged));

        /// <summary>
        /// Read only when Value changes, so changing DecimalPlaces alone leaves the displayed text
        /// in its old format.
        /// </summary>
        public static readonly DependencyProperty DecimalPlacesProperty = DependencyProperty.Register(
            nameof(DecimalPlaces),
            typeof(int),
            typeof(CogIndicatorNumberBox),
            new PropertyMetadata((object) 2));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            nameof(Minimum),
            typeof(decimal),
            typeof(CogIndicatorNumberBox),
            new PropertyMetadata(MinimumChanged));

        /// <summary>
        /// The default 80 is boxed as decimal because a dependency property's default must match
        /// its registered type exactly.
        /// </summary>
        public static readonly DependencyProperty WarningLevelProperty = DependencyProperty.Register(
            nameof(WarningLevel),
            typeof(decimal),
            typeof(CogIndicatorNumberBox),
            new PropertyMetadata((object)(decimal) 80, WarningLevelChanged));

        public static readonly DependencyProperty ToolTipStringProperty = DependencyProperty.Register(
            nameof(ToolTipString),
            typeof(string),
            typeof(CogIndicatorNumberBox));

        /// <summary>
        /// Looked up once in the constructor and reused for every tooltip rebuild.
        /// </summary>
        private readonly string mMaximumLocalized;

        #region Constructors

        public CogIndicatorNumberBox()
        {
            this.InitializeComponent();
            this.mMaximumLocalized = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkIndicatorMaximum");
            // The WarningLevel callback does not fire for the default value, so the tooltip is
            // built here too; the format " 0.##" turns 80 into " 80" and 80.125 into " 80.13".
            this.ToolTipString = this.mMaximumLocalized + this.WarningLevel.ToString(" 0.##", CultureInfo.InvariantCulture);
        }

        #endregion

        #region Dependency Properties

        public decimal Value
        {
            get => UserControlExtensions.DispatchedGet<decimal>(this, ValueProperty);
            set => UserControlExtensions.DispatchedSet(this, ValueProperty, value);
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as CogIndicatorNumberBox;
            if (control == null)
            {
                return;
            }

            // Formatting
            var formatString = new StringBuilder("0.");
            // Builds "0." followed by DecimalPlaces zeros, for example "0.00" for 2, so 3.14159 is
            // shown as 3.14.
            for (var i = 0; i < control.DecimalPlaces; i++)
            {
                formatString.Append('0');
            }
            // InvariantCulture keeps '.' as the separator regardless of the user's locale.
            control.InnerNumericUpDown.Text = ((decimal)e.NewValue).ToString(formatString.ToString(), CultureInfo.InvariantCulture);

            control.UpdateIndicator();
        }

        public int DecimalPlaces
        {
            get => UserControlExtensions.DispatchedGet<int>(this, DecimalPlacesProperty);
            set => UserControlExtensions.DispatchedSet(this, DecimalPlacesProperty, value);
        }

        public decimal Minimum
        {
            get => UserControlExtensions.DispatchedGet<decimal>(this, MinimumProperty);
            set => UserControlExtensions.DispatchedSet(this, MinimumProperty, value);
        }

        private static void MinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as CogIndicatorNumberBox;
            if (control == null)
            {
                return;
            }

            control.UpdateIndicator();
        }

        public decimal WarningLevel
        {
            get => UserControlExtensions.DispatchedGet<decimal>(this, WarningLevelProperty);
            set => UserControlExtensions.DispatchedSet(this, WarningLevelProperty, value);
        }

        private static void WarningLevelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as CogIndicatorNumberBox;
            if (control == null)
            {
                return;
            }

            control.UpdateIndicator();
            control.ToolTipString = control.mMaximumLocalized + control.WarningLevel.ToString(" 0.##", CultureInfo.InvariantCulture);
        }

        public string ToolTipString
        {
            get => UserControlExtensions.DispatchedGet<string>(this, ToolTipStringProperty);
            set => UserControlExtensions.DispatchedSet(this, ToolTipStringProperty, value);
        }

        #endregion

        #region Private Methods

        private void UpdateIndicator()
        {
            // Clamps into the range from Minimum to WarningLevel. With Minimum 0 and WarningLevel
            // 80, a Value of 95 sets the bar to 80 and a Value of -5 sets it to 0.
            this.InnerProgressBar.Value = (double)Math.Max(Math.Min(this.Value, this.WarningLevel), this.Minimum);
            var colorBlue = new SolidColorBrush(Color.FromArgb(255, 161, 186, 196));
            var colorOrange = new SolidColorBrush(Color.FromArgb(255, 226, 172, 145));
            // The colour test uses the unclamped Value, so 80 and above turn the bar orange when
            // WarningLevel is 80.
            if (Value >= this.WarningLevel)
            {
                this.InnerProgressBar.Foreground = colorOrange;
            }
            else
            {
                this.InnerProgressBar.Foreground = colorBlue;
            }
            // The template panel's background is only copied from Foreground when
            // UpdateAnimationColor runs, so the new colour must be pushed explicitly.
            this.InnerProgressBar.UpdateAnimationColor();
        }

        private void ProgressbarLoaded(object sender, RoutedEventArgs e)
        {
            this.UpdateIndicator();
        }

        #endregion
    }
}
