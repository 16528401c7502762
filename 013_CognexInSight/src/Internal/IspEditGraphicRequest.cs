/*
 * Holds a graphic being edited, the message type that started the edit and the client that talks
 * to the server, and applies a user's modified graphic back to the server. ApplyChanges rejects a
 * null graphic or one whose results cell exists and is hidden. It then sends the graphic by the
 * route the message type picks, and for the property sheet reruns the stored expression so the
 * server reprocesses.
 */
namespace Cognex.InSight.Internal
{
  using Cognex.InSight;
  using Cognex.InSight.Graphic;

  using Cognex.InSight.Resources;

  class IspEditGraphicRequest : ISolmetorEditGraphicRequest
  {
    private readonly SolmetorGraphic mGraphic;
    private readonly IspMsgType mRequestMessageType;
    private readonly SolmetorIspClient mIspClient;

    public IspEditGraphicRequest(SolmetorGraphic graphic, IspMsgType requestMessageType, SolmetorIspClient ispClient)
    {
      this.mRequestMessageType = requestMessageType;
      this.mGraphic = graphic;
      this.mIspClient = ispClient;
    }

    public SolmetorGraphic Graphic
    {
      get
      {
        return mGraphic;
      }
    }

    public void ApplyChanges(SolmetorGraphic modifiedGraphic)
    {
      if (modifiedGraphic == null)
        throw new System.ArgumentNullException("modifiedGraphic");

      // A missing cell (null) passes this check; only an existing hidden cell blocks the edit.
      var lockedCell = this.mIspClient.Results.Cells[modifiedGraphic.CellLocation];
      if (lockedCell != null && lockedCell.Hidden)
      {
        throw new SolmetorCellProtectionException(InSight.ProtectedCell, modifiedGraphic.CellLocation);
      }

      // Send graphics modifications to server.
      switch (this.mRequestMessageType)
      {
        // Only these two message types send anything; any other type skips sending but still
        // reaches the property sheet rerun below.
        case Cognex.InSight.IspMsgType.BeadPathEdit:
          this.mIspClient.SendBeadPathGraphic(modifiedGraphic as SolmetorGraphicBeadPath);
          break;

        case Cognex.InSight.IspMsgType.BeadPathEditInspectionAreas:
          this.mIspClient.SendBeadPathAreas(modifiedGraphic as SolmetorGraphicBeadPath);
          break;
      }

      // Server needs a reprocess, push it through.
      if (modifiedGraphic.CellLocation == SolmetorCellLocation.PropertySheet)
      {
        // A missing or empty property sheet expression skips the rerun, so the change is sent but
        // not reprocessed.
        var expression = this.mIspClient.Expressions[SolmetorCellLocation.PropertySheet];
        if (expression != null && !string.IsNullOrEmpty(expression.Expression))
        {
          this.mIspClient.SendRunSingleRun(expression.Expression, false, true);
        }
      }
    }
  }
}
