/*
 * Adapts an In-Sight sensor to the vision validation service: symbolic tag names are resolved to
 * spreadsheet cells, classified into validation tag types, and read, written or actioned through
 * the sensor. The validation specification lives in a job tag, stored as base64 gzip under VALZ
 * when compression is on, or as plain text under VALD. Image sends, value writes and acquisitions
 * share a set of flags driven by sensor events. WaitForResult polls those flags while pumping
 * window messages, so the other calls first run FinishWaitingForResult to complete any wait they
 * interrupted. The symbolic tag map is cached, and it is dropped whenever a new image is sent or
 * acquired.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Services;
using Cognex.InSight.Cell;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal.Resources;
using System.Threading;
using System.IO.Compression;
using System.Text;

namespace Cognex.InSight.Internal
{
	class SolmetorVisionValidationProvider : ITelvarenVisionValidationService
	{
		#region Member Variables

		private readonly SolmetorInSight mInSight;
		/// <summary>
		/// Cached tag map, filled lazily by SymbolicTagCollection; set to null to force a refetch
		/// after a new image or acquisition.
		/// </summary>
		private SolmetorSymbolicTagCollection mSymbolicTagCollection;
		/// <summary>
		/// Set when the awaited result has arrived or a failure ended the wait; WaitForResult loops
		/// until it is true.
		/// </summary>
		private bool mGotImageAndResults;
		/// <summary>
		/// Set by InSight_ResultsChanged and combined with the load flags in UpdateImageAndResults.
		/// </summary>
		private bool mResultsChanged;
		/// <summary>
		/// Outcome of the current send; set by a failed load or by a FileLoadError message.
		/// </summary>
		private bool mLastSendFailed;
		/// <summary>
		/// Holds an outer send's failure flag when another send is entered during its wait, so the
		/// outer call can restore it afterwards.
		/// </summary>
		private readonly Stack<bool> mLastSendFailedStack = new Stack<bool>();
		/// <summary>
		/// True while the polling loop of WaitForResult runs; this is how FinishWaitingForResult
		/// detects a reentrant call.
		/// </summary>
		private bool mWaitingForResult;
		private bool mCompress = true;
		/// <summary>
		/// Exclusive-connection value seen by BeginSession, restored by EndSession.
		/// </summary>
		private bool mLastExclusiveConnectionValue;
		/// <summary>
		/// True only while SendImageToValidate is waiting; a nested send pushes onto
		/// mLastSendFailedStack when it sees this.
		/// </summary>
		private bool mSendingImage;
		/// <summary>
		/// mImageLoading marks a load still pending; UpdateImageAndResults ignores result changes
		/// until mImageLoaded is also set.
		/// </summary>
		private bool mImageLoaded;
		private bool mImageLoading;

		#endregion

		#region Constructors and Destructors

		public SolmetorVisionValidationProvider(SolmetorInSight inSight)
		{
			this.mInSight = inSight;
		}

		#endregion

		#region ITelvarenVisionValidationService Members

		string ITelvarenVisionValidationService.VisionValidationSpecification
		{
			get
			{
				try
				{
					// The compressed tag takes precedence, and the plain tag is read only when
					// VALZ is absent. Any failure, including a bad base64 or gzip payload, yields
					// null.
					var xt = (string)mInSight.GetInternalIsp().TagHandler.JobTag["VALZ"];
					if (xt != null)
					{
						xt = Decompress(xt);
					}
					else
					{
						xt = (string)mInSight.GetInternalIsp().TagHandler.JobTag["VALD"];
					}
					return xt;
				}
				catch
				{
					return null;
				}
			}
			set
			{
				// Only one of the two keys is written and the other is not removed; the getter
				// prefers VALZ whenever it is present.
				var jt = mInSight.GetInternalIsp().TagHandler.JobTag;
				if (mCompress)
				{
					var compressed = Compress(value);
					jt["VALZ"] = compressed;
				}
				else
				{
					jt["VALD"] = value;
				}
				// The updated job tag is sent to the sensor as soon as the property is set.
				mInSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(jt);
			}
		}

		bool ITelvarenVisionValidationService.HasSpecification
		{
			get
			{
				try
				{
					var jt = mInSight.GetInternalIsp().TagHandler.JobTag;
					return jt != null && (jt.Contains("VALZ") || jt.Contains("VALD"));
				}
				catch
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Output layout is a 4-byte prefix holding the UTF-8 byte count of the original text, in
		/// BitConverter byte order, followed by the gzip stream, all base64-encoded. For example,
		/// "abc" gives a prefix value of 3, and the gzip bytes start at offset 4.
		/// </summary>
		private static string Compress(string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			var ms = new MemoryStream();
			// leaveOpen is true so the MemoryStream stays usable after the gzip stream is
			// disposed; disposing flushes the final gzip block before the stream is read.
			using (var gzip = new GZipStream(ms, CompressionMode.Compress, true))
			{
				gzip.Write(bytes, 0, bytes.Length);
			}
			// Rewind so the whole compressed stream is copied out.
			ms.Position = 0;

			var outStream = new MemoryStream();

			byte[] compressed = new byte[ms.Length];
			ms.Read(compressed, 0, compressed.Length);

			byte[] gzBuffer = new byte[compressed.Length + 4];
			Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
			// The prefix goes into bytes 0 to 3, which the payload copy, starting at offset 4,
			// left untouched.
			Buffer.BlockCopy(BitConverter.GetBytes(bytes.Length), 0, gzBuffer, 0, 4);
			return Convert.ToBase64String(gzBuffer);
		}

		/// <summary>
		/// Reverses Compress: the prefix sizes the output buffer and the remaining bytes are
		/// gunzipped. Input shorter than 4 bytes after base64 decoding makes ToInt32 throw, which
		/// the specification getter turns into null.
		/// </summary>
		private static string Decompress(string compressedText)
		{
			byte[] gzBuffer = Convert.FromBase64String(compressedText);
			using (var ms = new MemoryStream())
			{
				int msgLength = BitConverter.ToInt32(gzBuffer, 0);
				int dataLength = gzBuffer.Length - 4;
				ms.Write(gzBuffer, 4, dataLength);

				var buffer = new byte[msgLength];
				// Rewind so the gzip reader starts at the first payload byte.
				ms.Position = 0;
				using (var gzip = new GZipStream(ms, CompressionMode.Decompress))
				{
					// Read is repeated until the buffer is full or the stream ends. Any bytes not
					// filled stay zero and are decoded as NUL characters.
					int read = 0, n;
					while (read < buffer.Length && (n = gzip.Read(buffer, read, buffer.Length - read)) > 0)
						read += n;
				}
				return Encoding.UTF8.GetString(buffer, 0, buffer.Length);
			}
		}

		/// <summary>
		/// Returns false when the load fails or any non-communication error occurs. Communication
		/// errors become TelvarenNotConnectedException. With wait set, the call blocks until the
		/// image is loaded and results change, or until the wait times out.
		/// </summary>
		bool ITelvarenVisionValidationService.SendImageToValidate(string imageFile, ITelvarenUserCredentials userInfo, bool wait)
		{
			// Lets an interrupted wait finish before the shared flags below are reset.
			FinishWaitingForResult();

			// A send entered during another send's wait saves that send's failure flag before
			// mLastSendFailed is cleared below; the outer call pops it after its own wait.
			if (mSendingImage)
			{
				mLastSendFailedStack.Push(mLastSendFailed);
			}
			try
			{
				if (wait)
				{
					// Handlers are removed before being added so a repeated call never subscribes
					// twice, and the flags are reset so events from an earlier send cannot satisfy
					// this wait.
					mInSight.ResultsChanged -= InSight_ResultsChanged;
					mInSight.LoadCompleted -= InSight_LoadCompleted;
					mGotImageAndResults = false;
					mResultsChanged = false;
					mImageLoading = true;
					mImageLoaded = false;
					mInSight.ResultsChanged += InSight_ResultsChanged;
					mInSight.LoadCompleted += InSight_LoadCompleted;
				}

				// Drop the cached tag map so lookups after the new image refetch it.
				mSymbolicTagCollection = null;

				var uri = new Uri(imageFile);
				// Trapping FileLoadError routes that message to InSight_InSightMessage, which
				// marks the send failed and ends the wait early.
				mInSight.InSightMessage -= InSight_InSightMessage;
				mLastSendFailed = false;
				mInSight.GetInternalIsp().TrapMessageID(SolmetorInSightMessageId.FileLoadError);
				mInSight.InSightMessage += InSight_InSightMessage;
				if (uri.Scheme.Equals("ftp"))
				{
					string username = string.Empty;
					string password = string.Empty;

					var credentials = uri.UserInfo.Split(new[] { ':' });
					var path = uri.LocalPath;
					if (credentials.Length > 0)
					{
						username = Uri.UnescapeDataString(credentials[0]);
					}
					if (credentials.Length > 1)
					{
						password = Uri.UnescapeDataString(credentials[1]);
					}
					imageFile = string.Format("ftp://{0}:{1}/{2}", uri.Host, uri.Port, path);

					mInSight.GetInternalIsp().SendLoadFile(imageFile, username, password);
				}
				else if (uri.Scheme.Equals("file"))
				{
					// File URIs load from the local path; any other scheme sends no load request.
					mInSight.GetInternalIsp().SendLoadBuf(uri.LocalPath, true, false);
				}
				// Stack depth before waiting. Anything above it was pushed by a send nested inside
				// this call's wait, and it holds this call's failure flag from before the nested
				// send overwrote it.
				int pushedErrors = mLastSendFailedStack.Count;
				if (wait)
				{
					// Marks the wait so nested sends push onto the stack; it is cleared in the
					// finally block even if the wait throws.
					mSendingImage = true;
					try
					{
						WaitForResult();
					}
					finally
					{
						mSendingImage = false;
					}
				}
				if (mLastSendFailedStack.Count > pushedErrors)
				{
					mLastSendFailed = mLastSendFailedStack.Pop();
				}
				// Timing out without results counts as a failure even if no error message arrived.
				if (wait && !mGotImageAndResults)
				{
					mLastSendFailed = true;
				}
				return !mLastSendFailed;
			}
			catch (SolmetorCommunicationException e)
			{
				throw new TelvarenNotConnectedException(e);
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				// Cleanup runs on every path, so no handler or trap outlives the call and the load
				// flags cannot affect a later SetValue wait.
				mInSight.GetInternalIsp().UntrapMessageID(SolmetorInSightMessageId.FileLoadError);
				mInSight.InSightMessage -= InSight_InSightMessage;
				mInSight.ResultsChanged -= InSight_ResultsChanged;
				mInSight.LoadCompleted -= InSight_LoadCompleted;
				mImageLoading = false;
				mImageLoaded = false;
			}
		}

		private void UpdateImageAndResults()
		{
			// Image and results count as ready when results changed and no load is pending or the
			// load completed, or at once when the send failed. With wait set, a ResultsChanged
			// before LoadCompleted gives (false || false) && true = false; the successful load
			// then makes it true.
			mGotImageAndResults =
				(!mImageLoading || mImageLoaded) && mResultsChanged
				|| mLastSendFailed;
		}

		private void InSight_ResultsChanged(object sender, EventArgs e)
		{
			mResultsChanged = true;
			UpdateImageAndResults();
		}
		private void InSight_LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
		{
			// A failed load sets the failure flag, which alone makes mGotImageAndResults true and
			// ends the wait.
			if (e.Succeeded)
			{
				mImageLoaded = true;
				mImageLoading = false;
			}
			else
			{
				mLastSendFailed = true;
			}
			UpdateImageAndResults();
		}

		bool ITelvarenVisionValidationService.AcquireImage()
		{
			FinishWaitingForResult();
			try
			{
				// Drop the cached tag map; the acquisition is requested without waiting for its
				// results.
				mSymbolicTagCollection = null;
				mInSight.GetInternalIsp().ManualAcquire(true);
				return true;
			}
			catch (SolmetorCommunicationException e)
			{
				throw new TelvarenNotConnectedException(e);
			}
			catch (Exception)
			{
				return false;
			}
		}

		private void WaitForResult()
		{
			mWaitingForResult = true;
			try
			{
				// Up to 1000 polls 10 ms apart: about 10 seconds of sleep, plus the time taken by
				// each check and each message pump.
				const int dur = 10;
				const int maxAttempts = 1000;
				for (int attempt = 0; attempt < maxAttempts && !mGotImageAndResults; attempt++)
				{
					mInSight.GetInternalIsp().CheckBusy();
					mInSight.GetInternalIsp().CheckConnected();
					// Processes queued window messages so event handlers and other service calls
					// can run while this loop waits.
					Application.DoEvents();
					Thread.Sleep(dur);
				}

				//We have the image back, so we should know the pass/fail status
				// but we want to make sure everything is caught up.
				mInSight.GetInternalIsp().SendGetProcStatus(true);
			}
			finally
			{
				mWaitingForResult = false;
			}
			// Clear the load flags so that a later wait that starts no load, such as the one in
			// SetValue, waits only for a results change.
			mImageLoading = false;
			mImageLoaded = false;
		}

		private void FinishWaitingForResult()
		{
			//If we're in the middle of waiting for results, then process them before doing anything else.
			//This occurs from reentrancy created by Application.DoEvents within WaitForResult.
			if (mWaitingForResult)
			{
				// The nested wait runs its own full polling loop until the shared flag is set or
				// the loop times out.
				WaitForResult();
			}
		}

		void ITelvarenVisionValidationService.ProcessNewResults()
		{
			mInSight.GetInternalIsp().MakeNewResult(false);
		}

		object ITelvarenVisionValidationService.GetDisplayValue(string symbolicTag, object targetValue)
		{
			// The target value is returned unchanged unless it is an int and the tag names a list
			// box; then an in-range index maps to the item text. With items A and B, 1 gives "B",
			// while 2 or -1 give the number back.
			object displayValue = targetValue;
			try
			{
				if (targetValue is int)
				{
					int intValue = Convert.ToInt32(targetValue);
					var cell = FindCell(symbolicTag) as SolmetorCellListBox;
					if (cell != null)
					{
						if (intValue >= 0 && intValue < cell.Items.Length)
						{
							displayValue = cell.Items[intValue];
						}
					}
				}
			}

			// may throw an exception if "symbolicTag" is invalid format or 
			// "targetValue" cannot be converted to an integer or is out of range.
			catch (Exception)
			{
			}
			return displayValue;
		}

		object ITelvarenVisionValidationService.GetValue(string symbolicTag, out bool error)
		{
			object value = null;

			// A null cell gives Invalid and a not-found exception. The Unknown flag is tested by
			// mask because Error and Enabled may be added to it.
			SolmetorCell cell = FindCell(symbolicTag);
			TelvarenValidationTagType tagType = DetermineTagType(cell);

			if (tagType == TelvarenValidationTagType.Invalid)
			{
				throw new TelvarenSymbolicTagNotFoundException();
			}
			if ((tagType & TelvarenValidationTagType.Unknown) == TelvarenValidationTagType.Unknown)
			{
				throw new InvalidOperationException(Strings.UnknownCellType());
			}

			// The error flag only reports the cell state; the value is still returned.
			error = false;

			if (cell != null)
			{
				if (cell.Error)
				{
					error = true;
				}
				// The type tests follow the same order as DetermineTagType; the action cells
				// (button, dialog, select and wizard) give null.
				if (cell is SolmetorCellInt) return ((SolmetorCellInt)cell).Value;
				if (cell is SolmetorCellFloat) return ((SolmetorCellFloat)cell).Value;
				if (cell is SolmetorCellString)
				{
					//Functional controls contain '\001' to indicate that they are readable
					if (cell.Control)
					{
						return ((SolmetorCellString)cell).Text.Substring(1);
					}
					return ((SolmetorCellString)cell).Text;
				}
				if (cell is SolmetorCellButton) return null /* MSL-17763: to write to the internal '%last selection' register by click, return "null"*/;
				if (cell is SolmetorCellChart) return ((SolmetorCellChart)cell).GetData();
				if (cell is SolmetorCellCheckBox) return ((SolmetorCellCheckBox)cell).Checked;
				if (cell is SolmetorCellColorLabel) return ((SolmetorCellColorLabel)cell).Text;
				if (cell is SolmetorCellDialog) return null /* MSL-1780 to write to the internal '%last selection' register by click, return "null"*/;
				if (cell is SolmetorCellEditFloat) return ((SolmetorCellEditFloat)cell).Value;
				if (cell is SolmetorCellEditInt) return ((SolmetorCellEditInt)cell).Value;
				if (cell is SolmetorCellEditString) return ((SolmetorCellEditString)cell).Text;
				if (cell is SolmetorCellLink) return ((SolmetorCellLink)cell).Text;
				if (cell is SolmetorCellListBox) return ((SolmetorCellListBox)cell).Value;
				if (cell is SolmetorCellMultiStatus) return ((SolmetorCellMultiStatus)cell).Value;
				if (cell is SolmetorCellSelect) return null /* MSL-1780 to write to the internal '%last selection' register by click, return "null"*/;
				if (cell is SolmetorCellStatus) return ((SolmetorCellStatus)cell).Value;
				if (cell is SolmetorCellStatusLight) return ((SolmetorCellStatusLight)cell).Value;
				if (cell is SolmetorCellWizard) return null /* MSL-1780 to write to the internal '%last selection' register by click, return "null"*/;
			}

			return value;
		}

		void ITelvarenVisionValidationService.SetValue(string symbolicTag, object value)
		{
			FinishWaitingForResult();
			// The flag is reset and the handler subscribed so that the final WaitForResult returns
			// once the write produces a new result; the finally block removes the handler on every
			// path.
			mGotImageAndResults = false;
			mInSight.ResultsChanged += InSight_ResultsChanged;
			try
			{
				SolmetorCell cell = FindCell(symbolicTag);
				TelvarenValidationTagType tagType = DetermineTagType(cell);

				// Checks run in order: missing tag, cell error, write-only action, unknown type,
				// then read-only. An erroring read-only cell therefore reports the error first.
				if (tagType == TelvarenValidationTagType.Invalid)
				{
					throw new TelvarenSymbolicTagNotFoundException();
				}
				if ((tagType & TelvarenValidationTagType.Error) == TelvarenValidationTagType.Error)
				{
					throw new InvalidOperationException(Strings.CellIsErr());
				}
				if ((tagType & (TelvarenValidationTagType.WriteOnly | TelvarenValidationTagType.Action)) == (TelvarenValidationTagType.WriteOnly | TelvarenValidationTagType.Action))
				{
					throw new InvalidOperationException(Strings.TagIsAnAction());
				}
				if ((tagType & TelvarenValidationTagType.Unknown) == TelvarenValidationTagType.Unknown)
				{
					throw new InvalidOperationException(Strings.UnknownCellType());
				}
				if ((tagType & TelvarenValidationTagType.ReadOnly) == TelvarenValidationTagType.ReadOnly)
				{
					throw new InvalidOperationException(Strings.AttemptToWriteToAAReadonlyCell());
				}

				// Each setter converts the value with Convert, so the string "5" works for an int
				// cell, and an unconvertible value throws out of this method.
				if (cell is SolmetorCellEditFloat)
				{
					mInSight.SetFloat(cell.Location, Convert.ToSingle(value));
				}
				else if (cell is SolmetorCellEditInt)
				{
					mInSight.SetInteger(cell.Location, Convert.ToInt32(value));
				}
				else if (cell is SolmetorCellEditString)
				{
					mInSight.SetString(cell.Location, value.ToString());
				}
				else if (cell is SolmetorCellListBox)
				{
					mInSight.SetListBoxIndex(cell.Location, Convert.ToInt32(value));
				}
				else if (cell is SolmetorCellCheckBox)
				{
					bool b;
					try
					{
						// Numbers map nonzero to true, and non-numeric input falls back to boolean
						// parsing. "0" gives false and "2.5" gives true, while "True" fails
						// ToSingle and becomes true through ToBoolean.
						b = Convert.ToSingle(value) != 0;
					}
					catch
					{
						b = Convert.ToBoolean(value);
					}
					mInSight.SetCheckBox(cell.Location, b);
				}

				mLastSendFailed = false; //if we try to set out of range, then the image is considered old...
				mSendingImage = false;   // need this so LoadError doesn't get put on the last send error stack!
				// Blocks until the new result arrives or the polling times out; a timeout does not
				// throw.
				WaitForResult();
			}
			catch (SolmetorCommunicationException e)
			{
				throw new TelvarenNotConnectedException(e);
			}
			catch (Exception)
			{
				throw;
			}

			finally
			{
				mInSight.ResultsChanged -= InSight_ResultsChanged;
			}
		}

		void ITelvarenVisionValidationService.PerformAction(string symbolicTag)
		{
			FinishWaitingForResult();

			// Validation happens before the try block, so tag errors are thrown directly and are
			// not wrapped.
			SolmetorCell cell = FindCell(symbolicTag);
			TelvarenValidationTagType tagType = DetermineTagType(cell);

			if (tagType == TelvarenValidationTagType.Invalid)
			{
				throw new TelvarenSymbolicTagNotFoundException();
			}
			if ((tagType & TelvarenValidationTagType.Error) == TelvarenValidationTagType.Error)
			{
				throw new InvalidOperationException(Strings.CellIsErr());
			}
			if ((tagType & TelvarenValidationTagType.Unknown) == TelvarenValidationTagType.Unknown)
			{
				throw new InvalidOperationException(Strings.UnknownCellType());
			}
			// Only cells flagged Action reach the dispatch below; DetermineTagType sets that flag
			// for buttons, dialogs, selects, wizards and TrainFont string controls.
			if ((tagType & TelvarenValidationTagType.Action) != TelvarenValidationTagType.Action)
			{
				throw new InvalidOperationException(Strings.CellHasNoActionToPerform());
			}

			try
			{
				if (cell is SolmetorCellButton)
				{
					mInSight.ClickButton(cell.Location);
				}
				else if (cell is SolmetorCellDialog)
				{
					mInSight.GetInternalIsp().SendDialogEvent(cell.Location, 512, cell.Text, 0, true);
				}
				else if (cell is SolmetorCellSelect)
				{
					mInSight.GetInternalIsp().SendSelectEvent(cell.Location);
				}
				else if (cell is SolmetorCellWizard)
				{
					mInSight.GetInternalIsp().SendWizardEvent(cell.Location);
				}
			}
			catch (SolmetorCommunicationException e)
			{
				throw new TelvarenNotConnectedException(e);
			}
			catch (Exception)
			{
				throw;
			}
		}

		TelvarenValidationTagType ITelvarenVisionValidationService.GetTagType(string symbolicTag)
		{
			return DetermineTagType(FindCell(symbolicTag));
		}

		TelvarenVisionValidationPrivileges ITelvarenVisionValidationService.CurrentPrivileges
		{
			get
			{
				var currentAccess = mInSight.Access;
				return ConvertPrivileges(currentAccess);
			}
		}

		TelvarenVisionValidationPrivileges ITelvarenVisionValidationService.GetPrivilegesFor(string userName, string password)
		{
			try
			{
				// The user is looked up in the sensor's network settings. A missing user, a
				// password mismatch (a null stored password counts as empty) or any exception
				// returns None.
				SolmetorNetworkSettings networkSettings = mInSight.Sensor.GetSettings().NetworkSettings;
				SolmetorUser user = networkSettings.UserList[userName];
				if (user == null)
				{
					return TelvarenVisionValidationPrivileges.None;
				}
				if (!password.Equals(user.Password ?? string.Empty))
				{
					return TelvarenVisionValidationPrivileges.None;
				}
				return ConvertPrivileges(user.Access);
			}
			catch
			{
				return TelvarenVisionValidationPrivileges.None;
			}
		}

		TelvarenValidationAuditServerSettings ITelvarenVisionValidationService.GetAuditServerSettings()
		{
			try
			{
				var serverSettings = new TelvarenValidationAuditServerSettings();
				SolmetorAuditMessageSettings audit = mInSight.Sensor.GetSettings().AuditMessageSettings;
				// Without enabled audit settings, a default settings object is returned; Enabled
				// mirrors LogEventsEnabled, not the audit Enabled flag.
				if (audit != null && audit.Enabled)
				{
					serverSettings.Enabled = audit.LogEventsEnabled;
					serverSettings.IPAddress = audit.IPAddress;
					serverSettings.Port = audit.Port;
					serverSettings.Connection = mInSight.Sensor.HostName;
					serverSettings.User = mInSight.Username;
				}
				return serverSettings;
			}
			catch
			{
				return new TelvarenValidationAuditServerSettings();
			}
		}

		public void BeginSession()
		{
			// EndSession restores the value saved by the latest BeginSession, so the two calls are
			// meant to be paired.
			mLastExclusiveConnectionValue = mInSight.ExclusiveConnection;
			mInSight.ExclusiveConnection = true;
		}

		public void EndSession()
		{
			mInSight.ExclusiveConnection = mLastExclusiveConnectionValue;
		}
		#endregion

		#region Private Methods

		private TelvarenValidationTagType DetermineTagType(SolmetorCell cell)
		{
			// Null means the tag did not resolve; a cell of no listed type keeps Unknown.
			if (cell == null)
			{
				return TelvarenValidationTagType.Invalid;
			}
			TelvarenValidationTagType retValue = TelvarenValidationTagType.Unknown;

			if (cell is SolmetorCellInt)
			{
				retValue = TelvarenValidationTagType.Int | TelvarenValidationTagType.ReadOnly;
			}
			else if (cell is SolmetorCellFloat)
			{
				retValue = TelvarenValidationTagType.Float | TelvarenValidationTagType.ReadOnly;
			}
			else if (cell is SolmetorCellString)
			{
				retValue = TelvarenValidationTagType.String | TelvarenValidationTagType.ReadOnly;
				//Functional controls contain '\001' to indicate that they are readable
				if (cell.Control && ((SolmetorCellString)cell).ControlFunction == "TrainFont")
				{
					retValue |= TelvarenValidationTagType.Action;
				}
			}
			else if (cell is SolmetorCellButton)
			{
				retValue = TelvarenValidationTagType.WriteOnly | TelvarenValidationTagType.Action;
			}
			else if (cell is SolmetorCellChart)
			{
				retValue = TelvarenValidationTagType.Array | TelvarenValidationTagType.ReadOnly | TelvarenValidationTagType.Graphic;
			}
			else if (cell is SolmetorCellCheckBox)
			{
				retValue = TelvarenValidationTagType.Boolean;
			}
			else if (cell is SolmetorCellColorLabel)
			{
				retValue = TelvarenValidationTagType.String | TelvarenValidationTagType.ReadOnly;
			}
			else if (cell is SolmetorCellDialog)
			{
				retValue = TelvarenValidationTagType.WriteOnly | TelvarenValidationTagType.Action;
			}
			else if (cell is SolmetorCellEditFloat)
			{
				retValue = TelvarenValidationTagType.Float;
			}
			else if (cell is SolmetorCellEditInt)
			{
				retValue = TelvarenValidationTagType.Int;
			}
			else if (cell is SolmetorCellEditString)
			{
				retValue = TelvarenValidationTagType.String;
			}
			else if (cell is SolmetorCellLink)
			{
				retValue = TelvarenValidationTagType.String | TelvarenValidationTagType.ReadOnly;
			}
			else if (cell is SolmetorCellListBox)
			{
				retValue = TelvarenValidationTagType.Int;
			}
			else if (cell is SolmetorCellMultiStatus)
			{
				retValue = TelvarenValidationTagType.Int | TelvarenValidationTagType.ReadOnly;
			}
			else if (cell is SolmetorCellSelect)
			{
				retValue = TelvarenValidationTagType.WriteOnly | TelvarenValidationTagType.Action;
			}
			else if (cell is SolmetorCellStatus)
			{
				retValue = TelvarenValidationTagType.Int | TelvarenValidationTagType.ReadOnly;
			}
			else if (cell is SolmetorCellStatusLight)
			{
				retValue = TelvarenValidationTagType.Int | TelvarenValidationTagType.ReadOnly;
			}
			else if (cell is SolmetorCellWizard)
			{
				retValue = TelvarenValidationTagType.WriteOnly | TelvarenValidationTagType.Action;
			}

			// These flags are ORed onto any type, so callers test bits with masks rather than by
			// equality.
			if (cell.Error)
			{
				retValue |= TelvarenValidationTagType.Error;
			}

			if (cell.Enabled)
			{
				retValue |= TelvarenValidationTagType.Enabled;
			}

			return retValue;
		}

		private SolmetorCell FindCell(string symbolicTag)
		{
			SolmetorCell cell = null;
			var cellLocation = SolmetorCellLocation.Invalid;
			// The pass/fail name bypasses the tag map, and its location is requested from the
			// sensor on every lookup.
			if (symbolicTag.Equals(@"!Sys.Job Pass/Fail"))
			{
				cellLocation = JobPassFailCellLocation;
			}
			else
			{
				SolmetorSymbolicTag tag = GetSolmetorTag(symbolicTag);
				if (tag != null)
				{
					cellLocation = tag.Location;
				}
			}
			// An unresolved tag or a failed pass/fail query leaves the location Invalid, so null
			// is returned.
			if (cellLocation.IsValid)
			{
				cell = mInSight.Results.Cells[cellLocation];
			}
			return cell;
		}

		private SolmetorCellLocation JobPassFailCellLocation
		{
			get
			{
				var loc = SolmetorCellLocation.Invalid;
				if (mInSight != null)
				{
					try
					{
						// Any failure in the query yields Invalid, which FindCell treats as not
						// found.
						SolmetorPassFailSettings ps = mInSight.GetInternalIsp().SendGetPassFail();
						if (ps != null)
						{
							loc = new SolmetorCellLocation(ps.Row, ps.Col);
						}
					}
					catch (Exception)
					{
					}
				}
				return loc;
			}
		}

		private SolmetorSymbolicTag GetSolmetorTag(string symbolicTag)
		{
			// Calling the property fills the cache when needed; null means the map could not be
			// fetched.
			if (SymbolicTagCollection == null) return null;
			return mSymbolicTagCollection[symbolicTag];
		}

		private SolmetorSymbolicTagCollection SymbolicTagCollection
		{
			get
			{
				if (mSymbolicTagCollection == null)
				{
					try
					{
						// A failed fetch leaves the cache null, so the next lookup tries again.
						mSymbolicTagCollection = mInSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
					}
					catch
					{
						mSymbolicTagCollection = null;
					}
				}
				return mSymbolicTagCollection;
			}
		}

		private TelvarenVisionValidationPrivileges ConvertPrivileges(SolmetorInSightSecurityAccess access)
		{
			// Full adds upload/download to the edit and run rights that Protected has; None,
			// Locked and any unlisted value give no privileges.
			switch (access)
			{
				case SolmetorInSightSecurityAccess.None:
				case SolmetorInSightSecurityAccess.Locked:
					return TelvarenVisionValidationPrivileges.None;
				case SolmetorInSightSecurityAccess.Full:
					return TelvarenVisionValidationPrivileges.EditApplication
						   | TelvarenVisionValidationPrivileges.RunApplication
						   | TelvarenVisionValidationPrivileges.UploadDownloadApplication;
				case SolmetorInSightSecurityAccess.Protected:
					return TelvarenVisionValidationPrivileges.EditApplication
						   | TelvarenVisionValidationPrivileges.RunApplication;
			}
			return TelvarenVisionValidationPrivileges.None;
		}

		void InSight_InSightMessage(object sender, SolmetorInSightMessageEventArgs e)
		{
			// Setting both flags ends WaitForResult early, and SendImageToValidate then reports
			// failure.
			if (e.MessageId == SolmetorInSightMessageId.FileLoadError)
			{
				mLastSendFailed = true;
				mGotImageAndResults = true;
			}
		}
		#endregion
	}
}
