/*
 * Adds a display proxy from a template for any kind of cell, named by the cell's symbolic tag, and
 * reports the display's binding property name from resources.
 */
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;
using PropsResources = Cognex.Designer.InSight.IDE.Properties.Resources;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
  public class CjsDisplayProxyGenerator : CjsProxyGeneratorBase, ICjsControlProxyGenerator
  {
    public string BindingPropertyName
    {
      get
      {
        return PropsResources.Item_CjsControlProxyGenerators_DisplayProxyGenerator_PropertyNameInWebPage;
      }
    }

    public CjsControlBaseProxy GetControl(SolmetorCell cell, WebPage page)
    {
      // There is no cell type check, so a null from the template call is passed straight back.
      return AddToPageFromTemplate<CjsDisplayProxy>(page, cell.SymbolicTag);
    }
  }
}
