/*
 * Turns a spreadsheet button cell into a button proxy added to a web page from a template, copying
 * the cell's text; any other kind of cell yields null.
 */
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
  public class CjsButtonProxyGenerator : CjsProxyGeneratorBase, ICjsControlProxyGenerator
  {
    public string BindingPropertyName
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// The proxy is keyed by the cell's symbolic tag, and null comes back if the template call
    /// gives no proxy.
    /// </summary>
    public CjsControlBaseProxy GetControl(SolmetorCell cell, WebPage page)
    {
      CjsButtonProxy button = null;

      SolmetorCellButton solmetorButton = cell as SolmetorCellButton;
      if (solmetorButton != null)
      {
        button = AddToPageFromTemplate<CjsButtonProxy>(page, cell.SymbolicTag);

        if (button != null)
        {
          button.Text = cell.Text;
        }
      }

      return button;
    }
  }
}
