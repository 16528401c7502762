/*
 * Requests OCR Max diagnostic data for one cell location and receives it through an event. Setting
 * InSight moves an IspMessage subscription to the new sensor. QueryDiagnostics writes a
 * GetDiagnosticData command for CellLocation and waits for the response and UpdateComplete. The
 * reply itself is parsed in InSight_IspMessage, which keeps only a reply for the current cell and
 * command, stores it in DiagnosticData and raises DiagnosticDataChanged. InSight must be set
 * before QueryDiagnostics is called.
 */
namespace Cognex.InSight.Internal
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Provides access to diagnostic data associated with InSight OCR Max tools.</para>
	/// <note type="warning">This class is not designed to be used in code directly. Expect its public API to change in a future release.</note>
	/// </summary>
	[Guid("CA4EDF1E-D92B-492E-8715-CCFB51BB1367")]
	public sealed class SolmetorOcrMaxDiagnostics
	{
		private static readonly TraceSwitch mSwitch = new TraceSwitch("OCRMaxDiagnostics", "Trace Level");
		private SolmetorInSight mInSight;
		private SolmetorOcrMaxDiagnosticData mDiagnosticData;

		public SolmetorOcrMaxDiagnostics()
		{
		}

		public SolmetorInSight InSight
		{
			get { return mInSight; }
			set
			{
				// Unsubscribing from the old sensor first keeps one instance from handling replies
				// from two connections.
				if (mInSight != null)
				{
					mInSight.GetInternalIsp().IspMessage -= InSight_IspMessage;
				}

				mInSight = value;
				if (mInSight != null)
				{
					mInSight.GetInternalIsp().IspMessage += InSight_IspMessage;
				}
			}
		}

		public SolmetorCellLocation CellLocation { get; set; }

		/// <summary>
		/// Requires a sensor version of 4.8.0 or later and an OutputDiagnostics entry in the
		/// function table. A null sensor counts as unsupported.
		/// </summary>
		public static bool Supported(SolmetorInSight insight)
		{
			if (insight == null)
			{
				return false;
			}
			var supported = insight.Sensor.Version.CompareTo(4, 8, 0) >= 0;
			supported = supported && insight.GetInternalIsp().FunctionTable.FindFunction("OutputDiagnostics") != null;
			return supported;
		}

		public SolmetorOcrMaxDiagnosticData DiagnosticData
		{
			get { return mDiagnosticData; }

			// Raises DiagnosticDataChanged on every assignment, even when the value is unchanged.
			private set
			{
				mDiagnosticData = value;
				if (DiagnosticDataChanged != null)
				{
					DiagnosticDataChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler DiagnosticDataChanged;

		public void QueryDiagnostics()
		{
			SendQueryDiagnosticsCommand(this.CellLocation);
		}

		private void SendQueryDiagnosticsCommand(SolmetorCellLocation loc)
		{
			var isp = this.InSight.GetInternalIsp();
			isp.CheckConnected();
			isp.CheckBusy();

			try
			{
				// Compose and send the message.
				isp.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 2 + 2 + 4 + 4);
				// Row and column are narrowed to shorts, and the sub-command follows as an int.
				isp.Writer.Write((short)loc.Row);
				isp.Writer.Write((short)loc.Column);

				isp.Writer.Write((int)OcrMaxAutoTuneSubCommands.GetDiagnosticData);

				Trace.WriteLineIf(mSwitch.TraceInfo, $"OCRMax Diagnostics: Sending {OcrMaxAutoTuneSubCommands.GetDiagnosticData}");

				// Wait for a response and UpdateComplete.
				var waiter = new MsgWaiter(isp, isp.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);

				Trace.WriteLineIf(!waiter.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get response and UpdateComplete!");

				// When the waiter reports MessageBoxOpened, a missing reply is not treated as an
				// error, so only an otherwise missing reply throws NoResponse.
				if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Cognex.InSight.Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}
		}

		/// <summary>
		/// Sees every ISP message but acts only on OcrMaxAutoTuneResponse. A reply that cannot be
		/// parsed, one for another cell, or one for a different sub-command is ignored without
		/// error.
		/// </summary>
		private void InSight_IspMessage(object sender, IspMessageEventArgs args)
		{
			if (args.Type != IspMsgType.OcrMaxAutoTuneResponse)
			{
				return;
			}

			// The read-only stream wraps the message bytes without copying them.
			using (var ms = new MemoryStream(args.MessageBytes, 0, args.MessageBytes.Length, false, true))
			{
				using (IspReader br = new IspReader(ms, this.InSight.Language))
				{
					OcrMaxAutoTuneResponse resp = null;
					try
					{
						resp = new OcrMaxAutoTuneResponse(br);
					}
					catch (Exception)
					{
						resp = null;
					}

					if (resp == null)
					{
						return;
					}

					if (resp.CellLocation != this.CellLocation)
					{
						return;
					}

					if (resp.Command != OcrMaxAutoTuneSubCommands.GetDiagnosticData)
					{
						return;
					}

					this.DiagnosticData = resp.DiagnosticData;
				}
			}
		}
	}
}
