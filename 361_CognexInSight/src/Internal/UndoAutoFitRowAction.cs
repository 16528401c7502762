using System;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Undo state associated with an auto fit row command [Undo].
  /// </summary>
  /// <remarks>
  /// Instantiated during AutoFit command and added to the SolmetorCellView's
  /// Undo buffer via the UndoHandler.
  /// </remarks>
  internal class UndoAutoFitRowAction : UndoAction, IUndoAction
  {
    private readonly SolmetorCellRange m_ActiveRange;
    private readonly SolmetorIspClient m_Isp;
    private SolmetorCellRange m_CellRange;
    private readonly Int32[] m_NewHeights;
    private Int32[] m_OldHeights;

    /// <summary>
    /// The cost counts both height arrays, so the estimate grows once SaveState has filled in the
    /// old heights.
    /// </summary>
    public Int32 Cost { get { return 128 + UndoAction.CostOf(m_NewHeights)
      + UndoAction.CostOf(m_OldHeights); } }

    /// <summary>
    /// Initializes a new instance of the UndoAutoFitRowAction class.
    /// </summary>
    /// <param name="activeRange">Contiguous cell range of active region
    /// of spreadsheet.</param>
    /// <param name="isp">InSight client connection.</param>
    /// <param name="cellRange">Range over which row(s) to be resized.</param>
    /// <param name="heights">The new row heights of the active region.</param>
    internal UndoAutoFitRowAction(SolmetorCellRange activeRange, SolmetorIspClient isp,
      SolmetorCellRange cellRange, Int32[] heights)
    {
      // Validate that the cell range is within the active spreadsheet region.
      if (!activeRange.Contains(cellRange.Location) ||
        !activeRange.Contains(cellRange.LastLocation))
        throw (new ArgumentException("cellRange"));

      // The whole active range is kept, so undo and redo reset every row height in that region and
      // not only the auto-fitted rows.
      m_ActiveRange = activeRange;
      m_Isp = isp;
      m_CellRange = cellRange;
      m_NewHeights = heights;
    }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public String Text
    {
      get
      {
        String label;
        // Rows are shown as numbers rather than letters, and unlike the column action this format
        // uses the current thread culture by default.
        if (m_CellRange.Rows == 1)
          label = String.Format(Resources.InSight.UndoActionAutoFitRow, 
            m_CellRange.Row);
        else
          label = String.Format(Resources.InSight.UndoActionAutoFitRows, 
            m_CellRange.Row, m_CellRange.LastRow);
        return (label);
      }
    }

    /// <summary>
    /// Save the original values being changed.
    /// </summary>
    public void SaveState()
    {
      // This must run before Do, otherwise Undo passes a null height array.
      m_OldHeights = m_Isp.JobInfo.GetRowHeights(m_ActiveRange);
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
      m_Isp.JobInfo.SetRowHeights(m_ActiveRange, m_NewHeights);
    }
    
    /// <summary>
    /// Restores the original state of row heights in the active range.
    /// </summary>
    public void Undo()
    {
      m_Isp.JobInfo.SetRowHeights(m_ActiveRange, m_OldHeights);
    }
  }
}
