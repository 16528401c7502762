using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Undo state associated with a cell state action [Undo].
  /// </summary>
  /// <remarks>
  /// Instantiated during a cell state command and added to the SolmetorCellView's
  /// Undo buffer via the UndoHandler.
  /// </remarks>
  internal class UndoCellStateAction : UndoAction, IUndoAction
  {
    private SolmetorIspClient m_Isp;
    private SolmetorCellRange m_CellRange;
    private string m_State;
    private byte[] m_BackupRange;

    /// <summary>
    /// Only the backup bytes count toward the cost; the state string is left out.
    /// </summary>
    public Int32 Cost { get { return 128 + CostOf(m_BackupRange); } }

    /// <summary>
    /// Initializes a new instance of the <see cref="UndoCellStateAction"/> class.
    /// </summary>
    /// <param name="isp">The ISP.</param>
    /// <param name="cellRange">The cell range.</param>
    /// <param name="state">The state.</param>
    internal UndoCellStateAction(SolmetorIspClient isp, SolmetorCellRange cellRange, String state)
    {
      m_Isp = isp;
      m_CellRange = cellRange;
      m_State = state;
    }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public String Text
    {
      get
      {
        return (String.Format(Resources.InSight.UndoActionCellState, m_CellRange.ToString()));
      }
    }

    /// <summary>
    /// Save the original values being changed.
    /// </summary>
    public void SaveState()
    {
      // The whole range is saved as a backup copy, so Undo restores every cell in it and not just
      // the cell state.
      this.m_BackupRange = m_Isp.UndoHandler.SendBackupCopy(m_CellRange);
    }

    /// <summary>
    /// Performs the action being undone.
    /// </summary>
    public void Do()
    {
      Redo();
    }

    /// <summary>
    /// Restores the executed action.
    /// </summary>
    public void Redo()
    {
        m_Isp.SendCellState(m_CellRange,m_State);
    }

    /// <summary>
    /// Undoes this instance.
    /// </summary>
    public void Undo()
    {
      // This restores the bytes taken in SaveState and needs SaveState to have run first.
      m_Isp.SendRestorePaste(m_CellRange, m_BackupRange);
    }
  }
}
