/*
 * Turns a spreadsheet cell into a block pin: it names the cell if it is unnamed, marks it as an
 * input or an output on the sheet, and refreshes results. It then looks up the pin by name. Every
 * call shares the three collaborators passed to the constructor.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Sequences;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls
{
  public class PinGenerator
  {
    private readonly SolmetorInSight m_inSight;
    private readonly InSightToolBlock m_block;
    private readonly InputOutputPinConnector m_inputOutputPinConnector;

    public PinGenerator(SolmetorInSight inSight, InSightToolBlock block, InputOutputPinConnector inputOutputPinConnector)
    {
      m_inSight = inSight;
      m_block = block;
      m_inputOutputPinConnector = inputOutputPinConnector;
    }

    public string GetUniqueElementName(string baseName)
    {
      // Existing stable entry names are passed in so that the generated name does not clash with
      // current pins.
      var pinNames = m_inputOutputPinConnector.StableEntries.Select(e => e.Name).ToList();
      return m_inputOutputPinConnector.GetUniqueTagName(pinNames, baseName);
    }

    public Pin GetPin(SolmetorCell cell)
    {
      string pinName = cell.Name;
      SolmetorCellInfo cellInfo = null;

      // Input takes priority: a cell that qualifies for both roles is marked only as an input, and
      // its current Output flag is kept.
      if (cell.CanBeInputPin())
      {
        if (string.IsNullOrEmpty(pinName))
        {
          var baseName = cell.GetInputBaseName();
          pinName = GetUniqueElementName(baseName);
        }
        cellInfo = new SolmetorCellInfo(cell.Location, pinName, true, cell.Output);
      }
      else if (cell.CanBeOutputPin() || cell.CanBeHmiGraphic())
      {
        if (string.IsNullOrEmpty(pinName))
        {
          var baseName = cell.CanBeOutputPin() ? cell.GetOutputBaseName() : cell.GetTagBaseName();
          pinName = GetUniqueElementName(baseName);
        }
        cellInfo = new SolmetorCellInfo(cell.Location, pinName, cell.Input, true);
      }

      if (cellInfo != null)
      {
        m_inSight.CogSocket.Sheet.ApplyCellAttributes(new SolmetorCellRange(cellInfo.Location), true,
          new DictionaryEntry(CellAttributes.Name, cellInfo.Name),
          new DictionaryEntry(CellAttributes.Input, cellInfo.Input),
          new DictionaryEntry(CellAttributes.Output, cellInfo.Output)
         );
        // Results are regenerated before the block and the connector reread them, so the final
        // lookup sees the updated pins.
        m_inSight.MakeNewResult(true, false);
        m_block.UpdateFromInSightResults();
        m_inputOutputPinConnector.UpdateEntriesFromInSightResults();
      }

      // If the cell qualifies for neither role, nothing is applied and the lookup uses the cell's
      // own name.
      return GetPin(pinName);
    }

    private Pin GetPin(string name)
    {
      Pin pin = null;
      // Inputs are searched before outputs, the first matching key wins, and null is returned when
      // nothing matches.
      foreach (KeyValuePair<string, Pin> p in m_block.Inputs.Concat(m_block.Outputs))
      {
        if (p.Key == name)
        {
          pin = p.Value;
          break;
        }
      }
      return pin;
    }
  }
}
