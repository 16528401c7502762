using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.CompilerServices;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.IDE.MainMenu
{
    /// <summary>
    /// Menu item model
    /// </summary>
    public abstract class MenuActionBase : IMenuAction, ISystemAction, INotifyPropertyChanged
    {
        private static readonly ILogger _log = LogManager.GetLogger<MenuActionBase>();
        private RelayCommand _action;
        private string _displayName;
        private string _toolTip;
        private bool _isVisible;
        private bool _isChecked;
        private ImageSource _image;
        private string _path;
        private double _displayPosition;
        private KeyGesture _keyGesture;
        private ActionType _actionType;
        private bool _focusOnCurrentDocument;
        private readonly IDocumentManager _documentManager;
        private bool _putSeparatorAfterItem = false;

        /// <summary>
        /// Raised when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Display name of the menu item
        /// </summary>
        public string DisplayName { get { return _displayName; } protected set { RaiseAndSetIfChanged(ref _displayName, value); } }

        /// <summary>
        /// Menu item's tooltip
        /// </summary>
        public string ToolTip { get { return _toolTip; } protected set { RaiseAndSetIfChanged(ref _toolTip, value); } }

        /// <summary>
        /// Path to menuitem.
        /// </summary>
        public string Path { get { return _path; } protected set { _path = value; } }

        /// <summary>
        /// Position (by default 0) by which a menu item can be ordered under one parent.
        /// </summary>
        public double Position { get { return _displayPosition; } protected set { _displayPosition = value; } }

        /// <summary>
        /// Menu item's keyboard shortcut
        /// </summary>
        public KeyGesture KeyGesture { get { return _keyGesture; } protected set { _keyGesture = value; } }

        /// <summary>
        /// Type of an action - regular or toggle
        /// </summary>
        public ActionType ActionType { get { return _actionType; } protected set { _actionType = value; } }

        /// <summary>
        /// Is menu item visible
        /// </summary>
        public virtual bool IsVisible { get { return _isVisible; } protected set { RaiseAndSetIfChanged(ref _isVisible, value); } }

        /// <summary>
        /// Is menu item checked
        /// </summary>
        public bool IsChecked { get { return _isChecked; } protected set { RaiseAndSetIfChanged(ref _isChecked, value); } }

        /// <summary>
        /// Is menu item focusing on current document
        /// </summary>
        public bool FocusOnCurrentDocument { get { return _focusOnCurrentDocument; } protected set { _focusOnCurrentDocument = value; } }

        /// <summary>
        /// Menu item's image
        /// </summary>
        public ImageSource Image { get { return _image; } protected set { RaiseAndSetIfChanged(ref _image, value); } }

        /// <summary>
        /// Execute action command
        /// </summary>
        public ICommand Execute { get { return _action; } }

        /// <summary>
        /// Document manager
        /// </summary>
        public IDocumentManager DocumentManager { get { return _documentManager; } }

        /// <summary>
        /// Is separator required after the menu item
        /// </summary>
        public bool PutSeparatorAfterItem
        {
            // Plain field access with no change event, unlike the other display properties.
            get
            {
                return _putSeparatorAfterItem;
            }
            set
            {
                _putSeparatorAfterItem = value;
            }
        }
            

        protected MenuActionBase()
        {
            // The document manager is resolved once, when the object is built, so the locator must
            // already have IDocumentManager registered. A null result is tolerated later by the
            // null checks in AllocateFocus.
            _documentManager = Locator.Current.GetInstance<IDocumentManager>();
            // Exec and CanExecute are handed to the command here, so a subclass's CanExecute can
            // run before that subclass's own constructor has finished.
            _action = new RelayCommand(Exec, CanExecute);
            // Focus return is on by default; a subclass that must keep focus elsewhere has to turn
            // it off.
            FocusOnCurrentDocument = true;
            // Goes through the notifying setter; no view is attached yet, so no listener receives
            // this change.
            IsVisible = true;
        }

        /// <summary>
        /// Set member field value and notify the change in case the field value changed
        /// </summary>
        /// <typeparam name="T">Type of the field</typeparam>
        /// <param name="field">tracked field</param>
        /// <param name="value">New value</param>
        /// <param name="propertyName">Name of the property. Used just in case if it is different from field name</param>
        /// <returns>True in case the field value changed</returns>
        protected bool RaiseAndSetIfChanged<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the default comparer for T, so strings compare by value and images by
            // reference. Setting an equal value raises no event and returns false.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Notify views about a property change
        /// </summary>
        /// <param name="propertyName">Name of the property change in which requires view update</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copied to a local so a handler removed on another thread between the check and the
            // call cannot cause a null call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Does nothing when there is no document manager or no current document.
        /// </summary>
        private void AllocateFocus(object a)
        {
            if (_focusOnCurrentDocument)
            {
                _documentManager?.CurrentDocument?.Activate();
            }
        }

        /// <summary>
        /// Runs the subclass work, then hands focus back to the open document. Any exception from
        /// either step is caught here, logged as a warning and shown in a modal dialog, so it never
        /// reaches the command system.
        /// </summary>
        private void Exec(object a)
        {
            try
            {
                OnExecute(a);
                // Skipped when OnExecute throws, so focus stays where it was after a failed
                // action.
                AllocateFocus(a);
            }
            catch (Exception ex)
            {
                // Null Path or DisplayName become empty text, so building the message cannot
                // itself throw inside the handler.
                string errorMsg = "Failed to exec action: " + (Path ?? string.Empty) + " " + (DisplayName ?? string.Empty) + "; Exception: " + ex.Message;
                _log.WarnException(errorMsg, ex);
                ExceptionMessageBox wnd = new ExceptionMessageBox(ex, "Exeute Menu Action");
                wnd.ShowDialog();
            }
        }

        protected abstract void OnExecute(object obj);
        protected abstract bool CanExecute(object obj);
    }
}
