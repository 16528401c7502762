using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// Interface for the Wizard's Edit Symbols panel.
    /// </summary>
    public interface IEditSymbolsView
    {
        /// <summary>
        /// Sets the items.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="selectedIndex">Index of the selected.</param>
        void SetItems(List<ListViewItem> items, int selectedIndex);
        
        /// <summary>
        /// Gets or sets a value indicating whether [rename enabled].
        /// </summary>
        /// <value><c>true</c> if [rename enabled]; otherwise, <c>false</c>.</value>
        bool RenameEnabled { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether [delete enabled].
        /// </summary>
        /// <value><c>true</c> if [delete enabled]; otherwise, <c>false</c>.</value>
        bool DeleteEnabled { get; set; }

        /// <summary>
        /// Prepares for showing dialog again.
        /// </summary>
        void PrepareForShowingDialogAgain();

        /// <summary>
        /// Gets or sets the state of the show entire sheet checkbox.
        /// </summary>
        /// <value>The state of the show entire sheet checkbox.</value>
        bool ShowEntireSheet
        {
            // Both accessors are part of the contract, so the presenter can read the checkbox
            // state and can also set it. An implementer should back this with the checkbox itself
            // rather than a separate field, so the value read always matches what the user sees.
            // IDefineSetupActionsView and IDefineLimitTestsView declare the same property next to
            // ShowCell. Keep the three consistent if the meaning of the flag changes.
            get;set;
        }

        /// <summary>
        /// Shows the cell.
        /// </summary>
        /// <param name="loc">The loc.</param>
        void ShowCell(SolmetorCellLocation loc);

        /// <summary>
        /// Edits the cell references for a selected symbol.
        /// </summary>
        /// <param name="refRange">The reference range.</param>
        void EditCellReferences(SolmetorReferenceRange refRange);

        /// <summary>
        /// Gets the selected indices.
        /// </summary>
        /// <returns></returns>
        int[] GetSelectedIndices();

        /// <summary>
        /// Begins the rename item.
        /// </summary>
        /// <param name="item">The item.</param>
        void BeginRenameItem(int item);
    }
}
