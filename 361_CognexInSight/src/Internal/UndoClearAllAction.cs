using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Undo state for the "Clear -> All" action.
  /// </summary>
  [GuidAttribute("14396B93-80C0-4D55-8731-3553CB03AD80")]
  public class UndoClearAllAction : UndoAction, IUndoAction
  {
    #region Member Declarations
    private readonly SolmetorIspClient mIspClient;
    private readonly SolmetorCellRange mClearRange;
    private readonly CellRangeBackup mBackup;
    private SolmetorCellTagCollection mTags;
    private readonly UndoClearOpcTagsHelper mUndoOpcTags;
    #endregion
    #region Public Methods
    /// <summary>
    /// Undo state for action to "Clear All" in a range of cells.
    /// </summary>
    /// <param name="isp">The isp connection.</param>
    /// <param name="cellRange">Cell cursor range of cell to "Clear All" from.</param>
    public UndoClearAllAction(SolmetorIspClient isp, SolmetorCellRange cellRange)
    {
      mIspClient = isp;
      mClearRange = cellRange;
      // The backup and the OPC tag helper are built in the constructor, so the helper records the
      // tagged cells as they are when the action is created, not when SaveState runs.
      mBackup = new CellRangeBackup(isp);
      mUndoOpcTags = new UndoClearOpcTagsHelper(isp, cellRange);
    }
    #endregion
    #region IUndoAction Members
    public Int32 Cost { get { return UndoAction.BaseCost + mBackup.Cost + mUndoOpcTags.Cost + UndoAction.CostOf(mTags); } }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public string Text
    {
      get { return String.Format(Resources.InSight.UndoActionClearAll, mClearRange.ToString()); }
    }

    /// <summary>
    /// Save the original values being changed.
    /// </summary>
    public void SaveState()
    {
      // The true flag is passed straight to the backup, whose meaning is defined there.
      mBackup.Backup(mClearRange, true);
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
      // OPC tags are removed first, then cell tags, and then the cell contents.
      mUndoOpcTags.Redo();
      // The tag collection returned here is fed back in on the next redo.
      mTags = CellTagClearer.ClearAllAndSendTags(mIspClient, mClearRange, mTags);
      mIspClient.UndoHandler.SendClear(mClearRange);
    }
    /// <summary>
    /// Restores the original values.
    /// </summary>
    public void Undo()
    {
      // Only the cell backup is restored; the helper's Undo is never called, so OPC names come
      // back only if the backup carries them.
      mBackup.Restore();
    }
    #endregion
  }
}
