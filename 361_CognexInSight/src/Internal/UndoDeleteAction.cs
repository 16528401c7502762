using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
  internal class UndoDeleteAction : UndoAction, IUndoAction
  {
    private readonly SolmetorIspClient mIspClient;
    private readonly SolmetorCellRange mSelectedRange;
    private readonly SolmetorCellRange mDeleteRange;
    private readonly ShiftCells mShift;
    private readonly CellRangeBackup mBackup;
    private readonly SheetExpressionsBackup mSheetBackup;
    private readonly ViewBackup mViewBackup;

    /// <summary>
    /// Initializes a new instance of the UndoDeleteAction class.
    /// </summary>
    /// <param name="isp">The isp connection.</param>
    /// <param name="cellRange">The user selected range to delete.</param>
    /// <param name="shift">The <see cref="ShiftCells"/> flag used to delete and shift
    /// the cells. depending on app engine version,
    /// this needs to be adjusted into horiz / vert to delete the correct range. </param>
    internal UndoDeleteAction(SolmetorIspClient isp, SolmetorCellRange cellRange, ShiftCells shift)
    {
      this.mIspClient = isp;
      this.mSelectedRange = cellRange;
      this.mShift = shift;
      // The delete range is worked out once in the constructor from the processor's sheet size.
      this.mDeleteRange = GetDeleteRange(isp, cellRange, shift);
      this.mBackup = new CellRangeBackup(isp);
      this.mSheetBackup = new SheetExpressionsBackup(isp);
      this.mViewBackup = new ViewBackup(isp);
    }
    
    /// <summary>
    /// Gets the range of cells affected by the delete.
    /// </summary>
    /// <param name="range"> the range being delete from the sheet</param>
    /// <returns> the SolmetorCellRange covering the cells affected by the delete</returns>
    private static SolmetorCellRange GetDeleteRange(SolmetorIspClient isp, SolmetorCellRange range, ShiftCells shift)
    {
      SolmetorCellRange deleteRange = range;
      switch (shift)
      {
        case ShiftCells.EntireRow:
          // For a full-row delete the range is widened to every column; for example, rows 2 to 3
          // become every column in rows 2 to 3.
          deleteRange.Column = 0;
          deleteRange.Columns = isp.ProcessorConstants.SpreadsheetColumns;
          break;
        case ShiftCells.EntireColumn:
          deleteRange.Row = 0;
          deleteRange.Rows = isp.ProcessorConstants.SpreadsheetRows;
          break;
        // Shifted deletes keep the user's selection as it is.
        case ShiftCells.Horizontally:
        case ShiftCells.Vertically:
          break;
      }
      return deleteRange;
    }

    private void ShiftCustomViews()
    {
      var customViews = ViewBackup.GetCustomViews(mIspClient);
      for (int sheetIndex = 0; sheetIndex < customViews.Length; sheetIndex++)
      {
        var customView = customViews[sheetIndex];
        if(customView == null)
          continue;
        var sheet = mIspClient.JobInfo.GetSheet(sheetIndex);
        if (sheet == null)
          continue;
        // A custom view is written back only when Shift reports that it changed.
        if (customView.Shift(mDeleteRange, false))
          sheet.SetCustomView(customView.ActiveRange, customView.VisibleCells, customView.CurrentLocation);
      }
    }

    /// <summary>
    /// Size (in bytes) of the undo action
    /// </summary>
    public Int32 Cost { get { return UndoAction.BaseCost + mBackup.Cost + mSheetBackup.Cost; } }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public String Text
    {
      get
      {
        String text;
        switch (this.mShift)
        {
          case ShiftCells.EntireRow:
            if (this.mSelectedRange.Rows == 1)
              text = String.Format(Resources.InSight.UndoActionDeleteRow,
                this.mSelectedRange.Row);
            else
              text = String.Format(Resources.InSight.UndoActionDeleteRows,
                this.mSelectedRange.Row, this.mSelectedRange.LastRow);
            break;
          case ShiftCells.EntireColumn:
            if (this.mSelectedRange.Columns == 1)
              text = String.Format(Resources.InSight.UndoActionDeleteColumn,
                (Char)(0x41 + this.mSelectedRange.Column));
            else
              text = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                Resources.InSight.UndoActionDeleteColumns, (Char)(0x41 +
                  this.mSelectedRange.Column), (Char)(0x41 +
                    this.mSelectedRange.LastColumn));
            break;
          default:
            if (mSelectedRange.Columns == 1 && mSelectedRange.Rows == 1)
              text = String.Format(Resources.InSight.UndoActionDeleteCell,this.mSelectedRange.Location.ToString());
            else
              text = String.Format(Resources.InSight.UndoActionDeleteCells,
                this.mSelectedRange.ToString());
            break;
        }
        return (text);
      }
    }

    /// <summary>
    /// Save the original values being changed.
    /// </summary>
    public void SaveState()
    {
      // Every backup must be taken before Do, because Do shifts cells and views.
      this.mBackup.Backup(this.mDeleteRange, true);
      mSheetBackup.Backup();
      this.mViewBackup.Backup();
    }

    /// <summary>
    /// Performs the action being undone.
    /// </summary>
    public void Do()
    {
      this.Redo();
    }

    /// <summary>
    /// Restores the executed action.
    /// </summary>
    public void Redo()
    {
      // The custom views are shifted before the cells are removed.
      ShiftCustomViews();
      this.mIspClient.UndoHandler.SendRemoveCells(this.mSelectedRange, this.mShift);
    }
    
    /// <summary>
    /// Restores the original values.
    /// </summary>
    public void Undo()
    {
      // Cells are inserted first, so the restored backup and the views land on the original
      // locations.
      this.mIspClient.UndoHandler.SendInsertCells(this.mSelectedRange, this.mShift);
      this.mBackup.Restore();
      this.mViewBackup.Restore();
      mSheetBackup.Restore(new SolmetorCellRange[1] { this.mDeleteRange });
    }
  }
}
