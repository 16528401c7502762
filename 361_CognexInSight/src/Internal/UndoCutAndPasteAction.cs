using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Collections;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Undo state for cut and paste operation.
  /// </summary>
  [GuidAttribute("8C785FBB-6F57-4FDE-8BCC-3EAF0944ABFB")]
  public class UndoCutAndPasteAction : UndoAction, IUndoAction
  {
    private readonly SolmetorIspClient mIspClient;
    private readonly SolmetorCellRange mCutRange;
    private readonly SolmetorCellRange mPasteRange;
    private readonly CellRangeBackup mBackup;
    private readonly SheetExpressionsBackup mSheetBackup;

    /// <summary>
    /// Initializes a new instance of the UndoCutAndPasteAction class.
    /// </summary>
    /// <param name="isp">The isp connection.</param>
    /// <param name="cutRange">SolmetorCellRange to be cut.</param>
    /// <param name="pasteRange">SolmetorCellRange to paste into.</param>
    public UndoCutAndPasteAction(SolmetorIspClient isp, SolmetorCellRange cutRange,
      SolmetorCellRange pasteRange)
    {
      mIspClient = isp;
      mCutRange = cutRange;
      mPasteRange = pasteRange;
      mBackup = new CellRangeBackup(isp);
      mSheetBackup = new SheetExpressionsBackup(isp);
    }

    /// <summary>
    /// Size (in bytes) of the undo action
    /// </summary>
    public Int32 Cost { get { return UndoAction.BaseCost + mBackup.Cost + mSheetBackup.Cost; } }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public string Text
    {
      get
      {
        return String.Format(CultureInfo.CurrentCulture, Resources.InSight.UndoActionPaste,
          this.mPasteRange.ToString() );
      }
    }

    /// <summary>
    /// Save the original values being changed.
    /// </summary>
    public void SaveState()
    {
      // include the ranges both in the paste location and in the original cut location
      IEnumerable<SolmetorCellRange> cutClearRange = SolmetorCellRange.Subtract(
        new SolmetorCellRange {Location = mPasteRange.Location, Rows = mCutRange.Rows, 
          Columns = mCutRange.Columns}, mCutRange);
      // A null result from Subtract becomes an empty list, so Backup never receives null.
      cutClearRange = cutClearRange ?? new List<SolmetorCellRange>();
      // This saves the destination area sized to the cut range, minus any part that overlaps the
      // cut range itself.
      mBackup.Backup(cutClearRange);
      // The sheet-wide expression backup is needed because moving cells can change references
      // anywhere in the sheet.
      mSheetBackup.Backup();
    }

    /// <summary>
    /// Performs the action being undone.
    /// </summary>
    public void Do()
    {
      // The cut data is taken again on every run, so Redo depends on the sheet matching its state
      // before the first Do.
      byte[] cutData = mIspClient.UndoHandler.SendCut(mCutRange);
      mIspClient.SendPaste(mPasteRange, cutData);
    }

    /// <summary>
    /// Restores the executed action.
    /// </summary>
    public void Redo()
    {
      this.Do();
    }

    /// <summary>
    /// Restores the original values.
    /// </summary>
    public void Undo()
    {
      // if the paste has different dimensions then the original cut,
      // it may have wrote outside of the original range.
      // make sure to preserve it by cutting the paste range and
      // patching it with the original cut state
      SolmetorCellRange PasteRange = new SolmetorCellRange();
      PasteRange.Location = mPasteRange.Location;
      PasteRange.Rows = mCutRange.Rows;
      PasteRange.Columns = mCutRange.Columns;
      // The area cut here has the cut range's size at the paste location, so undo moves back
      // exactly the block that was pasted.
      byte[] pasteState = mIspClient.UndoHandler.SendCut(PasteRange);

      // The contents go back into the cut range before the backup is restored, so the backup can
      // then overwrite the paste area.
      mIspClient.SendPaste(mCutRange, pasteState);

      mBackup.Restore();
      // Expressions are restored only for the cut range, after the cells are back in place.
      mSheetBackup.Restore(new SolmetorCellRange[1] {this.mCutRange});
    }
  }
}
