/*
 * Mirrors a character-recognition font held on a sensor, either for one spreadsheet cell or for
 * the property sheet, and drives it with commands. The query methods, Export and
 * GetUnwrappedInspectionRegion each send a request inside a SolmetorIspMessageStore scope. They
 * then read back what the binary handlers parsed from response messages into shared fields: the
 * character list, the settings, the results and the export buffer. Editing and training methods
 * build command strings whose first argument is 0 and hand them to ExecuteSetter. Nested types
 * decode the settings block, per-character results, character images and the unwrapped inspection
 * region from the same reader.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Cognex.InSight.Graphic;
using Cognex.InSight.Sensor;

using Cognex.Telvaren.Imaging;

namespace Cognex.InSight.Internal
{
	[System.Runtime.InteropServices.ComVisible(false)]
	[Serializable()]
	public sealed class OcrMaxFont : IEnumerable<OcrMaxFont.Character>
	{
		private static readonly System.Diagnostics.TraceSwitch mSwitch = new System.Diagnostics.TraceSwitch("OCRMax", "Trace Level");

		/// <summary>
		/// Setting this moves the IspMessage and Expression subscriptions from the old connection
		/// to the new one, so only one connection feeds this font at a time.
		/// </summary>
		private SolmetorInSight mInSight;

		internal event EventHandler RunSingleRunExecuted;

		/// <summary>
		/// Replaced wholesale whenever a font-info block arrives. Trained-image packets for unknown
		/// ids also append to it.
		/// </summary>
		private readonly List<Character> mCharacters = new List<Character>();
		/// <summary>
		/// Filled by HandleExportData only once a packet flagged as last arrives. Export reads it
		/// and then clears it.
		/// </summary>
		private byte[] mExportData;

		private InternalSettings mOcrMaxSettings;
		public event EventHandler OcrMaxSettingsChanged;
		public OcrMaxFont()
		{
			Name = Resources.Strings.Font();
		}

		/// <summary>
		/// A new array on each get. It lists the three response types IspClient_IspMessage decodes
		/// for the query methods; export data is requested separately.
		/// </summary>
		private IspMsgType[] OcrMaxResponseMessages
		{
			get
			{
				return new IspMsgType[]
				{
					IspMsgType.OcrMaxFontData,
					IspMsgType.OcvFontImage,
					IspMsgType.OcrMaxCharacterImage
				};
			}
		}

		public SolmetorInSight InSight
		{
			get
			{
				return mInSight;
			}
			set
			{
				if (mInSight != null)
				{
					mInSight.GetInternalIsp().IspMessage -= IspClient_IspMessage;
					mInSight.GetInternalIsp().Expression -= IspClient_Expression;
				}

				mInSight = value;

				if (mInSight != null)
				{
					mInSight.GetInternalIsp().IspMessage += IspClient_IspMessage;
					mInSight.GetInternalIsp().Expression += IspClient_Expression;
				}
			}
		}

		public SolmetorCellLocation CellLocation
		{
			get;
			set;
		}

		public string Expression
		{
			get;
			set;
		}

		/// <summary>
		/// The four query methods differ only in which of the five SendGetOcrMaxFontData flags they
		/// set. Here they are the first flag and, optionally, the second. QueryRuntimeSettings sets
		/// only the third. QueryResults sets the fourth and, optionally, the fifth. QueryAll sets
		/// all five.
		/// </summary>
		public void QueryTrainedData(bool getTrainedCharacterImages)
		{
			using (SolmetorIspMessageStore store = new SolmetorIspMessageStore(InSight,
															OcrMaxResponseMessages,
															IspClient_IspMessage))
			{
				this.InSight.GetInternalIsp().SendGetOcrMaxFontData(this.CellLocation,
														   true,
														   getTrainedCharacterImages,
														   false,
														   false,
														   false);
			}
		}
		public void QueryRuntimeSettings()
		{
			using (SolmetorIspMessageStore store = new SolmetorIspMessageStore(InSight,
															OcrMaxResponseMessages,
															IspClient_IspMessage))
			{
				this.InSight.GetInternalIsp().SendGetOcrMaxFontData(this.CellLocation,
														   false,
														   false,
														   true,
														   false,
														   false);
			}
		}
		public void QueryResults(bool getResultImages)
		{
			using (SolmetorIspMessageStore store = new SolmetorIspMessageStore(InSight,
															OcrMaxResponseMessages,
															IspClient_IspMessage))
			{
				this.InSight.GetInternalIsp().SendGetOcrMaxFontData(this.CellLocation,
														   false,
														   false,
														   false,
														   true,
														   getResultImages);
			}
		}
		public void QueryAll()
		{
			using (SolmetorIspMessageStore store = new SolmetorIspMessageStore(InSight,
															OcrMaxResponseMessages,
															IspClient_IspMessage))
			{
				this.InSight.GetInternalIsp().SendGetOcrMaxFontData(this.CellLocation,
														   true,
														   true,
														   true,
														   true,
														   true);
			}

		}
		/// <summary>
		/// mExportData is read after the using block, so the caller gets whatever HandleExportData
		/// completed while the store was in scope, or null if no last packet arrived. The return
		/// value is taken before the finally block runs, so clearing the field there does not
		/// affect it.
		/// </summary>
		public byte[] Export()
		{
			try
			{
				mExportData = null;

				using (SolmetorIspMessageStore store = new SolmetorIspMessageStore(InSight,
																IspMsgType.OcrMaxExportData,
																IspClient_IspMessage))
				{
					this.InSight.GetInternalIsp().SendExportOcrMaxFont(this.CellLocation);
				}

				return mExportData;
			}
			finally
			{
				mExportData = null;
			}
		}
		/// <summary>
		/// Reinspect only acts in property-sheet mode. For a cell, the import command is sent with
		/// no follow-up run.
		/// </summary>
		public void Import(byte[] data)
		{
			this.InSight.GetInternalIsp().SendImportOcrMaxFont(this.CellLocation, data);

			Reinspect();
		}

		/// <summary>
		/// Returns the first character with this id, or null when none matches.
		/// </summary>
		public OcrMaxFont.Character GetCharacter(int id)
		{
			return mCharacters.Find(delegate(OcrMaxFont.Character character)
									{
										return character.Id == id;
									});
		}
		/// <summary>
		/// Several trained characters can share a label, so this returns every match. It returns an
		/// empty array when none match.
		/// </summary>
		public OcrMaxFont.Character[] FindCharacter(char label)
		{
			List<OcrMaxFont.Character> characters = mCharacters.FindAll(delegate(OcrMaxFont.Character character)
																{
																	return character.Label == label;
																});
			return characters.ToArray();
		}
		internal int CharacterCount
		{
			get
			{
				return this.mCharacters.Count;
			}
		}

		public string Name
		{
			get;
			private set;
		}

		/// <summary>
		/// The change event fires only when a different instance is assigned. HandleFontData always
		/// builds a new InternalSettings, so every settings block received raises it.
		/// </summary>
		public InternalSettings OcrMaxSettings
		{
			get
			{
				return mOcrMaxSettings;
			}
			private set
			{
				if (ReferenceEquals(mOcrMaxSettings, value))
				{
					return;
				}

				mOcrMaxSettings = value;

				if (OcrMaxSettingsChanged != null)
				{
					OcrMaxSettingsChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The local label is changed only after ExecuteSetter returns. If sending throws, the
		/// Character keeps its old label.
		/// </summary>
		public void SetCharacterLabel(Character character, char label)
		{
			string setterExpression = string.Format(CultureInfo.InvariantCulture,
													 Resources.Strings.NL("OCRMaxRelabelInstance(0, {0}, \"{1}\")"),
													 character.Id,
													 label);

			ExecuteSetter(setterExpression);

			character.Label = label;
		}
		public void DeleteCharacter(Character character)
		{
			string command = string.Format(CultureInfo.InvariantCulture,
											 Resources.Strings.NL("OCRMaxRemoveInstance(0, {0})"),
											 character.Id);
			ExecuteSetter(command);
		}
		/// <summary>
		/// Sorts the caller's array in place, in descending Id order. For ids 2, 7 and 5 the
		/// removals go 7, 5, 2. Each removal skips its own reinspection, and a single Reinspect
		/// follows the loop.
		/// </summary>
		public void DeleteCharacters(Character[] characters)
		{
			Array.Sort(characters, new DeleteSortComparer());

			foreach (Character character in characters)
			{
				string getter = string.Format(CultureInfo.InvariantCulture,
												 Resources.Strings.NL("OCRMaxRemoveInstance(0, {0})"),
												 character.Id);
				ExecuteSetter(getter, false);
			}

			Reinspect();
		}
		private class DeleteSortComparer : IComparer<Character>
		{
			/// <summary>
			/// Returning 1 when y has the larger Id places x after y, which is what makes the order
			/// descending.
			/// </summary>
			public int Compare(Character x, Character y)
			{
				if (y.Id > x.Id)
				{
					return 1;
				}
				if (y.Id < x.Id)
				{
					return -1;
				}
				return 0;
			}
		}
		public void ClearFont()
		{
			string command = string.Format(CultureInfo.InvariantCulture,
											 Resources.Strings.NL("OCRMaxClearAll(0)"));
			ExecuteSetter(command);
		}
		/// <summary>
		/// The three training methods share one pattern. They switch training preparation on, send
		/// the training command without reinspecting, and in the finally block switch preparation
		/// off with a reinspection. Preparation is therefore always turned off again, even if the
		/// training command throws.
		/// </summary>
		public void TrainAllCharacters(string trainingString)
		{
			string command = Resources.Strings.NL("PrepareOCRMaxForTraining(0,1)");
			ExecuteSetter(command);
			try
			{
				command = string.Format(CultureInfo.InvariantCulture,
											 Resources.Strings.NL("OCRMaxTrainAll(0, \"{0}\")"),
											 trainingString);
				ExecuteSetter(command, false);
			}
			finally
			{
				command = Resources.Strings.NL("PrepareOCRMaxForTraining(0,0)");
				ExecuteSetter(command);
			}
		}
		public void TrainNewCharacters(string trainingString)
		{
			string command = Resources.Strings.NL("PrepareOCRMaxForTraining(0,1)");
			ExecuteSetter(command);
			try
			{
				command = string.Format(CultureInfo.InvariantCulture,
											 Resources.Strings.NL("OCRMaxTrainNew(0, \"{0}\")"),
											 trainingString);
				ExecuteSetter(command, false);
			}
			finally
			{
				command = Resources.Strings.NL("PrepareOCRMaxForTraining(0,0)");
				ExecuteSetter(command);
			}
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		public struct TrainCharacterData
		{
			public int SegmentIndex;
			public char Label;
		}
		/// <summary>
		/// Sends one single-segment training command per entry, in array order. None of them
		/// reinspects; only the closing preparation command does.
		/// </summary>
		public void TrainIndividualCharacters(TrainCharacterData[] characters)
		{
			string command = Resources.Strings.NL("PrepareOCRMaxForTraining(0,1)");
			ExecuteSetter(command);
			try
			{
				foreach (TrainCharacterData character in characters)
				{
					command = string.Format(CultureInfo.InvariantCulture,
												 Resources.Strings.NL("OCRMaxTrainSingle(0, {0}, \"{1}\", 0, 1)"),
												 character.SegmentIndex, character.Label);
					ExecuteSetter(command, false);
				}
			}
			finally
			{
				command = Resources.Strings.NL("PrepareOCRMaxForTraining(0,0)");
				ExecuteSetter(command);
			}
		}

		public OcrMaxResults Results
		{
			get;
			private set;
		}

		/// <summary>
		/// Sensors older than version 4.9.0 are rejected before anything is sent. The two
		/// in-progress fields are cleared before and after the request, so a result never carries
		/// data from an earlier call. The method returns null when no region data arrived. The
		/// image is attached only when both the region and its image arrived.
		/// </summary>
		public UnwrappedInspectionRegionData GetUnwrappedInspectionRegion()
		{
			if (this.InSight.Sensor.Version.CompareTo(4, 9, 0) < 0)
			{
				throw new NotSupportedException(Resources.Strings.NL("Requires firmware 4.9 or higher."));
			}
			mUnwrappedImageDataInProgress = null;
			mUnwrappedImageInProgress = null;

			IspMsgType[] responseTypes = new IspMsgType[]
												{
													IspMsgType.OcrMaxAutoTuneResponse,
													IspMsgType.OcrMaxAutoTuneModelImage
												};
			using (SolmetorIspMessageStore store = new SolmetorIspMessageStore(InSight,
													responseTypes,
													IspClient_OcrMaxAutoTuneResponse))
			{
				this.InSight.GetInternalIsp().SendGetOcrMaxSegmentedInspectionRegion(this.CellLocation);
			}

			UnwrappedInspectionRegionData retVal = mUnwrappedImageDataInProgress;
			if (retVal != null && mUnwrappedImageInProgress != null)
			{
				retVal.Image = mUnwrappedImageInProgress.UnwrappedImage;
			}

			mUnwrappedImageDataInProgress = null;
			mUnwrappedImageInProgress = null;

			return retVal;
		}
		public event EventHandler CharacterResultsChanged;

		#region Internals
		private byte[] mExportDataInProgress;
		private UnwrappedInspectionRegionData mUnwrappedImageDataInProgress;
		private UnwrappedInspectionRegionImage mUnwrappedImageInProgress;

		/// <summary>
		/// A cell location of column -1 and row -1 marks the font as living in the property sheet
		/// rather than in a spreadsheet cell.
		/// </summary>
		private bool InPropertySheet
		{
			get
			{
				if (this.CellLocation.Column == -1 && this.CellLocation.Row == -1)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Re-runs the current Expression as a single run and then notifies listeners. Outside
		/// property-sheet mode it does nothing. Expression is kept current by IspClient_Expression.
		/// </summary>
		private void Reinspect()
		{
			if (InPropertySheet)
			{
				this.InSight.GetInternalIsp().SendRunSingleRun(Expression, false, true);
				if (RunSingleRunExecuted != null)
				{
					RunSingleRunExecuted(this, EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// With no connection nothing is sent. In property-sheet mode the command runs as a single
		/// run, optionally followed by Reinspect. Otherwise argument 0 of the command is replaced
		/// with the cell location text through SolmetorParse.ReplaceArg and sent as a command, with
		/// no reinspection whatever the flag says.
		/// </summary>
		internal void ExecuteSetter(string setterExpression, bool reinspect)
		{
			if (this.InSight != null)
			{
				if (InPropertySheet)
				{
					this.InSight.GetInternalIsp().SendRunSingleRun(setterExpression,
																   false,
																   false);
					if (reinspect)
						Reinspect();
				}
				else
				{
					setterExpression = SolmetorParse.ReplaceArg(setterExpression,
															0,
															this.CellLocation.ToString());
					this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(setterExpression);
				}
			}
		}
		internal void ExecuteSetter(string setterExpression)
		{
			ExecuteSetter(setterExpression, true);
		}

		/// <summary>
		/// The header gives one size per section, but only whether each size is zero is used. The
		/// sections must therefore follow in the order settings, font info, results, and each is
		/// parsed to its own length. A structure size below 2 is rejected before any section is
		/// read.
		/// </summary>
		private void HandleFontData(IspReader br)
		{
			br.ReadInt16(); // reserved

			int structureSize = br.ReadInt32();
			if (structureSize < 2)
			{
				throw new NotSupportedException(Resources.Strings.NL("Prerelease firmware - not supported."));
			}
			int settingsImageSize = br.ReadInt32();
			br.ReadInt32(); // reserved
			int fontInfoSize = br.ReadInt32();
			br.ReadInt32(); // reserved
			int resultsInfoSize = br.ReadInt32();
			br.ReadInt32(); // reserved

			if (settingsImageSize != 0)
			{
				OcrMaxSettings = new InternalSettings(br, this.InSight.Sensor.Version);
			}
			if (fontInfoSize != 0)
			{
				int numSegments = br.ReadInt32();
				int nameLength = br.ReadInt32();
				Name = br.ReadString(nameLength);

				mCharacters.Clear();
				for (int ii = 0; ii < numSegments; ++ii)
				{
					int id = br.ReadInt32();
					// Labels travel as 32-bit values and are cast to char. For example, 65 becomes
					// 'A'.
					char label = (char)br.ReadUInt32();
					mCharacters.Add(new Character(id, label));
				}
			}
			if (resultsInfoSize != 0)
			{
				Results = new OcrMaxResults(br);

				if (CharacterResultsChanged != null)
				{
					CharacterResultsChanged(this, EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Peeks at the second 16-bit header word to find the character id, then rewinds so that
		/// ImageConfig.ReadBinary sees the full packet header. An image for an unknown id creates a
		/// character with label '\0'. Any exception drops the packet without notice.
		/// </summary>
		private void HandleTrainedCharacterImage(IspReader b)
		{
			try
			{
				long initialPosition = b.BaseStream.Position;
				b.ReadUInt16(); // Small packet size
				ushort id = b.ReadUInt16(); // Small packet id (should be 1)
				b.BaseStream.Position = initialPosition;

				Character character = GetCharacter(id);
				if (character == null)
				{
					character = new Character(id);
					this.mCharacters.Add(character);
				}
				character.HandleImage(b);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// The packet id indexes the current Results array. Packets that arrive before any results,
		/// or whose id is out of range, are ignored. Because Results is replaced by each results
		/// block, images belong to the latest results only.
		/// </summary>
		private void HandleRuntimeCharacterImage(IspReader b)
		{
			try
			{
				if (this.Results == null)
				{
					return;
				}
				if (this.Results.CharactersResults == null)
				{
					return;
				}
				long initialPosition = b.BaseStream.Position;
				b.ReadUInt16(); // Small packet size
				ushort id = b.ReadUInt16(); // Small packet id (character index in result array)
				b.BaseStream.Position = initialPosition;

				if (0 <= id && id < this.Results.CharactersResults.Length)
				{
					this.Results.CharactersResults[id].HandleImage(b);
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Reassembles a chunked transfer. Index 0 starts a new buffer of totalSize bytes; a size
		/// over int.MaxValue turns negative after the cast and aborts the transfer. Each chunk
		/// lands at sequence × index. For example, sequence 512 and index 3 put a 200-byte chunk at
		/// offset 1536, which needs a buffer of at least 1736 bytes. A chunk with no buffer or out
		/// of range discards the whole transfer. A nonzero last flag publishes the buffer to
		/// mExportData.
		/// </summary>
		private void HandleExportData(IspReader br)
		{
			br.ReadUInt16(); // reserved
			int index = br.ReadInt16();
			int size = br.ReadUInt16();
			int last = br.ReadInt16();
			int sequence = br.ReadInt16();
			int totalSize = (int)br.ReadUInt32();

			byte[] data = br.ReadBytes(size);

			if (index == 0)
			{
				mExportData = null;
				if (totalSize < 0)
				{
					mExportDataInProgress = null;
					return;
				}
				mExportDataInProgress = new byte[totalSize];
			}
			long offset = (long)sequence * index;
			if (mExportDataInProgress == null ||
				offset < 0 ||
				offset + data.Length > mExportDataInProgress.Length)
			{
				mExportDataInProgress = null;
				return;
			}
			Array.Copy(data, 0, mExportDataInProgress, (int)offset, data.Length);
			if (last != 0)
			{
				mExportData = mExportDataInProgress;
				mExportDataInProgress = null;
			}
		}

		#region Isp Handlers
		/// <summary>
		/// Wraps the payload in a read-only stream and dispatches on message type. Types not listed
		/// are ignored, and empty messages are skipped before a reader is made.
		/// </summary>
		private void IspClient_IspMessage(object sender, IspMessageEventArgs e)
		{
			if (e.MessageBytes == null)
			{
				return;
			}
			MemoryStream s = new MemoryStream(e.MessageBytes,
											  0,
											  e.MessageBytes.Length,
											  false,
											  true);
			using (IspReader br = new IspReader(s, mInSight.Language))
			{
				switch (e.Type)
				{
					case IspMsgType.OcrMaxFontData:
						HandleFontData(br);
						break;
					case IspMsgType.OcvFontImage:
						HandleTrainedCharacterImage(br);
						break;
					case IspMsgType.OcrMaxExportData:
						HandleExportData(br);
						break;
					case IspMsgType.OcrMaxCharacterImage:
						HandleRuntimeCharacterImage(br);
						break;
				}
			}
		}

		/// <summary>
		/// Region data is taken only from auto-tune responses that answer the inspection-image
		/// subcommand. Model-image packets accumulate in one lazily created image until
		/// GetUnwrappedInspectionRegion collects and clears it.
		/// </summary>
		private void IspClient_OcrMaxAutoTuneResponse(object sender, IspMessageEventArgs e)
		{
			if (e.MessageBytes == null)
			{
				return;
			}
			MemoryStream s = new MemoryStream(e.MessageBytes,
											  0,
											  e.MessageBytes.Length,
											  false,
											  true);
			using (IspReader br = new IspReader(s, mInSight.Language))
			{
				switch (e.Type)
				{
					case IspMsgType.OcrMaxAutoTuneResponse:
						if (OcrMaxAutoTuneResponse.IsResponseTo(OcrMaxAutoTuneSubCommands.GetOcrMaxInspectionImage, br))
						{
							OcrMaxAutoTuneResponse response = new OcrMaxAutoTuneResponse(br);
							mUnwrappedImageDataInProgress = response.InspectionRegion;
						}
						break;
					case IspMsgType.OcrMaxAutoTuneModelImage:
						if (mUnwrappedImageInProgress == null)
						{
							mUnwrappedImageInProgress = new UnwrappedInspectionRegionImage();
						}
						mUnwrappedImageInProgress.HandleUnwrappedInspectionImage(br);
						break;
				}
			}
		}
		private void IspClient_Expression(object sender, ExpressionEventArgs e)
		{
			Expression = e.Expression.Expression;
		}
		#endregion
		#endregion Internals

		[System.Runtime.InteropServices.ComVisible(false)]
		public sealed class InternalSettings
		{
			#region Keys
			/// <summary>
			/// Keys match the HelpID of a function argument, which GetKey casts directly.
			/// </summary>
			[System.Runtime.InteropServices.ComVisible(false)]
			public enum ArgumentKey : int
			{
				Font = 820,
				Name = 833,
				Polarity = 318706432,
				SegmentAngleRange = 4865,
				SegmentSkewRange = 4866,
				CharacterFragmentMinimumNumPels = 4867,
				CharacterMinimumNumPels = 4868,
				CharacterMinimumWidth = 4869,
				CharacterMinimumHeight = 4870,
				CharacterFragmentMergeMode = 4871,
				IntraCharacterMaximumGap = 4872,
				CharacterMaximumHeightEnabled = 4873,
				CharacterMaximumHeight = 4874,
				CharacterMaximumWidthEnabled = 4875,
				CharacterMaximumWidth = 4876,
				CharacterMinimumAspectEnabled = 4877,
				CharacterMinimumAspect = 4878,
				CharacterWidthType = 4879,
				InterCharacterMinimumGap = 4880,
				MinimumPitch = 4881,
				SegmentNormalizeMode = 319951635,
				StrokeWidthFilterEnabled = 4884,
				IgnoreBorderFragments = 4885,
				ForegroundThreshold = 4886,
				CharacterFragmentMinimumXOverlap = 4887,
				CharacterFragmentThreshold = 4888,
				SegmentAnalysisMode = 4889,
				CharacterPitchMetric = 4890,
				CharacterPitchType = 4891,
				MaximumFragmentDistance = 4892,
				ClassifierTemplateSizeX = 320672542,
				ClassifierTemplateSizeY = 4895,
				MaintainCharacterAspectRatio = 4896,
				ClassifierAlgorithm = 4897,
				ImageProcessing = 4898,
				IgnoreUnfieldedCharacters = 321065764,
				StringLengthMode = 4901,
				MaximumStringLength = 4902,
				MinimumStringLength = 4903,
				MaximumFirstFieldedIndex = 4904,
				MinimumLastFieldedIndex = 4905
			}
			#endregion

			private delegate object ReadParameterHandler();
			private Dictionary<ArgumentKey, object> mArgValues;
			public InternalSettings(IspReader br)
			{
				ReadBuffer(br, new SolmetorHostVersion(4, 7, 0, 0, 0));
			}
			public InternalSettings(IspReader br, SolmetorHostVersion version)
			{
				ReadBuffer(br, version);
			}

			public static ArgumentKey GetKey(SolmetorFunctionArg argument)
			{
				return (ArgumentKey)argument.HelpID;
			}
			/// <summary>
			/// Returns null before any buffer was read, and also for keys ReadBuffer never fills,
			/// such as Font and Name, because the missing-key exception is caught.
			/// </summary>
			public object GetValue(ArgumentKey value)
			{
				try
				{
					if (mArgValues == null)
					{
						return null;
					}
					return mArgValues[value];
				}
				catch
				{
					// The ArgumentKey is supposed to be complete, 
					// but we don't want to blow of in the end user's face.
					return null;
				}
			}
			public object GetValue(SolmetorFunctionArg argument)
			{
				ArgumentKey key = GetKey(argument);
				return GetValue(key);
			}

			#region Internals
			/// <summary>
			/// Reads a fixed sequence with no length or tags, so the order below must match the
			/// sensor's layout exactly. Flags arrive as 32-bit integers and are stored as bool when
			/// nonzero. The other values are boxed as int or float. The constructor taking only a
			/// reader assumes version 4.7.0, so it reads the two readThresh fields as floats.
			/// </summary>
			private void ReadBuffer(IspReader br, SolmetorHostVersion version)
			{
				ReadParameterHandler readInt32 = () =>
				{
					return br.ReadInt32();
				};
				ReadParameterHandler readSingle = () =>
				{
					return br.ReadSingle();
				};
				ReadParameterHandler readThresh = readInt32;

				// This is a workaround for the OcrMax "Threshold" parameter change from integer to floating point in FW 4.7
				// This problem is not expected in FW 4.8 and later
				
				if ( version.Major == 4 && version.Minor == 7 )
				{
					readThresh = readSingle;
				}
				mArgValues = new Dictionary<ArgumentKey, object>();
				mArgValues[ArgumentKey.Polarity] = br.ReadInt32();
				mArgValues[ArgumentKey.SegmentAngleRange] = br.ReadSingle();
				mArgValues[ArgumentKey.SegmentSkewRange] = br.ReadSingle();
				mArgValues[ArgumentKey.CharacterFragmentMinimumNumPels] = br.ReadInt32();
				mArgValues[ArgumentKey.CharacterMinimumNumPels] = br.ReadInt32();
				mArgValues[ArgumentKey.CharacterMinimumWidth] = br.ReadInt32();
				mArgValues[ArgumentKey.CharacterMinimumHeight] = br.ReadInt32();
				mArgValues[ArgumentKey.CharacterFragmentMergeMode] = br.ReadInt32();
				mArgValues[ArgumentKey.IntraCharacterMaximumGap] = br.ReadInt32();
				mArgValues[ArgumentKey.CharacterMaximumHeightEnabled] = br.ReadInt32() != 0;
				mArgValues[ArgumentKey.CharacterMaximumHeight] = br.ReadInt32();
				mArgValues[ArgumentKey.CharacterMaximumWidthEnabled] = br.ReadInt32() != 0;
				mArgValues[ArgumentKey.CharacterMaximumWidth] = br.ReadInt32();
				mArgValues[ArgumentKey.CharacterMinimumAspectEnabled] = br.ReadInt32() != 0;
				mArgValues[ArgumentKey.CharacterMinimumAspect] = br.ReadInt32();
				mArgValues[ArgumentKey.CharacterWidthType] = br.ReadInt32();
				mArgValues[ArgumentKey.InterCharacterMinimumGap] = br.ReadInt32();
				mArgValues[ArgumentKey.MinimumPitch] = br.ReadInt32();
				mArgValues[ArgumentKey.SegmentNormalizeMode] = br.ReadInt32();
				mArgValues[ArgumentKey.StrokeWidthFilterEnabled] = br.ReadInt32() != 0;
				mArgValues[ArgumentKey.IgnoreBorderFragments] = br.ReadInt32() != 0;
				mArgValues[ArgumentKey.ForegroundThreshold] = br.ReadInt32(); 
				mArgValues[ArgumentKey.CharacterFragmentMinimumXOverlap] = readThresh();
				mArgValues[ArgumentKey.CharacterFragmentThreshold] = br.ReadSingle();
				mArgValues[ArgumentKey.SegmentAnalysisMode] = br.ReadInt32();
				mArgValues[ArgumentKey.CharacterPitchMetric] = br.ReadInt32();
				mArgValues[ArgumentKey.CharacterPitchType] = br.ReadInt32();
				mArgValues[ArgumentKey.MaximumFragmentDistance] = readThresh();
				mArgValues[ArgumentKey.ClassifierTemplateSizeX] = br.ReadInt32();
				mArgValues[ArgumentKey.ClassifierTemplateSizeY] = br.ReadInt32();
				mArgValues[ArgumentKey.MaintainCharacterAspectRatio] = br.ReadInt32() != 0;
				mArgValues[ArgumentKey.ClassifierAlgorithm] = br.ReadInt32() != 0;
				mArgValues[ArgumentKey.ImageProcessing] = br.ReadInt32();
				mArgValues[ArgumentKey.IgnoreUnfieldedCharacters] = br.ReadInt32() != 0;
				mArgValues[ArgumentKey.StringLengthMode] = br.ReadInt32();
				mArgValues[ArgumentKey.MaximumStringLength] = br.ReadInt32();
				mArgValues[ArgumentKey.MinimumStringLength] = br.ReadInt32();
				mArgValues[ArgumentKey.MaximumFirstFieldedIndex] = br.ReadInt32();
				mArgValues[ArgumentKey.MinimumLastFieldedIndex] = br.ReadInt32();
			}
			#endregion
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		public sealed class OcrMaxResults
		{
			[System.Runtime.InteropServices.ComVisible(false)]
			public enum OverallStatus
			{
				Failed = 0,
				Passed = 1
			}

			[System.Runtime.InteropServices.ComVisible(false)]
			public enum CharacterStatus
			{
				Failed = 0,
				Passed = 1,
				Ignored = 2,
				Confused = 3,
				Mismatch = 4,
				ConfusedMismatch = 5,
				NoRead = 6,
				FailedValidation = 7
			}
			/// <summary>
			/// Each record is 56 bytes: six 4-byte fields followed by four corner points of two
			/// floats each.
			/// </summary>
			[System.Runtime.InteropServices.ComVisible(false)]
			public sealed class CharacterResult
			{
				private readonly SolmetorImage mImage = new SolmetorImage();
				private readonly ImageConfig mImageConfig = new ImageConfig();
				public CharacterResult(IspReader br)
				{
					ReadBuffer(br);
				}

				public int Index
				{
					get;
					private set;
				}
				public CharacterStatus Status
				{
					get;
					private set;
				}
				public char PrimaryCharacter
				{
					get;
					private set;
				}
				public float PrimaryScore
				{
					get;
					private set;
				}
				public char SecondaryCharacter
				{
					get;
					private set;
				}
				public float SecondaryScore
				{
					get;
					private set;
				}
				/// <summary>
				/// Returns null while image packets are still arriving, so callers never see a
				/// partly filled buffer.
				/// </summary>
				public ISolmetorImageBuffer OutputImage
				{
					get
					{
						if (mImage.ReceivingData)
						{
							return null;
						}
						return mImage.Buffer;
					}
				}
				public SolmetorImageLocation[] Bounds;
				/// <summary>
				/// Only packets that ReadBinary accepts are used. Segment 0 re-initialises the
				/// image from its header, and every accepted packet is then appended.
				/// </summary>
				internal void HandleImage(IspReader b)
				{
					if (mImageConfig.ReadBinary(b, ImageConfig.Format.Image1))
					{
						if (mImageConfig.segmentID == 0)
						{
							mImage.InitializeFromFirstPacket(mImageConfig, new TelvarenImageConfiguration());
						}
						mImage.NewPacket(mImageConfig, b);
					}
				}
				#region Internals
				private void ReadBuffer(IspReader br)
				{
					this.Index = br.ReadInt32();
					this.Status = (CharacterStatus)br.ReadInt32();
					this.PrimaryCharacter = (char)br.ReadUInt32();
					this.PrimaryScore = br.ReadSingle();
					this.SecondaryCharacter = (char)br.ReadUInt32();
					this.SecondaryScore = br.ReadSingle();

					SolmetorImageLocation[] b = new SolmetorImageLocation[4];
					b[0] = new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle());
					b[1] = new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle());
					b[2] = new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle());
					b[3] = new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle());
					this.Bounds = b;
				}
				#endregion
			}

			public OcrMaxResults(IspReader br)
			{
				ReadBuffer(br);
			}

			public OverallStatus Status
			{
				get;
				private set;
			}
			public CharacterResult[] CharactersResults
			{
				get;
				private set;
			}

			#region Internals
			/// <summary>
			/// Reads the overall status and a count, then that many 56-byte character records in
			/// order.
			/// </summary>
			private void ReadBuffer(IspReader br)
			{
				Status = (OverallStatus)br.ReadInt32();
				int numResults = br.ReadInt32();
				CharacterResult[] results = new CharacterResult[numResults];
				for (int ii = 0; ii < numResults; ++ii)
				{
					results[ii] = new CharacterResult(br);
				}
				CharactersResults = results;
			}
			#endregion
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		public sealed class Character
		{
			private readonly SolmetorImage mImage = new SolmetorImage();
			private readonly ImageConfig mImageConfig = new ImageConfig();
			public Character(int id)
			{
				this.Id = id;
				this.Label = '\0';
			}
			public Character(int id, char label)
			{
				this.Id = id;
				this.Label = label;
			}

			internal int Id
			{
				get;
				private set;
			}
			public char Label
			{
				get;
				internal set;
			}
			public int ImageHeight
			{
				get
				{
					if (this.Image == null)
					{
						return 0;
					}
					return this.Image.Size.Height;
				}
			}
			public int ImageWidth
			{
				get
				{
					if (this.Image == null)
					{
						return 0;
					}
					return this.Image.Size.Width;
				}
			}
			/// <summary>
			/// Null while packets are still arriving or when the buffer throws
			/// InvalidOperationException, so ImageHeight and ImageWidth report 0 in those cases.
			/// </summary>
			public ISolmetorImageBuffer Image
			{
				get
				{
					try
					{
						if (mImage.ReceivingData)
						{
							return null;
						}
						return mImage.Buffer;
					}
					catch (InvalidOperationException)
					{
						return null;
					}
				}
			}
			internal void HandleImage(IspReader b)
			{
				if (mImageConfig.ReadBinary(b, ImageConfig.Format.Image1))
				{
					if (mImageConfig.segmentID == 0)
					{
						mImage.InitializeFromFirstPacket(mImageConfig, new TelvarenImageConfiguration());
					}
					mImage.NewPacket(mImageConfig, b);
				}
			}
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		public sealed class UnwrappedInspectionRegionData
		{
			public UnwrappedInspectionRegionData(IspReader br)
			{
				ReadBuffer(br);
			}

			public SolmetorImage Image
			{
				get;
				internal set;
			}
			public SolmetorGraphicPolygon InspectionRegion
			{
				get;
				private set;
			}
			public SolmetorGraphicPolygon[] Segments
			{
				get;
				private set;
			}

			#region Internals
			private static SolmetorGraphicPolygon Read4SidedPolygon(IspReader br)
			{
				SolmetorImageLocation[] bounds = new SolmetorImageLocation[4];
				for (int ii = 0; ii < 4; ++ii)
				{
					float x = br.ReadSingle();
					float y = br.ReadSingle();
					bounds[ii] = new SolmetorImageLocation(x, y);
				}
				return new SolmetorGraphicPolygon(bounds);
			}

			/// <summary>
			/// The region is four corner points. The count that follows is divided by 4 to get the
			/// segment count: 12 gives three polygons, then three colour records. Each colour
			/// record is four 16-bit words, of which only the first is used.
			/// </summary>
			private void ReadBuffer(IspReader br)
			{
				try
				{
					InspectionRegion = Read4SidedPolygon(br);
					uint numSegmentBoundsPlusColors = br.ReadUInt32();
					List<SolmetorGraphicPolygon> segments = new List<SolmetorGraphicPolygon>();
					for (int ii = 0; ii < numSegmentBoundsPlusColors / 4; ++ii)
					{
						SolmetorGraphicPolygon segment = Read4SidedPolygon(br);
						segments.Add(segment);
					}
					for (int ii = 0; ii < numSegmentBoundsPlusColors / 4; ++ii)
					{
						ushort rgb = br.ReadUInt16();
						br.ReadUInt16(); // reserved
						br.ReadUInt16(); // reserved
						br.ReadUInt16(); // reserved
						segments[ii].Color = SolmetorColorHelper.InSightToARGB(rgb);
					}
					this.Segments = segments.ToArray();
				}
				catch (Exception)
				{
					throw;
				}
			}
			#endregion
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		private sealed class UnwrappedInspectionRegionImage
		{
			private readonly ImageConfig mUnwrappedImageConfig = new ImageConfig();
			public UnwrappedInspectionRegionImage()
			{
			}

			public SolmetorImage UnwrappedImage
			{
				get;
				private set;
			}

			/// <summary>
			/// A segment-0 packet discards any earlier image and starts a new one from its header.
			/// Later accepted packets are appended to the current image.
			/// </summary>
			internal void HandleUnwrappedInspectionImage(IspReader br)
			{
				if (mUnwrappedImageConfig.ReadBinary(br, ImageConfig.Format.Image1))
				{
					if (mUnwrappedImageConfig.segmentID == 0)
					{
						UnwrappedImage = null;
					}
					if (UnwrappedImage == null)
					{
						UnwrappedImage = new SolmetorImage();
					}
					if (mUnwrappedImageConfig.segmentID == 0)
					{
						UnwrappedImage.InitializeFromFirstPacket(mUnwrappedImageConfig, new TelvarenImageConfiguration());
					}
					UnwrappedImage.NewPacket(mUnwrappedImageConfig, br);
				}
			}
		}
		#region IEnumerable
		/// <summary>
		/// Enumerates the live list. If a font-info or trained-image message changes the list
		/// during enumeration, List&lt;T&gt; throws InvalidOperationException.
		/// </summary>
		public IEnumerator<Character> GetEnumerator()
		{
			return this.mCharacters.GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.mCharacters.GetEnumerator();
		}
		#endregion
	}
}
