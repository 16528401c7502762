/*
 * Menu separator entry that works out its own visibility from its neighbours in the parent's item
 * list. It shows only when the nearest visible item before it is not a separator and a visible
 * non-separator item comes somewhere after it. Visibility is recomputed on every read, so whoever
 * changes the sibling items must call RefreshVisibility for bindings to read it again. The other
 * menu-item members carry no behaviour here.
 */
using Cognex.Designer.IDE.Internal.MainWindow;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    internal class SeparatorViewModel : IMenuItemViewModel, INotifyPropertyChanged
    {
        #region Private Fields
        /// <summary>
        /// Parent whose MenuItems is expected to contain this separator; if it does not, IndexOf
        /// gives -1, Take(-1) is empty and the separator collapses.
        /// </summary>
        private readonly IMenuItemViewModel _parentMenu;
        #endregion

        #region Constructors
        public SeparatorViewModel(IMenuItemViewModel parent)
        {
            _parentMenu = parent;
            MenuItems = new ObservableCollection<IMenuItemViewModel>();
        }
        #endregion

        #region Public Properties
        public IMenuAction Action { get; set; }

        public string DisplayName { get; }

        public ICommand Execute { get; }

        public ImageSource Icon { get; }

        public KeyGesture InputGesture { get; }

        public string InputGestureText { get; }

        public bool IsChecked { get; set; }

        public ObservableCollection<IMenuItemViewModel> MenuItems { get; set; }

        public double Position { get; }

        public string ShortPath { get; set; }

        public string ToolTip { get; }
        #endregion

        #region Public Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Public Methods

        public Visibility Visibility
        {
            get
            {
                int index = _parentMenu.MenuItems.IndexOf(this);
                // Each separator's own Visibility is computed the same way, so this check depends
                // on the earlier separators' results.
                var previous = _parentMenu.MenuItems.Take(index).LastOrDefault((m) => m.Visibility == Visibility.Visible);
                // Hides a leading separator and the later one of two adjacent separators, e.g. in
                // [A, S1, S2, B] S2 sees the visible S1 before it and collapses.
                if (previous == null || previous.GetType() == typeof(SeparatorViewModel))
                {
                    return Visibility.Collapsed;
                }
                // Separators are skipped, so in [A, S1, S2, B] S1 looks past S2, finds B and stays
                // visible.
                var next = _parentMenu.MenuItems.Skip(index + 1).Where((m) => m.GetType() != typeof(SeparatorViewModel)).FirstOrDefault((m) => m.Visibility == Visibility.Visible);
                if (next != null)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public void RefreshVisibility()
        {
            // Raises the change for Visibility so bindings read the recomputed value again.
            OnPropertyChanged(nameof(Visibility));
        }
        #endregion

        #region Protected methods
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Copies the handler first so an unsubscribe between the null check and the call
            // cannot leave a null delegate.
            var h = PropertyChanged;
            if (h == null)
            {
                return;
            }

            h(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
