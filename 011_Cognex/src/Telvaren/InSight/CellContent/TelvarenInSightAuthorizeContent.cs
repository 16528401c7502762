/*
 * A button cell content that does not press the In-Sight button itself. A click fetches the
 * SolmetorInSight service from the cell's system and sends an authorize event for this cell's
 * location. Any exception is logged as critical and not rethrown.
 */
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.Telvaren.InSight.CellContent
{
  internal class TelvarenInSightAuthorizeContent : TelvarenInSightButtonContent
  {
    internal TelvarenInSightAuthorizeContent(TelvarenInSightCell cell)
      : base(cell)
    {
    }

    SolmetorCellAuthorize Result
    {
      get
      {
        return (SolmetorCellAuthorize)(SolmetorCellProperty.Value);
      }
    }

    public override void OnClick(object sender, System.EventArgs e)
    {
      try
      {
        var solmetor = (SolmetorInSight)Cell.InSightSystem.GetService(typeof(SolmetorInSight));
        solmetor.GetInternalIsp().SendAuthorizeEvent(Cell.SolmetorCell.Location);
      }
      catch (System.Exception ex1)
      {
        TelvarenTrace.LogCriticalException("TelvarenInSightAuthorizeContent.OnClick", ex1);
      }
    }
  }
}
