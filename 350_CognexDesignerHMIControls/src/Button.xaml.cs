using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Proxies;
using Cognex.Designer.HMI.Base;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.Scripting;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Implements the Control which displays a configurable button.
    /// </summary>
    [TypeName("WPFButton")]
    [DisplayName(typeof(Resources), "Button")]
    [Description(typeof(Resources), "DisplaysConfigurableButtonWhereTheClickEventCanBe")]
    [Category(typeof(Resources), "UserInputs", "User Inputs", Order = 1, DefaultPageSize = 1)]
    public partial class Button : Element, IInternalObjectAccess
    {
        #region - Members -

        private ButtonBrush brushes;

        private ButtonStyle buttonStyle;

        private DynamicCommand clickCommand;

        /// <summary>
        /// The radius of the corners of the button.
        /// </summary>
        private double cornerRadius;

        /// <summary>
        /// Whether we have initialized the click event handler
        /// </summary>
        private bool hasInitializedClick;

        /// <summary>
        /// The background color 1.
        /// </summary>
        private Color backgroundColor1;

        /// <summary>
        /// The foreground color
        /// </summary>
        private Color foreground;

        /// <summary>
        /// The text.
        /// </summary>
        private string text;

        #endregion

        #region - Constructors -

        /// <summary>
        /// Initializes a new instance of the <see cref="Button"/> class.
        /// </summary>
        public Button()
        {
            // Initialize standard dynamic object properties.
            cornerRadius = 3d;
            // Matches the Normal button style, which UpdateBrush maps to GradientButtonColors; a
            // Flat style only takes effect once BStyle is set.
            foreground = System.Windows.Media.Colors.Black;
            backgroundColor1 = Color.FromArgb(255, 243, 243, 243);

            // Brushes must be set before InitializeComponent, because the template reads
            // BackgroundBrush, HoverBrush and similar properties, and each of them dereferences
            // Brushes.
            this.Brushes = new GradientButtonColors(backgroundColor1);
            // editButton only exists after InitializeComponent, so InitializeClick and every
            // property that forwards to editButton must come after this call.
            this.InitializeComponent();
            this.InitializeClick();

            // Update the foreground color on the button when the IsEnabled property changes
            this.IsEnabledChanged += this.OnIsEnabledChanged;

            // Both start and stop go to the same handler, because each only needs to reapply the
            // foreground with the new Runtime.Mode; the disabled grey text is used only in Design
            // mode. The handlers are held only while the button is loaded.
            this.Loaded += this.OnLoaded;
            this.Unloaded += this.OnUnloaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Runtime.Started -= this.Runtime_Started;
            Runtime.Stopped -= this.Runtime_Started;
            Runtime.Started += this.Runtime_Started;
            Runtime.Stopped += this.Runtime_Started;
            this.Foreground_ = this.foreground;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Runtime.Started -= this.Runtime_Started;
            Runtime.Stopped -= this.Runtime_Started;
        }

        #endregion

        #region - Properties -

        /// <summary>
        /// Gets the brushes that should be applied to the Brushes element
        /// </summary>
        public Brush BackgroundBrush => this.Brushes.BackgroundBrush;

        /// <summary>
        /// Gets or sets the background color 1.
        /// </summary>
        [Bindable]
        [Category(typeof(Resources), "Appearance", Order = 1, DefaultPageSize = 8)]
        [Editable(DisableBinding = true)]
        [DisplayName(typeof(Resources), "Background", Order = 1)]
        public Color BackgroundColor1
        {
            get => this.backgroundColor1;
            set
            {
                this.backgroundColor1 = value;
                // Bindings on BackgroundColor1 are told through its own name; "Background1" is
                // also raised, and the visible change reaches the template through UpdateBrush.
                this.OnPropertyChanged("BackgroundColor1");
                this.OnPropertyChanged("Background1");
                this.UpdateBrush();
            }
        }

        /// <summary>
        /// Gets or sets the internal ButtonBrush 
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.MaintainabilityRules",
            "SA1402:FileMayOnlyContainASingleClass",
            Justification = "This is intentionally using an internal class")]
        public ButtonBrush Brushes
        {
            get => this.brushes;
            set
            {
                this.brushes = value;
                this.OnPropertyChanged("Brushes");

                // Trigger the setter by name so that we also propogate to the gradient segment in the template.
                this.OnPropertyChanged("BackgroundBrush");
                this.OnPropertyChanged("BorderBrush");
                this.OnPropertyChanged("BorderColor");
            }
        }

        /// <summary>
        /// Gets or sets the style of the button, which determines the appearance and size
        /// </summary>
        [DisplayName(typeof(Resources), "ButtonStyle", Order = 4)]
        [Category(typeof(Resources), "Appearance", Order = 4, DefaultPageSize = 8)]
        [Editable(DisableBinding = true)]
        public ButtonStyle BStyle
        {
            get => this.buttonStyle;
            set
            {
                this.buttonStyle = value;
                // BackgroundBrush is notified here with the old brush set still in place;
                // UpdateBrush then replaces the set and notifies again.
                this.OnPropertyChanged("BackgroundBrush");
                this.UpdateBrush();
            }
        }

        /// <summary>
        /// Gets the brushes that should be applied to the Brushes element when the button has been clicked
        /// </summary>
        public Brush ClickBrush => this.Brushes.ClickBrush;

        /// <summary>
        /// Gets the border color for when the button is clicked
        /// </summary>
        public Color ClickedBorderColor => Color.FromRgb(44, 98, 139);

        /// <summary>
        /// Gets or sets a value indicating the ClickMode (pressed, depressed, hover) at which the button should fire the command
        /// </summary>
        [Category(typeof(Resources), "Behavior", Order = 2, DefaultPageSize = 8)]
        [DisplayName(typeof(Resources), "ClickMode", Order = 4)]
        [Editable(DisableBinding = true)]
        public ClickMode ClickMode
        {
            // ClickMode, Delay and Interval are stored only on the inner button and have no
            // backing field here.
            get => this.editButton.ClickMode;
            set => this.editButton.ClickMode = value;
        }

        /// <summary>
        /// Gets or sets the command that is fired when the ClickMode hits the trigger
        /// </summary>
        [ExpandableAttribute]
        [Category(typeof(Resources), "FrequentlyUsed", Order = 1, DefaultPageSize = 8)]
        [DisplayName(typeof(Resources), "ClickCommand", Order = 8)]
        [Editable(DisableBinding = true)]
        public DynamicCommand ClickCommand
        {
            get => this.clickCommand;
            // UpdateDynamicCommand receives the field by reference and the name "Click", so it can
            // replace the stored command itself.
            set => this.UpdateDynamicCommand(ref this.clickCommand, value, "Click");
        }

        /// <summary>
        /// Gets or sets the radius of the corners of the button
        /// </summary>
        [DisplayName(typeof(Resources), "CornerRadius", Order = 4)]
        [Category(typeof(Resources), "Appearance", Order = 4, DefaultPageSize = 8)]
        [Bindable]
        [Editable(DisableBinding = true)]
        public double CornerRadius
        {
            get => this.cornerRadius;
            set
            {
                this.cornerRadius = value;
                // The template binds to "Radii" rather than to CornerRadius, so this name must
                // match the binding in the template.
                this.OnPropertyChanged("Radii");
            }
        }

        /// <summary>
        /// Gets or sets the delay in milliseconds before the control starts to repeat
        /// </summary>
        [Category(typeof(Resources), "Behavior", Order = 2, DefaultPageSize = 8)]
        [DisplayName(typeof(Resources), "RepeatDelay", Order = 4)]
        [Editable(DisableBinding = true)]
        public int Delay
        {
            get => this.editButton.Delay;
            set => this.editButton.Delay = value;
        }

        /// <summary>
        /// Gets the brushes that should be applied to the Brushes element when the button is disabled
        /// </summary>
        public Brush DisabledBackgroundBrush => this.Brushes.DisabledBrush;

        /// <summary>
        /// Gets the brushes that should be applied to the Brushes element when the button is disabled
        /// </summary>
        public Brush DisabledBorderBrush => this.Brushes.DisabledBorderBrush;

        /// <summary>
        /// Gets or sets the font family of this button
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "Font", Order = 1)]
        [Category(typeof(Resources), "Appearance", Order = 1, DefaultPageSize = 8)]
        [TypeEditor("Font")]
        [Editable(DisableBinding = true)]
        public string Font
        {
            // Font round-trips through FontFamily. The setter passes the string to the FontFamily
            // constructor, which accepts family names and comma-separated fallback lists.
            get => this.editButton.FontFamily.ToString();
            set => this.editButton.FontFamily = new System.Windows.Media.FontFamily(value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the font of the text should be bold
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "Bold", Order = 4)]
        [Category(typeof(Resources), "Appearance", Order = 4, DefaultPageSize = 8)]
        [Editable(DisableBinding = true)]
        public bool FontBold
        {
            // Reads true only for exactly Bold. A weight set elsewhere, such as SemiBold, reads
            // back as false, and writing false then resets it to Normal.
            get => this.editButton.FontWeight == System.Windows.FontWeights.Bold;
            set => this.editButton.FontWeight = value ? FontWeights.Bold : FontWeights.Normal;
        }

        /// <summary>
        /// Gets or sets the parsed version of the <see cref="FontSize"/> for the button
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "FontSize", Order = 2)]
        [Category(typeof(Resources), "Appearance", Order = 2, DefaultPageSize = 8)]
        [Editable(DisableBinding = true)]
        public double FontSize_
        {
            get => this.editButton.FontSize;
            set => this.editButton.FontSize = value;
        }

        /// <summary>
        /// Gets or sets the foreground color
        /// </summary>
        [Bindable]
        [DisplayName(typeof(Resources), "FontColor", Order = 1)]
        [Category(typeof(Resources), "Appearance", Order = 1, DefaultPageSize = 8)]
        [Editable(DisableBinding = true)]
        public Color Foreground_
        {
            get => this.foreground;
            set
            {
                this.foreground = value;
                // Text is greyed only when the control is disabled and the runtime is in Design
                // mode; in any other mode a disabled button keeps its configured colour. The
                // chosen colour is still stored in the field above, so it comes back when the
                // button is enabled again.
                this.editButton.Foreground = this.IsEnabled == false && Runtime.Mode == RuntimeMode.Design ?
                                               System.Windows.SystemColors.GrayTextBrush : new SolidColorBrush(value);
            }
        }

        /// <summary>
        /// Gets or sets the horizontal text alignment of this button
        /// </summary>
        [Category(typeof(Resources), "Appearance", Order = 3, DefaultPageSize = 8)]
        [DisplayName(typeof(Resources), "HorizontalAlignment", Order = 3)]
        [Editable(DisableBinding = true)]
        public HorizontalAlignment HorizontalTextAlignment
        {
            get => this.editButton.HorizontalContentAlignment;
            set
            {
                this.editButton.HorizontalContentAlignment = value;
                // TextAlignment is derived from the content alignment, so changing the alignment
                // has to raise its notification by hand.
                this.OnPropertyChanged("TextAlignment");
            }
        }

        /// <summary>
        /// Gets the border color for when the button is hovered
        /// </summary>
        public Color HoverBorderColor => Color.FromRgb(60, 127, 177);

        /// <summary>
        /// Gets the brushes that should be applied to the Brushes element when the button has been hovered
        /// </summary>
        public Brush HoverBrush => this.Brushes.HoverBrush;

        /// <summary>
        /// Gets or sets duration in milliseconds between repeats
        /// </summary>
        [Category(typeof(Resources), "Behavior", Order = 2, DefaultPageSize = 8)]
        [DisplayName(typeof(Resources), "RepeatInterval", Order = 4)]
        [Editable(DisableBinding = true)]
        public int Interval
        {
            get => this.editButton.Interval;
            set => this.editButton.Interval = value;
        }

        /// <summary>
        /// Gets the border color for when the button is in normal state
        /// </summary>
        public Color NormalBorderColor => Color.FromRgb(112, 112, 112);

        /// <summary>
        /// The order in which the Tab button should focus its elements
        /// </summary>
        [Category(typeof(Resources), "Behavior", Order = 2, DefaultPageSize = 8)]
        [DisplayName(typeof(Resources), "TabIndex", Order = 1)]
        [Editable(DisableBinding = true)]
        [Bindable(DisableBinding = true)]
        public new int TabOrder
        {
            // Hides the base TabOrder and writes to TabIndex on this element, not on the inner
            // editButton.
            get => this.TabIndex;
            set => this.TabIndex = value;
        }

        /// <summary>
        /// Gets or sets the text of this button
        /// </summary>
        [Category(typeof(Resources), "FrequentlyUsed", Order = 1, DefaultPageSize = 8)]
        [DisplayName(typeof(Resources), "Text", Order = 8)]
        [Bindable]
        [Editable(DisableBinding = true)]
        public string Text
        {
            get => this.text;
            set
            {
                this.text = value;
                this.OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// Gets the text alignment for our template.
        /// </summary>
        public System.Windows.TextAlignment TextAlignment
        {
            get
            {
                switch (this.editButton.HorizontalContentAlignment)
                {
                    case HorizontalAlignment.Left:
                        return System.Windows.TextAlignment.Left;
                    case HorizontalAlignment.Center:
                        return System.Windows.TextAlignment.Center;
                    case HorizontalAlignment.Right:
                        return System.Windows.TextAlignment.Right;
                    case HorizontalAlignment.Stretch:
                        // Stretch has no direct text equivalent and is shown as justified text;
                        // any other value falls back to Left.
                        return System.Windows.TextAlignment.Justify;
                    default:
                        return System.Windows.TextAlignment.Left;
                }
            }
        }

        /// <summary>
        /// Gets or sets the vertical alignment of the button where the text is drawn on the button.
        /// </summary>
        [DisplayName(typeof(Resources), "VerticalAlignment", Order = 3)]
        [Category(typeof(Resources), "Appearance", Order = 3, DefaultPageSize = 8)]
        [Editable(DisableBinding = true)]
        public VerticalAlignment VerticalTextAlignment
        {
            get => this.editButton.VerticalContentAlignment;
            set => this.editButton.VerticalContentAlignment = value;
        }

        #endregion

        #region - Methods -

        /// <inheritdoc/>
        public object GetInternalObject()
        {
            // Gives callers direct access to the inner WPF button that the forwarding properties
            // wrap, so changes made through it bypass this class's notifications.
            return this.editButton;
        }

        /// <inheritdoc/>
        protected override ScriptablePoint[] GetAllScriptPoints()
        {
            // The script receives this control as sender, together with the routed event args from
            // the inner button's Click.
            ScriptablePoint clickScriptPoint = new ScriptablePoint(
                "OnClicked",
                "OnClicked",
                Resources.ScriptThatRunsWhenTheButtonIsClicked,
                new[]
                {
                    new ArgumentDescriptor("sender", typeof(object)),
                    new ArgumentDescriptor("e", typeof(EventArgs))
                },
                typeof(void),
                isEmittingEvents: false);

            // The click script point is added before the mouse script points inherited from
            // Element. Its name "OnClicked" must match the name passed to RunScript.
            return new[] { clickScriptPoint, this.MouseMoveScriptPoint, this.MouseEnterScriptPoint, this.MouseLeaveScriptPoint };
        }

        /// <inheritdoc/>
        protected override void SetFocus()
        {
            this.editButton.Focus();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catching all exceptions for popup callback for robustness.")]
        private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Update the foreground color
            this.Foreground_ = this.foreground;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catching all exceptions for popup callback for robustness.")]
        private void OnClicked(object sender, RoutedEventArgs e)
        {
            // The user script runs before the configured command, so a script can change state
            // that the command then reads. If the script throws, the command does not run.
            this.RunScript("OnClicked", this, e);
            // ClickCommand may be null when no command has been configured; the click then runs
            // only the script.
            this.ClickCommand?.Invoke();
        }

        /// <summary>
        /// Called when the Runtime starts or stops.
        /// </summary>
        /// <param name="sender">sender is ignored.</param>
        /// <param name="e">e is ignored.</param>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Event handler parameters.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catching all exceptions for callback for robustness.")]
        private void Runtime_Started(object sender, EventArgs e)
        {
            // Update the foreground color
            this.Foreground_ = this.foreground;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catching all exceptions for callback for robustness.")]
        private void InitializeClick()
        {
            // The guard keeps the Click handler from being attached twice, which would run the
            // script and the command twice for each click.
            if (!this.hasInitializedClick)
            {
                this.editButton.Click += new RoutedEventHandler(this.OnClicked);
                this.hasInitializedClick = true;
            }
        }

        private void UpdateBrush()
        {
            if (this.BStyle == ButtonStyle.Flat)
            {
                // A new brush set is built from backgroundColor1 on every change, so style and
                // colour are always applied together whichever of them is set last.
                this.Brushes = new FlatButtonColors(this.backgroundColor1);
            }
            else
            {
                this.Brushes = new GradientButtonColors(this.backgroundColor1);
            }

            // These notifications repeat the ones the Brushes setter already raised. Together with
            // that setter, the template re-reads every brush and border binding.
            this.OnPropertyChanged("Brushes");
            this.OnPropertyChanged("BackgroundBrush");
            this.OnPropertyChanged("BorderBrush");
            this.OnPropertyChanged("BorderColor");
        }

        #endregion

        #region - Enumerations -

        /// <summary>
        /// The list of available styles that the <see cref="Button"/> can be.
        /// </summary>
        public enum ButtonStyle
        {
            /// <summary>
            /// The default button style.
            /// </summary>
            Normal = 0,

            /// <summary>
            /// A flat appearance for the button.
            /// </summary>
            Flat = 1
        }

        #endregion
    }
}
