using System;

using Cognex.InSight.Extensions;
using Cognex.InSight.Sensor;
using Cognex.InSight.Resources;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Provides line scan statistics for the ISP based line scan SOLMETOR.
  /// </summary>
  class SolmetorLineScanStatisticsProviderIsp : SolmetorLineScanStatisticsProviderBase
  {
    protected override void OnIspClientChanged(SolmetorIspClient oldIspClient, SolmetorIspClient newIspClient)
    {
      if (oldIspClient != null)
      {
        // Unsubscribing the previous client keeps a replaced client from still pushing statistics
        // into this provider.
        oldIspClient.IspMessage -= IspLineScanStatisticsProvider_IspMessage;
      }

      if (newIspClient != null)
      {
        newIspClient.IspMessage += IspLineScanStatisticsProvider_IspMessage;
      }
    }

    protected override void UpdateStatistics()
    {
      if (IspClient != null && IspClient.State != SolmetorIspClient.States.Invalid)
      {
        // The elapsed time is cached here because the statistics arrive later in a separate
        // response event.
        mTimeBetweenAcqs = SendGetTimeBetweenAcquisitions();

        // Only sends the request; Update happens when the LineScanResp event arrives.
        IspClient.LineScan.RequestStatistics();
      }
    }

    // resets the statistics to zero
    public override void ResetStatistics()
    {
      if ((IspClient != null) && (IspClient.State != SolmetorIspClient.States.Invalid))
      {
        IspClient.LineScan.ResetStatistics();
        mTimeBetweenAcqs = null;
        Update(new SolmetorLineScanStatistics(), null);
      }
    }


    private void IspLineScanStatisticsProvider_IspMessage(object sender, IspMessageEventArgs e)
    {
      try
      {
        // the statistics and parameters messages are only fired at the
        // time interval or after a reset. they are not fired as a
        // a result of a "set" command.
        if (IspClient != null && e.Type == IspMsgType.LineScanResp)
        {
          // Uses the manager's latest stored statistics, paired with the elapsed time from the
          // most recent poll.
          Update(IspClient.LineScan.Statistics, mTimeBetweenAcqs);
        }
      }
      catch (Exception)
      {
      }
    }

    double? mTimeBetweenAcqs = null;
  }
}
