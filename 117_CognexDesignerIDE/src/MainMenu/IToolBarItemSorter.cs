using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.IDE.MainMenu {
    /// <summary>
    /// The sorter that defines the order of Toolbar items, if they exist.
    /// </summary>
    public interface IToolBarItemSorter {
        /// <summary>
        /// Method that sorts all Toolbar menu actions.
        /// </summary>
        /// <param name="menuActions">The menu actions.</param>
        /// <returns>The menu actions sorted.</returns>
        IOrderedEnumerable<IMenuAction> Sort(IEnumerable<IMenuAction> menuActions);
    }
}
