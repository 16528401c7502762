/*
 * Builds label proxies: a text cell's text and name go through GetLabel, which adds the label from
 * a template and sets its text. GetControl is virtual so subclasses can add styling after the base
 * label exists.
 */
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;
using PropsResources = Cognex.Designer.InSight.IDE.Properties.Resources;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
  public class CjsLabelProxyGenerator : CjsProxyGeneratorBase, ICjsControlProxyGenerator
  {
    public string BindingPropertyName
    {
      get { return PropsResources.Item_CjsControlProxyGenerators_ButtonProxyGenerator_PropertyNameInWebPage; }
    }

    public virtual CjsControlBaseProxy GetControl(SolmetorCell cell, WebPage page)
    {
      CjsLabelProxy label = null;
      // Cells without text give a null label.
      if (cell is ISolmetorCellText)
      {
        label = GetLabel(page, ((ISolmetorCellText)cell).Text, cell.Name);
      }

      return label;
    }

    /// <summary>
    /// Callers can build a label from any text and name, not only a cell's; it returns null if the
    /// template gives none.
    /// </summary>
    public CjsLabelProxy GetLabel(WebPage page, string text, string name)
    {
      CjsLabelProxy label = AddToPageFromTemplate<CjsLabelProxy>(page, name);

      if (label != null)
      {
        label.Text = text;
      }

      return label;
    }
  }
}
