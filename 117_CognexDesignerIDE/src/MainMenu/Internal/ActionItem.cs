/*
 * Wraps a backend UserActionBase as a WPF ICommand and keeps an attached menu item and toolbar
 * button in step with it. Setting UserAction subscribes to the action's enabled, icon, visibility
 * and checked events, and each handler pushes the new state onto whichever control has been
 * assigned. Assigning MenuItem or ToolBarButton binds the control's Command to this item and
 * applies visibility and icon once; if UserAction is set later, that state is not applied until
 * the action raises one of its events. CanExecute combines the project's static test mode flag,
 * EnableInTestMode and the action's IsEnabled. Children makes items into a tree keyed by string.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Actions;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.IDE.MainMenu.Internal
{
    internal class ActionItem : ICommand
    {
        private CustomMenuItem _menuItem;
        private Button _toolBarButton;
        private readonly Dictionary<string, ActionItem> _children;
        private UserActionBase _userAction;
        private System.Windows.Input.KeyGesture _keyGesture;
        /// <summary>
        /// Backing delegate for the explicitly implemented ICommand.CanExecuteChanged; WPF controls
        /// whose Command is this item add their handlers here.
        /// </summary>
        private EventHandler _canExecuteChanged;

        private ActionType _actionType;
        private bool _enableInTestMode;
        private string _displayName;
        private string _name;
        private double _position;

        /// <summary>
        /// Ctor
        /// </summary>
        public ActionItem()
        {
            // Dictionary.Add throws on a duplicate key, so each child name can appear only once
            // under one parent.
            _children = new Dictionary<string, ActionItem>();
            // Update all ActionItems if the TestMode changes.
            Cognex.Designer.IDE.Internal.Actions.Project.TestModeActivated += new EventHandler((arg1, arg2) => NotifyCanExecuteChanged());
            Cognex.Designer.IDE.Internal.Actions.Project.TestModeDeactivated += new EventHandler((arg1, arg2) => NotifyCanExecuteChanged());
        }

        /// <summary>
        /// Returns a list of child ActionItems.
        /// </summary>
        public Dictionary<string, ActionItem> Children
          {
          get { return _children; }
        }

        /// <summary>
        /// Gets and sets the type of the underlying action.
        /// </summary>
        public ActionType ActionType
        {
          get { return _actionType; }
          set { _actionType = value; }
        }

        /// <summary>
        /// Gets if the underlying action should be enabled in Test Mode.
        /// </summary>
        public bool EnableInTestMode
        {
          get { return _enableInTestMode; }
          set { _enableInTestMode = value; }
        }

        /// <summary>
        /// Gets if this ActionItem is a leaf node. A menu item with no child items.
        /// </summary>
        public bool IsLeaf
        {
            // An item with an empty Children dictionary counts as a leaf.
            get { return _children.Count == 0; }
        }

        /// <summary>
        /// The optional input gestures for the associated menu item.
        /// </summary>
        public System.Windows.Input.KeyGesture KeyGesture
        {
            get { return _keyGesture; }
            set { _keyGesture = value; }
        }

        /// <summary>
        /// The MenuItem of this action.
        /// </summary>
        public CustomMenuItem MenuItem
        {
            get
            {
                return _menuItem;
            }
            set
            {
                // The value must not be null, since the following lines dereference it;
                // DisplayName and KeyGesture are read only here, so set them before assigning the
                // menu item.
                _menuItem = value;

                // Set up the MenuItem for this action.
                _menuItem.Header = DisplayName;
                // Binding the command lets WPF enable or disable the menu item from CanExecute and
                // invoke Execute on click.
                _menuItem.Command = this;
                // This is only the shortcut text shown in the menu; no key binding is created
                // here.
                _menuItem.InputGestureText = InputGestureText;
                UpdateMenuItem();
            }
        }

        /// <summary>
        /// Gets and sets the display name of the action.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Gets the input gesture name for this menu item.
        /// </summary>
        public string InputGestureText
        {
            get
            {
                // With no gesture the text is null, so the menu item shows no shortcut.
                if (_keyGesture == null)
                    return null;

                return _keyGesture.DisplayString;
            }
        }

        /// <summary>
        /// Gets and sets the unique name of the action.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The ToolBarButton of this action.
        /// </summary>
        public Button ToolBarButton
        {
            get
            {
                return _toolBarButton;
            }
            set
            {
                // As with MenuItem, the value must not be null, and DisplayName is copied to the
                // tooltip only at this point.
                _toolBarButton = value;

                // Set up the ToolBarButton for this action.
                _toolBarButton.Command = this;
                _toolBarButton.ToolTip = DisplayName;
                UpdateToolBarButton();
            }
        }

        /// <summary>
        /// Gets and sets the relative position of the action for sorting.
        /// </summary>
        public double Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// The underlying backend action.
        /// </summary>
        public UserActionBase UserAction
        {
            get
            {
              return _userAction;
            }
            set
            {
              // Reference comparison prevents subscribing the same handlers twice when the same
              // action is assigned again.
              if (_userAction == value)
                return;

              if (_userAction != null)
              {
                  // Removing the old subscriptions stops a replaced action from still updating
                  // these controls; a new delegate with the same target and method removes the
                  // earlier one.
                  _userAction.IconChanged -= new EventHandler(UserAction_IconChanged);
                  _userAction.DisabledIconChanged -= new EventHandler(UserAction_IconChanged);
                  _userAction.EnabledChanged -= new EventHandler(UserAction_Enabled);
                  _userAction.VisibilityChanged -= new EventHandler(UserAction_Visiblity);
                  _userAction.CheckedChanged -= new System.EventHandler(UserAction_CheckedChanged);
              }

              _userAction = value;

              if (_userAction != null)
              {
                  _userAction.EnabledChanged += new EventHandler(UserAction_Enabled);
                  _userAction.IconChanged += new EventHandler(UserAction_IconChanged);
                  // Both icon events share one handler, because the image is always rebuilt from
                  // CurrentIcon.
                  _userAction.DisabledIconChanged += new EventHandler(UserAction_IconChanged);
                  _userAction.VisibilityChanged += new EventHandler(UserAction_Visiblity);
                  _userAction.CheckedChanged += new System.EventHandler(UserAction_CheckedChanged);
              }
            }
        }

        /// <summary>
        /// Enabling changes refresh both images, then raise CanExecuteChanged so the bound controls
        /// re-query CanExecute.
        /// </summary>
        private void UserAction_Enabled(object sender, EventArgs args)
        {
            SetMenuItemImage();
            SetToolbarButtonImage();
            NotifyCanExecuteChanged();
        }

        private void UserAction_IconChanged(object sender, EventArgs args)
        {
            SetMenuItemImage();
            SetToolbarButtonImage();
        }

        private void UserAction_CheckedChanged(object sender, EventArgs args)
        {
            // Only the menu item reflects the checked state; the toolbar button is left unchanged.
            if (MenuItem != null)
                MenuItem.IsChecked = _userAction.IsChecked;
        }

        private void UpdateMenuItem()
        {
            SetMenuItemVisibilty();
            SetMenuItemImage();
        }

        private void UpdateToolBarButton()
        {
            SetToolbarButtonVisibilty();
            SetToolbarButtonImage();
        }

        private void SetMenuItemVisibilty()
        {
            // Without a control or an action the current visibility stays as it is.
            if (_menuItem == null || _userAction == null)
                return;

            _menuItem.Visibility = _userAction.IsVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// A new Image is built on every call because a WPF element can have only one parent, so
        /// the menu item and the button each need their own instance.
        /// </summary>
        private Image GetImageForState ()
        {
            ImageSource imageSource = null;
            if( _userAction != null )
                imageSource = (ImageSource)_userAction.CurrentIcon;

            // Returning null clears the menu icon or button content when the action has no icon.
            if (imageSource == null) return null;

            Image image = new Image();
            image.Source = imageSource;
            image.HorizontalAlignment = HorizontalAlignment.Center;
            image.VerticalAlignment = VerticalAlignment.Center;
            // The image is fixed at 16 by 16 pixels regardless of the source size.
            image.Width = 16;
            image.Height = 16;

            return image;
        }

        private void UserAction_Visiblity(object sender, EventArgs args)
        {
            SetMenuItemVisibilty();
            SetToolbarButtonVisibilty();
        }

        private void SetMenuItemImage()
        {
            if (_menuItem != null)
            {
                _menuItem.Icon = GetImageForState();
            }
        }

        private void SetToolbarButtonVisibilty()
        {
            if (_toolBarButton == null || _userAction == null)
                return;

            _toolBarButton.Visibility = _userAction.IsVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void SetToolbarButtonImage()
        {
            if ( _toolBarButton != null )
            {
                // The image replaces the whole button content, so the button shows no text and the
                // tooltip carries the name.
                _toolBarButton.Content = GetImageForState();
            }
        }

        private void NotifyCanExecuteChanged()
        {
            // Copying the delegate first means a handler removed after the null check cannot cause
            // a null invocation.
            EventHandler tempHandler = _canExecuteChanged;
            if (tempHandler != null)
                tempHandler(this, EventArgs.Empty);
        }

        #region ICommand Members

        bool ICommand.CanExecute(object parameter)
        {
            // Without a backend action the command counts as enabled, unless test mode blocks it.
            bool enabled = true;

            // Cases: test mode off gives IsEnabled; test mode on with EnableInTestMode true also
            // gives IsEnabled; test mode on with EnableInTestMode false gives false regardless of
            // the action.
            if (!Cognex.Designer.IDE.Internal.Actions.Project.TestModeActive)
            {
                if (_userAction != null)
                    enabled = _userAction.IsEnabled;
            }
            else
            {
                if (EnableInTestMode)
                {
                    if (_userAction != null)
                        enabled = _userAction.IsEnabled;
                }
                else
                {
                    enabled = false;
                }
            }

            return enabled;
        }

        /// <summary>
        /// Explicit implementation means handlers can be added only through an ICommand reference,
        /// which is how WPF controls subscribe.
        /// </summary>
        event EventHandler ICommand.CanExecuteChanged
        {
          add { _canExecuteChanged += value; }
          remove { _canExecuteChanged -= value; }
        }

        void ICommand.Execute(object parameter)
        {
            // Execute does not check CanExecute again, and does nothing when no action is set.
            if (_userAction != null)
                _userAction.Execute();
        }

        #endregion
    }
}
