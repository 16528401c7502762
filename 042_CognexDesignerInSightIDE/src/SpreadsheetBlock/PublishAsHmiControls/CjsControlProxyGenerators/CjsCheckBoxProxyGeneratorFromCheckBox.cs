/*
 * Copies the checked state of a spreadsheet checkbox cell onto the checkbox proxy.
 */
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
  public class CjsCheckBoxProxyGeneratorFromCheckBox : CjsCheckBoxProxyGeneratorBase
  {
    protected override void Setup(CjsCheckboxProxy checkBox, SolmetorCell cell)
    {
      SolmetorCellCheckBox solmetorCheckBox = cell as SolmetorCellCheckBox;
      // If the cell is not a checkbox cell, the proxy's checked value is left as the template gave
      // it.
      if ((checkBox != null) && (solmetorCheckBox != null))
      {
        checkBox.Checked = solmetorCheckBox.Checked;
      }
    }
  }
}
