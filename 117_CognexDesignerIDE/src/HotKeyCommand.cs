using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.IDE
{
    /// <summary>
    /// Basic implementation of <see cref="ICommand"/> to use in <see cref="HotKeyManager"/>
    /// </summary>
    public class HotKeyCommand : ICommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HotKeyCommand"/> class.
        /// </summary>
        /// <param name="description"> Command description </param>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        public HotKeyCommand(string description, Action<object> execute, Predicate<object> canExecute) : this(null, description, execute, canExecute)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HotKeyCommand"/> class.
        /// </summary>
        /// <param name="commandOwner">Command owner element</param>
        /// <param name="description"> Command description </param>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        public HotKeyCommand(UserControl commandOwner, string description, Action<object> execute, Predicate<object> canExecute)
        {
            Description = description;
            CanExecuteDelegate = canExecute;
            ExecuteDelegate = execute;
            CommandOwner = commandOwner;
        }

        /// <summary>Defines the method that determines whether the command can execute in its current state.</summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        public bool CanExecute(object parameter)
        {
            // A predicate that returns false blocks the command even when no owner is set; a null
            // predicate never blocks it.
            if (CanExecuteDelegate != null && !CanExecuteDelegate(parameter))
            {
                return false;
            }

            // Without an owner the command is always available once the predicate passes.
            if (CommandOwner == null)
            {
                return true;
            }

            // Commands tied to an owner control are enabled only while that control is visible, so
            // a hidden panel's shortcut stays inert.
            return CommandOwner.IsVisible;
        }

        /// <summary>Defines the method to be called when the command is invoked.</summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object parameter)
        {
            // A command built without an execute action is a no-op rather than throwing.
            if (ExecuteDelegate == null)
            {
                return;
            }

            ExecuteDelegate(parameter);
        }
        
        /// <summary>Occurs when changes occur that affect whether or not the command should execute.</summary>
        /// <seealso cref="ICommand.CanExecuteChanged"/>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The protected setters let derived commands swap the delegates after construction;
        /// CanExecute and Execute read them on every call.
        /// </summary>
        public Predicate<object> CanExecuteDelegate { get; protected set; }

        public Action<object> ExecuteDelegate { get; protected set; }

        /// <summary>
        /// The owner is fixed at construction; the shorter constructor passes null, giving an
        /// owner-independent command.
        /// </summary>
        public UserControl CommandOwner { get; }
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        ///  Command description. 
        /// </value>
        public string Description { get; }
    }
}
