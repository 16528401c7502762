namespace Cognex.InSight.Controls.Display.Dialogs
{
    /// <summary>
    /// ViewModel for the Row Height dialog.
    /// </summary>
    public class RowHeightsViewModel : SinglePropertyViewModel
    {
        private SolmetorInSight _inSight;
        private SolmetorCellRange _selectedRange;
        private SolmetorCellLocation _currentCell;
        private int[] _rowHeights;

        /// <summary>
        /// Initializes a new instance of the RowHeightsViewModel class.
        /// </summary>
        public RowHeightsViewModel(SolmetorInSight insight, SolmetorCellRange selectedRange, SolmetorCellLocation currentCell)
        {
            _inSight = insight;
            _selectedRange = selectedRange;
            _currentCell = currentCell;
            // Heights cover the whole spreadsheet range so they can be indexed directly by
            // absolute row number.
            _rowHeights = _inSight.JobInfo.GetRowHeights(_inSight.Sensor.ProcessorConstants.SpreadsheetRange);

            Title = Properties.Resources.RowHeight;
            Name = Properties.Resources.RowHeight__3;
            Units = string.Empty;
            // Heights are limited to 1 through 2000 inclusive.
            MinimumValue = 1;
            MaximumValue = 2000;
            // The dialog starts with the current cell's height, not the first selected row's.
            Value = _rowHeights[_currentCell.Row];
        }

        /// <summary>
        /// Accepts the changes made in the dialog and updates the display.
        /// </summary>
        protected override void HandleAcceptChanges()
        {
            // One value is applied to every row from the first to the last selected row.
            _inSight.UndoHandler.DoRowHeights(_inSight.Sensor.ProcessorConstants.SpreadsheetRange, _selectedRange.Row, _selectedRange.LastRow, Value);
        }
    }
}
