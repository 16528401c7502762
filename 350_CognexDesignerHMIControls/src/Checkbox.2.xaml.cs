/*
 * Wraps a WPF check box and a separate text block as a designer element, exposing checked state,
 * tab order, label text, font color and font size as bindable properties. The inner check box's
 * Checked and Unchecked events raise a "State" property change and run the script point of the
 * same name, so bindings and scripts follow every toggle. The chosen font color is kept in a field
 * and reapplied when the runtime starts or stops and when the enabled state changes, so a disabled
 * control can show gray text and get its color back later. BulletDecoratorSize and ScaleFactor
 * measure the word "State" in the current font to size the check mark relative to a default
 * CheckBox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.Scripting;
using Cognex.Designer.HMI.Controls.Internal;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Interaction logic for Checkbox.xaml
    /// </summary>
    [TypeName("WPFCheckbox")]
    [DisplayName(typeof(Resources), "CheckBox")]
    [Category(typeof(Resources), "UserInputs", "User Inputs")]
    [Description(typeof(Resources), "EnablesTheUserToSelectOrClearTheAssociatedOption")]
    [Cognex.Designer.Core.Internal.AutoTagBindTarget("Check Box", true, "State", new Type[] { typeof(bool) })]
    public partial class Checkbox : Element
    {
        #region Private members

        // Guards AttachCheckHandlers so the handlers are subscribed once; a second subscription
        // would raise the State change and run each script twice per toggle.
        private bool _isLoaded;
        // Holds the chosen color even while the brush shows gray, so the color can be restored
        // when the control is enabled again.
        private Color _foregroundColor;

        #endregion

        #region Ctor

        public Checkbox()
        {
           
            InitializeComponent();
            AttachCheckHandlers();
            // The brush and the stored color start as the same system text color.
            checkbox.Foreground = SystemColors.ControlTextBrush;
            _foregroundColor = SystemColors.ControlTextColor;

            // Both Started and Stopped reapply the stored color, because the gray-when-disabled
            // rule depends on the runtime mode.
            this.Runtime.Started += new EventHandler<EventArgs>(OnDesignerOpen);
            this.Runtime.Stopped += new EventHandler<EventArgs>(OnDesignerOpen);

            this.IsEnabledChanged += OnIsEnabledColorChange;
        }

        #endregion

        #region Public properties

        [Editable(true)]
        [Bindable]
        [DisplayName(typeof(Resources), "State")]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Published]
        public bool State
        {
            get
            {
                // IsChecked is a nullable bool; Convert.ToBoolean turns a null (indeterminate)
                // value into false.
                return Convert.ToBoolean(this.checkbox.IsChecked);
            }

            set
            {
                // Changing IsChecked fires Checked or Unchecked, so a write here also raises the
                // State change and runs the script; assigning the current value fires neither.
                this.checkbox.IsChecked = value;
            }
        }

        [Editable(true)]
        [Bindable]
        [DisplayName(typeof(Resources), "TabIndex")]
        [Category(typeof(Resources), "Behavior")]
        public int TabOrder
        {
            get
            {
                return checkbox.TabIndex;
            }
            set
            {
                checkbox.TabIndex = value;
            }
        }

        [Bindable]
        [DisplayName(typeof(Resources), "Text")]
        [Editable(true)]
        [Category(typeof(Resources), "Appearance")]
        public string Text
        {
            get
            {
                // The label lives in the separate checkboxText element, not in the check box's
                // content.
                return (string)this.checkboxText.Text;
            }
            set
            {
                this.checkboxText.Text = value;
            }
        }

        [Bindable]
        [Editable(true)]
        [DisplayName(typeof(Resources), "FontColor")]
        [Category(typeof(Resources), "Appearance")]
        public Color ForegroundColor
        {
            get
            {
                return _foregroundColor;
            }

            set
            {
                // The field is updated first, and the brush below is rebuilt even when the value
                // is unchanged, which lets the event handlers reapply the same color.
                if (_foregroundColor != value)
                    _foregroundColor = value;

                // In designer or runtime mode a disabled control shows the system gray text brush;
                // in any other mode the chosen color is used whatever IsEnabled is.
                if (this.Runtime.Mode == Cognex.Designer.Core.RuntimeMode.Designer ||
                    this.StartupInfo.IsRuntimeMode())
                {
                    if (IsEnabled)
                        this.ForegroundBrush = new SolidColorBrush(value);
                    else
                        this.ForegroundBrush = SystemColors.GrayTextBrush;
                }
                else
                    this.ForegroundBrush = new SolidColorBrush(value);              
            }
        }

        [Bindable]
        [DisplayName(typeof(Resources), "FontSize")]
        [Category(typeof(Resources), "Appearance")]
        [Editable(true)]
        public double FontSize_
        {
            get
            {
                return this.checkbox.FontSize;
            }

            set
            {
                this.checkbox.FontSize = value;
                // Size and ScaleFactor are both derived from the check box's font metrics, so they
                // must be re-read after a font size change.
                this.OnPropertyChanged("Size");
                this.OnPropertyChanged("ScaleFactor");
            }
        }

        #endregion

        #region Public Methods

        // Names "Checked" and "Unchecked" must match the names passed to RunScript in OnChecked
        // and OnUnchecked; both take Sender and Args and return void, and the base mouse script
        // points are appended.
        protected override ScriptablePoint[] GetAllScriptPoints()
        {
            var arg = new ArgumentDescriptor("Sender", typeof(Object));
            var arg1 = new ArgumentDescriptor("Args", typeof(EventArgs));

            var argDescriptorArray = new ArgumentDescriptor[]
            {
                arg,
                arg1
            };

            var checkedScriptPoint = new ScriptablePoint("Checked",
                "CalledWhenCheckboxIsChecked",
                Cognex.Designer.HMI.Controls.Properties.Resources.CalledWhenTheCheckboxIsChecked, argDescriptorArray, typeof(void), false);

            var uncheckedScriptPoint = new ScriptablePoint("Unchecked",
                "CalledWhenCheckboxIsUnchecked",
                Cognex.Designer.HMI.Controls.Properties.Resources.CalledWhenTheCheckboxIsUnchecked, argDescriptorArray, typeof(void), false);

            return new ScriptablePoint[] { checkedScriptPoint, uncheckedScriptPoint, this.MouseMoveScriptPoint, this.MouseEnterScriptPoint, this.MouseLeaveScriptPoint };
        }

        protected override void SetFocus()
        {
            this.checkbox.Focus();
        }

        #endregion

        #region Private Methods

        private void AttachCheckHandlers()
        {
            if (_isLoaded)
                return;

            _isLoaded = true;
            this.checkbox.Checked += OnChecked;
            this.checkbox.Unchecked += OnUnchecked;
        }

        private void OnChecked(object sender, RoutedEventArgs e)
        {
            // Raising State here keeps bindings in step with user clicks, not only with writes
            // through the setter.
            base.OnPropertyChanged("State");
            this.RunScript("Checked", sender, e);
        }

        private void OnUnchecked(object sender, RoutedEventArgs e)
        {
            base.OnPropertyChanged("State");
            base.RunScript("Unchecked", sender, e);
        }

        void OnDesignerOpen(object sender, EventArgs e)
        {
            // Assigning the stored color back reruns the setter's mode and enabled checks, picking
            // gray or the chosen color.
            ForegroundColor = _foregroundColor;
        }

        #endregion

        private void OnIsEnabledColorChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            ForegroundColor = _foregroundColor;
        }

        private SolidColorBrush ForegroundBrush
        {
            // Yields null if the foreground was set to a brush other than a SolidColorBrush.
            get { return this.checkbox.Foreground as SolidColorBrush; }
           
            set
            {               
                this.checkbox.Foreground = value;               
            }
        }

        public double BulletDecoratorSize
        {
            get
            {
                FormattedText text = new FormattedText("State",
                System.Globalization.CultureInfo.CurrentUICulture,
                                        System.Windows.FlowDirection.LeftToRight,
                                        new Typeface(checkbox.FontFamily, checkbox.FontStyle, checkbox.FontWeight, checkbox.FontStretch),
                                        checkbox.FontSize, Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
                // Takes three quarters of the measured line height, rounds up and adds 4; for a
                // height of 16 this gives ceil(12) + 4 = 16.
                return Math.Ceiling(text.Height - (text.Height / 4)) + 4;
            }
        }

        public double ScaleFactor
        {
            get
            {
                DpiScale dpiInfo = VisualTreeHelper.GetDpi(this);
                FormattedText text = new FormattedText("State",
                                            System.Globalization.CultureInfo.CurrentUICulture,
                                            System.Windows.FlowDirection.LeftToRight,
                                            new Typeface(checkbox.FontFamily, checkbox.FontStyle, checkbox.FontWeight, checkbox.FontStretch),
                                            checkbox.FontSize, Brushes.Black, dpiInfo.PixelsPerDip);


                DpiScale dpiInfo2 = VisualTreeHelper.GetDpi(this);
                // A fresh CheckBox supplies the default font family, style, weight and size as the
                // reference measurement.
                CheckBox checkBox = new CheckBox();
                FormattedText text2 = new FormattedText("State",
                                            System.Globalization.CultureInfo.CurrentUICulture,
                                            System.Windows.FlowDirection.LeftToRight,
                                            new Typeface(checkBox.FontFamily, checkBox.FontStyle, checkBox.FontWeight, checkBox.FontStretch),
                                            checkBox.FontSize, Brushes.Black, dpiInfo2.PixelsPerDip);

                // Ratio of the current font's line height to the default font's, both measured
                // with the same text and DPI.
                var scale = text.Height / text2.Height;
                // The result works out to 0.8 × scale + 0.2, so it equals 1 at the default size
                // and grows more slowly than the font; a scale of 2 gives 2 − 0.2 = 1.8.
                var offset = (scale / 5) - 0.2;
                return scale - offset;
            }
        }
    }
}
