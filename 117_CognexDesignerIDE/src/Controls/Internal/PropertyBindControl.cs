/*
 * A WPF control that runs its Command with CommandParameter when it is left-clicked or when Return
 * or Space is pressed while it receives key input. The Command property's change callback is the
 * only place input handlers are attached, so the control reacts to input only while a command is
 * set. PropertyInfo is stored for the control's style to use and is never read by this code. Its
 * look comes from a default style keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// A simple Control that shows a Field Value in a PropertyGrid and
    /// will execute the Command when the user clicks it or presses Enter or Space.
    /// </summary>
    internal sealed class PropertyBindControl : Control
    {
        /// <summary>
        /// Registered without a change callback, so setting it has no side effect here.
        /// </summary>
        public static readonly DependencyProperty PropertyInfoProperty =
            DependencyProperty.Register(nameof(PropertyInfo),
                typeof(PropertyItemViewModel), typeof(PropertyBindControl),
                new PropertyMetadata(null));

        public PropertyItemViewModel PropertyInfo
        {
            get { return (PropertyItemViewModel)GetValue(PropertyInfoProperty); }
            set { SetValue(PropertyInfoProperty, value); }
        }

        /// <summary>
        /// Its change callback attaches and detaches the input handlers, so the control does
        /// nothing on input until a command is assigned.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), 
                typeof(PropertyBindControl),
                new PropertyMetadata(null, IsFocusablePropertyChangedCallback));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// A plain CLR property rather than a dependency property, so it cannot be the target of a
        /// data binding and raises no change notification.
        /// </summary>
        public object CommandParameter { get; set; }

        private static void IsFocusablePropertyChangedCallback(
                DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var focusable = dependencyObject as PropertyBindControl;
            if (!(focusable is null))
            {
                // Handlers are removed before new ones are added, so each command swap keeps a
                // single subscription: null to A attaches, A to B detaches then attaches, and B to
                // null detaches.
                if (e.OldValue != e.NewValue)
                {
                    if (e.OldValue != null)
                    {
                        focusable.MouseLeftButtonDown -= focusable.Focusable_MouseDown;
                        focusable.KeyDown -= focusable.Focusable_KeyDown;
                    }
                    if (e.NewValue != null)
                    {
                        focusable.MouseLeftButtonDown += focusable.Focusable_MouseDown;
                        focusable.KeyDown += focusable.Focusable_KeyDown;
                    }
                }
            }
        }

        private void Focusable_KeyDown(object sender, KeyEventArgs e)
        {
            // Key.Return and Key.Enter share one value, so Enter is covered; other keys are
            // ignored and the event is never marked handled.
            if (e.Key == Key.Return || e.Key == Key.Space)
            {
                ExecuteCommand();
            }
        }

        /// <summary>
        /// Any left-button press runs the command; the event is not marked handled, so it keeps
        /// routing.
        /// </summary>
        private void Focusable_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteCommand();
        }

        private void ExecuteCommand()
        {
            if (!(Command is null))
            {
                // CanExecute is asked on every input with the same parameter that Execute
                // receives, so a disabled command silently does nothing.
                if (Command.CanExecute(CommandParameter))
                {
                    Command.Execute(CommandParameter);
                }
            }
        }

        /// <summary>
        /// Points default style lookup at this type; without a matching style in a theme dictionary
        /// the control has no template and shows nothing.
        /// </summary>
        static PropertyBindControl()
        {            
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyBindControl),
                new FrameworkPropertyMetadata(typeof(PropertyBindControl)));
        }
    }
}
