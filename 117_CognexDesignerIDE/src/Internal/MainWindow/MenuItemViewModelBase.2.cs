/*
 * Presents a menu action's values to the menu UI and supplies defaults when no action is set. Each
 * property is recalculated on every read, so the UI only sees a change when a notification is
 * raised for it. Visibility depends on the child items when there are any, and on the action only
 * when there are none.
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
    internal class MenuItemViewModelBase : NotifyObject, IMenuItemViewModel
    {
        public MenuItemViewModelBase(IMenuAction action)
        {
            Action = action;
        }

        public IMenuAction Action { get; set; }

        public ActionType ActionType => Action?.ActionType ?? ActionType.None; 

        public string DisplayName => Action != null ? Action.DisplayName : ShortPath;

        public ICommand Execute => Action?.Execute;

        public ImageSource Icon => Action?.Image;

        public KeyGesture InputGesture => Action?.KeyGesture;

        public string InputGestureText
        {
            get
            {
                if (InputGesture == null)
                    return null;
                // If the gesture has no explicit display string, one is built for the current UI
                // culture.
                if (string.IsNullOrEmpty(InputGesture.DisplayString))
                    return InputGesture.GetDisplayStringForCulture(CultureInfo.CurrentUICulture);
                return InputGesture.DisplayString;
            }
        }

        public bool IsChecked => Action?.IsChecked ?? false;

        /// <summary>
        /// Visibility reads Count on this collection, so it must be assigned before Visibility is
        /// read.
        /// </summary>
        public ObservableCollection<IMenuItemViewModel> MenuItems { get; set; }

        public double Position => Action?.Position ?? 0.0;

        public string ShortPath { get; set; }

        public string ToolTip
        {
            get
            {
                string str = "";
                // For example, the tool tip "Save" with the KeyPress flag and the gesture text
                // "Ctrl+S" gives "Save(Ctrl+S)". A null tool tip returns null even when a gesture
                // exists.
                if (ActionType.HasFlag(ActionType.KeyPress))
                    str = "(" + InputGestureText + ")";
                var toolTip = Action?.ToolTip;
                if (toolTip == null)
                    return null;
                return toolTip + str;
            }
        }

        public Visibility Visibility
        {
            get
            {
                // When there are children, the action's IsVisible is ignored. For example, if both
                // children are collapsed, this item is collapsed even though its action is
                // visible.
                if (MenuItems.Count > 0) 
                {
                    if (MenuItems.Any(m => m.Visibility == Visibility.Visible))
                        return Visibility.Visible;

                    return Visibility.Collapsed;
                }

                // An item with no children and no action counts as visible.
                if (Action?.IsVisible ?? true)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }
    }
}
