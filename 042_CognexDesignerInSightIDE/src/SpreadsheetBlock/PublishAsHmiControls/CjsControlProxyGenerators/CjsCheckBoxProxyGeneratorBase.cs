/*
 * Shared flow for checkbox proxies: any cell exposing text gets a checkbox proxy added to the page
 * under the cell's name and its text copied, and then the subclass's Setup sets the checked state.
 * Cells without text and failed template additions return null without calling Setup.
 */
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;
using PropsResources = Cognex.Designer.InSight.IDE.Properties.Resources;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
  public abstract class CjsCheckBoxProxyGeneratorBase : CjsProxyGeneratorBase, ICjsControlProxyGenerator
  {
    /// <summary>
    /// Called only after the proxy exists and has its text, so overrides receive a non-null
    /// checkbox.
    /// </summary>
    protected abstract void Setup(CjsCheckboxProxy checkBox, SolmetorCell cell);

    public string BindingPropertyName
    {
      get { return PropsResources.Item_CjsControlProxyGenerators_ButtonProxyGenerator_PropertyNameInWebPage; }
    }

    public CjsControlBaseProxy GetControl(SolmetorCell cell, WebPage page)
    {
      CjsCheckboxProxy chkBox = null;

      ISolmetorCellText textCell = cell as ISolmetorCellText;
      if (textCell != null)
      {
        chkBox = AddToPageFromTemplate<CjsCheckboxProxy>(page, cell.Name);

        if (chkBox != null)
        {
          chkBox.Text = textCell.Text;

          Setup(chkBox, cell);
        }
      }

      return chkBox;
    }
  }
}
