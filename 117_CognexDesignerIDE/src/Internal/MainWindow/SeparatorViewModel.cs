/*
 * Menu separator model whose visibility is worked out on each read from its neighbours in the
 * parent's MenuItems. It hides itself when it would start the menu, follow another separator or
 * have no visible item after it. Its other members are inert placeholders that fill out
 * IMenuItemViewModel.
 */
using System.Linq;
using System.Windows;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    internal class SeparatorViewModel : IMenuItemViewModel
    {
        /// <summary>
        /// The owning menu item; Visibility searches its MenuItems to find this separator's
        /// neighbours.
        /// </summary>
        private readonly IMenuItemViewModel parent;

        public SeparatorViewModel(IMenuItemViewModel parent)
        {
            this.parent = parent;
            // A separator has no children, so this list starts empty.
            MenuItems = new System.Collections.ObjectModel.ObservableCollection<IMenuItemViewModel>();
        }

        public MainMenu.IMenuAction Action { get; set; }

        public string DisplayName { get; }

        public System.Windows.Input.ICommand Execute { get; }

        public System.Windows.Media.ImageSource Icon { get; }

        public System.Windows.Input.KeyGesture InputGesture { get; }

        public string InputGestureText { get; }

        public bool IsChecked { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<IMenuItemViewModel> MenuItems { get; set; }

        public double Position { get; }

        public string ShortPath { get; set; }

        public string ToolTip { get; }

        public Visibility Visibility
        {
            get
            {
                // The index is -1 when this separator is not in the list; Take(-1) then yields
                // nothing and the separator collapses.
                int index = parent.MenuItems.IndexOf(this);

                // Reading m.Visibility on an earlier separator runs this same getter for it, so
                // decisions chain along the list.
                var previousVisible = parent.MenuItems.Take(index).LastOrDefault(m => m.Visibility == Visibility.Visible);

                if (previousVisible is SeparatorViewModel || previousVisible == null)
                {
                    return Visibility.Collapsed;
                }

                // With [A, Sep1, Sep2, B] all visible, Sep1 skips Sep2 when looking ahead and
                // finds B, so it shows. Sep2 then sees visible Sep1 as its previous item and
                // collapses.
                var nextVisible = parent.MenuItems.Skip(index + 1).Where(m => !(m is SeparatorViewModel)).FirstOrDefault(m => m.Visibility == Visibility.Visible);
                if (nextVisible == null)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }
    }
}
