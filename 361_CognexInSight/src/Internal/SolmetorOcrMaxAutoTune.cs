using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Threading;

using Cognex;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using System.Runtime.InteropServices;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Imaging;
using System.Globalization;

// ReSharper disable once CheckNamespace
namespace Cognex.InSight.Internal
{
	[Guid("2D9012D9-A1A4-401E-8080-A860026A5479")]
	public sealed class SolmetorOcrMaxAutoTune
	{
		/// <summary>
		/// Gates the info, warning and error traces in this class; the switch name is what enables
		/// them in configuration.
		/// </summary>
		private static readonly TraceSwitch mSwitch = new TraceSwitch("OCRMaxAutoTune", "Trace Level");

		public delegate void ArgUpdateHandler();

		/// <summary>
		/// True only when an In-Sight is given, its sensor version is 4.8.0 or later, and its
		/// function table has SetLastSessionPath, which SaveLastSessionFileName sends.
		/// </summary>
		public static bool Supported(SolmetorInSight insight)
		{
			return ((insight != null) &&
				(insight.Sensor.Version.CompareTo(4, 8, 0) >= 0) &&
				(insight.GetInternalIsp().FunctionTable.FindFunction("SetLastSessionPath") != null));
		}

		/// <summary>
		/// Cell used by LastSessionFileName instead of CellLocation when CellLocation is the sheet
		/// context (row and column both -1).
		/// </summary>
		internal SolmetorCellLocation PropertySheetCell { get; set; }
		internal ArgUpdateHandler ArgUpdateDelegate { get; set; }
		public ISolmetorOcrMaxExpressionEditor ExpressionEditor { get; set; }

		/// <summary>
		/// Cache for LastSessionFileName; null means the device has not yet been asked, or the last
		/// request failed.
		/// </summary>
		private string mLastSessionFileName = null;

		#region Construction / Destruction
		/// <summary>
		/// Starts with default settings (all parameters unlocked), no active session and an invalid
		/// cell; InSight and CellLocation must be set before any command is sent.
		/// </summary>
		public SolmetorOcrMaxAutoTune()
		{
			Settings = new AutoTuneSettings();
			SessionActive = false;
			CellLocation = SolmetorCellLocation.Invalid;
		}
		#endregion

		#region Objects

		/// <summary>
		/// Values start at 1 and count up: L is 1, T is 2, R is 3 and B is 4.
		/// </summary>
		public enum DataValueIdentifiers { XData_OCRMAX_GRIDPT_L_POLY = 1, XData_OCRMAX_GRIDPT_T_POLY, XData_OCRMAX_GRIDPT_R_POLY, XData_OCRMAX_GRIDPT_B_POLY }
		/// <summary>
		/// Each value except PARAMETER_COUNT is an index into AutoTuneSettings' enabled flags, and
		/// the flags go on the wire in this order, so values must stay 0 through 30 with no gaps.
		/// </summary>
		[Guid("6F92E7D7-F6EF-4454-92D5-7BFBD61EB1DA")]
		public enum LockableParameter
		{
			EnablePolarity = 0,
			EnableAngleHalfRange = 1,
			EnableSkewHalfRange = 2,
			EnableNormalizationMode = 3,
			EnableUseStrokeWidthFilter = 4,
			EnableForegroundThresholdFrac = 5,
			EnableIgnoreBorderFragments = 6,
			EnableCharacterFragmentMinNumPels = 7,
			EnableCharacterFragmentMinXOverlap = 8,
			EnableCharacterFragmentContrastThreshold = 9,
			EnableCharacterMinNumPels = 10,
			EnableCharacterMinWidth = 11,
			EnableCharacterMinHeight = 12,
			EnableCharacterFragmentMaxDistanceToMainLine = 13,
			EnableCharacterFragmentMergeMode = 14,
			EnableMaxIntracharacterGap = 15,
			EnableMinIntercharacterGap = 16,
			EnableCharacterUseMaxHeight = 17,
			EnableCharacterMaxHeight = 18,
			EnableCharacterUseMaxWidth = 19,
			EnableCharacterMaxWidth = 20,
			EnableCharacterUseMinAspect = 21,
			EnableCharacterMinAspect = 22,
			EnablePitchMetric = 23,
			EnablePitchType = 24,
			EnableWidthType = 25,
			EnableMinPitch = 26,
			EnableAnalysisMode = 27,
			EnableSpaceInsertMode = 28,
			EnableSpaceMinWidth = 29,
			EnableSpaceMaxWidth = 30,
			/// <summary>
			/// Not a parameter: it sizes the flag array and is the count written ahead of the
			/// flags. IsParameterLocked answers false for it, while LockParameter with it indexes
			/// past the end of the array.
			/// </summary>
			PARAMETER_COUNT = 31,
		}

		/// <summary>
		/// Auto-tune options plus one enabled flag per LockableParameter. A locked parameter is
		/// stored as not enabled, so the array holds the inverse of "locked".
		/// </summary>
		[Guid("38CEC04A-B629-4356-9C5F-2DCCA0CB951C")]
		public sealed class AutoTuneSettings
		{
			#region Construction
			/// <summary>
			/// Defaults are 30 candidates, 6 parameter steps and every parameter enabled, meaning
			/// none locked.
			/// </summary>
			public AutoTuneSettings()
			{
				MaxCandidateCount = 30;
				ParameterSteps = 6;
				mEnabledParameters = new bool[(int)LockableParameter.PARAMETER_COUNT];
				for (int i = 0; i < (int)LockableParameter.PARAMETER_COUNT; ++i)
				{
					mEnabledParameters[i] = true;
				}
			}

			//copy constructor
			public AutoTuneSettings(AutoTuneSettings src)
			{
				MaxCandidateCount = src.MaxCandidateCount;
				ParameterSteps = src.ParameterSteps;
				// The flag array is cloned, so locking a parameter on the copy leaves the source
				// unchanged.
				mEnabledParameters = (bool[])src.mEnabledParameters.Clone();
			}
			#endregion

			#region Published Properties
			public int MaxCandidateCount { get; set; }

			public int ParameterSteps { get; set; }

			/// <summary>
			/// Returns the live array rather than a copy, so writes through it change these
			/// settings directly.
			/// </summary>
			internal bool[] EnabledParameters
			{
				get
				{
					return mEnabledParameters;
				}
			}
			#endregion

			#region Public Methods
			/// <summary>
			/// Stores the inverse: locked = true clears the enabled flag.
			/// </summary>
			public void LockParameter(LockableParameter parameter, bool locked)
			{
				mEnabledParameters[(int)parameter] = !locked;
			}

			public bool IsParameterLocked(LockableParameter parameter)
			{
				if (parameter == LockableParameter.PARAMETER_COUNT)
				{
					return false;
				}

				return !mEnabledParameters[(int)parameter];
			}
			#endregion

			#region Internal Methods

			/// <summary>
			/// Matches WriteBuffer byte for byte: three Int32 values plus one Int32 per parameter,
			/// 4 + 4 + 4 + 31 * 4 = 136 bytes; change both together.
			/// </summary>
			internal int BufferSize
			{
				get
				{
					int sz = 4 + 4 + 4 + ((int)LockableParameter.PARAMETER_COUNT * 4);
					return sz;
				}
			}

			/// <summary>
			/// Writes MaxCandidateCount, ParameterSteps, the parameter count, then each enabled
			/// flag as 1 or 0 in enum order.
			/// </summary>
			internal void WriteBuffer(IspWriter br)
			{
				br.Write(MaxCandidateCount);
				br.Write(ParameterSteps);
				br.Write((int)LockableParameter.PARAMETER_COUNT);
				for (var i = 0; i < (int)LockableParameter.PARAMETER_COUNT; ++i)
				{
					br.Write(mEnabledParameters[i] ? 1 : 0);
				}
			}

			/// <summary>
			/// Reads the layout WriteBuffer produces. A count different from PARAMETER_COUNT is
			/// traced but not rejected.
			/// </summary>
			internal void ReadBuffer(IspReader br)
			{
				MaxCandidateCount = br.ReadInt32();
				ParameterSteps = br.ReadInt32();
				int c = br.ReadInt32();
				if (c != (int)LockableParameter.PARAMETER_COUNT)
				{
					Trace.WriteLine(string.Format("Unexpected number of Auto-Tune parameters. Expected {0}.  Received {1}.", (int)LockableParameter.PARAMETER_COUNT, c));
				}
				// Only as many flags as fit are read. With a count of 29 the last two parameters
				// are set locked by the loop below; with 33, the two extra values stay unread in
				// the reader; a negative count reads none and locks all.
				c = Math.Min((int)c, mEnabledParameters.Length);
				int i = 0;
				for (; i < c; ++i)
					mEnabledParameters[i] = br.ReadInt32() != 0;
				// Parameters the device did not send end up not enabled, that is, locked.
				for (; i < mEnabledParameters.Length; ++i)
					mEnabledParameters[i] = false;
			}
			#endregion

			#region Private Data
			private readonly bool[] mEnabledParameters;
			#endregion
		}


		/// <summary>
		/// Spacing values read as four Int32 values in the order InsertMode, ScoreMode,
		/// SpaceMinWidth, SpaceMaxWidth; EndSession passes an instance to the expression editor.
		/// </summary>
		[Guid("1D7548E3-5905-4A25-B576-E26F32195EBF")]
		public sealed class SpaceSettings
		{
			public SpaceSettings(IspReader br)
			{
				InsertMode = br.ReadInt32();
				ScoreMode = br.ReadInt32();
				SpaceMinWidth = br.ReadInt32();
				SpaceMaxWidth = br.ReadInt32();
			}
			public int InsertMode { get; private set; }
			public int ScoreMode { get; private set; }
			public int SpaceMinWidth { get; private set; }
			public int SpaceMaxWidth { get; private set; }
		}

		/// <summary>
		/// One candidate segmentation returned by auto-segment. Index is given by the caller rather
		/// than read, and is what SendAutoTuneCommand and SendShowAutoSegmentGraphics send back to
		/// pick this candidate.
		/// </summary>
		[Guid("31A31D8D-E514-4ED6-B463-549E30F10652")]
		public sealed class AutoSegmentResult
		{
			/// <summary>
			/// Reads the passing and failing record counts, then an Int32 length followed by the
			/// train string of that length.
			/// </summary>
			public AutoSegmentResult(int index, IspReader br)
			{
				Index = index;
				ReadBuffer(br);
			}

			public int Index { get; private set; }
			public string TrainString { get; private set; }
			public int NumberOfPassingRecords { get; private set; }
			public int NumberOfFailingRecords { get; private set; }

			private void ReadBuffer(IspReader br)
			{
				NumberOfPassingRecords = br.ReadInt32();
				NumberOfFailingRecords = br.ReadInt32();
				int l = br.ReadInt32();
				TrainString = br.ReadString(l);
			}
		}

		/// <summary>
		/// One training record of the session, keyed by Id. Its text and verification flags come
		/// from a response; its image and character regions are filled in later by
		/// GetRecordImageAndMarkings.
		/// </summary>
		[Guid("3EF41308-56C1-4453-8CAD-CBACACD911D4")]
		public sealed class AutoTuneRecord
		{
			internal AutoTuneRecord(int index, IspReader br)
			{
				Id = index;
				ReadBuffer(br);
			}

			/// <summary>
			/// Used by HandleRecordImage when an image arrives for an Id not yet in the record
			/// list; such a record has no text or verification flags.
			/// </summary>
			internal AutoTuneRecord(int index)
			{
				Id = index;
			}

			public int Id { get; private set; }
			public bool RecordVerified { get; private set; }
			public bool CharactersVerified { get; private set; }
			public string TrainString { get; private set; }
			/// <summary>
			/// Null until an image exists and all its packets have arrived, so callers never see a
			/// partly received buffer.
			/// </summary>
			public ISolmetorImageBuffer TrainedImage {
				get
				{
					if (mImage == null || mImage.ReceivingData)
						return null;
					return mImage.Buffer;
				}
			}
			public SolmetorGraphicPolygon[] TrainedCharacterRegions { get; internal set; }
			public SolmetorGraphicPolygon[] CurrentCharacterRegions { get; internal set; }
			private SolmetorImage mImage;
			/// <summary>
			/// Reused for every packet; ReadBinary overwrites it with each packet's header.
			/// </summary>
			private readonly ImageConfig mImageConfig = new ImageConfig();

			private void ReadBuffer(IspReader br)
			{
				RecordVerified = br.ReadInt32() != 0;
				CharactersVerified = br.ReadInt32() != 0;
				int l = br.ReadInt32();
				TrainString = br.ReadString(l);
			}

			/// <summary>
			/// Builds the record image from a sequence of packets. A packet with segment ID 0
			/// starts a new image and discards any earlier one; every packet, the first included,
			/// is then appended with NewPacket. If ReadBinary fails the packet is ignored.
			/// </summary>
			internal void HandleImage(IspReader br, SolmetorSheetContext context)
			{
				if (mImageConfig.ReadBinary(br, ImageConfig.Format.Image1))
				{
					if (mImageConfig.segmentID == 0)
						mImage = null;

					if (mImage == null)
						mImage = new SolmetorImage();

					if (mImageConfig.segmentID == 0)
						mImage.InitializeFromFirstPacket(mImageConfig, default(TelvarenImageConfiguration), context);

					mImage.NewPacket(mImageConfig, br);
				}
			}
		}

		/// <summary>
		/// Pairs a record Id with character polygons; ProcessResponse finds the record by
		/// RecordIndex and assigns Segments to its trained or current regions.
		/// </summary>
		internal class RecordSegmentData
		{
			public int RecordIndex;
			public SolmetorGraphicPolygon[] Segments;
			public string Text;
		}

		/// <summary>
		/// Base for the Begin* operations. Start posts SendCommand to the captured context; replies
		/// arrive on the ISP message event and go to HandleResponseMessage, which must end with
		/// MethodCompleted. MethodCompleted detaches the handlers, so later replies and disconnects
		/// are ignored.
		/// </summary>
		private abstract class AutoTuneAsyncMethod : ITelvarenAsyncMethod
		{
			public AutoTuneAsyncMethod(SolmetorOcrMaxAutoTune autotune)
			{
				// The context of the constructing thread is captured here and used by Start, Abort
				// and the Completed event, so construct on a thread that has a
				// SynchronizationContext.
				mContext = SynchronizationContext.Current;
				AutoTune = autotune;
			}

			protected abstract void SendCommand();
			protected virtual void SendCancelCommand()
			{
				AutoTune.SendCancelCommand(AutoTune.CellLocation);
			}

			protected abstract string StatusMessage { get; }
			protected abstract void HandleResponseMessage(OcrMaxAutoTuneResponse response);

			#region Complete processing

			/// <summary>
			/// Completion clears AutoTune first, which unsubscribes both event handlers, so a
			/// second reply cannot complete the method again through HandleResponseMessage.
			/// </summary>
			protected void MethodCompleted(object result, Exception ex)
			{
				lock (mLock)
				{
					AutoTune = null;
				}

				if (Completed != null)
				{
					try
					{
						// Completed is raised on the captured context, not on the thread that
						// delivered the reply; an exception from Post is swallowed and the event
						// is then not raised.
						mContext.Post(state =>
						{
							Completed(this, new TelvarenCompletedEventArgs(result, ex));
						}, this);
					}
					catch (Exception) { }
				}
			}
			#endregion

			/// <summary>
			/// Setting this moves the IspMessage and StateChanged subscriptions from the old
			/// instance's In-Sight to the new one, under the same lock that the handlers use to
			/// read it.
			/// </summary>
			protected SolmetorOcrMaxAutoTune AutoTune
			{
				get
				{
					lock (mLock)
					{
						return mAutoTune;
					}
				}
				set
				{
					lock (mLock)
					{
						// Handlers come off the old In-Sight before the field changes so no reply
						// for this method is handled after it has been detached.
						if (mAutoTune != null)
						{
							if (mAutoTune.InSight != null)
							{
								mAutoTune.InSight.GetInternalIsp().IspMessage -= AutoTuneAsyncMethod_IspMessage;
								mAutoTune.InSight.StateChanged -= InSight_StateChanged;
							}
						}

						mAutoTune = value;

						if (mAutoTune != null)
						{
							if (mAutoTune.InSight != null)
							{
								mAutoTune.InSight.GetInternalIsp().IspMessage += AutoTuneAsyncMethod_IspMessage;
								mAutoTune.InSight.StateChanged += InSight_StateChanged;
							}
						}
					}
				}
			}

			/// <summary>
			/// Losing the connection aborts the operation, which sends a cancel through
			/// SendCancelCommand.
			/// </summary>
			private void InSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
			{
				if (e.State == SolmetorInSightState.NotConnected)
				{
					Abort();
				}
			}

			/// <summary>
			/// Only auto-tune responses are parsed. The language is read under the lock because
			/// MethodCompleted may clear AutoTune on another thread; a parse or handling exception
			/// is swallowed.
			/// </summary>
			private void AutoTuneAsyncMethod_IspMessage(object sender, IspMessageEventArgs e)
			{
				if (e.Type != IspMsgType.OcrMaxAutoTuneResponse)
				{
					return;
				}

				SolmetorInSightLanguage language;
				lock (mLock)
				{
					if (mAutoTune == null)
						return;

					language = mAutoTune.InSight.Language;
				}

				try
				{
					// The stream wraps MessageBytes without copying them, read-only and with its
					// buffer publicly visible.
					using (var ms = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true))
					using (var br = new IspReader(ms, language))
					{
						OcrMaxAutoTuneResponse response = new OcrMaxAutoTuneResponse(br);
						HandleResponseMessage(response);
					}
				}
				catch (Exception) { }
			}

			/// <summary>
			/// SendCommand runs later on the context thread; a failure either in posting or in
			/// sending completes the method with that exception and a null result.
			/// </summary>
			public void Start()
			{
				try
				{
					mContext.Post(state =>
					{
						try
						{
							SendCommand();
						}
						catch (Exception e)
						{
							MethodCompleted(null, e);
						}
					}, this);
				}
				catch (Exception ex)
				{
					MethodCompleted(null, ex);
				}
			}

			/// <summary>
			/// Does nothing once the method has completed. Otherwise the cancel is sent
			/// synchronously on the context thread, and a failure completes the method with that
			/// exception.
			/// </summary>
			public void Abort()
			{
				lock (mLock)
				{
					if (mAutoTune == null)
					{
						return;
					}
				}
				try
				{
					mContext.Send(state =>
					{
						SendCancelCommand();
					}, this);
				}
				catch (Exception e)
				{
					MethodCompleted(null, e);
				}
			}

			public event TelvarenCompletedEventHandler Completed;

			/// <summary>
			/// No numeric progress is tracked: the result is always 0, with only the status text
			/// describing the task.
			/// </summary>
			public int GetProgress(out string status)
			{
				status = StatusMessage;
                return 0;
			}

			private SolmetorOcrMaxAutoTune mAutoTune;
			private readonly SynchronizationContext mContext;
			private readonly object mLock = new object();
		}

		/// <summary>
		/// Async auto-segment: sends the train text without waiting and completes with the
		/// AutoSegmentResult array from the final response.
		/// </summary>
		private class AutoSegmentAsyncMethod : AutoTuneAsyncMethod
		{
			public AutoSegmentAsyncMethod(SolmetorOcrMaxAutoTune autoTune, string trainText)
				: base(autoTune)
			{
				mTrainText = trainText;
			}

			protected override string StatusMessage
			{
				get
				{
					return Resources.InSight.OcrMaxAutoTuneAutoSegmentTask;
				}
			}

			/// <summary>
			/// waitForResponse is false, so the reply arrives through the event and not through a
			/// MsgWaiter.
			/// </summary>
			protected override void SendCommand()
			{
				AutoTune.SendAutoSegmentCommand(AutoTune.CellLocation, mTrainText, false);
			}

			protected override void HandleResponseMessage(OcrMaxAutoTuneResponse response)
			{
				try
				{
					if (response.Command != OcrMaxAutoTuneSubCommands.AutoSegment)
					{
						return;
					}
					//ignore the initial response that just lets us know that sal has accepted command
					if (response.Flags == 1)
					{
						return;
					}

					//make sure there was no error and throw on to the sync context so
					//the command is serialized onto the worker thread from the UI thread
					response.ThrowError();
					// Reached only for the final AutoSegment reply without an error; ThrowError
					// sends error replies to the catch, which completes with a null result.
					MethodCompleted(response.AutoSegmentResults, null);
				}
				catch (Exception ex)
				{
					MethodCompleted(null, ex);
				}
			}

			private readonly string mTrainText;
		}

		/// <summary>
		/// Async auto-tune from a chosen auto-segment candidate; completes with the AutoTuneRecord
		/// array of the final response.
		/// </summary>
		private class AddAutoSegmentRecordAsyncMethod : AutoTuneAsyncMethod
		{
			public AddAutoSegmentRecordAsyncMethod(SolmetorOcrMaxAutoTune autoTune, AutoSegmentResult selectedResult)
				: base(autoTune)
			{
				mSelectedResult = selectedResult;
			}

			protected override string StatusMessage
			{
				get
				{
					return Resources.InSight.OcrMaxAutoTuneAddAutoSegmentTask;
				}
			}

			/// <summary>
			/// Abort on this method therefore sends nothing and does not complete it; it completes
			/// only when its reply arrives.
			/// </summary>
			protected override void SendCancelCommand()
			{
				//this has no cancel command
			}

			/// <summary>
			/// Sends the candidate's Index without waiting; the reply is handled by
			/// HandleResponseMessage.
			/// </summary>
			protected override void SendCommand()
			{
				AutoTune.SendAutoTuneCommand(AutoTune.CellLocation, mSelectedResult.Index, false);
			}

			/// <summary>
			/// Filters out replies for other sub-commands and the acceptance reply, then completes
			/// with the response's records or with the error it carries.
			/// </summary>
			protected override void HandleResponseMessage(OcrMaxAutoTuneResponse response)
			{
				try
				{
					if (response.Command != OcrMaxAutoTuneSubCommands.AutoTune)
					{
						return;
					}
					//ignore the initial response that just lets us know that sal has accepted command
					if (response.Flags == 1)
					{
						return;
					}

					//make sure there was no error and throw on to the sync context so
					//the command is serialized onto the worker thread from the UI thread
					response.ThrowError();
					MethodCompleted(response.Records, null);
				}
				catch (Exception ex)
				{
					MethodCompleted(null, ex);
				}
			}

			private readonly AutoSegmentResult mSelectedResult;
		}

		/// <summary>
		/// Async auto-tune from hand-drawn character regions. Unlike the other async methods it
		/// updates the owner's Records through ProcessResponse and can complete with both records
		/// and an exception when the device reports a warning.
		/// </summary>
		private class AddManualSegmentRecordAsyncMethod : AutoTuneAsyncMethod
		{
			public AddManualSegmentRecordAsyncMethod(SolmetorOcrMaxAutoTune autoTune,
				string trainText, SolmetorGraphicPolygon[] regions)
				: base(autoTune)
			{
				mTrainText = trainText;
				mRegions = regions;
			}

			protected override string StatusMessage
			{
				get
				{
					return Resources.InSight.OcrMaxAutoTuneManualSegmentTask;
				}
			}

			/// <summary>
			/// Each region must have exactly four points; otherwise SendAutoTuneCommand throws
			/// before sending and Start completes the method with that error.
			/// </summary>
			protected override void SendCommand()
			{
				AutoTune.SendAutoTuneCommand(AutoTune.CellLocation, mRegions, mTrainText, false);
			}

			protected override void HandleResponseMessage(OcrMaxAutoTuneResponse response)
			{
				try
				{
					if (response.Command != OcrMaxAutoTuneSubCommands.AutoTuneWithManualRegions)
					{
						return;
					}
					//ignore the initial response that just lets us know that sal has accepted command
					if (response.Flags == 1)
					{
						return;
					}

					// ProcessResponse raises device errors and warnings as exceptions and, for
					// this sub-command, replaces the owner's Records from the response.
					AutoTune.ProcessResponse(response);
					MethodCompleted(response.Records, null);
				}
				catch (AutoTuneException ex)
				{
					//this method sets records depending on what the error code is so the record
					//list can be updated.
					if (IsWarning(ex.Code))
					{
						// Warning codes still deliver the response's records, so the caller can
						// refresh its list and show the warning together.
						MethodCompleted(response.Records, ex);
					}
					else
					{
						MethodCompleted(null, ex);
					}
				}
				catch (Exception ex)
				{
					MethodCompleted(null, ex);
				}
			}

			//region being trained
			private readonly string mTrainText;
			private readonly SolmetorGraphicPolygon[] mRegions;
		}
		#endregion

		#region Error Handling
		/// <summary>
		/// Device result codes that callers compare against AutoTuneException.Code.
		/// </summary>
		[Guid("FFC3830F-D4E2-4AE9-B893-75EA81DCD91B")]
		public enum ErrorCodes
		{
			ManualTuneWarning = 18000011,
			DuplicateRecordWarning = 18000015,
			OperationCancelled = 18000013,
		}

		/// <summary>
		/// Carries the device's numeric result code. An empty or null message is replaced by the
		/// internal-error text and the code, for example "&lt;internal error text&gt; : 18000013".
		/// </summary>
		[Guid("4A263071-CCE3-4531-A1C5-5B0E051C63FC")]
		public sealed class AutoTuneException : SolmetorException
		{
			public AutoTuneException(int code, string message)
				: base(string.IsNullOrEmpty(message) ? string.Format("{0} : {1}", Resources.InSight.InternalError, code) : message)
			{
				Code = code;
			}

			public int Code { get; private set; }
		}
		#endregion

		#region Properties
		/// <summary>
		/// Connection every command goes through; IspClient is null while this is null.
		/// </summary>
		public SolmetorInSight InSight { get; set; }

		public SolmetorCellLocation CellLocation { get; set; }

		/// <summary>
		/// The sheet context, row and column both -1, is written as "0"; any other cell uses its
		/// own ToString.
		/// </summary>
		private string CellLocationText
		{
			get
			{
				if (CellLocation.Row == -1 && CellLocation.Column == -1)
					return "0";
				return this.CellLocation.ToString();
			}
		}

		/// <summary>
		/// The setter raises SettingsChanged only when a different instance is assigned;
		/// LockParameter on the current instance raises nothing.
		/// </summary>
		public AutoTuneSettings Settings
		{
			get
			{
				return mSettings;
			}
			private set
			{
				if (mSettings == value)
					return;

				mSettings = value;

				if (SettingsChanged != null)
					SettingsChanged(this, EventArgs.Empty);
			}
		}
		private AutoTuneSettings mSettings;

		public event EventHandler SettingsChanged;
		#endregion


		#region Public Methods

		/// <summary>
		/// Locks every parameter the expression editor marks read-only and sends the settings only
		/// if at least one was newly locked; without an editor nothing happens. The reply is not
		/// passed to ProcessResponse.
		/// </summary>
		public void LockReadOnlyParameters()
		{
			var editor = this.ExpressionEditor;
			if (editor == null)
			{
				return;
			}

			bool locked = false;
			foreach (var param in editor.ReadOnlyParameters)
			{
				if (!Settings.IsParameterLocked(param))
				{
					Settings.LockParameter(param, true);
					locked = true;
				}
			}

			if (locked)
			{
			    SendSetAutoTuneSettings(CellLocation, Settings);
			}
		}

		/// <summary>
		/// Settings are replaced through ProcessResponse from the GetAutoTuneSettings reply; if no
		/// reply was parsed, LastResponse stays null and Settings is left unchanged.
		/// </summary>
		public void QueryAutoTuneSettings()
		{
			LastResponse = null;
			// The store hands OcrMaxAutoTuneResponse messages to IspClient_IspMessage, which fills
			// LastResponse, while the command waits inside this block.
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
			{
				SendGetAutoTuneSettings(CellLocation);
			}
			// Processed after the store is disposed, so the reply is handled once the wait has
			// finished.
			ProcessResponse(LastResponse);
		}

		/// <summary>
		/// Sends the current Settings to the cell; SendSetAutoTuneSettings waits only for
		/// UpdateComplete, so a reply is processed only if one arrived during the wait.
		/// </summary>
		public void SendAutoTuneSettings()
		{
			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
			{
				SendSetAutoTuneSettings(CellLocation, Settings);
			}
			ProcessResponse(LastResponse);
		}

		/// <summary>
		/// Set only by a StartAutoTuneMode reply in ProcessResponse and cleared by EndSession,
		/// whatever the outcome of the exit command.
		/// </summary>
		public bool SessionActive { get; private set; }

		/// <summary>
		/// SessionActive turns true only if the device's StartAutoTuneMode reply is received and
		/// carries no error.
		/// </summary>
		public void StartSession()
		{
			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
			{
				SendAutoTuneStart(CellLocation);
			}
			ProcessResponse(LastResponse);
		}

		/// <summary>
		/// Closes the session in order: fetch the OCRMax settings expression when segmentation is
		/// committed, send the exit command with both commit flags, save the last session path,
		/// then clear local state, raise AutoTuneSessionClosed and pass the expression and spacing
		/// to the editor.
		/// </summary>
		public void EndSession(bool commitSegmentationParameters, bool commitFontCharacters)
		{
			SpaceSettings spacingArgs = null;
			string expression = null;

			try
			{
				// The expression stays empty when segmentation is not committed, so a font-only
				// commit gives the editor an empty expression.
				expression = string.Empty;
				if (commitSegmentationParameters)
				{
					LastResponse = null;
					using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
					{
						SendGetOcrMaxSettingsExpressionCommand(CellLocation);
					}
					ProcessResponse(LastResponse);
					if (LastResponse != null)
					{
						expression = LastResponse.OCRMaxSettingsExpression;
					}
				}
			}
			catch (Exception)
			{
				// A failed expression request does not stop the exit command; the editor then
				// receives a null expression.
				expression = null;
			}

			try
			{
				LastResponse = null;
				using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
				{
					SendAutoTuneExit(CellLocation, commitSegmentationParameters, commitFontCharacters);
				}
				ProcessResponse(LastResponse);
				if (LastResponse != null)
				{
					spacingArgs = LastResponse.SpacingArguments;
				}
				// The session path is saved only when segmentation parameters are committed;
				// SaveLastSessionFileName swallows its own errors.
				if (commitSegmentationParameters)
				{
					SaveLastSessionFileName();
				}
			}
			catch (SolmetorCommunicationException)
			{
				// A communication failure is swallowed when nothing is committed, so a session can
				// be discarded on a dropped connection, and is rethrown when anything was
				// committed.
				spacingArgs = null;
				expression = null;
				if (commitFontCharacters | commitSegmentationParameters)
				{
					throw;
				}
			}
			catch (Exception)
			{
				// Any other failure is always rethrown; the finally block still runs and, when
				// committing, gives the editor nulls.
				spacingArgs = null;
				expression = null;
				throw;
			}
			finally
			{
				// Runs on every path, so a failed exit still leaves the session inactive and the
				// record list empty.
				SessionActive = false;
				mAutoTuneRecords.Clear();

				if (AutoTuneSessionClosed != null)
				{
					try
					{
						AutoTuneSessionClosed(this, new AutoTuneSessionClosedEventArgs(commitSegmentationParameters, commitFontCharacters));
					}
					catch (SolmetorCommunicationException)
					{
						// Same rule as above for the closed event's handlers; a rethrow from here
						// replaces any exception already leaving the method and skips the editor
						// update below.
						if (commitFontCharacters | commitSegmentationParameters)
						{
							throw;
						}
					}
				}

				try
				{
					// Editor failures are swallowed so they cannot hide the outcome of the exit
					// command.
					if (commitFontCharacters | commitSegmentationParameters)
					{
						var editor = this.ExpressionEditor;
						if (editor != null)
						{
							editor.UpdateSettings(expression, spacingArgs);
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		public delegate void AutoTuneSessionClosedHandler(object sender, AutoTuneSessionClosedEventArgs e);

		[Guid("1ADE4E8B-5E1A-4718-990A-5C7D326CA926")]
		public class AutoTuneSessionClosedEventArgs : EventArgs
		{
			public AutoTuneSessionClosedEventArgs(bool segmentationChangesCommitted, bool fontChangesCommitted)
			{
				this.SegmentationChangesCommitted = segmentationChangesCommitted;
				this.FontChangesCommitted = fontChangesCommitted;
			}

			public bool SegmentationChangesCommitted { get; private set; }
			public bool FontChangesCommitted { get; private set; }
		}

		public event AutoTuneSessionClosedHandler AutoTuneSessionClosed;

		/// <summary>
		/// Asks the device for GetLastSessionPath only while the cache is null. Any non-null
		/// result, including the empty string stored for a null reply, is cached; a communication
		/// failure returns null and leaves the cache null, so the next read asks again.
		/// </summary>
		public string LastSessionFileName
		{
			get
			{
				if (null != mLastSessionFileName)
				{
					return mLastSessionFileName;
				}
				else
				{
					// The sheet context (-1, -1) has no cell of its own, so PropertySheetCell is
					// queried instead.
					SolmetorCellLocation currentCell = CellLocation;
					if ((-1 == CellLocation.Row) && (-1 == CellLocation.Column))
					{
						currentCell = PropertySheetCell;
					}
					string cmd = string.Format(CultureInfo.InvariantCulture, "GetLastSessionPath({0})", currentCell.ToString());
					string result;
					try
					{
						result = InSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(cmd);
						if (result == null)
						{
							result = string.Empty;
						}
					}
					catch (Cognex.InSight.SolmetorCommunicationException)
					{
						result = null;
					}
					mLastSessionFileName = result;
					return result;
				}
			}
			set
			{
				// Null is stored as the empty string, so setting null does not make the getter
				// query the device again.
				string newValue = value;
				if (newValue == null)
				{
					newValue = string.Empty;
				}
				mLastSessionFileName = newValue;
			}
		}

		/// <summary>
		/// Sends SetLastSessionPath for the current cell with the cached or queried path. Every
		/// exception is swallowed and the command's result is ignored.
		/// </summary>
		internal void SaveLastSessionFileName()
		{
			// Reading the property may query the device if nothing is cached yet.
			string fileName = LastSessionFileName;
			if (null == fileName)
			{
				fileName = string.Empty;
			}

			try
			{
				SolmetorCellLocation loc = CellLocation;
				// The sheet context is addressed as cell 0 and sent with SendRunSingleRun; a real
				// cell goes through SendEvCommand with its own location text.
				if ((-1 == loc.Row) && (-1 == loc.Column))
				{
					// In this case, it's sheet context.
					string command = string.Format(CultureInfo.InvariantCulture, "SetLastSessionPath(0,\"{0}\")", fileName);
					this.InSight.GetInternalIsp().SendRunSingleRun(command, false, false);
				}
				else
				{
					// Otherwise, it's a cell
					string command = string.Format(CultureInfo.InvariantCulture, "SetLastSessionPath({0},\"{1}\")", loc, fileName);
					string result = string.Empty;
					#pragma warning disable 168, 219
					int isOK = this.InSight.SendEvCommand(command, out result);
					#pragma warning restore 168, 219
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Records and settings are refreshed by the final import reply through ProcessResponse;
		/// see SendImportCommand.
		/// </summary>
		public void Import(byte[] data)
		{
			SendImportCommand(CellLocation, data);
		}

		/// <summary>
		/// Returns the file assembled by HandleExportData, or null if the last segment was never
		/// received; the field is cleared before and after so a later call cannot return stale
		/// data.
		/// </summary>
		public byte[] Export()
		{
			mExportData = null;
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneExportData, IspClient_IspMessage))
			{
				SendExportCommand(CellLocation);
			}
			// mExportData is set only when a segment flagged as last arrives, so a partial
			// transfer leaves it null.
			var data = mExportData;
			mExportData = null;
			return data;
		}


		/// <summary>
		/// Runs the send inside a SolmetorIspEventBlocker scope, then throws
		/// SolmetorNotConnectedException if InSight was cleared in the meantime.
		/// </summary>
		private void SendLongRunningCommand(Action command)
		{
			using (new SolmetorIspEventBlocker(InSight.GetInternalIsp()))
			{
				command();

			}
			if (InSight == null)
			{
				throw new SolmetorNotConnectedException();
			}
		}

		/// <summary>
		/// Returns an operation that has not started; the caller subscribes to Completed and then
		/// calls Start.
		/// </summary>
		[ComVisible(false)]
		public ITelvarenAsyncMethod BeginAutoSegment(string trainText)
		{
			return new AutoSegmentAsyncMethod(this, trainText);
		}

		/// <summary>
		/// Synchronous auto-segment: waits a fixed 180 * 1000 on the MsgWaiter, then returns the
		/// candidates, or null if no reply was parsed.
		/// </summary>
		public AutoSegmentResult[] AutoSegment(string trainText)
		{
			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
			{
				SendLongRunningCommand(delegate()
				{
					SendAutoSegmentCommand(CellLocation, trainText, true);
				});
			}
			ProcessResponse(LastResponse);
			if (LastResponse == null)
				return null;
			return LastResponse.AutoSegmentResults;
		}

		/// <summary>
		/// Shows the graphics of one auto-segment candidate, or clears them when result is null.
		/// </summary>
		public void ShowAutoSegmentResult(AutoSegmentResult result)
		{
			//get the graphics so the cell that is reporting results shows graphics.
			InSight.GetInternalIsp().SendGetGraphics(new Cognex.InSight.SolmetorCellRange(CellLocation), true);

			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
			{
				// A null result is sent as index -1.
				var index = (result == null ? -1 : result.Index);
				SendShowAutoSegmentGraphics(CellLocation, index);
			}

			//send a results message so we get a results message sent as the vision tool graphics would when the results message is received
			InSight.GetInternalIsp().MakeNewResult(true);
		}

		/// <summary>
		/// Synchronous auto-tune from a candidate; Records is replaced by the reply through
		/// ProcessResponse and the same array is returned, or null if no reply was parsed.
		/// </summary>
		public AutoTuneRecord[] AutoTune(AutoSegmentResult result)
		{
			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
			{
				SendLongRunningCommand(delegate()
				{
					SendAutoTuneCommand(CellLocation, result.Index, true);
				});
			}
			ProcessResponse(LastResponse);
			if (LastResponse == null)
				return null;
			return LastResponse.Records;
		}

		/// <summary>
		/// Returns an operation that has not started; its result is the records array, and it does
		/// not update Records itself.
		/// </summary>
		[ComVisible(false)]
		public ITelvarenAsyncMethod BeginAutoTune(AutoSegmentResult result)
		{
			return new AddAutoSegmentRecordAsyncMethod(this, result);
		}

		/// <summary>
		/// Returns an operation that has not started; Records is updated both by ProcessResponse
		/// inside it and by ManualTuneMethod_Completed.
		/// </summary>
		[ComVisible(false)]
		public ITelvarenAsyncMethod BeginAutoTune(string trainText, SolmetorGraphicPolygon[] segments)
		{
			var method = new AddManualSegmentRecordAsyncMethod(this, trainText, segments);
			// Attached here so Records also picks up the records delivered with a warning
			// exception.
			method.Completed += ManualTuneMethod_Completed;
			return method;
		}

		/// <summary>
		/// Synchronous manual-region auto-tune; every region must have four points, and the wait is
		/// a fixed 180 * 1000.
		/// </summary>
		public AutoTuneRecord[] AutoTune(string trainText, SolmetorGraphicPolygon[] segments)
		{
			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
			{
				SendLongRunningCommand(delegate()
				{
					SendAutoTuneCommand(CellLocation, segments, trainText, true);
				});
			}
			ProcessResponse(LastResponse);
			if (LastResponse == null)
				return null;
			return LastResponse.Records;
		}

		/// <summary>
		/// Only a records array replaces Records; a failed operation delivers null and leaves the
		/// list unchanged.
		/// </summary>
		private void ManualTuneMethod_Completed(object sender, TelvarenCompletedEventArgs args)
		{
			if (args.Result is SolmetorOcrMaxAutoTune.AutoTuneRecord[])
			{
				Records = args.Result as AutoTuneRecord[];
			}
		}

		/// <summary>
		/// Adds a record trained with the given text; the reply replaces Records through the
		/// AddRecord case of ProcessResponse.
		/// </summary>
		public AutoTuneRecord[] TrainCharacters(string trainText)
		{
			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
			{
				SendLongRunningCommand(delegate()
				{
					SendAddRecordCommand(CellLocation, trainText);
				});
			}
			ProcessResponse(LastResponse);
			if (LastResponse == null)
				return null;
			return LastResponse.Records;
		}

		/// <summary>
		/// The getter returns a new array, so changing it does not change the session's list.
		/// </summary>
		public AutoTuneRecord[] Records
		{
			get
			{
				return mAutoTuneRecords.ToArray();
			}
			private set
			{
				// The list is always replaced and RecordsChanged always raised, even when the new
				// value holds the same records; null leaves the list empty.
				mAutoTuneRecords.Clear();
				if (value != null)
					mAutoTuneRecords.AddRange(value);

				if (RecordsChanged != null)
					RecordsChanged(this, EventArgs.Empty);
			}
		}
		public event EventHandler RecordsChanged;
		private readonly List<AutoTuneRecord> mAutoTuneRecords = new List<AutoTuneRecord>();

		/// <summary>
		/// Returns the first record with the given Id, or null.
		/// </summary>
		private AutoTuneRecord GetRecord(int id)
		{
			return mAutoTuneRecords.Find(record => (record.Id == id));
		}

		/// <summary>
		/// Identifies the record only by its Id; the returned array and Records both come from the
		/// reply.
		/// </summary>
		public AutoTuneRecord[] UpdateRecord(AutoTuneRecord record)
		{
			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
			{
				SendLongRunningCommand(delegate()
				{
					SendUpdateRecordCommand(CellLocation, record.Id);
				});
			}
			ProcessResponse(LastResponse);
			if (LastResponse == null)
				return null;
			return LastResponse.Records;
		}

		/// <summary>
		/// Removes the record on the device by Id; the reply's list, without it, replaces Records.
		/// </summary>
		public AutoTuneRecord[] DeleteRecord(AutoTuneRecord record)
		{
			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
			{
				SendLongRunningCommand(delegate()
				{
					SendDeleteAutoTuneRecord(CellLocation, record.Id);
				});
			}
			ProcessResponse(LastResponse);
			if (LastResponse == null)
				return null;
			return LastResponse.Records;
		}

		/// <summary>
		/// Two round trips: trained regions first (GetRecordModelGraphics), then current regions.
		/// During each, record images are also routed to HandleRecordImage, which can add a record
		/// for an unknown Id.
		/// </summary>
		public void GetRecordImageAndMarkings(AutoTuneRecord record)
		{
			var msgTypes = new IspMsgType[] { IspMsgType.OcrMaxAutoTuneModelImage, IspMsgType.OcrMaxAutoTuneResponse };

			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, msgTypes, IspClient_IspMessage))
			{
				SendGetAutoTuneRecordGraphics(CellLocation, record.Id, true);
			}
			ProcessResponse(LastResponse);

			// LastResponse is cleared again so the current-graphics reply is not confused with the
			// trained-graphics one.
			LastResponse = null;
			using (var store = new SolmetorIspMessageStore(InSight, msgTypes, IspClient_IspMessage))
			{
				SendGetAutoTuneRecordGraphics(CellLocation, record.Id, false);
			}
			ProcessResponse(LastResponse);
		}

		/// <summary>
		/// Delegates to OcrMaxAutoTuneResponse, so callers test codes from AutoTuneException with
		/// the same rule as ProcessResponse.
		/// </summary>
		public static bool IsWarning(int errorCode)
		{
			return OcrMaxAutoTuneResponse.IsWarning(errorCode);
		}
		#endregion

		#region Message Processing

		/// <summary>
		/// Written by the message handlers and read after each wait; null means no reply was
		/// parsed.
		/// </summary>
		private OcrMaxAutoTuneResponse LastResponse { get; set; }

		/// <summary>
		/// Does nothing for null. Errors are raised first, then the reply's data is applied by
		/// sub-command, and warning codes are raised only after the data has been applied.
		/// </summary>
		private void ProcessResponse(OcrMaxAutoTuneResponse response)
		{
			if (response == null)
				return;

			// The argument is a reference taken from LastResponse before this call, so the nested
			// QueryAutoTuneSettings in the ImportData case can overwrite LastResponse without
			// affecting this response.
			response.ThrowError(true);

			switch (response.Command)
			{
				case OcrMaxAutoTuneSubCommands.StartAutoTuneMode:
					SessionActive = true;
					break;

				case OcrMaxAutoTuneSubCommands.GetAutoTuneSettings:
					Settings = response.AutoTuneSettings;
					break;

				case OcrMaxAutoTuneSubCommands.AutoTune:
				case OcrMaxAutoTuneSubCommands.DeleteRecord:
				case OcrMaxAutoTuneSubCommands.AutoTuneWithManualRegions:
				case OcrMaxAutoTuneSubCommands.AddRecord:
				case OcrMaxAutoTuneSubCommands.UpdateRecord:
					Records = response.Records;
					break;

				case OcrMaxAutoTuneSubCommands.ImportData:
					Records = response.Records;
					// After an import the settings are queried again and the editor's read-only
					// parameters are locked, which can send a further SetAutoTuneParameters
					// command.
					QueryAutoTuneSettings();
					LockReadOnlyParameters();
					break;

				case OcrMaxAutoTuneSubCommands.GetRecordCurrentGraphics:
					{
						// RecordSegments is checked for null before its index is read.
						var record = (response.RecordSegments != null ? GetRecord(response.RecordSegments.RecordIndex) : null);
						// A reply for an Id that is not in the list is dropped.
						if (record != null)
							record.CurrentCharacterRegions = (response.RecordSegments != null ? response.RecordSegments.Segments : null);
					}
					break;

				case OcrMaxAutoTuneSubCommands.GetRecordModelGraphics:
					{
						var record = (response.RecordSegments != null ? GetRecord(response.RecordSegments.RecordIndex) : null);
						if (record != null)
							record.TrainedCharacterRegions = (response.RecordSegments != null ? response.RecordSegments.Segments : null);
					}
					break;

				case OcrMaxAutoTuneSubCommands.AutoSegment:
					// no data
					break;

				case OcrMaxAutoTuneSubCommands.ShowAutoSegmentGraphics:
					// no data
					break;

				case OcrMaxAutoTuneSubCommands.ExitAutoTuneMode:
					// no data
					break;

				case OcrMaxAutoTuneSubCommands.ExportData:
					// data returned via IspMsgType.OcrMaxAutoTuneExportData
					break;

				case OcrMaxAutoTuneSubCommands.SetAutoTuneParameters:
					// no data
					break;

				case OcrMaxAutoTuneSubCommands.GetOcrMaxSettingsExpression:
					// no data
					break;

				// Unknown sub-commands are traced and otherwise ignored; the warning check below
				// still applies.
				default:
					Trace.WriteLineIf(mSwitch.TraceWarning, "Unexpected command received in autotune response message: " + response.Command.ToString());
					break;
			}

			// check for warnings
			if (IsWarning(response.ErrorCode))
				response.ThrowError();
		}
		#endregion

		#region Send Commands
		/// <summary>
		/// Only SendCancelCommand turns a null client into SolmetorNotConnectedException before
		/// using it.
		/// </summary>
		private SolmetorIspClient IspClient
		{
			get
			{
				return (InSight == null ? null : InSight.GetInternalIsp());
			}
		}

		/// <summary>
		/// Every Send method follows this pattern: connection and busy checks outside the try, so
		/// their exceptions pass through unwrapped, then the row and column as Int16 and the
		/// sub-command as Int32.
		/// </summary>
		private void SendAutoTuneStart(SolmetorCellLocation loc)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				// As in every command, the size given to Compose is four bytes more than the
				// fields written after it: 4 + 4 + 4 = 12 against 2 + 2 + 4 = 8 written.
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 4 + 4 + 4);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.StartAutoTuneMode);
				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.StartAutoTuneMode));
				// The waiter is given the composed writer and waits for a response message and
				// then UpdateComplete.
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				// A timeout is reported only if the waiter also opened no message box.
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				// Exceptions from this library pass through unchanged; any other exception is
				// wrapped in SolmetorNetworkException below.
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// Adds two Int32 commit flags, 1 or 0, after the sub-command and waits only for
		/// UpdateComplete; EndSession reads the reply's spacing arguments if one was parsed during
		/// that wait.
		/// </summary>
		private void SendAutoTuneExit(SolmetorCellLocation loc, bool commitSegmentationSettings, bool commitFont)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 4 + 4 + 4 + 4 + 4);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.ExitAutoTuneMode);
				this.IspClient.Writer.Write(commitSegmentationSettings ? (Int32)1 : (Int32)0);
				this.IspClient.Writer.Write(commitFont ? (Int32)1 : (Int32)0);
				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.ExitAutoTuneMode));
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// The reply carries the settings that ProcessResponse assigns to Settings.
		/// </summary>
		private void SendGetAutoTuneSettings(SolmetorCellLocation loc)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 4 + 4 + 4);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.GetAutoTuneSettings);
				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.GetAutoTuneSettings));
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// Writes the settings block after the header; the size is 12 + 136 = 148 bytes, of which
		/// 144 are written.
		/// </summary>
		private void SendSetAutoTuneSettings(SolmetorCellLocation loc, AutoTuneSettings settings)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				//write new settings
				Int32 sz = 4 + 4 + 4;
				// BufferSize must match what WriteBuffer writes, or the declared size disagrees
				// with the payload.
				sz += settings.BufferSize;

				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, sz);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.SetAutoTuneParameters);
				settings.WriteBuffer(this.IspClient.Writer);

				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.SetAutoTuneParameters));
				// Only UpdateComplete is awaited; a response that arrives in time is still stored
				// by an active message store.
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// With waitForResponse false the buffer is sent without waiting and the reply must be
		/// taken from the ISP event, as AutoSegmentAsyncMethod does.
		/// </summary>
		private void SendAutoSegmentCommand(SolmetorCellLocation loc, string trainString, bool waitForResponse)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				var trainStrLen = this.IspClient.Writer.GetStringSize(trainString) + 1;
				// pad with zeros to the next 4 byte boundary
				trainStrLen = ((trainString.Length + 0x04) & (~0x03));
				// trainStrLen is the character count plus at least one zero byte, rounded up to a
				// multiple of four: 5 characters give (5 + 4) & ~3 = 8, and 8 characters give 12.
				var sz = (4 + 4 + 4) + trainStrLen;

				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, sz);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.AutoSegment);
				this.IspClient.Writer.Write(trainString, trainStrLen);
				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.AutoSegment));

				if (waitForResponse)
				{
					var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, 180 * 1000);
					Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
					if (!msg.MsgReceived && !msg.MessageBoxOpened)
					{
						throw new SolmetorNetworkException(Resources.InSight.NoResponse);
					}
				}
				else
				{
					// Sends without waiting; the async method's event handler receives the reply.
					this.IspClient.SendBuffer(this.IspClient.Writer);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// The index selects a candidate from the last auto-segment; -1 is what
		/// ShowAutoSegmentResult sends for none.
		/// </summary>
		private void SendShowAutoSegmentGraphics(SolmetorCellLocation loc, int index)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				var sz = (4 + 4 + 4) + 4;
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, sz);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.ShowAutoSegmentGraphics);
				this.IspClient.Writer.Write(index);
				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.ShowAutoSegmentGraphics));

				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// Waits three times MsgWaiter.MaxWaitTime when asked to wait; otherwise sends the buffer
		/// and returns.
		/// </summary>
		private void SendAutoTuneCommand(SolmetorCellLocation loc, int index, bool waitForResponse)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				var sz = (4 + 4 + 4) + 4;
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, sz);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.AutoTune);
				this.IspClient.Writer.Write(index);

				if (waitForResponse)
				{
					Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.AutoTune));
					var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime * 3);
					Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
					if (!msg.MsgReceived && !msg.MessageBoxOpened)
					{
						throw new SolmetorNetworkException(Resources.InSight.NoResponse);
					}
				}
				else
				{
					this.IspClient.SendBuffer(this.IspClient.Writer);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// Payload after the header: the point count, the padded string length, four points per
		/// region as row and column, then the padded train string.
		/// </summary>
		private void SendAutoTuneCommand(SolmetorCellLocation loc, SolmetorGraphicPolygon[] regions, string trainString, bool waitForResponse)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				var trainStrLen = this.IspClient.Writer.GetStringSize(trainString) + 1;
				// pad with zeros to the next 4 byte boundary
				trainStrLen = ((trainString.Length + 0x04) & (~0x03));
				var sz = (4 + 4 + 4);
				// The size counts four bytes per coordinate and eight coordinates per region: 3
				// regions add 4 + 96 bytes here.
				sz += 4 + regions.Length * 4 * 2 * 4;
				sz += 4; //length of region array
				sz += trainStrLen;

				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, sz);
				//header
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.AutoTuneWithManualRegions);
				//data
				this.IspClient.Writer.Write(regions.Length * 4);	//length of region array
				// The value written before this one is the point count, four per region: 3 regions
				// send 12.
				this.IspClient.Writer.Write(trainStrLen);
				for (var i = 0; i < regions.Length; ++i)
				{
					// Any region without exactly four points throws after Compose but before
					// sending; the ArgumentException reaches the caller wrapped in
					// SolmetorNetworkException.
					if (regions[i].PointCount != 4)
					{
						throw new ArgumentException();
					}
					for (var j = 0; j < 4; ++j)
					{
						this.IspClient.Writer.Write(regions[i].Points[j].Row);
						this.IspClient.Writer.Write(regions[i].Points[j].Column);
					}
				}
				this.IspClient.Writer.Write(trainString, trainStrLen);

				if (waitForResponse)
				{
					Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.AutoTuneWithManualRegions));
					var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, 180 * 1000);
					Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
					if (!msg.MsgReceived && !msg.MessageBoxOpened)
					{
						throw new SolmetorNetworkException(Resources.InSight.NoResponse);
					}
				}
				else
				{
					this.IspClient.SendBuffer(this.IspClient.Writer);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// Sends the padded train text; the wait is three times MsgWaiter.MaxWaitTime.
		/// </summary>
		private void SendAddRecordCommand(SolmetorCellLocation loc, string trainString)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				var trainStrLen = this.IspClient.Writer.GetStringSize(trainString) + 1;
				// pad with zeros to the next 4 byte boundary
				trainStrLen = ((trainString.Length + 0x04) & (~0x03));
				var sz = (4 + 4 + 4);
				sz += trainStrLen;

				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, sz);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.AddRecord);
				this.IspClient.Writer.Write(trainString, trainStrLen);

				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.AddRecord));
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime * 3);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// The index written is the record's Id.
		/// </summary>
		private void SendDeleteAutoTuneRecord(SolmetorCellLocation loc, int index)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				var sz = (4 + 4 + 4) + 4;
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, sz);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.DeleteRecord);
				this.IspClient.Writer.Write(index);

				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.DeleteRecord));
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime * 3);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// The index written is the record's Id.
		/// </summary>
		private void SendUpdateRecordCommand(SolmetorCellLocation loc, int index)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				var sz = (4 + 4 + 4) + 4;
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, sz);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.UpdateRecord);
				this.IspClient.Writer.Write(index);

				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.UpdateRecord));
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime * 3);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// trained selects the model-graphics sub-command, which fills TrainedCharacterRegions,
		/// otherwise the current-graphics one, which fills CurrentCharacterRegions.
		/// </summary>
		private void SendGetAutoTuneRecordGraphics(SolmetorCellLocation loc, int index, bool trained)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				var sz = (4 + 4 + 4) + 4;
				var subCmd = (trained ? OcrMaxAutoTuneSubCommands.GetRecordModelGraphics : OcrMaxAutoTuneSubCommands.GetRecordCurrentGraphics);

				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, sz);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)subCmd);
				this.IspClient.Writer.Write(index);

				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", subCmd));
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// Used by AutoTuneAsyncMethod.Abort; it waits for a response and UpdateComplete like the
		/// synchronous commands.
		/// </summary>
		private void SendCancelCommand(SolmetorCellLocation loc)
		{
			if (this.IspClient == null)
			{
				throw new SolmetorNotConnectedException();
			}
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 4 + 4 + 4);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.Cancel);
				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.Cancel));
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// The waiter expects OcrMaxAutoTuneExportData rather than a response message;
		/// HandleExportData assembles the file from those messages.
		/// </summary>
		private void SendExportCommand(SolmetorCellLocation loc)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 4 + 4 + 4);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.ExportData);
				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.ExportData));
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneExportData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		/// <summary>
		/// Sends the data in numbered segments of up to 5000 bytes, each waiting for its own reply.
		/// Replies to segments before the last are parsed by IspClient_ImportResponseMessageHandler
		/// and only checked for errors; the last reply goes through ProcessResponse, which
		/// refreshes records and settings.
		/// </summary>
		internal void SendImportCommand(SolmetorCellLocation loc, byte[] data)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();

			int MaxImportSegmentSize = 40 * 1000;
			// 40 * 1000 / 8 gives 5000 data bytes per segment.
			int MaxDataSegmentSize = MaxImportSegmentSize / 8;
			Int32 segmentLength;
			Int32 segmentStartAddress = 0;
			int sourceOffset = 0;
			int remaining = data.Length;
			// A do loop, so empty data still sends one segment with no bytes and the final flag
			// set.
			do
			{
				// For 12000 bytes this gives segments of 5000, 5000 and 2000, with remaining
				// reaching 0 on the third.
				segmentLength = Math.Min(remaining, MaxDataSegmentSize);
				remaining -= segmentLength;
				// As with the other commands, the declared size is four bytes more than the fields
				// written.
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0,
					sizeof(Int32) +
					sizeof(Int16) + // row
					sizeof(Int16) + // column
					sizeof(Int32) + // sub cmd
						sizeof(Int16) + // FileVersion
						sizeof(Int16) + // FileSubVersion
						sizeof(Int16) + // Sequence number
						sizeof(Int16) + // SegmentLength
						sizeof(Int16) + // Final segment
						sizeof(Int16) + // expected max segment size
					sizeof(Int32) + segmentLength); // total length and data
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.ImportData);
				// Two fixed Int16 values, 1 and 1, in the file version and sub-version positions.
				this.IspClient.Writer.Write((Int16)1);
				this.IspClient.Writer.Write((Int16)1);
				// segmentStartAddress counts segments from 0 and is sent as the sequence number,
				// not as a byte offset.
				this.IspClient.Writer.Write((Int16)segmentStartAddress);
				this.IspClient.Writer.Write((Int16)segmentLength);
				// Final-segment flag: 1 only for the segment that leaves nothing remaining.
				this.IspClient.Writer.Write((Int16)(remaining == 0 ? 1 : 0));
				this.IspClient.Writer.Write((Int16)(MaxDataSegmentSize));
				// Every segment also carries the total data length.
				this.IspClient.Writer.Write(data.Length);
				if (segmentLength > 0)
					this.IspClient.Writer.Write(data, sourceOffset, segmentLength);

				// Only the last segment's reply is routed to IspClient_IspMessage and passed to
				// ProcessResponse.
				if (remaining == 0)
				{
					LastResponse = null;
					using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
					{
						Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0} (final)", OcrMaxAutoTuneSubCommands.ImportData));
						var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime * 3);
						if (!msg.MsgReceived && !msg.MessageBoxOpened)
						{
							throw new SolmetorNetworkException(Resources.InSight.NoResponse);
						}
					}
					ProcessResponse(LastResponse);
				}
				else
				{
					LastResponse = null;
					// Earlier segments use the import handler, which parses the reply with its
					// second argument set to true.
					using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_ImportResponseMessageHandler))
					{
						Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0} (final)", OcrMaxAutoTuneSubCommands.ImportData));
						var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime * 3);
						if (!msg.MsgReceived && !msg.MessageBoxOpened)
						{
							throw new SolmetorNetworkException(Resources.InSight.NoResponse);
						}
					}
					// A reply with an error stops the loop, and no later segments are sent.
					if (LastResponse != null)
						LastResponse.ThrowError();
				}
				// The sequence number and the source offset advance together once per segment.
				segmentStartAddress++;
				sourceOffset += segmentLength;
			} while (remaining > 0);
		}

		/// <summary>
		/// The reply carries OCRMaxSettingsExpression, which EndSession hands to the expression
		/// editor.
		/// </summary>
		private void SendGetOcrMaxSettingsExpressionCommand(SolmetorCellLocation loc)
		{
			this.IspClient.CheckConnected();
			this.IspClient.CheckBusy();
			try
			{
				this.IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 4 + 4 + 4);
				this.IspClient.Writer.Write((Int16)loc.Row);
				this.IspClient.Writer.Write((Int16)loc.Column);
				this.IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.GetOcrMaxSettingsExpression);
				Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune: Sending {0}", OcrMaxAutoTuneSubCommands.GetOcrMaxSettingsExpression));
				var msg = new MsgWaiter(this.IspClient, this.IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				Trace.WriteLineIf(!msg.MsgReceived && mSwitch.TraceError, "Waiter: Failed to get AutoTuneParameters and UpdateComplete!");
				if (!msg.MsgReceived && !msg.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Resources.InSight.NoResponse);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}

		#endregion

		#region Response Handling

		/// <summary>
		/// Header: version, segment index, segment byte count, last-segment flag, a value read into
		/// segNumber, and the total file size, then the segment's bytes. Index 0 allocates a buffer
		/// of the file size and drops any completed export.
		/// </summary>
		private void HandleExportData(IspReader br)
		{
			int version = br.ReadUInt16();
			int index = br.ReadInt16();
			int sizeOfSegment = br.ReadUInt16();
			int lastSegmentFlag = br.ReadInt16();
			int segNumber = br.ReadInt16();
			int fileSize = (int)br.ReadUInt32();
			byte[] data = br.ReadBytes(sizeOfSegment);

			// Segments whose index is not 0 are copied into the buffer allocated for index 0.
			if (index == 0)
			{
				mExportDataInProgress = new byte[fileSize];
				mExportData = null;
			}

			Trace.WriteLineIf(mSwitch.TraceInfo, string.Format("AutoTune Export Data Received: {0}", index));

			// Bytes land at segNumber * index; for example index 2 with segNumber 5000 writes at
			// offset 10000.
			Array.Copy(data, 0, mExportDataInProgress, (segNumber * index), data.Length);
			// The buffer moves to mExportData only once a segment with a non-zero last-segment
			// flag arrives.
			if (lastSegmentFlag != 0)
			{
				mExportData = mExportDataInProgress;
				mExportDataInProgress = null;
			}
		}

		/// <summary>
		/// Routes an image packet to the record named in its header, creating the record if the Id
		/// is not yet listed; any failure drops the packet.
		/// </summary>
		private void HandleRecordImage(IspReader br)
		{
			Trace.WriteLineIf(mSwitch.TraceInfo, "AutoTune Image Received");
			try
			{
				// The type and record index are read ahead and the position is then restored,
				// because HandleImage reads the whole header again through ImageConfig.
				var p = br.BaseStream.Position;
				int imageType = br.ReadUInt16();
				int recordIndex = br.ReadUInt16();
				br.BaseStream.Position = p;
				var record = GetRecord(recordIndex);
				if (record == null)
				{
					// Records added here go straight into the list without raising RecordsChanged.
					record = new AutoTuneRecord(recordIndex);
					mAutoTuneRecords.Add(record);
				}
				record.HandleImage(br, IspClient.JobInfo.SheetContext);
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// mExportDataInProgress holds the file being assembled; mExportData holds it only when
		/// complete.
		/// </summary>
		private byte[] mExportData = null;
		private byte[] mExportDataInProgress = null;

		/// <summary>
		/// Handler given to SolmetorIspMessageStore: stores a parsed response in LastResponse or
		/// passes export and image messages on. Any exception is swallowed, so a reply that fails
		/// to parse leaves LastResponse null.
		/// </summary>
		private void IspClient_IspMessage(object sender, IspMessageEventArgs e)
		{
			// Messages without bytes are ignored.
			if (e.MessageBytes == null)
				return;

			try
			{
				using (var ms = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true))
				using (var br = new IspReader(ms, InSight.Language))
				{
					switch (e.Type)
					{
						case IspMsgType.OcrMaxAutoTuneResponse:
							// LastResponse is assigned only after parsing succeeds.
							LastResponse = new OcrMaxAutoTuneResponse(br);
							break;
						case IspMsgType.OcrMaxAutoTuneExportData:
							HandleExportData(br);
							break;
						case IspMsgType.OcrMaxAutoTuneModelImage:
							HandleRecordImage(br);
							break;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Unlike IspClient_IspMessage, this handler has no try/catch and does not check
		/// MessageBytes for null.
		/// </summary>
		private void IspClient_ImportResponseMessageHandler(object sender, IspMessageEventArgs e)
		{
			//Because the import sends multiple command and waits for the response to each,
			//handle import responses without modifying the main response that may be awaiting its response.
			if (e.Type != IspMsgType.OcrMaxAutoTuneResponse)
			{
				return;
			}

			using (var ms = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true))
			using (var br = new IspReader(ms, InSight.Language))
			{
				// The second constructor argument marks the parse as an import reply to a segment
				// before the last.
				LastResponse = new OcrMaxAutoTuneResponse(br, true);
			}
		}

		#endregion
	}
}
