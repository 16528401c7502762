/*
 * A WPF user control that shows content supplied by the caller inside its contentHost, with an
 * expand button next to it. Clicks on that button are passed on as the ExpandClicked event, with
 * the control itself as the sender. It also holds a Value dependency property of any type, null by
 * default, for bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// Interaction logic for AdvancedEditor.xaml
    /// </summary>
    public partial class AdvancedEditor : UserControl
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(AdvancedEditor), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Stops AttachHandlers from subscribing the Click handler more than once if it is called
        /// again.
        /// </summary>
        private bool handlersAttached;

        public AdvancedEditor()
        {
            this.InitializeComponent();
            this.AttachHandlers();
        }

        public event EventHandler ExpandClicked;

        public object HostedContent
        {
            get
            {
                return this.contentHost.Content;
            }

            set
            {
                this.contentHost.Content = value;
            }
        }

        public object Value
        {
            get { return this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        public bool ExpandButtonVisible
        {
            get { return this.btnExpand.IsVisible; }
            // Hidden, unlike Collapsed, keeps the button's layout space reserved while it is not
            // shown.
            set { this.btnExpand.Visibility = value ? Visibility.Visible : Visibility.Hidden; }
        }

        private void AttachHandlers()
        {
            if (this.handlersAttached)
            {
                return;
            }

            this.handlersAttached = true;
            this.btnExpand.Click += this.OnButtonClicked;
        }

        private void OnButtonClicked(object sender, RoutedEventArgs e)
        {
            // With no subscribers the click is simply ignored.
            if (this.ExpandClicked != null)
            {
                this.ExpandClicked(this, new EventArgs());
            }
        }
    }
}
