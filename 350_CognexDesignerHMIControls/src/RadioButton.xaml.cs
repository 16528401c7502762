/*
 * Wraps an inner WPF radio button (rbButton) and its text block (rbButtonText) as a designer HMI
 * element, exposing checked state, group name, tab order, text, font color and font size as
 * bindable properties. The constructor resolves the runtime, builds the XAML, then sets the
 * default text color and subscribes to runtime start/stop and IsEnabledChanged so the stored font
 * color is reapplied when the mode or enabled state changes. The ForegroundColor setter keeps the
 * chosen color in a field but paints gray text while the control is disabled at runtime. The
 * checked and unchecked handlers raise a State change and run the matching user script, while
 * ScaleFactor and BulletDecoratorSize measure a letter "A" in the current font.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.Scripting;
using Cognex.Diagnostics;
using Cognex.ServiceLocator;
using System;
using System.Globalization;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// WPF Interaction logic for RadioButton.xaml.
    /// </summary>
    [DisplayName(typeof(Resources), "RadioButton")]
    [TypeName("WPFRadioButton")]
    [AutoTagBindTarget("Radio Button", true, "State", typeof(bool))]
    [Category(typeof(Resources), "UserInputs", "User Inputs")]
    [Description(typeof(Resources), "EnablesTheUserToSelectASingleValueFromAPredefined")]
    public partial class RadioButton : Element
    {
        /// <summary>
        /// The color last given to ForegroundColor, kept apart from the brush because the brush may
        /// show gray instead while the control is disabled; the runtime and IsEnabledChanged
        /// handlers reassign it so the setter can decide again.
        /// </summary>
        private Color _foregroundColor;

        public RadioButton()
        {
            // Runtime must be set before the subscriptions below and before any use of the
            // ForegroundColor setter, which reads Runtime.Mode.
            Runtime = Locator.Current.GetInstance<IRuntime>();

            InitializeComponent();

            // ALWAYS SET THE FONT COLOR AFTER THE InitializeComponent() because otherwise
            // we are overriding the XAML set value for SystemColors.ControlTextBrush
            this.rbButton.Foreground = SystemColors.ControlTextBrush;
            // Starts the stored color in step with the brush set on the line above.
            _foregroundColor = SystemColors.ControlTextColor;

            // WPF behaviors are overriden when element is in running state, above init is not sufficient
            Runtime.Started += OnRuntimeModeChanged;
            // Start and stop share one handler, so the gray-when-disabled rule is checked again on
            // each mode change.
            Runtime.Stopped += OnRuntimeModeChanged;

            IsEnabledChanged += RefreshForegroundColorOnIsEnabledChanged;
        }

        private void OnRuntimeModeChanged(object sender, EventArgs e)
        {
            // Assigning the stored value back to itself is what sends it through the setter's
            // enabled and mode test.
            ForegroundColor = _foregroundColor;
        }

        [Editable(false)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "State")]
        [Bindable, Published]
        public bool State
        {
            // IsChecked is a nullable bool; a null (indeterminate) value reads as false here.
            get { return Convert.ToBoolean(rbButton.IsChecked); }

            set { rbButton.IsChecked = value; }
        }

        [Editable(false)]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Resources), "GroupName")]
        [Bindable]
        public string GroupName_
        {
            // WPF radio buttons that share a GroupName are mutually exclusive, so checking one
            // unchecks the others.
            get { return rbButton.GroupName; }

            set { rbButton.GroupName = value; }
        }

        [Editable(false)]
        [Category(typeof(Resources), "Behavior")]
        [DisplayName(typeof(Resources), "TabIndex")]
        [Bindable]
        public int TabOrder
        {
            get { return rbButton.TabIndex; }

            set { rbButton.TabIndex = value; }
        }

        [Editable(false)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Text")]
        [Bindable]
        public string Text
        {
            get { return rbButtonText.Text; }

            set { rbButtonText.Text = value; }
        }

        [Editable(false)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "FontColor")]
        [Bindable]
        public Color ForegroundColor
        {
            get { return _foregroundColor; }

            set
            {
                _foregroundColor = value;

                // Example: while running and disabled, the brush becomes GrayTextBrush but
                // _foregroundColor still holds the chosen color, so re-enabling restores it
                // through RefreshForegroundColorOnIsEnabledChanged.
                if ((Runtime.Mode == RuntimeMode.Running || StartupInfo.IsRuntimeMode()) && !IsEnabled)
                {
                    SolidColorBrush = SystemColors.GrayTextBrush;
                }
                else
                {
                    SolidColorBrush = new SolidColorBrush(value);
                }
            }
        }

        private SolidColorBrush SolidColorBrush
        {
            // Yields null if the foreground holds a brush that is not a SolidColorBrush.
            get { return rbButton.Foreground as SolidColorBrush; }

            set { rbButton.Foreground = value; }
        }

        [Editable(false)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "FontSize")]
        [Bindable]
        public double FontSize_
        {
            get { return rbButton.FontSize; }

            set
            {
                rbButton.FontSize = value;
                // Extents is raised as well because a new font size changes the measured size of
                // the element.
                OnPropertyChanged("Extents");
                OnPropertyChanged("FontSize");
            }
        }

        public double ScaleFactor
        {
            get
            {
                FormattedText thisHeight = new FormattedText(
                    "A",
                    CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight,
                    new Typeface(rbButton.FontFamily, rbButton.FontStyle, rbButton.FontWeight, rbButton.FontStretch),
                    rbButton.FontSize,
                    Brushes.Black,
                    VisualTreeHelper.GetDpi(this).PixelsPerDip);

                // A fresh default radio button supplies the default font metrics that the current
                // font is compared with.
                System.Windows.Controls.RadioButton rb = new System.Windows.Controls.RadioButton();

                FormattedText rbHeight = new FormattedText(
                    "A",
                    CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight,
                    new Typeface(rb.FontFamily, rb.FontStyle, rb.FontWeight, rb.FontStretch),
                    rb.FontSize,
                    Brushes.Black,
                    VisualTreeHelper.GetDpi(this).PixelsPerDip);

                double height = thisHeight.Height;
                double defaultHeight = rbHeight.Height;
                // Ratio of the current font's line height to the default one.
                double scaleFactor = height / defaultHeight;

                // Damps the ratio to four fifths around 1: a ratio of 1 gives 1.0, and a ratio of
                // 2 gives 2 - 0.4 + 0.2 = 1.8.
                return scaleFactor - scaleFactor / 5 + .2;
            }
        }

        public double BulletDecoratorSize
        {
            get
            {
                FormattedText fText = new FormattedText(
                    "A",
                    CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight,
                    new Typeface(rbButton.FontFamily, rbButton.FontStyle, rbButton.FontWeight, rbButton.FontStretch),
                    rbButton.FontSize,
                    Brushes.Black,
                    VisualTreeHelper.GetDpi(this).PixelsPerDip);

                // Three quarters of the measured letter height, rounded up, plus 4: a height of 16
                // gives 12 + 4 = 16, and 15 gives ceil(11.25) + 4 = 16.
                return Math.Ceiling(fText.Height - (fText.Height / 4)) + 4;
            }
        }

        /// <summary>
        /// Scripts which can be invoked by the user
        /// </summary>
        protected override ScriptablePoint[] GetAllScriptPoints()
        {
            // The script names "Checked" and "Unchecked" must match the names passed to RunScript
            // in the handlers below.
            ScriptablePoint onCheckedChanged = new ScriptablePoint(
                "Checked",
                nameof(OnCheckedChanged),
                Properties.Resources.CalledWhenTheRadioButtonIsChecked,
                new[]
                {
                    new ArgumentDescriptor("sender", typeof(object)),
                    new ArgumentDescriptor("e", typeof(EventArgs))
                },
                typeof(void),
                false);

            ScriptablePoint onUnCheckedChanged = new ScriptablePoint(
                "Unchecked",
                nameof(OnUnCheckedChanged),
                Properties.Resources.CalledWhenTheRadioButtonIsUnchecked,
                new[]
                {
                    new ArgumentDescriptor("sender", typeof(object)),
                    new ArgumentDescriptor("e", typeof(EventArgs))
                },
                typeof(void),
                false);

            // Adds the mouse move, enter and leave script points to the two check-state points.
            return new[]
                {
                    onCheckedChanged,
                    onUnCheckedChanged,
                    MouseMoveScriptPoint,
                    MouseEnterScriptPoint,
                    MouseLeaveScriptPoint
                };
        }

        protected override void SetFocus()
        {
            // Focus goes to the inner button, not to the wrapping element.
            rbButton.Focus();
        }

        /// <summary>
        /// Resetting the foreground color when the control is enabled.
        /// Required because the foreground and background colors are
        /// determined by the checked status of the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshForegroundColorOnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Reassigning the same value is what makes the setter pick the gray or the chosen
            // brush for the new enabled state.
            ForegroundColor = _foregroundColor;
        }

        private void OnCheckedChanged(object sender, RoutedEventArgs e)
        {
            // State is raised before the script runs, so a script reading State sees the new
            // value.
            OnPropertyChanged("State");
            RunScript("Checked", sender, e);
        }

        private void OnUnCheckedChanged(object sender, RoutedEventArgs e)
        {
            OnPropertyChanged("State");
            // Unchecking raises State too, which also covers a button cleared when another button
            // in its group is checked.
            RunScript("Unchecked", sender, e);
        }
    }
}
