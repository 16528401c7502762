/*
 * A user control that offers an add action in two forms. One is a bubbling Add routed event raised
 * from its button's click handler. The other is an AddCommand with an AddCommandParameter, both
 * stored as dependency properties that default to null so that XAML can bind them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Interaction logic for AddButtonUserControl.xaml
    /// </summary>
    public partial class AddButtonUserControl : UserControl
    {
        public static readonly RoutedEvent AddEvent;

        public static readonly DependencyProperty AddCommandProperty;

        public static readonly DependencyProperty AddCommandParameterProperty;

        static AddButtonUserControl()
        {
            // Bubble routing lets any ancestor element handle Add without holding a reference to
            // this control.
            AddEvent = EventManager.RegisterRoutedEvent(nameof(Add), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AddButtonUserControl));
            AddCommandProperty = DependencyProperty.Register(nameof(AddCommand), typeof(ICommand), typeof(AddButtonUserControl), new PropertyMetadata(null));
            AddCommandParameterProperty = DependencyProperty.Register(nameof(AddCommandParameter), typeof(object), typeof(AddButtonUserControl), new PropertyMetadata(null));
        }

        public AddButtonUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Wraps AddEvent so handlers can be attached with ordinary += syntax in code or as an
        /// attribute in XAML.
        /// </summary>
        public event RoutedEventHandler Add
        {
            add { AddHandler(AddEvent, value); }
            remove { RemoveHandler(AddEvent, value); }
        }

        public ICommand AddCommand
        {
            get => (ICommand) GetValue(AddCommandProperty);
            set => SetValue(AddCommandProperty, value);
        }

        public object AddCommandParameter
        {
            get => (object) this.GetValue(AddCommandParameterProperty);
            set => this.SetValue(AddCommandParameterProperty, value);
        }
        /// <summary>
        /// Raises Add with this control as its source; this handler does not execute AddCommand
        /// itself.
        /// </summary>
        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(AddEvent));
        }
    }
}
