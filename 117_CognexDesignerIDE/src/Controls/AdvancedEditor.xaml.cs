/*
 * A user control that shows hosted content beside an expand button, carries a bindable Value, and
 * raises ExpandClicked when the button is clicked.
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
        /// <summary>
        /// Registered with default metadata, so Value starts as null and has no change callback.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(AdvancedEditor),
            new FrameworkPropertyMetadata());

        public event EventHandler ExpandClicked;

        public AdvancedEditor()
        {
            InitializeComponent();
            btnExpand.Click += new RoutedEventHandler(btnExpand_Click);
        }

        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
            if (ExpandClicked != null)
                ExpandClicked(this, new EventArgs());
        }

        public object HostedContent
        {
            get { return contentHost.Content; }
            set { contentHost.Content = value; }
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public bool ExpandButtonVisible
        {
            // IsVisible is also false while the control or an ancestor is not shown, so this can
            // read false even after being set to true.
            get { return btnExpand.IsVisible; }
            set
            {
                // Hidden rather than Collapsed keeps the button's layout space.
                btnExpand.Visibility =
                    value == true ?
                    Visibility.Visible :
                    Visibility.Hidden;
            }
        }
    }
}
