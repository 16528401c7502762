/*
 * A user control with okay and cancel buttons whose captions, okay visibility, cancel-as-default
 * flag, extra left-hand content and error state are dependency properties that XAML can set or
 * bind. Only the two caption properties have change callbacks, and these push each new value
 * straight into the btnOkay and btnCancel elements. The other properties are only stored by this
 * class, so any effect they have comes from the markup. Because of the ContentProperty attribute,
 * content written inside the element in XAML is assigned to LeftContent.
 */
namespace Cognex.Launcher.Controls.Wpf.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Launcher.Controls.Wpf.Properties;
    using Cognex.Launcher.Controls.ViewModels.Common;

    /// <summary>
    /// Interaction logic for OkayCancelPanel.xaml
    /// </summary>
    [System.Windows.Markup.ContentProperty("LeftContent")]
    public partial class OkayCancelPanel : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Defaults to the localized _OK resource. The callback fires only when the value changes,
        /// so it does not copy this default into the button.
        /// </summary>
        public static readonly DependencyProperty OkayTextProperty =
            System.Windows.DependencyProperty.Register("OkayText", typeof(string), typeof(OkayCancelPanel), new System.Windows.PropertyMetadata(Cognex.Launcher.Controls.Wpf.Properties.Resources._OK, new System.Windows.PropertyChangedCallback(OnOkayTextChanged)));

        public static readonly DependencyProperty OkayVisibilityProperty =
            System.Windows.DependencyProperty.Register("OkayVisibility", typeof(System.Windows.Visibility), typeof(OkayCancelPanel), new System.Windows.PropertyMetadata(System.Windows.Visibility.Visible));

        /// <summary>
        /// Defaults to the localized _Cancel resource. As with OkayText, the callback runs only
        /// when the value changes.
        /// </summary>
        public static readonly DependencyProperty CancelTextProperty =
            System.Windows.DependencyProperty.Register("CancelText", typeof(string), typeof(OkayCancelPanel), new System.Windows.PropertyMetadata(Cognex.Launcher.Controls.Wpf.Properties.Resources._Cancel, new System.Windows.PropertyChangedCallback(OnCancelTextChanged)));

        /// <summary>
        /// Defaults to false. This class only stores the flag and never reads it.
        /// </summary>
        public static readonly DependencyProperty IsCancelDefaultProperty =
            System.Windows.DependencyProperty.Register("IsCancelDefault", typeof(bool), typeof(OkayCancelPanel), new System.Windows.PropertyMetadata(false));

        /// <summary>
        /// Typed as FrameworkElement, so values must be UI elements rather than plain data.
        /// Defaults to null.
        /// </summary>
        public static readonly DependencyProperty LeftContentProperty =
            System.Windows.DependencyProperty.Register("LeftContent", typeof(System.Windows.FrameworkElement), typeof(OkayCancelPanel), new System.Windows.PropertyMetadata(null));

        /// <summary>
        /// Holds a caller-supplied ViewModelErrorState, null by default. This class never inspects
        /// it.
        /// </summary>
        public static readonly DependencyProperty ErrorStateProperty =
            System.Windows.DependencyProperty.Register("ErrorState", typeof(ViewModelErrorState), typeof(OkayCancelPanel), new System.Windows.PropertyMetadata(null));

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Implementation guarantees this works")]
        public OkayCancelPanel()
        {
            // Loads the XAML and creates btnOkay and btnCancel. The change callbacks write to
            // these elements, so they need them to exist.
            this.InitializeComponent();
        }

        /// <summary>
        /// The wrappers only forward to GetValue and SetValue. Bindings set the dependency property
        /// directly, so any logic added here would be skipped.
        /// </summary>
        public string OkayText
        {
            get
            {
                return (string)this.GetValue(OkayTextProperty);
            }
            set
            {
                this.SetValue(OkayTextProperty, value);
            }
        }

        public string CancelText
        {
            get
            {
                return (string)this.GetValue(CancelTextProperty);
            }
            set
            {
                this.SetValue(CancelTextProperty, value);
            }
        }

        public System.Windows.Visibility OkayVisibility
        {
            get
            {
                return (System.Windows.Visibility)this.GetValue(OkayVisibilityProperty);
            }
            set
            {
                this.SetValue(OkayVisibilityProperty, value);
            }
        }

        public bool IsCancelDefault
        {
            get
            {
                return (bool)this.GetValue(IsCancelDefaultProperty);
            }
            set
            {
                this.SetValue(IsCancelDefaultProperty, value);
            }
        }

        public System.Windows.FrameworkElement LeftContent
        {
            get
            {
                return (System.Windows.FrameworkElement)this.GetValue(LeftContentProperty);
            }
            set
            {
                this.SetValue(LeftContentProperty, value);
            }
        }

        public ViewModelErrorState ErrorState
        {
            get
            {
                return (ViewModelErrorState)this.GetValue(ErrorStateProperty);
            }
            set
            {
                this.SetValue(ErrorStateProperty, value);
            }
        }

        /// <summary>
        /// Runs after every change to OkayText, including a change made by a binding. A null value
        /// clears the button's caption.
        /// </summary>
        private static void OnOkayTextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            OkayCancelPanel okayCancelPanelControl = dependencyObject as OkayCancelPanel;

            string newControlName = e.NewValue as string;

            okayCancelPanelControl.btnOkay.Content = newControlName;
        }

        /// <summary>
        /// Mirrors OnOkayTextChanged, but writes to btnCancel.
        /// </summary>
        private static void OnCancelTextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            OkayCancelPanel okayCancelPanelControl = dependencyObject as OkayCancelPanel;

            string newControlName = e.NewValue as string;

            okayCancelPanelControl.btnCancel.Content = newControlName;
        }
    }
}
