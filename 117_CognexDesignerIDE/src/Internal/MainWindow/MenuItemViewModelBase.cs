/*
 * Turns an optional menu action into the values a WPF menu or toolbar item binds to. Each
 * action-backed getter reads through Action on every access and falls back to a default when
 * Action is null. An item without an action therefore works as a plain header, named by its
 * ShortPath and holding children in MenuItems. Visibility is worked out from those children
 * whenever there are any, so hiding every child also hides its header.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    class MenuItemViewModelBase : NotifyObject, IMenuItemViewModel
    {
        public MenuItemViewModelBase(IMenuAction action)
        {
            Action = action;
        }

        public IMenuAction Action
        {
            get;
            set;
        }

        public ActionType ActionType
        {
            get
            {
                return Action == null ? ActionType.None : Action.ActionType;
            }
        }

        public string DisplayName
        {
            get
            {
                // Without an action the label is ShortPath, the path segment the item was created
                // for.
                return Action == null ? ShortPath : Action.DisplayName;
            }
        }

        public ICommand Execute
        {
            get
            {
                if (Action == null)
                    return null;
                return Action.Execute;
            }
        }

        public ImageSource Icon
        {
            get
            {
                return Action == null ? null : Action.Image;
            }
        }

        public KeyGesture InputGesture
        {
            get
            {
                return Action?.KeyGesture;
            }
        }

        public string InputGestureText
        {
            get
            {
                // The gesture's own DisplayString wins. Only when that is null or empty is a
                // string formatted for the current UI culture, so an explicitly set label is never
                // replaced by the culture-based one.
                return InputGesture == null ? null : string.IsNullOrEmpty(InputGesture.DisplayString) ? InputGesture.GetDisplayStringForCulture(CultureInfo.CurrentUICulture) : InputGesture.DisplayString;
            }
        }

        public bool IsChecked
        {
            get
            {
                return Action?.IsChecked ?? false;
            }
        }

        public ObservableCollection<IMenuItemViewModel> MenuItems
        {
            get;
            set;
        }

        public double Position
        {
            get
            {
                return Action == null ? 0 : Action.Position;
            }
        }

        public string ShortPath
        {
            get;
            set;
        }

        public string ToolTip
        {
            get
            {
                string actionKeyGestureText;
                // Gesture text is appended only when ActionType carries the KeyPress flag. For
                // example, tooltip "Save" with gesture text "Ctrl+S" gives "Save (Ctrl+S)".
                if (ActionType.HasFlag(ActionType.KeyPress))
                {
                    actionKeyGestureText = string.Concat(" (", InputGestureText, ")");
                }
                else
                {
                    actionKeyGestureText = "";
                }
                // A missing action or a null action tooltip returns null, even when gesture text
                // exists, so the gesture suffix never stands alone.
                string result = Action?.ToolTip == null ? null : string.Concat(Action.ToolTip, actionKeyGestureText);

                return result;
            }
        }

        public Visibility Visibility
        {
            get
            {
                // A header with children is visible when at least one child is visible. Because
                // each child applies this same rule, a chain of headers whose leaves are all
                // hidden collapses together.
                if (MenuItems.Count > 0)
                {
                    return MenuItems.Any(m => m.Visibility == Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed;
                }
                // Leaves without an action count as visible; otherwise the action's IsVisible
                // decides.
                return Action == null || Action.IsVisible ? Visibility.Visible : Visibility.Collapsed;
            } 
        }
    }
}
