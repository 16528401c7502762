/*
 * A user control whose button click is raised as a bubbling Remove routed event, so any ancestor
 * element can handle removal. It also exposes RemoveCommand and RemoveCommandParameter as
 * dependency properties so they can be set or bound from markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public partial class RemoveButtonUserControl
    {
        /// <summary>
        /// Bubble routing sends the event from this control up through its ancestors, so a
        /// container can handle Remove for every child control in one place.
        /// </summary>
        public static readonly RoutedEvent RemoveEvent = EventManager.RegisterRoutedEvent(
            "Remove", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RemoveButtonUserControl));

        /// <summary>
        /// This wrapper forwards to AddHandler and RemoveHandler, so code and XAML can subscribe
        /// with += as with an ordinary event.
        /// </summary>
        public event RoutedEventHandler Remove
        {
            add => AddHandler(RemoveEvent, value);
            remove => RemoveHandler(RemoveEvent, value);
        }

        public System.Windows.Input.ICommand RemoveCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(RemoveCommandProperty);
            set => SetValue(RemoveCommandProperty, value);
        }

        public object RemoveCommandParameter
        {
            get => GetValue(RemoveCommandParameterProperty);
            set => SetValue(RemoveCommandParameterProperty, value);
        }

        /// <summary>
        /// The default is null until a command is set or bound.
        /// </summary>
        public static readonly DependencyProperty RemoveCommandProperty =
            DependencyProperty.Register(
                nameof(RemoveCommand), typeof(System.Windows.Input.ICommand), typeof(RemoveButtonUserControl),
                new PropertyMetadata(null));

        public static readonly DependencyProperty RemoveCommandParameterProperty =
            DependencyProperty.Register(
                nameof(RemoveCommandParameter), typeof(object), typeof(RemoveButtonUserControl),
                new PropertyMetadata(null));

        public RemoveButtonUserControl()
        {
            InitializeComponent();
        }

        private void RemoveButton_OnClick(object sender, RoutedEventArgs e)
        {
            // RaiseEvent sets this control as the event source, since the args carry no other
            // data.
            RaiseEvent(new RoutedEventArgs(RemoveEvent));
        }
    }
}
