/*
 * Attached properties let XAML bind a command to a control's double-click. Setting
 * MouseDoubleClickCommand subscribes a shared static handler to the control's MouseDoubleClick
 * event. On each double-click, that handler reads the element's current command and
 * CommandParameter and executes the command. Because both values are read at click time, changing
 * either later needs no resubscription.
 */
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Controls.Common
{
    public abstract class MouseAttachedProperties
    {
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), 
                                                typeof(MouseAttachedProperties),
                                                new PropertyMetadata(null));

        public static readonly DependencyProperty MouseDoubleClickCommandProperty =
            DependencyProperty.RegisterAttached("MouseDoubleClickCommand", typeof(ICommand),
                                                typeof(MouseAttachedProperties),
                                                new PropertyMetadata(null, OnMouseDoubleClickCommandChanged));
        public static object GetCommandParameter(DependencyObject dep)
        {
            return dep.GetValue(CommandParameterProperty);
        }

        public static void SetCommandParameter(DependencyObject dep, object value)
        {
            dep.SetValue(CommandParameterProperty, value);
        }

        public static ICommand GetMouseDoubleClickCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(MouseDoubleClickCommandProperty);
        }

        public static void SetMouseDoubleClickCommand(DependencyObject obj, ICommand command)
        {
            obj.SetValue(MouseDoubleClickCommandProperty, command);
        }

        /// <summary>
        /// Only Control instances, which expose MouseDoubleClick, are hooked; any other element is
        /// silently ignored.
        /// </summary>
        private static void OnMouseDoubleClickCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var instance = d as System.Windows.Controls.Control;

            if (instance == null)
                return;

            if (e.OldValue == e.NewValue)
                return;

            // Removing before adding keeps a single subscription when the command is set
            // repeatedly; the handler stays attached after the command is cleared and then simply
            // finds null.
            instance.MouseDoubleClick -= new MouseButtonEventHandler(OnInstanceMouseDoubleClick);
            instance.MouseDoubleClick += new MouseButtonEventHandler(OnInstanceMouseDoubleClick);
        }

        private static void OnInstanceMouseDoubleClick(object d, MouseButtonEventArgs e)
        {
            var instance = d as DependencyObject;

            if (instance == null)
                return;
            
            var command = GetMouseDoubleClickCommand(instance);

            if (command == null)
                return;

            // CanExecute is not consulted before Execute.
            command.Execute(GetCommandParameter(instance));
        }
    }
}
