/*
 * A user control that raises a bubbling Add routed event from its click handler, so any ancestor
 * element can react through the Add event. It also exposes AddCommand and AddCommandParameter as
 * bindable dependency properties, both null by default.
 */
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Interaction logic for AddButtonUserControl.xaml
    /// </summary>
    public partial class AddButtonUserControl
    {
        public static readonly RoutedEvent AddEvent = EventManager.RegisterRoutedEvent("Add", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AddButtonUserControl));

        public AddButtonUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A CLR event wrapper: handlers attach with the usual += syntax but are stored in WPF's
        /// routed-event system under AddEvent.
        /// </summary>
        public event RoutedEventHandler Add
        {
            add { AddHandler(AddEvent, value); }
            remove { RemoveHandler(AddEvent, value); }
        }

        public static readonly DependencyProperty AddCommandProperty =
             DependencyProperty.Register("AddCommand", typeof(ICommand), typeof(AddButtonUserControl), new PropertyMetadata(null));

        public ICommand AddCommand
        {
            get
            {
                return (ICommand)GetValue(AddCommandProperty);
            }
            set
            {
                SetValue(AddCommandProperty, value);
            }
        }

        public static readonly DependencyProperty AddCommandParameterProperty =
            DependencyProperty.Register("AddCommandParameter", typeof(object), typeof(AddButtonUserControl), new PropertyMetadata(null));

        public object AddCommandParameter
        {
            get
            {
                return GetValue(AddCommandParameterProperty);
            }
            set
            {
                SetValue(AddCommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Raises Add from this control so that it bubbles up the element tree.
        /// </summary>
        private void AddButton_OnClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(AddEvent));
        }

    }
}
