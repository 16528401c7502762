using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Helper class to handle removal of symbolic tags from cells.
  /// </summary>
  internal class UndoClearOpcTagsHelper
  {
    private readonly SolmetorIspClient m_Isp;
    private readonly ArrayList m_Cells;
    private readonly Dictionary<SolmetorCellLocation, bool> m_InEasyViewCellRange;
    private readonly SolmetorCellRange m_CellRange;

    public Int32 Cost { get { return 128 + UndoAction.CostOfSolmetorCells(m_Cells); } }

    /// <summary>
    /// Initializes a new instance of the UndoClearOpcTagsHelper class.
    /// </summary>
    /// <param name="isp">InSight client connection.</param>
    /// <param name="cellRange">Selected range to clear</param>
    public UndoClearOpcTagsHelper(SolmetorIspClient isp, SolmetorCellRange cellRange)
    {
      m_Isp = isp;
      m_Cells = new ArrayList();
      m_InEasyViewCellRange = new Dictionary<SolmetorCellLocation, bool>();
      m_CellRange = cellRange;

      // This assumes cells are listed in location-hash order, so the loop stops at the first cell
      // past the range end.
      int lastCellLocationHash = cellRange.LastLocation.GetHashCode();
      foreach (SolmetorCell cell in isp.Results.Cells)
      {
        if (cell.Location.GetHashCode() > lastCellLocationHash)
          break;

        // Only cells that lie inside the range and have a symbolic tag are recorded.
        if (!cellRange.Contains(cell.Location) || cell.SymbolicTag == null)
          continue;

        // Store if cell is an easy view item to restore later.
        m_InEasyViewCellRange[cell.Location] = isp.EvMessageHandler.TagMapCollection[cell.Location].InEasyView;
        m_Cells.Add(cell);
      }
    }

    /// <summary>
    /// Removes the symbolic tags from the stored cells.
    /// </summary>
    public void Redo()
    {
      foreach (SolmetorCell cell in m_Cells)
      {
        try
        {
          // A failure on one cell must not stop the others from being cleared.
          m_Isp.EvMessageHandler.SendClearName(cell.Location, cell.SymbolicTag);
        }
        catch (Exception)
        {
          // Continue with next cell if the tag can't be cleared.
        }
      }

      try
      {
        SolmetorEasyViewHelper.ClearEasyViewItems(m_CellRange, m_Isp);
      }
      catch (Exception)
      {
        // Failures while clearing EasyView items are ignored.
      }
    }

    /// <summary>
    /// Restores the symbolic tags of the stored cells.
    /// </summary>
    public void Undo()
    {
      foreach (SolmetorCell cell in m_Cells)
      {
        try
        {
          // Each name is set again first, because the tag entry for the cell is read back just
          // below.
          m_Isp.EvMessageHandler.SendSetCellName(cell.Location, cell.SymbolicTag, true);

          // Mark the cell as an easy view item if the cell was an easy view item before the clear.
          SolmetorSymbolicTag tag = m_Isp.EvMessageHandler.TagMapCollection[cell.Location];
          m_Isp.EvMessageHandler.TagMapCollection.UpdateTag(ref tag, tag.Location, tag.Name, tag.ExposeToOpc, tag.AuditMessage, m_InEasyViewCellRange[cell.Location]);
        }
        catch (Exception)
        {
          // Continue with next cell if the tag can't be restored.
        }
      }

      try
      {
        // EasyView items are synchronized after all tags are restored, so the items match the
        // final tag map.
        SolmetorEasyViewHelper.SynchronizeEasyViewItems(m_Isp.EvMessageHandler.TagMapCollection, m_Isp);
      }
      catch (Exception)
      {
        // Failures while synchronizing EasyView items are ignored.
      }
    }
  }
}
