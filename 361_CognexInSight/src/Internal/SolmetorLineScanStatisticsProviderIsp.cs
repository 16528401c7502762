/*
 * Fetches statistics asynchronously. Each poll stores the elapsed time and asks the client's
 * LineScan to request statistics, and a later LineScanResp message publishes LineScan.Statistics
 * with that stored time. The message handler is moved from the old client to the new one whenever
 * IspClient changes.
 */
using System;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Line Scan statistics from ISP protocol.
	/// Applies to command supported with family 5604 and 5610.
	/// </summary>
	internal class SolmetorLineScanStatisticsProviderIsp : SolmetorLineScanStatisticsProviderBase
	{
		private double? mTimeBetweenAcqs = null;

		// override these methods to hook into the connection honing transition handling
		protected override void OnIspClientChanged(SolmetorIspClient oldIspClient, SolmetorIspClient newIspClient)
		{
			if (oldIspClient != null) { oldIspClient.IspMessage -= this.IspLineScanStatisticsProvider_IspMessage; }
			if (newIspClient != null) { newIspClient.IspMessage += this.IspLineScanStatisticsProvider_IspMessage; }
		}

		protected override void UpdateStatistics()
		{
			if (IspClient != null && IspClient.State != SolmetorInSightState.NotConnected)
			{
				// The time is stored before the request so the reply handler can pair the next
				// response with it.
				this.mTimeBetweenAcqs = SendGetTimeBetweenAcquisitions();
				IspClient.LineScan.RequestStatistics();
			}
		}

		public override void ResetStatistics()
		{
			if (IspClient != null && IspClient.State != SolmetorInSightState.NotConnected)
			{
				this.IspClient.LineScan.ResetStatistics();
				this.mTimeBetweenAcqs = null;
				Update(new SolmetorLineScanStatistics(), null);
			}
		}

		private void IspLineScanStatisticsProvider_IspMessage(object sender, IspMessageEventArgs e)
		{
			try
			{
				if (IspClient != null)
				{
					// Every other ISP message type is ignored, and any exception while publishing
					// is swallowed.
					if (e.Type == IspMsgType.LineScanResp)
					{
						Update(IspClient.LineScan.Statistics, this.mTimeBetweenAcqs);
					}
				}
			}
			catch (Exception)
			{
				// ignore
			}
		}
	}
}
