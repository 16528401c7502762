/*
 * Polls a connected ISP client for line-scan statistics on a 500 ms Windows Forms timer, leaving
 * the queries to subclasses through UpdateStatistics and ResetStatistics. Subclasses publish
 * results through Update, which sets Statistics and TimeBetweenAcquisitions and raises
 * StatisticsChanged. Assigning IspClient starts or stops polling, clears both values and calls
 * OnIspClientChanged so subclasses can move their event subscriptions.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Extensions;

namespace Cognex.InSight.Internal
{
	internal abstract class SolmetorLineScanStatisticsProviderBase : ISolmetorLineScanStatisticsProvider, IDisposable
	{
		private SolmetorIspClient mIspClient;
		private readonly Timer mTimer;
		private const int UpdateInterval = 500; // ms

		protected SolmetorLineScanStatisticsProviderBase()
		{
			this.mTimer = new Timer();
			this.mTimer.Interval = UpdateInterval;
			this.mTimer.Tick += Timer_Tick;
		}

		public void Dispose()
		{
			// Clearing the client first stops the timer and lets OnIspClientChanged detach
			// subclass handlers before the timer is disposed.
			this.IspClient = null;
			this.mTimer.Dispose();
		}

		public SolmetorIspClient IspClient
		{
			get { return this.mIspClient; }

			set
			{
				SolmetorIspClient oldIspClient = this.mIspClient;

				if (mIspClient != null)
				{
					this.mTimer.Enabled = false;
				}

				this.mIspClient = value;

				if (mIspClient != null)
				{
					this.mTimer.Enabled = true;
				}

				// Values from the previous client are cleared here without raising
				// StatisticsChanged.
				Statistics = null;
				TimeBetweenAcquisitions = null;

				OnIspClientChanged(oldIspClient, this.mIspClient);
			}
		}

		public double? TimeBetweenAcquisitions { get; private set; }

		public SolmetorLineScanStatistics? Statistics { get; private set; }

		public event EventHandler StatisticsChanged;

		/// <summary>
		/// Extending classes can override this method to hook into
		/// the IspClient changing for them.
		/// </summary>
		/// <param name="oldIspClient"></param>
		/// <param name="newIspClient"></param>
		protected virtual void OnIspClientChanged(SolmetorIspClient oldIspClient, SolmetorIspClient newIspClient)
		{
		}

		private void FireStatisticsChanged()
		{
			StatisticsChanged?.Invoke(this, EventArgs.Empty);
		}

		protected void Update(SolmetorLineScanStatistics stats, double? timeBetweenAcquisitions)
		{
			this.Statistics = stats;
			this.TimeBetweenAcquisitions = timeBetweenAcquisitions;
			FireStatisticsChanged();
		}

		protected string SendEvCommand(string cmd)
		{
			string response = null;
			if (IspClient != null && IspClient.State != SolmetorInSightState.NotConnected)
			{
				// The timer is paused while the request waits for its reply. The finally block
				// turns it back on even if it was off before. Any exception leaves the response
				// null, so callers see a failed request and a disconnected client the same way.
				this.mTimer.Enabled = false;
				try
				{
					response = IspClient.EvMessageHandler.SendEvCommandAndGetResponse(cmd, 1000);
				}
				catch (SolmetorNetworkException)
				{
					response = null;
				}
				catch (Exception)
				{
					response = null;
				}
				finally
				{
					this.mTimer.Enabled = true;
				}
			}

			return response;
		}

		protected double? SendGetTimeBetweenAcquisitions()
		{
			double? rslt = null;
			if (IspClient != null && IspClient.State != SolmetorInSightState.NotConnected)
			{
				string response = this.SendEvCommand("GetElapsedTime(A0)") ?? string.Empty;
				float Fresponse;
				if (response.TryParseInvariant(out Fresponse))
				{
					rslt = Fresponse;
				}
			}
			return rslt;
		}

		private void Timer_Tick(object sender, EventArgs eventArgs)
		{
			// Exceptions from an update are swallowed so a failed poll does not escape the Tick
			// handler, and polling resumes on the next tick.
			try
			{
				UpdateStatistics();
			}
			catch (Exception)
			{
				// ignore
			}
		}

		protected abstract void UpdateStatistics();
		public abstract void ResetStatistics();
	}
}
