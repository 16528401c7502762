namespace Cognex.Designer.IDE.MainMenu
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    using Cognex.Diagnostics.Logging;

    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Base for menu and toolbar actions. Its notifying properties keep bound controls current, and
    /// the click command wraps OnExecute with logging and an error dialog.
    /// </summary>
    public abstract class MenuActionBase : IMenuAction, ISystemAction, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private static readonly ILogger Logger = LogManager.GetLogger<MenuActionBase>();
        private readonly RelayCommand _clickCommand;
        private string _displayName;
        private string _toolTip;
        private bool _isVisible;
        private bool _isChecked;
        private ImageSource _image;

        protected MenuActionBase()
        {
            // CanExecute is handed to the command, so the derived class decides whether the item
            // is enabled.
            _clickCommand = new RelayCommand(OnClick, CanExecute);
            // Actions start visible; the bool default of false would otherwise leave every action
            // hidden.
            IsVisible = true;
        }

        protected abstract void OnExecute(object obj);
        protected abstract bool CanExecute(object obj);

        public string DisplayName
        {
            get { return _displayName; }
            protected set { RaiseAndSetIfChanged(ref _displayName, value); }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            protected set { RaiseAndSetIfChanged(ref _toolTip, value); }
        }

        /// <summary>
        /// Path, Position, KeyGesture and ActionType raise no PropertyChanged, so bindings do not
        /// see changes made to them later.
        /// </summary>
        public string Path { get; protected set; }

        public double Position { get; protected set; }

        public KeyGesture KeyGesture { get; protected set; }

        public ActionType ActionType { get; protected set; }

        public virtual bool IsVisible
        {
            get { return _isVisible; }
            protected set { RaiseAndSetIfChanged(ref _isVisible, value); }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            protected set { RaiseAndSetIfChanged(ref _isChecked, value); }
        }

        public ImageSource Image
        {
            get { return _image; }
            protected set { RaiseAndSetIfChanged(ref _image, value); }
        }

        public bool PutSeparatorAfterItem { get; set; }

        /// <summary>
        /// Always the single command instance created in the constructor.
        /// </summary>
        public ICommand Execute
        {
            get { return _clickCommand; }
        }

        /// <summary>
        /// Set the field and raise the changed event if the new value is different than the old.
        /// This function exists primarily to support a simple pattern for implementing the
        /// <see cref="INotifyPropertyChanged"/> interface.  A typical use might be:
        /// <code>
        /// public double Width
        /// {
        ///     get { return this.width; }
        ///     set { base.RaiseAndSetIfChanged(ref this.width, value); }
        /// }
        /// </code>
        /// </summary>
        /// <typeparam name="T">The type of field to set.</typeparam>
        /// <param name="field">The old value of the field before it was set.  A reference is used to the
        /// actual backing field, not a local copy of the field's contents.</param>
        /// <param name="value">The new value of the field after it was set.</param>
        /// <param name="propertyName">The name of the property being set.  This is an optional argument, if
        /// omitted the value will be supplied by the compiler using a language specific mechanism.
        /// For C#, <see cref="CallerMemberNameAttribute"/> is used by the compiler to get the string name
        /// of the currently executing function, which is typically the getter of the property the value is
        /// being retrieved from.</param>
        /// <returns>Returns true if the value changed and the changed event was raised.  Returns false otherwise.</returns>
        protected bool RaiseAndSetIfChanged<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The default comparer treats two nulls as equal, uses value equality for equatable
            // types and reference equality otherwise. An unchanged value raises no event.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            // The field is assigned before the event is raised, so handlers that read the property
            // see the new value.
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying to a local means the delegate is read only once, so an unsubscribe between
            // the check and the call cannot produce a null reference.
            var propertyChangedEmpty = PropertyChanged;
            propertyChangedEmpty?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Any exception from OnExecute is caught here, logged and shown in a dialog, so it does
        /// not propagate to the caller of the command.
        /// </summary>
        private void OnClick(object a)
        {
            try
            {
                OnExecute(a);
            }
            catch (Exception ex)
            {
                const string message = "Menu action failed";
                // Null Path or DisplayName becomes empty text. For example, Path "File/Save" with
                // a null DisplayName gives: Menu action 'File/Save' () failed: followed by the
                // exception message.
                var logMessage = string.Concat("Menu action '", Path ?? string.Empty, "' (", DisplayName ?? string.Empty, ") failed: ", ex.Message);
                Logger.WarnException(logMessage, ex);
                var exceptionMessageBox = new ExceptionMessageBox(ex, message);
                // The warning is logged before the dialog opens, so the entry is kept even if
                // showing the dialog fails. ShowDialog blocks until the user closes it.
                exceptionMessageBox.ShowDialog();
            }
        }
    }
}
