/*
 * Gathers line-scan statistics from a client that is not disconnected: an update stores the time
 * between acquisitions, then requests statistics, and the later line-scan response passes both
 * values to Update. Reset clears the device statistics and the local value, and the message
 * handler follows whichever client is current.
 */
using System;

namespace Cognex.InSight.Internal
{
  internal class SolmetorLineScanStatisticsProvider5604 : SolmetorLineScanStatisticsProviderBase
  {
    private double? mTimeBetweenAcqs;

    /// <summary>
    /// Moves the handler from the old client to the new one, so replies from a replaced client stop
    /// reaching this provider.
    /// </summary>
    protected override void OnIspClientChanged(SolmetorIspClient oldIspClient, SolmetorIspClient newIspClient)
    {
      if (oldIspClient != null)
        oldIspClient.IspMessage -= new IspMessageEventHandler(this.IspLineScanStatisticsProvider_IspMessage);
      if (newIspClient == null)
        return;
      newIspClient.IspMessage += new IspMessageEventHandler(this.IspLineScanStatisticsProvider_IspMessage);
    }

    protected override void UpdateStatistics()
    {
      if (this.IspClient == null || this.IspClient.State == SolmetorInSightState.NotConnected)
        return;
      // Saved before the request so the response handler pairs it with the statistics that follow.
      this.mTimeBetweenAcqs = this.SendGetTimeBetweenAcquisitions();
      this.IspClient.LineScan.RequestStatistics();
    }

    public override void ResetStatistics()
    {
      if (this.IspClient == null || this.IspClient.State == SolmetorInSightState.NotConnected)
        return;
      this.IspClient.LineScan.ResetStatistics();
      this.mTimeBetweenAcqs = new double?();
      // Pushes empty values so listeners see the cleared state without waiting for a response.
      this.Update(default(SolmetorLineScanStatistics), new double?());
    }

    private void IspLineScanStatisticsProvider_IspMessage(object sender, IspMessageEventArgs e)
    {
      try
      {
        if (this.IspClient == null)
          return;
        // Only line-scan responses carry fresh statistics.
        if (e.Type != IspMsgType.LineScanResp)
          return;
        this.Update(this.IspClient.LineScan.Statistics, this.mTimeBetweenAcqs);
      }
      catch (Exception)
      {
      }
    }
  }
}
