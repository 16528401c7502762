using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	using System.Collections;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Net;
	using System.Security.Permissions;

	using Cognex.Telvaren.UserInterface;
	using Cognex.InSight.Extensions;

	using Newtonsoft.Json;

	/// <summary>
	///    Represents an ISP client component.
	/// </summary>
	public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
	{
		#region --- Implementation -------------------------------------------

		private void InitOnJobChange(bool connecting)
		{
			lock (this) {
				using (Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Info.TraceFunction("InitOnJobChange"))
				{
					mTagHandler.InitConnectionVariables();
					DisposeTemporaryImages();
					mImgBuild.Set(new SolmetorImage());
					mFlyoverImgBuild = new ArrayList();
					mActivePolylineGraphicTransfer = null;
					mGraphicsBuild = new Cognex.InSight.Graphic.SolmetorGraphicCollection();
					mDataBuild = new Cognex.InSight.Cell.SolmetorCellCollection();
					mExpressions = new SolmetorExpressionCollection();
					mJobExecutionInfo = null;

					mJobAvailableCellsInfo = new SolmetorJobAvailableCellsInfo(0);

					mEasyViewItemsToRemove = null;
					mLastEmptyCellRange = SolmetorCellRange.Empty;
					mAuthorizedValuesBuild = new SolmetorAuthorizedValueCollection();

					if (connecting) {
						// Last images are cleared only on connect. A job change keeps them.
						foreach (var cell in mLastImages) {
							cell.Set(null);
						}

						foreach (var cell in mLastUnqueuedImages) {
							cell.Set(null);
						}

						mMessageBoxOpen = false;
						SetEditInProgress(false);
						mNeedMissingExpressions = false;
					}

					SetPendingResult(new SolmetorResultSet());

					mEvMessageHandler.TagMapCollection.Clear();

					SetNeedExpressionsAfterMsgBox(false);

					mReadyForTrim = false;
					mCellsNeededForUI = null;
				}
			}
		}

		private void SetNeedExpressionsAfterMsgBox(bool needExpressions)
		{
			lock (this) {
				// The counter stays at 0 or 1. Passing false lowers it by one but never below
				// zero. Passing true while it is zero raises it to one.
				if (needExpressions && mNeedExpressionsAfterMsgBox == 0)
				{
					mNeedExpressionsAfterMsgBox += 1;
				}
				else if (!needExpressions && mNeedExpressionsAfterMsgBox > 0)
				{
					mNeedExpressionsAfterMsgBox -= 1;
				}
			}
		}

		private void SetEditInProgress(bool editInProgress)
		{
			mEditInProgress = editInProgress;

			if (mSocket != null) {
				if (editInProgress) {
					var version = this.mSettings;
					// The extended receive heartbeat is turned on only for host versions that
					// compare below the given version. Ending the edit always turns it off.
					if (version != null && version.Version.CompareTo(new Cognex.InSight.Sensor.SolmetorHostVersion(2, 90, 0, 1, 0)) < 0)
					{
						mSocket.UseExtendedReceiveHeartBeat = true;
					}
				}
				else {
					mSocket.UseExtendedReceiveHeartBeat = false;
				}
			}
		}

		internal bool EditInProgress
		{
			get { return mEditInProgress; }
		}

		/// <summary>
		/// Send Paste ISP Message
		/// </summary>
		/// <param name="selected">The range of cells that are to be pasted over.</param>
		/// <param name="clipboard">Cell Data</param>
		private void SendPaste(SolmetorCellRange selected, byte[] clipboard, short flags)
		{
			if (mMessageBoxOpen)
			{
				CancelMessageBox();
			}

			this.CheckConnected();
			this.CheckBusy();

			// Clipboard data is split into chunks of 5000 bytes. Example: 12000 bytes go out as
			// chunks 0, 1 and 2 of 5000, 5000 and 2000 bytes, and only chunk 2 carries the last
			// flag.
			int messageClipboardMaxSize = 40000 / 8;
			try
			{
				// A null or empty clipboard sends nothing. The message box is still cancelled, and
				// the connected and busy checks still run and may throw.
				if (clipboard != null && clipboard.Length != 0)
				{
					bool grabAllTags = true;
					// The first four bytes are read, so the prefix test needs at least that many.
					// Clipboards of four bytes or fewer always make the paste fetch all tags.
					if (clipboard.Length > 4)
					{
						// If whatever is getting pasted is less than the size of the entire spreadsheet we
						// will try to just grab the expressions for those cells instead of all cells.
						if (clipboard[0] == '\'' &&
							clipboard[1] == 'C' &&
							clipboard[2] == 'P' &&
							clipboard[3] == ':')
						{
							// Copy and paste partial spreadsheet case.
							grabAllTags = false;
						}
					}

					int[] rowHeights = null;
					int[] colWidths = null;
					// Row heights and column widths are taken before the paste. They are written
					// back afterwards only where the sensor's values now differ.
					if (selected.Row >= mJobInfo.ProcessorConstants.SpreadsheetRows)
					{
						rowHeights = mJobInfo.GetRowHeights(selected);
						colWidths = mJobInfo.GetColumnWidths(selected);
					}

					int size;
					int inc = 0, messageSize = clipboard.Length;

					for (int i = 0; messageSize > 0; ++i)
					{
						size = (messageSize >= messageClipboardMaxSize) ? messageClipboardMaxSize : messageSize;
						messageSize -= size;

						mWriter.Compose(IspMsgType.Paste, flags, selected.Location, 12);
						mWriter.Write((short)selected.Rows);
						mWriter.Write((short)selected.Columns);
						mWriter.Write((short)i);
						mWriter.Write((short)size);

						// Each chunk header carries its index, its size, a last-chunk flag, the
						// chunk limit and the total length, so the sensor can put the pieces back
						// together.
						mWriter.Write((short) ((messageSize == 0) ? 1 : 0));
						mWriter.Write((short) messageClipboardMaxSize);
						mWriter.Write(clipboard.Length);
						for (int j = 0; j < size; j++)
						{
							mWriter.Write(clipboard[inc + j]);
						}

						// Only the last chunk waits for a Response. Earlier chunks are sent
						// without waiting.
						if (messageSize == 0)
						{
							try
							{
								//! Don't imitate SendGetExpressions(). It has to actually block here.
								//! The user is likely the Paste() function and it catches dirty exceptions.
								SetLoadExpressionsInProgress(true);
								MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Response, 45000);
								if (waiter.MsgReceived)
								{
									// Sensors with a version of PaLM greater than 1.9.30 will send you an opcAll
									if (grabAllTags)
									{
										GrabExpressionsAndTags();
									}
									else
									{
										GrabExpressionsAndTags(selected, new SolmetorCellRange[0]);
									}

									if (rowHeights != null)
									{
										if (!ArraysAreEqual(mJobInfo.GetRowHeights(selected), rowHeights))
										{
											mJobInfo.SetRowHeights(selected, rowHeights);
										}

										if (!ArraysAreEqual(mJobInfo.GetColumnWidths(selected), colWidths))
										{
											mJobInfo.SetColumnWidths(selected, colWidths);
										}
									}

									MakeNewResult(true);
								}
								else if (waiter.MessageBoxOpened)
								{
									// When the wait ends because a message box opened, expressions
									// are fetched once it closes. GrabMessageBoxPreventedData does
									// that through the counter.
									FailedToGetResponse = true;
									//! We don't want to change to Software Mode because the
									//! sensor doesn't use software mode, we just hold off on
									//! updating expressions and symbols until right after
									//! the message box closes.  The sensor doesn't send any
									//! of this data during the MessageBox.
									SetNeedExpressionsAfterMsgBox(true);
								}
								else
								{ 
									// neither message received nor connected losed.
									FailedToGetResponse = true;
								}
							}
							finally
							{
								SetLoadExpressionsInProgress(false);
							}
						}
						else
						{
							SendBuffer(mWriter);
						}

						inc += size;
					}
				}
			}
			catch (SolmetorException)
			{
				// don't add the extra info.
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		internal void SendJobServerPathReq()
		{
			if (mWriter == null)
			{
				return;
			}

			try
			{
				mWriter.Compose(IspMsgType.JobServerPathReq, 2);
				MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.JobServerPathResp);
				// A message box opening counts as handled. Only a wait with neither a reply nor a
				// box throws NoResponse.
				if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Cognex.InSight.Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				// don't add the extra info.
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		private bool FirmwareDrivenTestRunSupported
		{
			get
			{
				return mJobInfo != null && mJobInfo.ProcessorConstants.FirmwareDrivenTestRunSupported;
			}
		}

		/// <summary>
		/// Checks to see if the Sensor supports send Job Name without reloading expressions.
		/// </summary>
		private bool SendJobNameSupported
		{
			//! When firmware running test was added, 
			//! support for sending job name generically was added
			get { return FirmwareDrivenTestRunSupported || !(Sensor.Version.CompareTo(5, 2, 0) < 0); }
		}

		/// <summary>
		/// Checks if the sensor supports the sending of images by filename.
		/// </summary>
		private bool SendImageNameSupported
		{
			get { return Sensor.Version.CompareTo(5, 9, 2) >= 0; }
		}

		/// <summary>
		/// Incurs a little bit of round-trip delay, but is simple to use because the state
		/// is updated before it returns.
		/// </summary>
		internal void StartTestRun()
		{
			// With no firmware support or no resource, only the local state changes. A
			// NotConnected state leaves everything untouched.
			if (FirmwareDrivenTestRunSupported && mTestRun != null)
			{
				if (State == SolmetorInSightState.NotConnected)
				{
					return;
				}

				try
				{
					if (mTestRun.Start() == 0)
					{
						TestRunState = SolmetorTestRunState.RunningClientDriven;
					}
				}
				catch (SolmetorNetworkException e)
				{
					// A network exception without an inner exception is rethrown. Otherwise the
					// resource is dropped and the state is set locally, so later calls take the
					// local-only branch.
					if (e.InnerException == null)
					{
						throw;
					}

					Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Error.TraceException(e);

					DestroyTestRunResource();
					TestRunState = SolmetorTestRunState.RunningClientDriven;
				}
			}
			else
			{
				TestRunState = SolmetorTestRunState.RunningClientDriven;
			}
		}

		internal void StopTestRun()
		{
			if (FirmwareDrivenTestRunSupported && mTestRun != null)
			{
				if (State == SolmetorInSightState.NotConnected)
				{
					return;
				}

				try
				{
					if (mTestRun.Stop() == 0)
					{
						TestRunState = SolmetorTestRunState.Idle;
					}
				}
				catch (SolmetorNetworkException e)
				{
					if (e.InnerException == null)
					{
						throw;
					}

					Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Error.TraceException(e);

					DestroyTestRunResource();
					TestRunState = SolmetorTestRunState.Idle;
				}
			}
			else
			{
				TestRunState = SolmetorTestRunState.Idle;
			}
		}

		internal void AbortTestRun()
		{
			if (FirmwareDrivenTestRunSupported && mTestRun != null)
			{
				if (State == SolmetorInSightState.NotConnected)
				{
					return;
				}

				try
				{
					TestRunState = mTestRun.Abort();
				}
				catch (SolmetorNetworkException e)
				{
					if (e.InnerException == null)
					{
						throw;
					}

					Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Error.TraceException(e);

					DestroyTestRunResource();
					// Abort has no expectation of sending anything to the sensor,
					// the user may have even unplugged the sensor, so we'll just
					// go straight to assuming the sensor is idle.
					TestRunState = SolmetorTestRunState.Idle;
				}
			}
			else
			{
				TestRunState = SolmetorTestRunState.Idle;
			}
		}

		/// <summary>
		/// This function will create the Sensor Resources when connecting to the sensor, and re-create them
		/// when a new job is loaded.  Due to the mechanics of Job changes on the sensor currently we need to 
		/// reinitialize the Authorization DotNetResource interface when a new job is loaded.
		/// </summary>
		private void CreateTestRunResource()
		{
			if (!FirmwareDrivenTestRunSupported)
			{
				return;
			}

			// We have to dispose of the resources before creating the new ones.
			DestroyTestRunResource();
			try
			{
				mTestRun = new SolmetorTestRun(SystemResource);
				RequestTestRunState();

				// A run the sensor still reports as client driven is stopped when the resource is
				// created.
				if (TestRunState == SolmetorTestRunState.RunningClientDriven)
				{
					StopTestRun();
				}
			}
			catch (SolmetorNetworkException e)
			{
				if (e.InnerException == null)
				{
					throw;
				}

				Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Error.TraceException(e);

				DestroyTestRunResource();
			}
		}

		/// <summary>
		/// This function will destroy the Sensor Resources
		/// </summary>
		private void DestroyTestRunResource()
		{
			if (mTestRun != null)
			{
				try
				{
					mTestRun.RemoveStateHandler(TestRunStateChange);
				}
				catch (SolmetorNetworkException e)
				{
					if (e.InnerException == null)
					{
						throw;
					}

					Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Error.TraceException(e);
				}

				mTestRun = null;
			}
		}

		/// <summary>
		/// This function will create the Sensor Resources when connecting to the sensor, and re-create them
		/// when a new job is loaded.  Due to the mechanics of Job changes on the sensor currently we need to 
		/// reinitialize the Authorization DotNetResource interface when a new job is loaded.
		/// </summary>
		private void CreateResultsQueueResource()
		{
			// The info starts as unsupported with zero sizes. The config object is created only
			// once; every call refills the info from it.
			mResultsQueueInfo = new SolmetorSeparateResultsQueueInfo();
			mResultsQueueInfo.Supported = false;
			mResultsQueueInfo.FailSize = 0;
			mResultsQueueInfo.PassSize = 0;
			if (mResultsQueueConfig == null)
			{
				mResultsQueueConfig = new SolmetorResultsQueueConfig(SystemResource);
			}
			CreateResultsQueueInfo();
		}

		private void CreateResultsQueueInfo()
		{
			if (mResultsQueueConfig != null)
			{
				if (mResultsQueueConfig.GetIsSupported())
				{
					mResultsQueueInfo.Supported = true;
					ReadQueueSizes();
				}
			}
		}

		private void ReadQueueSizes()
		{
			mResultsQueueInfo.FailSize = mResultsQueueConfig.GetFailSize();
			mResultsQueueInfo.PassSize = mResultsQueueConfig.GetPassSize();
		}

		public SolmetorSeparateResultsQueueInfo ResultsQueueInfo
		{
			get { return mResultsQueueInfo; }
		}

		/// <summary>
		/// Send the pass and fail queue size.  On input the passSize and failSize are
		/// the requested size.  On output the passSize and failSize are the actual achieved size
		/// (possibly smaller if the queue size is too large based on the image size and available memory)
		/// The goal is to try to drive to the requested queue sizes, but not fail due to an out of memory
		/// condition.
		/// </summary>
		/// <param name="passSize">On input the requested pass queue size.  On output the pass queue size actually achieved</param>
		/// <param name="failSize">On input the requested fail queue size.  On output the fail queue size actually achieved</param>
		public void SendSeparateResultsQueueSize(int passSize, int failSize)
		{
			if (mResultsQueueInfo.Supported)
			{
				SanitizeResultsQueueSizes(ref passSize, ref failSize);

				int p, f;
				// We want them to grow in parallel.  We don't know what the max
				// is because that is dependent on the sensor resolution and its available memory.

				// We try to send the failSize first because, if it fails, we can avoid having to send the pass size
				if (failSize < passSize)
				{
					// order is f, p, f
					f = AttemptToSetSize(mResultsQueueConfig.SetFailSize, failSize);
					p = AttemptToSetSize(mResultsQueueConfig.SetPassSize, passSize);

					// If the pass size changed we try to reset the fail size
					if (p > 1)
					{
						AttemptToSetSize(mResultsQueueConfig.SetFailSize, f);
					}
				}
				else if (failSize > passSize)
				{
					// order is p, f, p
					p = AttemptToSetSize(mResultsQueueConfig.SetPassSize, passSize);
					f = AttemptToSetSize(mResultsQueueConfig.SetFailSize, failSize);

					// if the fail size changed we try to reset the pass size
					if (f > 1)
					{
						AttemptToSetSize(mResultsQueueConfig.SetPassSize, p);
					}
				}
				else
				{
					// order doesn't matter here because we assume that the total queuesize will get clipped
					// the same way in either case
					AttemptToSetSize(mResultsQueueConfig.SetFailSize, failSize);
					AttemptToSetSize(mResultsQueueConfig.SetPassSize, passSize);
				}
				ReadQueueSizes();
			}
		}

		/// <summary>
		/// Attempts to set the property, catching any error when the value can't be set (not enough space available)
		/// and then binary searching for the right size of queue that will succeed.  Returns the size that the queue
		/// can be set to successfully.
		/// </summary>
		/// <param name="setter">The method that sets the value</param>
		/// <param name="value">The value to set</param>
		/// <returns>Returns the actual size of the segment</returns>
		private int AttemptToSetSize(Action<int> setter, int value)
		{
			// Sizes are tried first as given, then halved, then scanned upward one at a time.
			// Every try is a real send to the sensor.
			if (TrySetValue(setter, value))
			{
				return value;
			}
			else
			{
				// Because we only show powers of 2, we don't need the exhaustive linear search
				// Do this binary search to find the correct answer quickly
				int lastFailure = 0;
				bool success = false;
				// Find the order of magnitude of the failure
				// run down to 1 to make sure zero case is tested
				while (value > 0 && !success)
				{
					lastFailure = value;
					value = value >> 1;
					success = TrySetValue(setter, value);
				}

				// Only reached when every halved size, zero included, failed with out-of-memory.
				// Any other error has already propagated out of TrySetValue.
				if (!success)
				{
					// successfully finding an achievable value is more important than this one failing
					// we aren't trying to avoid gaps, we just want to get an algorithm that will find the correct value and build a queue
					// We can't handle this error well, someone changed the max queue size out from under us.  Let's reread everything.
					// TrySetValue will throw all exceptions except OutOfMemory
					throw new ArgumentOutOfRangeException();
				}
				// compute the initial bounds of the search
				// the last failure is known to fail, so we don't need to try it.
				// the last failure is based on a power of two, so we'll skip it in the first pass.
				int left = value + 1;

				// This loop will search between the last success and the last failure.
				// We haven't tested the midpoint because it is the last failure and known to fail
				while (success && left < lastFailure)
				{
					success = TrySetValue(setter, left);
					left++;
				}

				// Returns one below the first size that failed in the upward scan, or lastFailure
				// - 1 when every size up to there succeeded. The queue is left set to whatever
				// size was tried last.
				return success ? left - 1 : left - 2;
			}
		}

		/// <summary>
		/// Attempts to set the property, catching any error when the value can't be set (not enough space available).
		/// </summary>
		/// <param name="setter">The method that sets the value</param>
		/// <param name="value">The value to set</param>
		/// <returns>Returns true if the value is successfully set.  False if there is an insufficient resource error.
		/// Under normal circumstances will propagate the error.</returns>
		private static bool TrySetValue(Action<int> setter, int value)
		{
			try
			{
				setter(value);
			}
			catch (SolmetorNetworkException e)
			{
				if (IsOutOfMemory(e))
				{
					return false;
				}
				else
				{
					throw;
				}
			}
			return true;
		}

		/// <summary>
		/// Checks to see if the resource is out of memory based on the error codes and returns true or false.
		/// </summary>
		/// <param name="ex">An exception to check</param>
		/// <returns>True or False</returns>
		private static bool IsOutOfMemory(Exception ex)
		{
			var ce = ex.FindInnerException<COMException>();
			// Only this one COM error code, found anywhere in the inner exception chain, counts as
			// "does not fit". TrySetValue rethrows every other SolmetorNetworkException.
			if (ce != null && ce.ErrorCode == -2147483646)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sanitize the new queue sizes so that they will fit in the max size and try to keep
		/// the ratio between the two the same as before they were adjusted.
		/// </summary>
		/// <param name="passSize">The pass queue size to set. On output it is legal to set.</param>
		/// <param name="failSize">The fail queue size to set.  On output it is legal to set.</param>
		private void SanitizeResultsQueueSizes(ref int passSize, ref int failSize)
		{
			int maxQueueSize = mResultsQueueConfig.GetMaxResults();
			// Example with a maximum of 100: fail 120 becomes fail 99 and pass 1. Pass 70 with
			// fail 50 sums to 120, so fail becomes 30. Pass 60 with fail 60 becomes 50 and 50.
			// Pairs whose sum is within the maximum are left unchanged.
			if (failSize >= maxQueueSize)
			{
				failSize = maxQueueSize - 1;
				passSize = 1;
			}
			else if (passSize >= maxQueueSize)
			{
				passSize = maxQueueSize - 1;
				failSize = 1;
			}
			else if (passSize + failSize > maxQueueSize)
			{
				if (failSize > passSize)
				{
					passSize = maxQueueSize - failSize;
				}
				else if (passSize > failSize)
				{
					failSize = maxQueueSize - passSize;
				}
				else
				{
					// With an odd maximum the pass queue gets the extra slot. For example, 101
					// splits into fail 50 and pass 51.
					failSize = maxQueueSize/2;
					passSize = maxQueueSize - failSize;
				}
			}
		}

		/// <summary>
		/// Indicates whether all EZ tools explicitly are enabled or if any were ommitted.
		/// </summary>
		public bool AllEzToolsEnabled
		{
			// Null means that the sensor did not explicitly provide at least one,
			// in which case we must default all tools to being enabled.
			// An empty list would mean that it did provide a list but that none are enabled.
			get { return mEzToolSettings == null || mEzToolSettings.Length == 0; }
		}

		/// <summary>
		/// Indicates whether the EZ tool with the indicated GUID is enabled or not.
		/// </summary>
		/// <param name="guid">GUID for an EZ tool.</param>
		/// <returns>True if the GUID is enabled, False if not enabled.</returns>
		public bool IsEzToolEnabled(Guid guid)
		{
			// Null means that the sensor did not explicitly provide at least one,
			// in which case we must default all tools to being enabled.
			return AllEzToolsEnabled || mEzToolSettings.Any((s) => s.Guid == guid);
		}

		/// <summary>
		/// Retrieves the SolmetorEzToolSettings for the EZ tool with the indicated GUID.
		/// </summary>
		/// <param name="guid">GUID for an EZ tool.</param>
		/// <returns>The associated SolmetorEzToolSettings for the EZ tool, or null if none exist with that guid.</returns>
		public SolmetorEzToolSettings GetEzToolSettings(Guid guid)
		{
			return mEzToolSettings == null ? null : mEzToolSettings.FirstOrDefault((s) => s.Guid == guid);
		}

		/// <summary>
		/// Retrieve the settings for EZ tools from the Sensor, return null if it couldn't be gotten.
		/// </summary>
		private SolmetorEzToolSettings[] GetToolSettingsFromSensor()
		{
			SolmetorEzToolSettings[] result = null;
			try
			{
				result = mEzToolConfig.GetAllowedTools();
			}
			catch (SolmetorNetworkException)
			{
				//if we can't talk to the camera we'll just check
				//the acuris list as well, no hits there mean no
				//tools.
			}

			// A single placeholder entry makes the list non-empty, so AllEzToolsEnabled turns
			// false and tools are checked against this list alone.
			if ((result == null || result.Length == 0) && Sensor.SupportsTool(Cognex.InSight.Sensor.SolmetorSupportedTools.LiteUI) 
				&& !SolmetorEzToolConfig.CanProvideAllowedToolsForEzOnlySensor(Settings.GetFeatureFamily()))
			{
				result = new[] { new SolmetorEzToolSettings(false, Guid.Empty) };
			}

			return result;
		}

		/// <summary>
		/// This function will create the ez tool config resource when connecting to the sensor
		/// </summary>
		private void CreateEzToolConfigResource()
		{
			// Runs once per config object. Later calls keep the settings read the first time.
			if (!Sensor.EZBuilderToolConfigSupported || mEzToolConfig != null)
			{
				return;
			}
			
			SolmetorEzToolSettings[] settings = null;

			mEzToolConfig = new SolmetorEzToolConfig(SystemResource);

			// Older sensors are never queried. For them, and when the query gives nothing, the
			// list is derived locally from feature family, color support and version.
			if (Sensor.Version.CompareTo(5, 3, 0) >= 0)
			{
				settings = GetToolSettingsFromSensor();
			}

			if (settings == null || settings.Length == 0)
			{
				settings = mEzToolConfig.GetAllowedTools(Settings.GetFeatureFamily(),
					ProcessorConstants.IsColor, Sensor.Version);
			}

			mEzToolSettings = settings;
		}

		private void RequestTestRunState()
		{
			if (!FirmwareDrivenTestRunSupported || mTestRun == null)
			{
				return;
			}

			mTestRun.AddStateHandler(TestRunStateChange);
			TestRunState = mTestRun.GetState();
		}
		private void TestRunStateChange(object sender, Telvaren.ComponentModel.TelvarenResourceEventArgs e)
		{
			var data = new SolmetorTestRunStateChangeData(e);

			TestRunState = data.State;
		}

		/// <summary>
		/// Handles more advanced logic for checking if the calculated ROI arrays are equal.
		/// </summary>
		/// <param name="a">One ROI array.</param>
		/// <param name="b">The other ROI array.</param>
		/// <returns>True or False</returns>
		private static bool ArraysAreEqual(int[] a, int[] b)
		{
			bool result = false;

			// Two null arrays are equal. One null array never equals another array. Otherwise
			// lengths and then elements are compared.
			if (a == b)
			{
				result = true;
			}
			else if (a != null && b != null)
			{
				if (a.Length == b.Length)
				{
					int i;
					for (i = 0; i < a.Length; ++i)
					{
						if (a[i] != b[i])
						{
							break;
						}
					}

					result = (i == a.Length);
				}
			}

			return result;
		}

		private bool IsMessageBoxPreventedData
		{
			get { return mJobInfo.CachedNewRowOrColumnSizeRequest || mNeedExpressionsAfterMsgBox > 0; }
		}

		private void GrabMessageBoxPreventedData()
		{
			// Skipped while busy. Errors are only traced, so the cached request and the
			// expressions are retried on a later call.
			if (Busy) { return; }
			try
			{
				mJobInfo.HandleCachedRequest();
				if (mNeedExpressionsAfterMsgBox > 0 && GrabExpressionsAndTags())
				{
					DeleteUnneededCells();
					MakeNewResult(true);
				}
			}
			catch (Exception e)
			{
				Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Error.TraceMessage("GrabMessageBoxPreventedData: {0}",
				                                                       e.Message);
			}
		}

		/// <summary>
		/// Sends a GetExpressions(), and sends gotOpcItems event
		/// </summary>
		private bool GrabExpressionsAndTags()
		{
			// Update controls and graphics
			mReadyForTrim = GrabExpressionsAndTags(false);

			if (mJobInfo != null)
			{
				mCustomViewCellRanges = mJobInfo.GetCustomViewRanges();
			}
			else
			{
				mCustomViewCellRanges = new SolmetorCellRange[] { };
			}

			return mReadyForTrim;
		}

		private bool GrabExpressionsAndTags(bool dialogRange)
		{
			if (dialogRange)
			{
				return GrabExpressionsAndTags(new SolmetorCellRange(400, 0, 200, 26));
			}

			// In trim mode only A0 of each sheet is requested. Otherwise a full block of each
			// sheet is requested. Four sheets mean one range per sheet; any other sheet count
			// requests only the first sheet.
			if (mTrimForUI)
			{
				if (mJobInfo.SheetInfo.Count() == 4)
				{
					return GrabExpressionsAndTags(
						new SolmetorCellRange("A0"),
						new SolmetorCellRange("1!A0"),
						new SolmetorCellRange("2!A0"),
						new SolmetorCellRange("3!A0")
						);
				}
				return GrabExpressionsAndTags(new SolmetorCellRange("A0"));
			}
			
			if (mJobInfo.SheetInfo.Count() == 4)
			{
				return GrabExpressionsAndTags(
					new SolmetorCellRange(0, 0, 600, 26),
					new SolmetorCellRange(new SolmetorSheetDefinition(1, string.Empty), 0, 0, 600, 26),
					new SolmetorCellRange(new SolmetorSheetDefinition(2, string.Empty), 0, 0, 600, 26),
					new SolmetorCellRange(new SolmetorSheetDefinition(3, string.Empty), 0, 0, 600, 26)
				);
			}
			return GrabExpressionsAndTags(new SolmetorCellRange(0, 0, 600, 26));
		}

		private bool GrabExpressionsAndTags(SolmetorCellRange cellRange, params SolmetorCellRange[] cellRanges)
		{
			using (Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Info.TraceFunction("SolmetorIspClient.GrabExpressionsAndTags"))
			{
				try
				{
					if (SendGetExpressions(cellRange, true) == null)
					{
						return false;
					}

					// The extra ranges are used only when exactly three are given, one for each
					// additional sheet. Other counts fetch just the first range.
					if (cellRanges != null && cellRanges.Count() == 3)
					{
						for (int i = 0; i < 3; ++i)
						{
							if (SendGetExpressions(cellRanges[i], true) == null)
							{
								return false;
							}
						}
					}

					EvMessageHandler.SendOutputNameList();
					// Prevent backspinning tags across updates if we have newer tags.
					UpdateOpcTags(false);
					mTagHandler.GrabAllTags();

					CacheJobInfo();
				}
				catch (SolmetorException)
				{
					// don't add the extra info.
					throw;
				}
				catch (Exception e)
				{
					throw new SolmetorNetworkException(e);
				}

				//! Now that the job info has updated a second time we can clear the
				//! Need Expressions flag.
				SetNeedExpressionsAfterMsgBox(false);
			}
			return true;
		}

		private void SendConnect(string client, string username, string password, byte language)
		{
			if (mWriter == null)
			{
				return;
			}

			// Connect2 sends capability and option masks instead of name fields, and turns off
			// socket throttling. The client, username and password arguments are not used in that
			// message.
			if (UsingConnect2)
			{
				mWriter.Compose(IspMsgType.Connect2, (short) 201, 20);
				mWriter.Write(language); // always byte
				mWriter.Write((byte) 0); // extra: remote

				mWriter.Write((byte) 0);
				mWriter.Write((byte) 0);

				// send software mode
				mWriter.Write(mGuiCaps);

				mWriter.Write((int) mIspConnectItems);
				mWriter.Write((int) mIspResultItems);
				mWriter.Write((int) mIspConnect2Options);
				mSocket.EnableThrottling = false;
			}
			else
			{
				mWriter.Compose(IspMsgType.Connect, (short) 201, 170);

				// client program name
				mWriter.Write("In-Sight SDK", 64);

				// username & password, which are always empty
				mWriter.Write(String.Empty, 16);
				mWriter.Write(String.Empty, 16);

				mWriter.Write((byte) 255); // always
				mWriter.Write(language); // always byte

				// write out a little information that the camera doesn't pay attention to 
				mWriter.Write(client, 64);

				// send software mode
				mWriter.Write(mGuiCaps);
			}

			SendBuffer(mWriter);
		}

		private void HandleNewCell(ConstructCell cellConstructor)
		{
			SolmetorCellFlags flags = (SolmetorCellFlags) mReader.ReadInt16();

			SolmetorCellLocation location = mReader.ReadLocation();
			int locationHash = location.GetHashCode();
			lock (this)
			{
				// discard temporary graphics here as the backup over UDP start running in response
				// to the cell change and can end up inserting an item into the graphics list before
				// we've gotten the graphic for it since we're busy trying to read from the queue.
				mGraphicsBuild.RemoveAll(locationHash);
			}

			//! When using TrimForUI, never change the second backup until we've grabbed the expressions
			//! that tell us we've got the full UI again.
			if (mCellsNeededForUI != null &&
				mCellsNeededForUI.GetItem(locationHash) == null && location.Row < 400)
			{
				// This cell hasn't been received and isn't part of the 
				// ranges we need for the UI then don't process it.
				return;
			}

			Cognex.InSight.Cell.SolmetorCell cell = cellConstructor();
			// InitBinary and ReadAuthorizedValue both read from mReader, in that order. Reordering
			// them or skipping one would misalign the rest of the message.
			cell.InitBinary(flags, location, mReader);
			if (cell.Control && cell is Cognex.InSight.Cell.SolmetorCellString)
			{
				// Can't change values set in the result, must use a clone
				cell = (Cognex.InSight.Cell.SolmetorCell) ((Cognex.InSight.Cell.SolmetorCellString) cell).InternalClone();
			}

			if (cell.SupportsAuthorization)
			{
				// Store any authorization data from the cell.
				mAuthorizedValuesBuild.StoreItem(cell.ReadAuthorizedValue(mReader));
			}

			// The data from the sensor may have changed.
			SolmetorSymbolicTag symbolicTag = mEvMessageHandler.TagMapCollection[location];
			if (symbolicTag != null)
			{
				cell.SetSymbolicTag(symbolicTag.Name, symbolicTag.ExposeToOpc);
			}

			// Used by Update() to determine when to call MakeNewResult.
			// If we've received the last thing we need when optimizing data
			// for the UI, set the flag for mReadyForTrim to true.
			mTrimNeeded = mTrimForUI && !mReadyForTrim;

			// When trimming, only the cell whose location hash is 0 gets its expression attached.
			if (!mTrimForUI || locationHash == 0)
			{
				// Expression (if there is one) for this cell.
				SolmetorExpression expr = mExpressions.GetItem(locationHash);
				if (expr != null)
				{
					cell.SetExpressionAndState(expr);
				}
			}

			mDataBuild.StoreItem(cell);
		}

		private void MakeNewPendingResult()
		{
			if (mPendingResult.Get() != null)
			{
				lock (this)
				{
					SolmetorResultSet pending = mPendingResult.Get();
					// The new instance keeps the pending id, cells, images and graphics. Job info
					// and status level are refreshed, and the pending reference changes so the
					// update is picked up.
					SetPendingResult(new SolmetorResultSet(
						pending.Id,
						pending.Cells,
						pending.Images,
						pending.Graphics,
						mJobInfo.ProcessorConstants,
						mCachedJobInfo,
						pending.PropertySheetCell,
						mTagHandler,
						mJobExecutionInfo,
						GetStatusLevel(pending.Cells),
						false));
					AddResultsChangedEvent();
				}
			}
		}

		public void MakeNewResult(bool fireResultsChanged)
		{
			lock (this)
			{
				using (Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Info.TraceFunction("SolmetorIspClient.MakeNewResult"))
				{
					// update images in live view if they need it
					HandleUpdateComplete(false);

					lock (this)
					{
						SolmetorResultSet newResult = mPendingResult.Get();

						if (newResult == null)
						{
							return;
						}

						// Make the pending result current.
						if (ReferenceEquals(mResult.Get(), newResult) == false)
						{
							AvoidEmptyCellsCollection(newResult);
							mResult.Set(newResult);
						}

						if (fireResultsChanged)
						{
							SetPendingResult(new SolmetorResultSet(
								newResult.Id,
								newResult.Cells,
								newResult.Images,
								newResult.Graphics,
								mJobInfo.ProcessorConstants,
								mCachedJobInfo,
								newResult.PropertySheetCell,
								mTagHandler,
								mJobExecutionInfo,
								GetStatusLevel(newResult.Cells),
								false));
							AddResultsChangedEvent();
						}
					}
				}
			}
		}

		public void AddResultsChangedEvent()
		{
			if (mEventManager != null)
			{
				mEventManager.ResultsChanged.AddEvent(new SolmetorInternalEventArgs(mConnectionCookie));
			}
		}

		/// <summary>
		/// Unqueued image results only for the FreezeTrain mode
		/// </summary>
		public SolmetorImage LastUnqueuedImage
		{
			get { return mLastUnqueuedImages[0].Get(); }
		}

		/// <summary>
		/// Unqueued image result only for the FreezeTrain mode
		/// </summary>
		public SolmetorImage GetLastUnqueuedImage(int sheet)
		{
			return mLastUnqueuedImages[sheet].Get();
		}

		private SolmetorStatusLevel GetStatusLevel(Cognex.InSight.Cell.SolmetorCellCollection cells)
		{
			// A negative JobPassFail counts as no value. A pass/fail location row of -1 means the
			// status is computed from the cells instead.
			if (mJobExecutionInfo != null &&
				mJobExecutionInfo.JobPassFail >= 0)
			{
				if (mPassFailSettings != null)
				{
					return (mPassFailSettings.Location.Row == -1) ?
						mResultsQueue.ComputeStatusLevel(cells) : (SolmetorStatusLevel)mJobExecutionInfo.JobPassFail;
				}
				else
				{
					return (SolmetorStatusLevel) mJobExecutionInfo.JobPassFail;
				}
			}

			return mResultsQueue.IsAvailable ? mResultsQueue.ComputeStatusLevel(cells) : SolmetorStatusLevel.None;
		}

		internal bool UpdateExposedResults()
		{ 
			TelvarenUIPropertyView[] easyViewItemsToRemove = null;
			//! Make sure we are not in the middle of updating
			lock (this)
			{
				SolmetorResultSet results;
				// While the queue service is frozen and no live acquisition runs, the queued
				// result is exposed instead of the live pending one.
				if (mResultsQueueServiceProvider != null && mResultsQueueServiceProvider.IsFrozen && !AnyLiveAcquisition)
				{
					results = mPendingQueuedResult.Get();
				}
				else
				{
					results = mPendingResult.Get();
				}

				//! Return if the pending result is unset or identical to the current result.
				if (results == null || ReferenceEquals(mResult.Get(), results))
				{
					return false;
				}

				// Some queueing modes like FreezeTrain don't expose the results until they are unfrozen.
				mResult.Set(results);
				easyViewItemsToRemove = mEasyViewItemsToRemove;
				mEasyViewItemsToRemove = null;
			}

			// Strongly suggest that tools should be removed from the Viewer
			if (easyViewItemsToRemove != null)
			{
				try
				{
					SolmetorEasyViewHelper.RemoveEasyViewItems(easyViewItemsToRemove, this);//Gets called from the "UI" thread
				}
				catch (Exception ex)
				{
					Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Error.TraceMessage("RemoveEasyViewItems: {0}", ex.Message);
				}
			}

			return true;
		}

		private string FixPath(string path)
		{
			string current = ((IPEndPoint)mSocket.RemoteEndPoint).Address.ToString();

			// Everything up to and including the remote address and the one character after it is
			// removed. A path ending at the address becomes empty. Only the first loopback
			// occurrence is replaced by the host address.
			int i = path.IndexOf(current);
			if (i != -1)
			{
				int j = i + current.Length + 1;
				if (j < path.Length)
				{
					path = path.Substring(j);
				}
				else
				{
					path = String.Empty;
				}
			}

			const string loopback = "127.0.0.1";
			i = path.IndexOf(loopback);
			if (i != -1)
			{
				path = path.Substring(0, i) + mSocket.HostAddressAsString + path.Substring(i + loopback.Length);
			}

			return path;
		}

		private void SendBeadPath(Cognex.InSight.Graphic.SolmetorGraphicBeadPath beadpath,
			IspMsgType message,
			Cognex.InSight.Graphic.SolmetorGraphicBeadPath.CaliperInspectionFlags includedVertexFlags)
		{
			CheckConnected();

			// The connection check runs before the null check, so a disconnected client throws
			// that error even for a null path.
			if (beadpath == null) { throw new ArgumentNullException("beadpath"); }

			// Vertex flags
			bool insp = includedVertexFlags != 0;
			// A vertex is two floats, 8 bytes, plus a 4-byte flag int when flags are included.
			// That gives 4964 / 12 = 413 vertices per message with flags and 4964 / 8 = 620
			// without.
			int vertsize = insp ? 12 : 8;

			// Number of vertices to send per message.
			int vertsPerMsg = 4964 / vertsize;
			Cognex.InSight.Graphic.SolmetorGraphicBeadPath.Vertex[] vertices = beadpath.Vertices.ToArray();
			try
			{
				// Example: 1000 vertices with flags go out as chunks of 413, 413 and 174. Only the
				// last chunk waits for UpdateComplete. A path with no vertices sends nothing.
				for (int i = 0; i < vertices.Length; i += vertsPerMsg)
				{
					var remainingVertices = vertices.Length - i;

					// Set the last flag to 1 if this is the last chunk.
					bool complete = (remainingVertices <= vertsPerMsg);

					// The number of vertices to send in this particular chunk.
					int n = complete ? remainingVertices : vertsPerMsg;

					// The size of the message currently being composed.
					int messageSize = 36 + (n * vertsize);
					mWriter.Compose(message, messageSize);
					mWriter.Write((short)includedVertexFlags);

					mWriter.Write((short)beadpath.Id);
					mWriter.Write((short) 0); // 16-bit alignment padding.

					beadpath.CellLocation.WriteAsPackedInt32(mWriter);

					// Header items only added once per message.
					mWriter.Write(beadpath.Closed ? 1 : 0);
					mWriter.Write(0.0f);
					// Every chunk repeats the total vertex count, the vertex size, the start index
					// and its own count, so the receiver can place each chunk.
					mWriter.Write(vertices.Length);
					
					// Info about this particular chunk of the beadpath.
					mWriter.Write(vertsize);
					mWriter.Write(i);
					mWriter.Write(n);

					// the vertices in the chunk.
					for (int j = 0; j < n; j++)
					{
						var index = i + j;
						mWriter.Write((float)vertices[index].Location.Row);
						mWriter.Write((float)vertices[index].Location.Column);

						if (insp)
						{
							mWriter.Write((int)vertices[index].Flags);
						}
					}

					// If this is the last chunk send the message, if not it is stored until the next chunk.
					if (complete)
					{
						// waits for the UpdateComplete. (WaitForResponseMsg)
						var waiter = new MsgWaiter(this, mWriter, IspMsgType.UpdateComplete);
						if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
						{
							throw new SolmetorNetworkException(Cognex.InSight.Resources.InSight.NoResponse);
						}
					}
					else
					{
						SendBuffer(mWriter);
					}
				}
			}
			catch (SolmetorException)
			{
				// don't add the extra info.
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}
		#endregion
	}
}
