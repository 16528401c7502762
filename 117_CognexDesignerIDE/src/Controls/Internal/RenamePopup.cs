/*
 * A popup that edits a component's short name in a TextBox laid over a Grid whose colour shows
 * validity. Each text change is checked against the register; the background turns red or green
 * and the error becomes the tooltip. Enter with a valid name commits through the rename callback
 * and closes. Losing focus also commits a valid name, and it closes the popup whether or not the
 * name is valid. Escape closes without renaming. CreateNew fills in the current name, chooses the
 * placement and opens the popup at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Popup used to rename component.
    /// </summary>
    public class RenamePopup : Popup
    {
        /// <summary>
        /// CreateNewInternal sets this to the caller's callback, or to DefaultRenameFunction when
        /// the caller passes none.
        /// </summary>
        private Action<IApplicationComponent, string> _renameFunction;

        /// <summary>
        /// The setter moves all subscriptions from the old box to the new one. The equality check
        /// stops handlers being attached twice. The popup's own LostKeyboardFocus is wired too, so
        /// focus leaving either the box or the popup commits.
        /// </summary>
        private TextBox _textBox
        {
            get => _textBoxField;
            set
            {
                if (_textBoxField == value)
                {
                    return;
                }

                if (_textBoxField != null)
                {
                    _textBoxField.TextChanged -= OnTextChanged;
                    _textBoxField.LostFocus -= OnLostFocus;
                    LostKeyboardFocus -= OnLostFocus;
                    _textBoxField.KeyDown -= OnKeyDown;
                }

                _textBoxField = value;

                if (_textBoxField != null)
                {
                    _textBoxField.LostFocus += OnLostFocus;
                    _textBoxField.TextChanged += OnTextChanged;
                    LostKeyboardFocus += OnLostFocus;
                    _textBoxField.KeyDown += OnKeyDown;
                }
            }
        }

        private readonly Grid _background;

        /// <summary>
        /// IsRenameValid checks names with this register. DefaultRenameFunction resolves its own
        /// register from Locator instead.
        /// </summary>
        private readonly IRegister _register;

        private IApplicationComponent _component;

        public IApplicationComponent Component
        {
            get => _component;
            set => _component = value;
        }

        public string Text
        {
            get => _textBox.Text;
            // Setting Text raises TextChanged, which validates the name. SelectAll means the first
            // keystroke replaces the whole name.
            set
            {
                _textBox.Text = value;
                _textBox.SelectAll();
            }
        }

        /// <summary>
        /// Static function used to create new rename popup.
        /// </summary>
        public static RenamePopup CreateNew(UIElement owner, IApplicationComponent component,
            Action<IApplicationComponent, string> renameFunction = null)
        {
            // The popup is placed relative to the owner, with no custom callback.
            return CreateNewInternal(owner, component, PlacementMode.RelativePoint, null, renameFunction);
        }

        /// <summary>
        /// Static function used to create new rename popup.
        /// </summary>
        public static RenamePopup CreateNew(UIElement owner, IApplicationComponent component,
            CustomPopupPlacementCallback callback, Action<IApplicationComponent, string> renameFunction = null)
        {
            // The popup's position is left to the given callback.
            return CreateNewInternal(owner, component, PlacementMode.Custom, callback, renameFunction);
        }

        public RenamePopup(IRegister register = null)
        {
            _register = register ?? Locator.Current.GetInstance<IRegister>();

            _background = new Grid { Background = new SolidColorBrush(Colors.Green) };
            _textBox = new TextBox();
            _textBox.Margin = new Thickness(2);
            // OnOpened focuses the box again once the popup is actually open.
            _textBox.Focus();

            Child = _background;
            _background.Children.Add(_textBox);
            // This hooks Opened to OnOpened.
            ContentLoaded();
        }

        private static RenamePopup CreateNewInternal(UIElement owner,
            IApplicationComponent component,
            PlacementMode placement,
            CustomPopupPlacementCallback customPopupPlacementCallback,
            Action<IApplicationComponent, string> renameFunction = null)
        {
            // The parameterless constructor resolves the register from Locator.
            var creator = new RenamePopup();
            creator.Component = component;

            if (renameFunction == null)
            {
                creator._renameFunction = DefaultRenameFunction;
            }
            else
            {
                creator._renameFunction = renameFunction;
            }

            // Setting Text here runs OnTextChanged, so the starting name is validated and coloured
            // before the popup opens.
            creator.Text = component.Handle.ShortName;
            creator.Width = 150;
            creator.Height = 30;
            creator.PlacementTarget = owner;
            creator.PopupAnimation = PopupAnimation.Scroll;
            creator.Placement = placement;
            creator.CustomPopupPlacementCallback = customPopupPlacementCallback;
            // Opening here raises Opened, which moves focus into the box.
            creator.IsOpen = true;

            return creator;
        }

        private bool IsRenameValid(out string error)
        {
            error = null;
            // The error is reset to null first, then passed by ref for ObjectRegister to fill in.
            return ObjectRegister.IsRenameValid(_register, Component.Handle, _textBox.Text, ref error);
        }

        private static void DefaultRenameFunction(IApplicationComponent component, string name)
        {
            Locator.Current.GetInstance<IRegister>().ChangeComponentName(component, name);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // If they pressed enter with a valid name, save then close the popup
            if (e.Key == Key.Return && IsRenameValid(out _))
            {
                _renameFunction(Component, _textBox.Text);
                IsOpen = false;
            }

            if (e.Key == Key.Escape)
            {
                IsOpen = false;
            }

            if (e.Key == Key.Space)
            {
                // Marking Space handled stops its KeyDown from travelling to handlers further up
                // the tree.
                e.Handled = true;
            }
        }

        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            var message = string.Empty;
            // The IsOpen check stops a second rename. After Enter commits and closes, a later
            // focus loss finds IsOpen false and skips the callback.
            if (IsOpen && IsRenameValid(out message))
            {
                _renameFunction(Component, _textBox.Text);
            }

            // An invalid name is discarded here, because the popup closes anyway.
            IsOpen = false;
        }

        private void OnOpened(object sender, EventArgs e)
        {
            _textBox.Focus();
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!IsRenameValid(out var error))
            {
                _background.Background = new SolidColorBrush(Colors.Red);
            }
            else
            {
                _background.Background = new SolidColorBrush(Colors.Green);
            }

            // Both branches set the tooltip, so the red or green background always comes with the
            // current error text.
            _background.ToolTip = error;
            _textBox.ToolTip = error;
        }

        private bool _loaded;

        private TextBox _textBoxField;

        private void ContentLoaded()
        {
            // The _loaded flag ensures Opened is subscribed only once, even if this is called
            // again.
            if (_loaded)
            {
                return;
            }
            _loaded = true;
            this.Opened += new System.EventHandler(this.OnOpened);
        }
    }
}
