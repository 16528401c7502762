/*
 * Keeps a DataGridView's row selection and an integer ID in step. Reading SelectedID returns the
 * int in the first cell of the first selected row. Setting it selects the row carrying that ID,
 * deselects other selected rows, scrolls the row into view and raises SelectedIDChanged. Selection
 * changes made in the grid go through the same routine via the SelectionChanged handler, so
 * listeners hear about both kinds of change. Two InUseFlag guards stop the setter and the handler
 * from re-entering each other.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Implementation;

namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// Adapts a DataGridView to IIDSelector; the first cell of each row holds the row's ID.
    /// </summary>
    public class DataGridViewToIDSelectorAdapter : IIDSelector, IDisposable
    {
        #region Fields

        private DataGridView _mGrid;
        /// <summary>
        /// Set while InternalSetSelectedID runs. ClearSelection and row.Selected fire
        /// SelectionChanged, and this flag turns the resulting nested call into a no-op.
        /// </summary>
        private InUseFlag _mInInternalSetSelectedID = new InUseFlag();
        /// <summary>
        /// Set while the SelectionChanged handler runs, so the handler cannot recurse into itself.
        /// </summary>
        private InUseFlag _mInSelectionChanged = new InUseFlag();

        #endregion

        #region Constructors
        public DataGridViewToIDSelectorAdapter(DataGridView grid)
        {
            if (grid == null)
            {
                throw new ArgumentNullException();
            }

            _mGrid = grid;
            _mGrid.SelectionChanged += new EventHandler(mGrid_SelectionChanged);
        }
        #endregion

        #region Methods
        public void Dispose()
        {
            // A new delegate for the same method and target compares equal to the one added in the
            // constructor, so this removes that handler.
            _mGrid.SelectionChanged -= new EventHandler(mGrid_SelectionChanged);
        }

        #endregion

        #region Implementation code
        #region IIDSelect members
        public event EventHandler SelectedIDChanged;

        public int SelectedID
        {
            get
            {
                // Returns -1 if no row is selected, the row has no cells, or the first cell does
                // not hold a boxed int, such as null or the string "5".
                if (_mGrid.SelectedRows.Count == 0 ||
                    _mGrid.SelectedRows[0].Cells.Count == 0 ||
                    !(_mGrid.SelectedRows[0].Cells[0].Value is int)
                )
                {
                    return -1;
                }
                else
                {
                    return (int)_mGrid.SelectedRows[0].Cells[0].Value;
                }
            }

            set
            {
                // Assigning the current ID does nothing and raises no event.
                if (value != SelectedID)
                {
                    InternalSetSelectedID(value);
                }
            }

        }
        protected virtual void OnSelectedIDChanged()
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler id_changed = SelectedIDChanged;
            if (id_changed != null)
            {
                id_changed(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Private methods

        private int GetIDOfRow(DataGridViewRow row)
        {
            if (!(row.Cells[0].Value is int))
            {
                // A row without an int ID gets -2, which differs from the -1 that SelectedID uses
                // for "nothing selected".
                return -2;// Special ID for a row without an integer ID
            }
            else
            {
                return (int)row.Cells[0].Value;
            }
        }

        private DataGridViewRow GetRowWithID(int id)
        {
            // Negative IDs return null without a scan, so rows marked -2 are never found.
            if (id > -1)
            {
                foreach (DataGridViewRow row in _mGrid.Rows)
                {
                    if (GetIDOfRow(row) == id)
                    {
                        return row;
                    }
                }
            }
            return null;
        }

        private void InternalSetSelectedID(int id)
        {
            // In a nested call the whole body is skipped, including the event.
            if (!_mInInternalSetSelectedID.InUse)
            {
                using (_mInInternalSetSelectedID.StartUsing())
                {
                    if (id == -1)// Clear any selection
                    {
                        _mGrid.ClearSelection();
                    }
                    else
                    {
                        // Check that a row carries the ID.
                        if (GetRowWithID(id) == null)
                        {
                            // For an unknown ID the selection is cleared and the method returns
                            // before the scroll step and the event.
                            _mGrid.ClearSelection();
                            return;
                        }

                        // Remove selection of anything except <id> and determine whats selected
                        bool wanted_id_was_selected = (id > -1); // -1 means unconnected
                        // Example: rows with IDs 3 and 7 are selected and id is 7. Row 3 is
                        // deselected, row 7 stays selected, and the flag becomes false.
                        foreach (DataGridViewRow old_selected_row in _mGrid.SelectedRows)
                        {
                            bool row_has_wanted_id = (GetIDOfRow(old_selected_row) == id);
                            if (old_selected_row.Selected != row_has_wanted_id)
                            {
                                old_selected_row.Selected = row_has_wanted_id;
                            }
                            if (row_has_wanted_id)
                            {
                                wanted_id_was_selected = false;
                            }
                        }
                        // If <id> was not selected, select it.
                        if (wanted_id_was_selected)
                        {
                            DataGridViewRow wanted_selected_row = GetRowWithID(id);
                            if (wanted_selected_row != null)
                            {
                                wanted_selected_row.Selected = true;
                            }
                        }
                    }
                    // Scroll down to the selected row, if neccesarry
                    if (_mGrid.Visible && _mGrid.SelectedRows.Count > 0 && !_mGrid.SelectedRows[0].Displayed)
                    {
                        // Only when the grid is visible and the row is not already shown, this
                        // makes the first selected row the top displayed row.
                        _mGrid.FirstDisplayedScrollingRowIndex = _mGrid.SelectedRows[0].Index;
                    }
                    // Raise event
                    OnSelectedIDChanged();
                }
            }
        }

        private void mGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (!_mInSelectionChanged.InUse)
            {
                using (_mInSelectionChanged.StartUsing())
                {
                    // Re-applies the ID of the first selected row. Other selected rows with
                    // different IDs are deselected and SelectedIDChanged fires; if that ID is -1,
                    // the selection is cleared.
                    InternalSetSelectedID(this.SelectedID);
                }
            }
        }
        #endregion
        #endregion
    }
}
