/*
 * Toolbar model holding an observable list of item models, created empty so bound views see later
 * additions and removals.
 */
using System.Collections.ObjectModel;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    internal class ToolBarViewModel
    {
        public ToolBarViewModel()
        {
            Items = new ObservableCollection<ToolBarItemViewModel>();
        }

        public ObservableCollection<ToolBarItemViewModel> Items { get; private set; }
    }
}
