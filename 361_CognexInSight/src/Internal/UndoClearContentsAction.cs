using System;
using System.Collections.Generic;
using System.Collections;
using Cognex.InSight.Graphic;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Undo Handler for the "Clear Contents" selection 
  /// from the "Clear" submenu in the spreadsheet context menu.
  /// </summary>
  internal class UndoClearContentsAction : UndoAction, IUndoAction
  {
    private readonly SolmetorIspClient mIspClient;
    private readonly SolmetorCellRange mClearRange;
    private SolmetorCellTagCollection mTags;
    private readonly CellRangeBackup mBackup;

    internal UndoClearContentsAction(SolmetorIspClient isp, SolmetorCellRange cellRange)
    {
      mIspClient = isp;
      mClearRange = cellRange;
      mBackup = new CellRangeBackup(isp);
    }

    /// <summary>
    /// Size (in bytes) of the undo action
    /// </summary>
    public Int32 Cost { get { return BaseCost + CostOf(mTags) + mBackup.Cost; } }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public String Text
    {
      get
      {
        return String.Format(Resources.InSight.UndoActionClear,
          this.mClearRange.ToString());
      }
    }

    /// <summary>
    /// Saves the undo state.
    /// </summary>
    public void SaveState()
    {
      // Each dialog cell inside the range adds its own dialog range, so dialog areas that reach
      // beyond the selection are saved too.
      var ranges = new List<SolmetorCellRange> { mClearRange };
      foreach (object cell in (IEnumerable)mIspClient.Results.Cells.GetCells(mClearRange))
      {
        var cellDialog = cell as SolmetorCellDialog;
        if (cellDialog == null)
          continue;
        var dialog = cellDialog;
        ranges.Add(dialog.DialogRange);
      }
      mBackup.Backup(ranges);
    }
    /// <summary>
    /// Performs the action being undone.
    /// </summary>
    public void Do()
    {
      // The tag collection returned here is fed back in on the next call, so Redo reuses the
      // earlier result.
      mTags = CellTagClearer.ClearContentAndSendTags(mIspClient, mClearRange, mTags);
      mIspClient.UndoHandler.SendClear(mClearRange);
    }
    /// <summary>
    /// Restores the executed action.
    /// </summary>
    public void Redo()
    {
      // A redo clears the range again in the same way as the first run.
      Do();
    }
    /// <summary>
    /// Restores the original values.
    /// </summary>
    public void Undo()
    {
      // Undo relies only on the backup made by SaveState.
      mBackup.Restore();
    }
  }
}
