/*
 * Checkbox proxies built from button cells are always set to unchecked, whatever the cell holds.
 */
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
  public class CjsCheckBoxProxyGeneratorFromButton : CjsCheckBoxProxyGeneratorBase
  {
    protected override void Setup(CjsCheckboxProxy checkBox, SolmetorCell cell)
    {
      checkBox.Checked = false;
    }
  }
}
