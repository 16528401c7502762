using System;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Undo state associated with an auto fit column command [Undo].
  /// </summary>
  /// <remarks>
  /// Instantiated during AutoFit command and added to the SolmetorCellView's
  /// Undo buffer via the UndoHandler.
  /// </remarks>
  internal class UndoAutoFitColumnAction : UndoAction, IUndoAction
  {
    private readonly SolmetorCellRange m_ActiveRange;
    private readonly SolmetorIspClient m_Isp;
    private SolmetorCellRange m_CellRange;
    private readonly Int32[] m_NewWidths;
    private Int32[] m_OldWidths;

    /// <summary>
    /// The cost counts both width arrays, so the estimate grows once SaveState has filled in the
    /// old widths.
    /// </summary>
    public Int32 Cost { get { return 128 + UndoAction.CostOf(m_NewWidths)
      + UndoAction.CostOf(m_OldWidths); } }

    /// <summary>
    /// Initializes a new instance of the UndoAutoFitColumnAction class.
    /// </summary>
    /// <param name="activeRange">Contiguous cell range of active region
    /// of spreadsheet.</param>
    /// <param name="isp">InSight client connection.</param>
    /// <param name="cellRange">Range over which column(s) to be resized.</param>
    /// <param name="widths">The new column widths of the active region.</param>
    internal UndoAutoFitColumnAction(SolmetorCellRange activeRange, SolmetorIspClient isp, 
      SolmetorCellRange cellRange, Int32[] widths)
    {
      // Validate that the cell range is within the active spreadsheet region.
      if (!activeRange.Contains(cellRange.Location) ||
        !activeRange.Contains(cellRange.LastLocation))
        throw (new ArgumentException("cellRange"));

      // The whole active range is kept, so undo and redo reset every column width in that region
      // and not only the auto-fitted columns.
      m_ActiveRange = activeRange;
      m_Isp = isp;
      m_CellRange = cellRange;
      m_NewWidths = widths;
    }

    /// <summary>
    /// Gets the display string that represents the base action without arguments.
    /// </summary>
    public String Text
    {
      get
      {
        String label;
        // Column letters come from adding the index to 0x41, so index 0 gives 'A' and index 2
        // gives 'C'; indexes above 25 give characters that are not letters.
        if (m_CellRange.Columns == 1)
          label = String.Format
          (
            System.Globalization.CultureInfo.CurrentCulture,
            Resources.InSight.UndoActionAutoFitColumn,
            (Char) (0x41 + m_CellRange.Column)
          );
        else
          label = String.Format
          (
            System.Globalization.CultureInfo.CurrentCulture,
            Resources.InSight.UndoActionAutoFitColumns,
            (Char) (0x41 + m_CellRange.Column),
            (Char) (0x41 + m_CellRange.LastColumn)
          );
        return (label);
      }
    }

    /// <summary>
    /// Save the original values being changed.
    /// </summary>
    public void SaveState()
    {
      // This must run before Do, otherwise Undo passes a null width array.
      m_OldWidths = m_Isp.JobInfo.GetColumnWidths(m_ActiveRange);
    }

    /// <summary>
    /// Performs the action being undone.
    /// </summary>
    public void Do()
    {
      // Do and Redo both apply the widths that were worked out up front, so the device never
      // recomputes the fit on redo.
      Redo();
    }

    /// <summary>
    /// Restores the executed action.
    /// </summary>
    public void Redo()
    {
      m_Isp.JobInfo.SetColumnWidths(m_ActiveRange, m_NewWidths);
    }
    
    /// <summary>
    /// Restores the original state of column widths in the active range.
    /// </summary>
    public void Undo()
    {
      m_Isp.JobInfo.SetColumnWidths(m_ActiveRange, m_OldWidths);
    }
  }
}
