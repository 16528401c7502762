/*
 * Extends the plain label by copying a color label cell's background and foreground colors onto
 * the label proxy, channel by channel, alpha included.
 */
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;
using System.Drawing;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators
{
  public class CjsLabelProxyGeneratorFromColorLabel : CjsLabelProxyGenerator
  {
    public override CjsControlBaseProxy GetControl(SolmetorCell cell, WebPage page)
    {
      CjsLabelProxy label = base.GetControl(cell, page) as CjsLabelProxy;
      SolmetorCellColorLabel colorCell = cell as SolmetorCellColorLabel;

      // Colors are applied only when the base produced a label and the cell is a color label;
      // otherwise the base result, possibly null, is returned unchanged.
      if ((label != null) && colorCell != null)
      {
        {
          Color bgc = colorCell.BackColor;
          label.BackgroundColor = new CjsColor(bgc.A, bgc.R, bgc.G, bgc.B);
        }
        {
          Color fgc = colorCell.ForeColor;
          label.FontColor = new CjsColor(fgc.A, fgc.R, fgc.G, fgc.B);
        }
      }
      return label;
    }
  }
}
