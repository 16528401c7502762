/*
 * Fills a diagnostics view with MC scanner counters read from the sensor, and can blank them
 * again. Assigning the InSight property calls GetDiagnosticsInfo, which sends eight
 * GetSystemConfig commands, one per counter, and writes each raw response string into the matching
 * view property. The setter then tells the view whether the sensor is offline, so the view can set
 * its enables. Reset blanks the same eight view fields without contacting the sensor.
 */
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Protocols
{
  public class MCProtocolScannerDiagnosticsController
  {
    #region Member Variables
    /// <summary>
    /// Set once at construction. Every read and every reset writes into this view.
    /// </summary>
    readonly IMCProtocolScannerDiagnosticsView mView;
    SolmetorInSight mInSight;
    #endregion Member Variables

    #region Constructors and Disposer
    public MCProtocolScannerDiagnosticsController(IMCProtocolScannerDiagnosticsView view)
    {
      this.mView = view;
    }
    #endregion Constructors and Disposer

    #region Accessors
    /// <summary>
    /// Assigning a non-null sensor reads every counter at once and sets enables from its offline
    /// state; assigning null leaves the view's last values in place.
    /// </summary>
    public SolmetorInSight InSight
    {
      get { return this.mInSight; }
      set
      {
        this.mInSight = value;
        if (this.mInSight != null)
        {
          this.GetDiagnosticsInfo();
          this.mView.UpdateEnables(this.mInSight.State == SolmetorInSightState.Offline);
        }
      }
    }
    #endregion Accessors

    #region Public Interface
    /// <summary>
    /// Sets all eight counters to empty strings. It neither clears mInSight nor reads the sensor,
    /// so a later assignment of InSight fills the fields again.
    /// </summary>
    public void Reset()
    {
      this.mView.MaxScanTime = string.Empty;
      this.mView.LastScanTime = string.Empty;
      this.mView.ConnectionAttempts = string.Empty;
      this.mView.WriteRequests = string.Empty;
      this.mView.WriteErrors = string.Empty;
      this.mView.ReadRequests = string.Empty;
      this.mView.ReadErrors = string.Empty;
      this.mView.InputErrors = string.Empty;
    }
    #endregion
    #region Helper Methods
    /// <summary>
    /// Each request is the command name followed directly by a parenthesised key, e.g.
    /// GetSystemConfig(MCScanner.MaxScanTime), and the response is shown exactly as received, with
    /// no parsing. The eight calls run in sequence, so if one throws, the fields after it keep
    /// their old values. This method needs mInSight to be non-null, which the InSight setter checks
    /// before calling it.
    /// </summary>
    void GetDiagnosticsInfo()
    {
      string srvrcmd = "GetSystemConfig";
      string cmdargs = string.Empty;
      string resp = string.Empty;

      cmdargs = "(MCScanner.MaxScanTime)";
      resp = this.mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(srvrcmd + cmdargs);
      this.mView.MaxScanTime = resp;

      cmdargs = "(MCScanner.LastScanTime)";
      resp = this.mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(srvrcmd + cmdargs);
      this.mView.LastScanTime = resp;

      cmdargs = "(MCScanner.ConnectionAttempts)";
      resp = this.mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(srvrcmd + cmdargs);
      this.mView.ConnectionAttempts = resp;

      cmdargs = "(MCScanner.WriteRequests)";
      resp = this.mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(srvrcmd + cmdargs);
      this.mView.WriteRequests = resp;

      cmdargs = "(MCScanner.WriteErrors)";
      resp = this.mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(srvrcmd + cmdargs);
      this.mView.WriteErrors = resp;

      cmdargs = "(MCScanner.ReadRequests)";
      resp = this.mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(srvrcmd + cmdargs);
      this.mView.ReadRequests = resp;

      cmdargs = "(MCScanner.ReadErrors)";
      resp = this.mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(srvrcmd + cmdargs);
      this.mView.ReadErrors = resp;

      cmdargs = "(MCScanner.InputErrors)";
      resp = this.mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(srvrcmd + cmdargs);
      this.mView.InputErrors = resp;
    }
    #endregion
  }
}
