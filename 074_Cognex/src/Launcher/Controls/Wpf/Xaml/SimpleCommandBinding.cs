#region

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

#endregion

namespace Cognex.Launcher.Controls.Wpf.Xaml
{
    public class SimpleCommandBinding : Behavior<FrameworkElement>
    {
        #region Static Members

        private static readonly EventHandler<EventArgs> RequerySuggestedHandler;

        public static readonly DependencyProperty RoutedCommandProperty;

        public static readonly DependencyProperty TargetCommandProperty;

        public static readonly DependencyProperty AllowPropegationWhenDisabledProperty;

        static SimpleCommandBinding()
        {
            RoutedCommandProperty = DependencyProperty.Register(
                "RoutedCommand",
                typeof(RoutedCommand),
                typeof(SimpleCommandBinding),
                new PropertyMetadata());
            TargetCommandProperty = DependencyProperty.Register(
                "TargetCommand",
                typeof(ICommand),
                typeof(SimpleCommandBinding),
                new PropertyMetadata(null, (s, e) => ((SimpleCommandBinding)s).OnCommandChanged(e)));
            AllowPropegationWhenDisabledProperty = DependencyProperty.Register(
                "AllowPropegationWhenDisabled",
                typeof(Boolean),
                typeof(SimpleCommandBinding),
                new PropertyMetadata(false));
            // Any target CanExecuteChanged triggers a global requery, so the routed command's
            // enabled state (for example a Copy menu item) is refreshed.
            RequerySuggestedHandler = (s, e) => CommandManager.InvalidateRequerySuggested();
        }

        #endregion Static Members

        #region Implementation

        private CommandBinding TargetCommandBinding;

        protected override Freezable CreateInstanceCore()
        {
            // Freezable requires this so WPF can clone the behavior; the clone gets a fresh
            // binding when it is attached.
            return new SimpleCommandBinding();
        }

        #region Dependency Property Wrappers

        /// <summary>
        /// Determines the command that this binding listens to.
        /// </summary>
        /// <remarks>
        /// Examples of commands are: ApplicationCommands.Copy, ApplicationCommands.Cut, etc..
        /// </remarks>
        public RoutedCommand RoutedCommand
        {
            get => (RoutedCommand)GetValue(RoutedCommandProperty);
            set => SetValue(RoutedCommandProperty, value);
        }

        /// <summary>
        /// Determines the command that will be notified when this binding recives the RoutedCommand.
        /// </summary>
        public ICommand TargetCommand
        {
            get => (ICommand)GetValue(TargetCommandProperty);
            set => SetValue(TargetCommandProperty, value);
        }

        public bool AllowPropegationWhenDisabled
        {
            get => (bool)GetValue(AllowPropegationWhenDisabledProperty);
            set => SetValue(AllowPropegationWhenDisabledProperty, value);
        }

        #endregion Dependency Property Wrappers

        #region Private Members

        /// <summary>
        /// Called when the behavior is attached.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Attach the command bindings to the target object.
            TargetCommandBinding = CreateCommandBinding();
            AssociatedObject.CommandBindings.Add(TargetCommandBinding);
        }

        /// <summary>
        /// Called when the behavior is detached.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            // Detach the command bindings from the target object.
            AssociatedObject.CommandBindings.Remove(TargetCommandBinding);
        }

        /// <summary>
        /// Creates the command binding.
        /// </summary>
        private CommandBinding CreateCommandBinding()
        {
            // RoutedCommand is read only once here; changing it after attaching does not rebind,
            // so it must be set before OnAttached.
            var commandBinding = new CommandBinding(RoutedCommand);
            commandBinding.CanExecute += CanExecute;
            commandBinding.Executed += Executed;
            return commandBinding;
        }

        /// <summary>
        /// Command change handler. Occurs when our main command is changed.
        /// We use this to register for change notifications to the command, so we can update our
        /// CanExecute status when the command state changes.
        /// </summary>
        private void OnCommandChanged(DependencyPropertyChangedEventArgs e)
        {
            var oldValue = e.OldValue as ICommand;
            var newValue = e.NewValue as ICommand;

            if (oldValue != null)
            {
                // The weak event manager holds the handler weakly, so replacing the target neither
                // leaks the old command nor keeps this behavior alive.
                CanExecuteChangedEventManager.RemoveHandler(oldValue, RequerySuggestedHandler);
            }

            if (newValue != null)
            {
                CanExecuteChangedEventManager.AddHandler(newValue, RequerySuggestedHandler);
            }
        }

        /// <summary>
        /// Handler for RoutedCommand CanExecute notifications.
        /// </summary>
        private void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (TargetCommand == null)
            {
                // With no target command the event stays unhandled and routing continues as if
                // this binding were absent.
                return;
            }
            var can = TargetCommand.CanExecute(e.Parameter);

            // With propagation allowed, an unavailable target leaves the event unhandled so an
            // outer binding or control can answer the same routed command.
            if (!can && AllowPropegationWhenDisabled)
            {
                return;
            }

            // Reached with can true, or with can false and propagation off, where handling the
            // event disables the command for everything above this element.
            e.CanExecute = can;
            e.Handled = true;
        }

        /// <summary>
        /// Handler for RoutedCommand Executed notifications. Calls the bound TargetCommand.
        /// </summary>
        private void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (TargetCommand == null)
            {
                return;
            }
            // CanExecute is checked again because Executed can be raised without a fresh
            // CanExecute query, and the target state may have changed.
            if (TargetCommand.CanExecute(e.Parameter))
            {
                TargetCommand.Execute(e.Parameter);
                e.Handled = true;
            }
            else if (!AllowPropegationWhenDisabled)
            {
                e.Handled = true;
            }
        }

        #endregion Private Members

        #endregion Implementation
    }
}
