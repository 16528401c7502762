/*
 * Holds the toolbar's entries in an observable collection so bound views follow additions and
 * removals.
 */
using System.Collections.ObjectModel;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    internal class ToolBarViewModel
    {
        private ObservableCollection<ToolBarItemViewModel> _items;

        /// <summary>
        /// Only code inside the class can assign the collection; callers can read it and change its
        /// contents.
        /// </summary>
        public ObservableCollection<ToolBarItemViewModel> Items
        {
            get
            {
                return _items;
            }
            private set
            {
                _items = value;
            }
        }
    }
}
