namespace Cognex.Designer.IDE.Controls.Internal
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;
    
    /// <summary>
    /// Attached property that runs an ICommand when the left mouse button is released over an
    /// element; the command is always called with a null parameter.
    /// </summary>
    internal abstract class MouseCommands
    {
        public static readonly DependencyProperty ClickProperty =
            DependencyProperty.RegisterAttached("Click", typeof(ICommand), typeof(MouseCommands),
                                                new FrameworkPropertyMetadata(null,
                                                                              ClickPropertyChanged));
        /// <summary>
        /// Tracks each element that has a handler attached, so the handler is added once and
        /// detached when the command is cleared. Entries stay until the command is set to null,
        /// which keeps the element reachable.
        /// </summary>
        private static readonly Dictionary<DependencyObject, ICommand> _commands;

        static MouseCommands()
        {
            _commands = new Dictionary<DependencyObject, ICommand>();
        }

        private static void ClickPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            var element = target as UIElement;

            // Only UIElements raise mouse events; setting the same command again changes nothing.
            if (element == null || e.NewValue == e.OldValue)
                return;

            var command = e.NewValue as ICommand;

            if (_commands.ContainsKey(element))
            {
                if (command == null)
                {
                    // If the element is in our collection and the command being set is null,
                    // we need to remove the event handler and stop tracking the element.
                    element.MouseLeftButtonUp -= HandleClick;
                    _commands.Remove(element);
                }
                else
                {
                    // If the element is already in our collection but we're not going to remove it,
                    // just update the command.
                    _commands[element] = command;
                }
            }
            else if (command != null)
            {
                // If the element we're binding to isn't in our collection, but we are given a command to bind to,
                // add the event handler so the command will be executed on click and track it in our collection.
                element.MouseLeftButtonUp += HandleClick;
                _commands.Add(element, command);
            }
        }

        /// <summary>
        /// Fires on button up rather than down, so a press that starts elsewhere and is released
        /// here also counts.
        /// </summary>
        private static void HandleClick(object sender, MouseButtonEventArgs e)
        {
            var sendingElement = sender as DependencyObject;

            if (sendingElement != null)
            {
                // The element is always present here, because the handler is attached only
                // together with adding the entry and detached together with removing it.
                var command = _commands[sendingElement];

                if (command.CanExecute(null))
                {
                    command.Execute(null);
                }
            }
        }
        
        public static void SetClick(UIElement element, ICommand value)
        {
            element.SetValue(ClickProperty, value);
        }

        public static ICommand GetClick(UIElement element)
        {
            return (ICommand)element.GetValue(ClickProperty);
        }
    }
}
