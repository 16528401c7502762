/*
 * Drives one firmware upgrade of a sensor through an IFirmwareServer and reports its progress. Run
 * connects to the sensor and checks that it has a firmware file, that the server's firmware suits
 * it and that the server holds the file. It then passes telnet credentials to the server and
 * starts the download. Next it waits on mUpdateStatusEvent for status events, which
 * mServer_Progress stores and pulses, until one says Done. The finally block unsubscribes and
 * disconnects whether Run returns, is cancelled or throws.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using Cognex.InSight;

namespace Cognex.Explorer.InSight
{
	internal class FirmwareUpgradeController
	{
		private readonly IFirmwareServer mServer;
		private readonly IInSightSensor mSensor;
		private volatile FirmwareUpdateEventArgs mUpdateStatus;
		private volatile object mUpdateStatusEvent = new object();

		public FirmwareUpgradeController(IFirmwareServer server, IInSightSensor sensor)
		{
			this.mServer = server;
			this.mSensor = sensor;
		}

		/// <summary>
		/// Returns the sensor's reconnect delay on success, 0 when cancelled, and throws
		/// SolmetorSensorUpdateException on failure.
		/// </summary>
		public int Run(ProgressEventHandler progress)
		{
			try
			{
				ResourceManager mgr = new ResourceManager("Cognex.InSight.ExplorerPlugin.Resources.InSightPlugin", 
					                                          typeof(FirmwareUpgradeController).Assembly);

				// The progress callback returns true to cancel; each step checks it and returns 0,
				// and the finally block still runs.
				if (progress(
					mgr.GetString("InitializingFirmwareUpdateServer"), 
					mgr.GetString("InitializingFirmwareUpdateServer"),
					0))
				{
					return 0;
				}
				
				// Subscribed before StartFirmwareDownload, so download status events reach
				// mServer_Progress.
				this.mServer.Progress += this.mServer_Progress;

				if (progress(
					mgr.GetString("FirmwareUpdateConnecting"),
					mgr.GetString("FirmwareUpdateConnecting"),
					2))
				{
					return 0;
				}

				try
				{
					this.mSensor.Connect();
				}
				catch (SolmetorException ex)
				{
					var message = string.Format(CultureInfo.CurrentCulture, 
						                            Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7003"),
						                            this.mSensor.Name, ex.Message);
					throw new SolmetorSensorUpdateException(message, ex);
				}

				if (this.mSensor.FirmwareFilename == null)
				{
					throw new SolmetorSensorUpdateException(
						string.Format(CultureInfo.CurrentCulture,
						              Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7004"),
						              this.mSensor.ModelNumber));
				}

				if (progress(
					mgr.GetString("FirmwareUpdateConnectingToServer"),
					mgr.GetString("FirmwareUpdateConnectingToServer"),
					5))
				{
					return 0;
				}
				try
				{
					// The version is read from the plugin's static FirmwareServer, not from
					// mServer; a null version skips the compatibility check.
					string firmwareVersion = SolmetorInSightPlugin.FirmwareServer.FirmwareVersion;
					if (firmwareVersion != null)
					{
						if (!this.mSensor.SupportedByFirmware(firmwareVersion))
						{
							throw new SolmetorSensorUpdateException(Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7016"));
						}
					}
				}
				catch (SolmetorSensorUpdateException)
				{
					throw;
				}
				catch (SolmetorCommunicationException ex)
				{
					throw new SolmetorSensorUpdateException(ex.Message, ex);
				}
				catch (InvalidOperationException)
				{
					//failed tests will still have the server be ifirmwareserver 
					if (!this.mServer.GetType().ToString().Equals("MockIFirmwareServer"))
					{
						throw;
					}
				}

				if (!this.mServer.ContainsFirmwareFile(this.mSensor.FirmwareFilename))
				{
					throw new SolmetorSensorUpdateException(
						string.Format(CultureInfo.CurrentCulture,
						              Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7012"),
						              this.mSensor.ModelNumber, this.mSensor.FirmwareFilename));
				}

				this.mServer.InitFirmwareServerTelnet(this.mSensor.TelnetPort, this.mSensor.UserName, this.mSensor.Password);

				if (progress(
					mgr.GetString("FirmwareUpdateStartingDownload"),
					mgr.GetString("FirmwareUpdateStartingDownload"),
					10))
				{
					return 0;
				}
				this.mSensor.StartFirmwareDownload();

				const int timeout = 90000; // wait a maximum of 1.5 minutes after last update

				// Run holds this lock except inside Monitor.Wait, so mServer_Progress blocks while
				// the progress callback runs and stores a status only while Run is waiting. The 90
				// s timeout restarts with each status event.
				lock (this.mUpdateStatusEvent)
				{
					do
					{
						if (!Monitor.Wait(this.mUpdateStatusEvent, timeout))
						{
							throw new SolmetorSensorUpdateException(Strings.FirmwareUpgradeTimeoutError());
						}
						// Maps server progress onto 10 to 100: 50 gives 10 + 45 = 55, and anything
						// above 100 is capped at 100.
						if (progress(
							this.mUpdateStatus.Message,
							this.mUpdateStatus.Message,
							10 + Math.Min((int)(this.mUpdateStatus.Progress * 0.9), 90)))
						{
							return 0;
						}
					}
					while (!this.mUpdateStatus.Done);

					// A Done status may still carry a failure: FupKeyRequired throws with the
					// extra true argument, and Error throws with the message alone.
					if (this.mUpdateStatus.EventStatus == FirmwareUpdateEventStatus.FupKeyRequired)
					{
						throw new SolmetorSensorUpdateException(this.mUpdateStatus.Message, true);
					}
					else if (this.mUpdateStatus.EventStatus == FirmwareUpdateEventStatus.Error)
					{
						throw new SolmetorSensorUpdateException(this.mUpdateStatus.Message);
					}
				}
			}
			finally
			{
				this.mServer.Progress -= this.mServer_Progress;
				try {
					// Disconnect errors are swallowed so they never replace the result or an
					// exception already in flight.
					this.mSensor.Disconnect();
				}
				catch {}
			}
			// Reached only when the download ends with a Done status that is neither
			// FupKeyRequired nor Error.
			return this.mSensor.FirmwareReconnectDelay;
		}

		private void mServer_Progress(object sender, FirmwareUpdateEventArgs e)
		{
			lock (this.mUpdateStatusEvent)
			{
				this.mUpdateStatus = e;

                Monitor.Pulse(this.mUpdateStatusEvent);
			}
		}
	}
}
