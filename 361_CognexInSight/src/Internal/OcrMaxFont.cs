/*
 * Mirrors an OCRMax tool that sits in a spreadsheet cell on a connected sensor. It sends query,
 * training, relabel, delete, import and export commands, and rebuilds local state from the binary
 * messages that come back. Commands go through ExecuteSetter: when CellLocation is row -1, column
 * -1 they run as a single-run expression, otherwise as an EV command with the cell location
 * substituted. Replies arrive as ISP messages on the connection set through InSight.
 * IspClient_IspMessage parses them into the character list, the settings dictionary, the result
 * set and the export buffer, and the auto-tune handler fills the unwrapped-region fields. The
 * query methods, Export and GetUnwrappedInspectionRegion wrap their request in a
 * SolmetorIspMessageStore and read the handler-filled fields after that block ends, so InSight and
 * CellLocation must be set before calling them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;

using Cognex.Telvaren.Imaging;
using Cognex.InSight.Sensor;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Internal
{
    /// <exclude />
    // NOTE this class cannot currently be used as a standalone..it also requires the SolmetorInSight class to operate
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class OcrMaxFont : IEnumerable<OcrMaxFont.Character>
    {
        /// <summary>
        /// Shared by all instances; each handled message writes one trace line when this switch is
        /// at Info level or above.
        /// </summary>
        private static readonly TraceSwitch mSwitch = new TraceSwitch("OCRMax", "Trace Level");

        /// <summary>
        /// Backing field for InSight; the setter keeps the two event subscriptions in step with
        /// whichever connection is stored here.
        /// </summary>
        private SolmetorInSight mInSight;

        /// <summary>
        /// Filled by HandleFontData from the training-set section and extended by
        /// HandleTrainedCharacterImage for ids it has not seen; none of the lookups below lock it.
        /// </summary>
        private readonly List<Character> mCharacters = new List<Character>(); // could use object pool here instead - probably more robust against leaks

        /// <summary>
        /// Set only by HandleExportData once the packet flagged as done has been copied in; Export
        /// clears it both before sending and after returning, so it never outlives one call.
        /// </summary>
        private byte[] mExportData; // save the export data here temporarily until the export is completed by the user

        public OcrMaxFont()
        {
            // Placeholder name from resources; it is replaced when a font-data message carries a
            // training-set section with the font name.
            Name = Resources.InSight.Font;
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            // Handlers come off the previous connection before going onto the new one, so
            // reassigning never leaves two subscriptions. Assigning the same connection again ends
            // with exactly one, and assigning null only detaches.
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

        /// <summary>
        /// Row -1 and column -1 together switch every setter to property-sheet mode (see
        /// InPropertySheet); any other location is passed with each query and substituted into EV
        /// commands.
        /// </summary>
        public SolmetorCellLocation CellLocation { get; set; }

        /// <summary>
        /// Run by Reinspect in property-sheet mode; overwritten whenever the connection raises its
        /// Expression event.
        /// </summary>
        public string Expression { get; set; }

        #region Execution

        #region Operations

        private IspMsgType[] OcrMaxResponseMessages
        {
            // Builds a new array on each access. Only these three types are routed to
            // IspClient_IspMessage by the query methods; export data and auto-tune messages use
            // their own stores.
            get
            {
                return new IspMsgType[] {
                    IspMsgType.OcrMaxFontData,
                    IspMsgType.OcvFontImage,
                    IspMsgType.OcrMaxCharacterImage
                };
            }
        }

        // These need to do a blocking query (AND STORE THESE ASSUMPTIONS IN THE MESSAGE LIST)
        public void QueryTrainedData(bool getTrainedCharacterImages)
        {
            // The store routes the listed message types to IspClient_IspMessage while the request
            // goes out, so the character list and images are updated by the handlers rather than
            // returned.
            using (var t = new SolmetorIspMessageStore(InSight, OcrMaxResponseMessages, IspClient_IspMessage))
            {
                // Of the five flags, only the first is set, plus the second when images are asked
                // for; QueryRuntimeSettings sets only the third, QueryResults the fourth and
                // optionally the fifth, and QueryAll sets all five.
                InSight.GetInternalIsp().SendGetOcrMaxFontData(CellLocation, true, getTrainedCharacterImages, false, false, false);
            }
        }

        public void QueryRuntimeSettings()
        {
            using (var t = new SolmetorIspMessageStore(InSight, OcrMaxResponseMessages, IspClient_IspMessage))
            {
                InSight.GetInternalIsp().SendGetOcrMaxFontData(CellLocation, false, false, true, false, false);
            }
        }

        public void QueryResults(bool getResultImages)
        {
            using (var t = new SolmetorIspMessageStore(InSight, OcrMaxResponseMessages, IspClient_IspMessage))
            {
                InSight.GetInternalIsp().SendGetOcrMaxFontData(CellLocation, false, false, false, true, getResultImages);
            }
        }

        /// <summary>Queries trained character data, settings, and results, including their images</summary>
        public void QueryAll()
        {
            using (var t = new SolmetorIspMessageStore(InSight, OcrMaxResponseMessages, IspClient_IspMessage))
            {
                // All five flags set, so one request can bring back font data, trained character
                // images and runtime character images through the same handler.
                InSight.GetInternalIsp().SendGetOcrMaxFontData(CellLocation, true, true, true, true, true);
            }
        }

        public byte[] Export()
        {
            // Returns null when no packet marked done arrived, when a packet falls outside the
            // buffer, or when the announced total length exceeds int.MaxValue. Each of these
            // leaves mExportData null.
            try
            {
                mExportData = null;
                // Only OcrMaxExportData is routed here. The value read after the block therefore
                // depends on all export packets having been handled before the store is disposed.
                using (var t = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxExportData, IspClient_IspMessage))
                {
                    InSight.GetInternalIsp().SendExportOcrMaxFont(CellLocation);
                }
                return mExportData;
            }
            finally
            {
                mExportData = null;
            }
        }

        public void Import(byte[] data)
        {
            // The local character list is not refreshed here; a later Query call reloads it.
            // Reinspect only acts in property-sheet mode.
            InSight.GetInternalIsp().SendImportOcrMaxFont(CellLocation, data);
            Reinspect();
        }

        /// <summary>Not threadsafe - assumes no changes to charsets while calling this</summary>
        public Character GetCharacter(int id)
        {
            // Linear search returning the first character with this id, or null;
            // HandleTrainedCharacterImage relies on the null case to add new entries.
            return mCharacters.Find(character => character.Id == id);
        }

        /// <summary>Not threadsafe - assumes no changes to charsets while calling this</summary>
        public Character[] FindCharacter(char label)
        {
            // Returns an empty array when nothing matches; characters created only from image
            // packets carry label 0 and match only a zero char.
            List<Character> found = mCharacters.FindAll(character => character.Label == label);
            return found.ToArray();
        }

        /// <summary>In order to provide a set of two-way bindable properties, we need to force what is usually a computed property to be set here on the server</summary>
        internal int CharacterCount
        {
            // Reflects the last training-set section plus any characters added from image packets
            // since.
            get { return mCharacters.Count; }
        }

        public void SetCharacterLabel(Character character, char label)
        {
            // Id and label are formatted with invariant culture, with the label placed between
            // quotes as is. The local label changes only if ExecuteSetter returns without
            // throwing, and it still changes when InSight is null and nothing was sent.
            string setterExpression = string.Format(System.Globalization.CultureInfo.InvariantCulture, "OCRMaxRelabelInstance(0, {0}, \"{1}\")", character.Id, label);
            ExecuteSetter(setterExpression);
            character.Label = label;
        }

        public void DeleteCharacter(Character character)
        {
            string setterExpression = String.Format(CultureInfo.InvariantCulture, "OCRMaxRemoveInstance(0, {0})", character.Id);
            // The character stays in mCharacters; the local list shows the removal only after the
            // next font-data message rebuilds it.
            ExecuteSetter(setterExpression);
        }

        // This is used to delete multiple characters at once (eg. in a scribbler, ie. from a single selection rectangle).
        // Deleting multiple characters by individual commands would poorly trigger multiple monitor charts, so instead we
        // send all the delete commands over at once & refresh the monitor serially only afterwards.
        public void DeleteCharacters(Character[] characters)
        {
            // sort them first by descending character ID, just in case doing out-of-order can break this command
            Array.Sort(characters, new DeleteSortComparer());
            // Array.Sort above reorders the caller's array in place. Each remove command is then
            // sent with reinspection turned off.
            foreach (var character in characters)
            {
                string setterExpression = String.Format(CultureInfo.InvariantCulture, "OCRMaxRemoveInstance(0, {0})", character.Id);
                ExecuteSetter(setterExpression, false); // false == do not reinspect
            }
            // A single reinspection covers the whole batch; an empty array sends no commands but
            // still reinspects.
            Reinspect(); // reinspect once after all delete commands sent
        }

        // Comparer used just for deleting characters from OCRMax tool.  Sorts in descending order
        private class DeleteSortComparer : IComparer<Character>
        {
            public int Compare (Character x, Character y)
            {
                // A larger id on y returns 1, so x sorts after y. For example, ids 3, 7, 5 come
                // out as 7, 5, 3; equal ids compare as 0 and keep no guaranteed order.
                if (y.Id > x.Id)
                {
                    return 1;
                }
                else if (y.Id < x.Id)
                {
                    return -1;
                }
                return 0;
            }
        }

        public void ClearFont()
        {
            // The format string has no placeholders, so the expression is just the literal text.
            string expression = String.Format(CultureInfo.InvariantCulture, "OCRMaxClearAll(0)");
            ExecuteSetter(expression);
        }

        /// <summary>Train all characters in the SegmentedInspectionRegion</summary>
        /// <param name="trainingString">Contains the string that will be used to label all segmented characters</param>
        public void TrainAllCharacters(string trainingString)
        {
            string expression = "PrepareOCRMaxForTraining(0,1)";
            // Training mode is switched on with a reinspection, the train call runs without one,
            // and the finally block switches it off again even when the train call throws.
            ExecuteSetter(expression);

            try
            {
                // The training string is placed between quotes without any change.
                expression = string.Format(System.Globalization.CultureInfo.InvariantCulture, "OCRMaxTrainAll(0, \"{0}\")", trainingString);
                ExecuteSetter(expression, false);
            }
            finally
            {
                expression = "PrepareOCRMaxForTraining(0,0)"; // triggers reinspect
                // This is the only reinspection after training, because the train call itself
                // passed reinspect false.
                ExecuteSetter(expression);
            }
        }

        /// <summary>Train only the segmented characters that do not already have a label</summary>
        /// <param name="trainingString">The training string should only contain unfielded characters and should correctly label all of these that are segmented.  If a segmented character is not labeled, it will not become part of the trained font.</param>
        public void TrainNewCharacters(string trainingString)
        {
            string expression = "PrepareOCRMaxForTraining(0,1)";
            ExecuteSetter(expression);

            try
            {
                // Same sequence as TrainAllCharacters, but the tool's OCRMaxTrainNew command is
                // used instead of OCRMaxTrainAll.
                expression = string.Format(System.Globalization.CultureInfo.InvariantCulture, "OCRMaxTrainNew(0, \"{0}\")", trainingString);
                ExecuteSetter(expression, false);
            }
            finally
            {
                expression = "PrepareOCRMaxForTraining(0,0)"; // triggers reinspect
                ExecuteSetter(expression);
            }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public struct TrainCharacterData
        {
            /// <summary>
            /// Formatted as the second argument of OCRMaxTrainSingle; the label goes between quotes
            /// as the third.
            /// </summary>
            public int SegmentIndex;
            public char Label;
        }

        public void TrainIndividualCharacters(TrainCharacterData[] characters)
        {
            string expression = "PrepareOCRMaxForTraining(0,1)";
            ExecuteSetter(expression);
            try
            {
                // One OCRMaxTrainSingle per entry, in array order, none reinspecting. An empty
                // array still runs the prepare-on and prepare-off pair.
                foreach(TrainCharacterData character in characters)
                {
                    expression = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "OCRMaxTrainSingle(0, {0}, \"{1}\", 0, 1)", character.SegmentIndex, character.Label);
                    ExecuteSetter(expression, false);
                }
            }
            finally
            {
                expression = "PrepareOCRMaxForTraining(0,0)"; // triggers reinspect
                ExecuteSetter(expression);
            }
        }

        #endregion Operations

        #region IEnumerable Members

        public IEnumerator<Character> GetEnumerator()
        {
            // Enumerates the live list, so a font-data message that clears or adds characters
            // during enumeration makes the List enumerator throw InvalidOperationException.
            return mCharacters.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mCharacters.GetEnumerator();
        }

        #endregion IEnumerable Members

        #region Propeties // NOTE: These are finally (kinda) object-model based, but still internal and expected to change - in particular, we need to shore up what happens when they're accessed outside of run-mode.  Go with care.

        /// <summary>
        /// Set from the training-set section of font data, otherwise the resource default from the
        /// constructor.
        /// </summary>
        public string Name { get; private set; }

        private InternalSettings mOcrMaxSettings;

        public InternalSettings OcrMaxSettings
        {
            get { return mOcrMaxSettings; }
            private set
            {
                // Compares references only. HandleFontData always assigns a fresh instance, so
                // OcrMaxSettingsChanged fires for every settings section received.
                if (mOcrMaxSettings == value)
                {
                    return;
                }

                mOcrMaxSettings = value;
                var handler = OcrMaxSettingsChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler OcrMaxSettingsChanged;

        /// <summary>
        /// Null until the first results section arrives; each later one replaces the whole object,
        /// and its character images then arrive separately.
        /// </summary>
        public OcrMaxFont.OcrMaxResults Results { get; private set; }

        /// <summary>
        /// Raised by HandleFontData right after Results is replaced; it is not raised when runtime
        /// character images are added to the results.
        /// </summary>
        public event EventHandler CharacterResultsChanged;

        #endregion Propeties

        /// <summary>Requires firmware 4.9 or higher.</summary>
        /// <returns>The unwrapped inspection region data, with the image of the inspection region at training time</returns>
        public UnwrappedInspectionRegionData GetUnwrappedInspectionRegion()
        {
            // Rejects sensor versions below 4.9.0 before anything is sent.
            if (InSight.Sensor.Version.CompareTo(4, 9, 0) < 0)
            {
                throw new NotSupportedException("Requires firmware 4.9 or higher.");
            }

            // Cleared first so the response and image of an earlier call cannot be merged into
            // this one.
            mUnwrappedImageDataInProgress = null;
            mUnwrappedImageInProgress = null;

            IspMsgType[] responseMessages = new IspMsgType[] {
                IspMsgType.OcrMaxAutoTuneResponse,
                IspMsgType.OcrMaxAutoTuneModelImage
            };

            // Only the two auto-tune message types are routed, and they go to the auto-tune
            // handler, which fills the two in-progress fields.
            using (var monitor = new SolmetorIspMessageStore(InSight, responseMessages, IspClient_OcrMaxAutoTuneResponse))
            {
                InSight.GetInternalIsp().SendGetOcrMaxSegmentedInspectionRegion(CellLocation);
            }

            // The image is attached only when both the region response and at least one image
            // packet arrived.
            if (mUnwrappedImageDataInProgress != null && mUnwrappedImageInProgress != null)
            {
                mUnwrappedImageDataInProgress.Image = mUnwrappedImageInProgress.UnwrappedImage;
            }

            // Can be null when no matching response came back; the fields are cleared so the next
            // call starts empty.
            var result = mUnwrappedImageDataInProgress;
            mUnwrappedImageDataInProgress = null;
            mUnwrappedImageInProgress = null;

            return result;
        }

        private void Reinspect()
        {
            // Outside property-sheet mode nothing is sent, so Import, training and deletes do not
            // reinspect for a cell-based tool.
            if (InPropertySheet)
            {
                // Runs the stored Expression with the third argument true, the opposite of the
                // setter call in ExecuteSetter.
                InSight.GetInternalIsp().SendRunSingleRun(Expression, false, true);
                if (RunSingleRunExecuted != null)
                {
                    RunSingleRunExecuted(this, EventArgs.Empty);
                }
            }
        }

        internal event EventHandler RunSingleRunExecuted;

        private bool InPropertySheet
        {
            // Both coordinates must be -1; a location with only one of them at -1 is treated as a
            // cell.
            get { return ((CellLocation.Column == -1) && (CellLocation.Row == -1)); }
        }

        /// <summary>Use exclusively for OcrMax: Detect whether we're in a property sheet or not, and execute accordingly, replacing %1 with the cell location.</summary>
        internal void ExecuteSetter(string setterExpression, bool reinspect)
        {
            // With no connection the setter is dropped silently, with no exception.
            if (InSight != null)
            {
                if (InPropertySheet)
                {
                    // most of these tools (or their methods, not classes) work in the PS.  Others (will) not, and can call through the normal API
                    InSight.GetInternalIsp().SendRunSingleRun(setterExpression, false, false); // NOTE last parameter is runControlJob (eg. not background)
                    if (reinspect)
                    {
                        Reinspect();
                    }
                }
                else
                {
                    // replace snippet %1 vith the string we're in, if present.  Otherwise the call might work if its a one-liner and no string is needed (though it'd probably be better to be in a robot).
                    setterExpression = SolmetorParse.ReplaceArg(setterExpression, 0, CellLocation.ToString());
                    InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(setterExpression);
                }
            }
        }

        internal void ExecuteSetter(string setterExpression)
        {
            // Defaults to reinspecting after the setter.
            ExecuteSetter(setterExpression, true);
        }

        #endregion Execution

        #region Incoming data handling

        /// <summary>This is the first message sent by the tool when requested.</summary>
        /// <param name="br"></param>
        private void HandleFontData(IspReader br)
        {
            // Header layout: int16 section count (not used afterwards), int32 version, then six
            // int32 section sizes. A version below 2 throws out of the message handler.
            short numSections = br.ReadInt16();
            int version = br.ReadInt32();
            if (version < 2)
            {
                throw new NotSupportedException("Prerelease firmware - not supported.");
            }

            int sizeSettings = br.ReadInt32();
            int sizeClassification = br.ReadInt32();
            int sizeTrainingSet = br.ReadInt32();
            int sizeCharResults = br.ReadInt32();
            int sizeResults = br.ReadInt32();
            int sizeReserved = br.ReadInt32();

            // Only the settings, training-set and results sections are read, in that order and
            // only when their size is non-zero. The classification, character-result and reserved
            // sizes are not consulted, so reading moves straight from one handled section to the
            // next.
            if (sizeSettings != 0)
            {
                // The sensor version is passed on so that version 4.7 reads two of the settings
                // fields as floats.
                OcrMaxSettings = new InternalSettings(br, InSight.Sensor.Version);
            }

            if (sizeTrainingSet != 0)
            {
                // Training-set layout: int32 character count, int32 name length, the name, then
                // count pairs of int32 id and uint32 label.
                int numTrainedChars = br.ReadInt32();
                int trainingFontNameLength = br.ReadInt32();
                Name = br.ReadString(trainingFontNameLength);

                // Clearing drops the existing Character objects together with any images they had
                // gathered; images must be received again to refill the new entries.
                mCharacters.Clear();
                for (int i = 0; i < numTrainedChars; i++)
                {
                    int id = br.ReadInt32();
                    // The uint32 label is cast to char, which keeps the low 16 bits in the default
                    // unchecked context; for example, 0x00010041 becomes 'A'.
                    char label = (char)br.ReadUInt32();
                    mCharacters.Add(new Character(id, label));
                }
            }

            if (sizeResults != 0)
            {
                // Parses the status, count and fixed-size character records straight from the same
                // stream.
                Results = new OcrMaxResults(br);
                if (CharacterResultsChanged != null)
                {
                    CharacterResultsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>This is a part taken from a collection of character images that are sent in response to a GetTraining request</summary>
        private void HandleTrainedCharacterImage(IspReader b)
        {
            // NOTE we could (should) limit this to images that are relevant - eg. in the current training set - since we're going to throw away the rest, but we don't yet know how to detect the difference yet.  This would speed loads a lot in later firmware, since the image data is where all the time goes
            try
            {
                // Peeks at the first two uint16 values of the image header and rewinds, so
                // Character.HandleImage can read the full header itself.
                long resetPosition = b.BaseStream.Position;
                int type = b.ReadUInt16();
                int characterId = b.ReadUInt16();
                b.BaseStream.Position = resetPosition;

                // An id not in the list gets a new character with label 0; it stays until the next
                // training-set section clears the list.
                Character character = GetCharacter(characterId);
                if (character == null)
                {
                    character = new Character(characterId);
                    mCharacters.Add(character);
                }
                // Exceptions from parsing this packet are caught below and discarded, so a bad
                // packet leaves the character's image partly built.
                character.HandleImage(b, InSight.JobInfo.SheetContext);
            }
            catch (Exception) { }
        }


        /// <summary>This is from a collection of character images that are sent during runtime </summary>
        private void HandleRuntimeCharacterImage(IspReader b)
        {
            try
            {
                // Runtime images that arrive before any results section, or with no character
                // array, are dropped.
                if (Results == null)
                {
                    return;
                }
                if (Results.CharactersResults == null)
                {
                    return;
                }

                long resetPosition = b.BaseStream.Position;
                int type = b.ReadUInt16();
                // The second uint16 of the header is used as an index into the current results
                // array, not as a character id.
                int characterIndex = b.ReadUInt16();
                b.BaseStream.Position = resetPosition;

                // Indexes outside the current results array are ignored.
                if ((0 <= characterIndex) && (characterIndex < Results.CharactersResults.Length))
                {
                    Results.CharactersResults[characterIndex].HandleImage(b, InSight.JobInfo.SheetContext);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Assembles packets until one flagged as done arrives, then hands the buffer to
        /// mExportData.
        /// </summary>
        private byte[] mExportDataInProgress = null;

        private void HandleExportData(IspReader br)
        {
            // Packet header layout: uint16 reserved, int16 index, uint16 payload length, int16
            // done flag, int16 offset, uint32 total length, then the payload.
            int reserved = (int)br.ReadUInt16();
            int packetIndex = (int)br.ReadInt16();
            int packetLength = (int)br.ReadUInt16();
            int done = (int)br.ReadInt16(); // non-zero when done
            int offset = (int)br.ReadInt16();
            uint totalLength = br.ReadUInt32();
            byte[] currentExportData = br.ReadBytes(packetLength);

            // Packet 0 discards any earlier export and allocates a buffer of the announced total
            // length.
            if (packetIndex == 0)
            {
                mExportData = null;
                mExportDataInProgress = null;
                // A total above int.MaxValue cannot be allocated as one array; the buffer stays
                // null, so every later packet is rejected.
                if (totalLength > int.MaxValue)
                {
                    return;
                }
                mExportDataInProgress = new byte[totalLength];
            }

            // The offset field acts as a per-packet stride. For example, offset 1024 and packet
            // index 3 place the payload at byte 3072. The long multiplication cannot overflow int.
            long destinationIndex = (long)offset * packetIndex;
            // Any packet that would land before the start or past the end drops the whole
            // in-progress buffer. Export then returns null unless a new packet 0 starts over.
            if (mExportDataInProgress == null ||
                destinationIndex < 0 ||
                destinationIndex + currentExportData.Length > mExportDataInProgress.Length)
            {
                mExportDataInProgress = null;
                return;
            }

            Array.Copy(currentExportData, 0, mExportDataInProgress, (int)destinationIndex, currentExportData.Length);

            // Only the packet with a non-zero done flag publishes the buffer; the bytes are not
            // checked to cover the full total length.
            if (done != 0)
            {
                mExportData = mExportDataInProgress;
                mExportDataInProgress = null;
            }
        }

        private void IspClient_IspMessage(object sender, IspMessageEventArgs e)
        {
            if (e.MessageBytes == null)
            {
                return;
            }

            // The MemoryStream wraps the message array without copying it and is read-only; the
            // reader's using block disposes it.
            MemoryStream stream = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true);
            using (IspReader reader = new IspReader(stream, mInSight.Language))
            {
                // Message types not listed here are ignored without a trace line.
                switch (e.Type)
                {
                case IspMsgType.OcrMaxFontData:
                    HandleFontData(reader);
                    Trace.WriteLineIf(mSwitch.TraceInfo, "Got OcrMaxFontData");
                    break;

                case IspMsgType.OcvFontImage:
                    HandleTrainedCharacterImage(reader);
                    Trace.WriteLineIf(mSwitch.TraceInfo, "Got OcvFontImage");
                    break;

                case IspMsgType.OcrMaxExportData:
                    HandleExportData(reader);
                    Trace.WriteLineIf(mSwitch.TraceInfo, "Got OcrMaxExportData");
                    break;

                case IspMsgType.OcrMaxCharacterImage:
                    HandleRuntimeCharacterImage(reader);
                    Trace.WriteLineIf(mSwitch.TraceInfo, "Got OcrMaxCharacterImage");
                    break;
                }
            }
        }

        /// <summary>
        /// Filled by the auto-tune handler during GetUnwrappedInspectionRegion and cleared by that
        /// method before and after each call.
        /// </summary>
        private UnwrappedInspectionRegionData mUnwrappedImageDataInProgress;
        private UnwrappedInspectionRegionImage mUnwrappedImageInProgress;

        private void IspClient_OcrMaxAutoTuneResponse(object sender, IspMessageEventArgs e)
        {
            if (e.MessageBytes == null)
            {
                return;
            }

            MemoryStream stream = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true);
            using (IspReader reader = new IspReader(stream, mInSight.Language))
            {
                switch (e.Type)
                {
                case IspMsgType.OcrMaxAutoTuneResponse:
                    // Only responses to the GetOcrMaxInspectionImage subcommand are parsed; other
                    // auto-tune responses are only logged.
                    if (OcrMaxAutoTuneResponse.IsResponseTo(OcrMaxAutoTuneSubCommands.GetOcrMaxInspectionImage, reader))
                    {
                        OcrMaxAutoTuneResponse resp = new OcrMaxAutoTuneResponse(reader);
                        mUnwrappedImageDataInProgress = resp.InspectionRegion;
                    }
                    Trace.WriteLineIf(mSwitch.TraceInfo, "Got GetMaxInspectionImage Response");
                    break;

                case IspMsgType.OcrMaxAutoTuneModelImage:
                    // All image packets of one request go into a single object, created on the
                    // first packet.
                    if (mUnwrappedImageInProgress == null)
                    {
                        mUnwrappedImageInProgress = new UnwrappedInspectionRegionImage();
                    }
                    mUnwrappedImageInProgress.HandleUnwrappedInspectionImage(reader, InSight.JobInfo.SheetContext);
                    Trace.WriteLineIf(mSwitch.TraceInfo, "Got Image Data");
                    break;
                }
            }
        }

        private void IspClient_Expression(object sender, ExpressionEventArgs e)
        {
            // Keeps the expression that Reinspect runs in step with the connection.
            Expression = e.Expression.Expression;
        }

        #endregion Incoming data handling

        #region Internal Settings

        [System.Runtime.InteropServices.ComVisible(false)]
        public sealed class InternalSettings
        {
            [System.Runtime.InteropServices.ComVisible(false)]
            public enum ArgumentKey
            {
                /// <summary>
                /// Font and Name are never filled by ReadBuffer, so GetValue returns null for them.
                /// </summary>
                Font = 0x0334,
                Name = 0x0341,

                /// <summary>
                /// Packs two 16-bit parts: (0x1300 - 1) &lt;&lt; 16 is 0x12FF0000, and OR 0x1300
                /// gives 0x12FF1300. SegmentNormalizeMode, ClassifierTemplateSizeX and
                /// IgnoreUnfieldedCharacters are packed the same way.
                /// </summary>
                Polarity = ((0x1300 - 1) << 16) | (0x1300 | 0), // enum (value is an int)
                /// <summary>
                /// Plain keys are 0x1300 OR an index, so index 1 gives 0x1301 and index 41 gives
                /// 0x1329.
                /// </summary>
                SegmentAngleRange = 0x1300 | 1, // float
                SegmentSkewRange = 0x1300 | 2, // float
                CharacterFragmentMinimumNumPels = 0x1300 | 3, // int32
                CharacterMinimumNumPels = 0x1300 | 4, // int32
                CharacterMinimumWidth = 0x1300 | 5, // int32
                CharacterMinimumHeight = 0x1300 | 6, // int32
                CharacterFragmentMergeMode = 0x1300 | 7, // enum int32

                IntraCharacterMaximumGap = 0x1300 | 8, // int32
                CharacterMaximumHeightEnabled = 0x1300 | 9, // bool = int32
                CharacterMaximumHeight = 0x1300 | 10, // int32
                CharacterMaximumWidthEnabled = 0x1300 | 11, // bool = int32
                CharacterMaximumWidth = 0x1300 | 12, // int32
                CharacterMinimumAspectEnabled = 0x1300 | 13, // bool = int32
                CharacterMinimumAspect = 0x1300 | 14, // int32
                CharacterWidthType = 0x1300 | 15, // int32 - enum
                InterCharacterMinimumGap = 0x1300 | 16, // int32
                MinimumPitch = 0x1300 | 17, // int32

                SegmentNormalizeMode = ((0x1300 | 18) << 16) | (0x1300 | 19), // enum, (value is a int)
                StrokeWidthFilterEnabled = 0x1300 | 20, // bool = int32
                IgnoreBorderFragments = 0x1300 | 21, // bool = int32
                ForegroundThreshold = 0x1300 | 22, // int32
                CharacterFragmentMinimumXOverlap = 0x1300 | 23, // float
                CharacterFragmentThreshold = 0x1300 | 24, // float
                SegmentAnalysisMode = 0x1300 | 25, // int32
                CharacterPitchMetric = 0x1300 | 26, // int32
                CharacterPitchType = 0x1300 | 27, // int32
                MaximumFragmentDistance = 0x1300 | 28, // float
                ClassifierTemplateSizeX = ((0x1300 | 29) << 16) | (0x1300 | 30), // enum, (value appears to be an int32)
                ClassifierTemplateSizeY = 0x1300 | 31, // int32
                MaintainCharacterAspectRatio = 0x1300 | 32, // bool = int32
                ClassifierAlgorithm = 0x1300 | 33, // bool = int32
                ImageProcessing = 0x1300 | 34, // int32
                // width and height are missing because we just need them for display purposes and those are read only

                IgnoreUnfieldedCharacters = ((0x1300 | 35) << 16) | (0x1300 | 36), // bool = int32
                StringLengthMode = 0x1300 | 37, // enum, (value appears to be an int32)
                MaximumStringLength = 0x1300 | 38, // int32
                MinimumStringLength = 0x1300 | 39, // int32
                MaximumFirstFieldedIndex = 0x1300 | 40, // int32
                MinimumLastFieldedIndex = 0x1300 | 41, // int32
                // the OCRMax setter's keys below: values not in the sources: the next free ones
                AdaptModelMinBLOBSize = 0x1300 | 42,
                /// <summary>
                /// From index 42 onward the keys are never filled by ReadBuffer, so GetValue
                /// returns null for every one of them.
                /// </summary>
                AdaptModelMinBLOBQuality = 0x1300 | 43,
                LogoCorrectionUsage = 0x1300 | 44,
                TupleConstraintEnable = 0x1300 | 45,
                TuplePresent = 0x1300 | 46,
                TupleSearchArea = 0x1300 | 47,
                TupleSearchAreaHeightPercent = 0x1300 | 48,
                TupleSearchAreaWidth = 0x1300 | 49,
                TupleSearchAreaWidthPercent = 0x1300 | 50,
                UnreadCharacterReplacement = 0x1300 | 51,
                UnreadCharacterValidationMethod = 0x1300 | 52,
                ValidateStringSkipNotReadCharacter = 0x1300 | 53,
                ValidateStringReplacementCharacter = 0x1300 | 54,
                FieldCharMethod_Spacing = 0x1300 | 55,
                FieldCharMethod_Width = 0x1300 | 56,
                FieldCharMethod_Height = 0x1300 | 57,
                FieldCharMethod_HeightWidthRatio = 0x1300 | 58,
            }

            #region Private members

            /// <summary>
            /// Lets ReadBuffer choose once, by version, whether two fields are read as int32 or
            /// float.
            /// </summary>
            private delegate object ReadParameterHandler();

            /// <summary>
            /// Values are boxed as int, float or bool according to how ReadBuffer read each field,
            /// so callers must unbox the matching type.
            /// </summary>
            private Dictionary<ArgumentKey, object> mArgValues;

            #endregion Private members

            public InternalSettings(IspReader br)
            {
                // Without a version this assumes 4.7.0, so the two version-dependent fields are
                // read as floats.
                ReadBuffer(br, new SolmetorHostVersion(4, 7, 0, 0, 0));
            }

            public InternalSettings(IspReader br, SolmetorHostVersion version)
            {
                ReadBuffer(br, version);
            }

            public static ArgumentKey GetKey(SolmetorFunctionArg argument)
            {
                // A HelpID that matches no member still converts; lookups with it simply find
                // nothing.
                return (ArgumentKey)argument.HelpID;
            }

            public object GetValue(ArgumentKey value)
            {
                if (mArgValues == null)
                {
                    return null;
                }
                else
                {
                    try
                    {
                        // A key ReadBuffer never stored makes the indexer throw
                        // KeyNotFoundException, which the catch turns into null.
                        return mArgValues[value];
                    }
                    catch
                    {
                        return null;
                    }
                }
            }

            public object GetValue(SolmetorFunctionArg argument)
            {
                ArgumentKey key = GetKey(argument);
                return GetValue(key);
            }

            private void ReadBuffer(IspReader br, SolmetorHostVersion version)
            {
                mArgValues = new Dictionary<ArgumentKey, object>();

                // Defaults to int32 for every version except major 4 with minor 7.
                ReadParameterHandler handler = () => { return br.ReadInt32(); };
                if (version.Major == 4 && version.Minor == 7)
                {
                    // 4.7 firmware sent floats where they should have been ints.
                    handler = () => { return br.ReadSingle(); };
                }

                //normally a header would go here for a param buffer
                mArgValues[ArgumentKey.Polarity] = br.ReadInt32();
                // Fields follow one fixed order with no header or lengths, so moving, adding or
                // removing a read shifts every later value.
                mArgValues[ArgumentKey.SegmentAngleRange] = br.ReadSingle();
                mArgValues[ArgumentKey.SegmentSkewRange] = br.ReadSingle();
                mArgValues[ArgumentKey.CharacterFragmentMinimumNumPels] = br.ReadInt32();
                mArgValues[ArgumentKey.CharacterMinimumNumPels] = br.ReadInt32();
                mArgValues[ArgumentKey.CharacterMinimumWidth] = br.ReadInt32();
                mArgValues[ArgumentKey.CharacterMinimumHeight] = br.ReadInt32();
                mArgValues[ArgumentKey.CharacterFragmentMergeMode] = br.ReadInt32();

                // width and height will come in as 0 as they need to be set to let IV to know that size must be defaulted
                mArgValues[ArgumentKey.IntraCharacterMaximumGap] = br.ReadInt32();
                // Flags arrive as int32 and are stored as bool: any non-zero value is true.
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
                // Boxed as float for version 4.7 and as int otherwise.
                mArgValues[ArgumentKey.CharacterFragmentMinimumXOverlap] = handler(); // may be a float or int - see remarks at method
                mArgValues[ArgumentKey.CharacterFragmentThreshold] = br.ReadSingle();
                mArgValues[ArgumentKey.SegmentAnalysisMode] = br.ReadInt32();
                mArgValues[ArgumentKey.CharacterPitchMetric] = br.ReadInt32();
                mArgValues[ArgumentKey.CharacterPitchType] = br.ReadInt32();
                // Same version-dependent type as CharacterFragmentMinimumXOverlap.
                mArgValues[ArgumentKey.MaximumFragmentDistance] = handler(); // may be an int or float - see remarks at method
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

        } // end OCRMaxSettings class

        #endregion Internal Settings

        #region Results

        [System.Runtime.InteropServices.ComVisible(false)]
        public sealed class OcrMaxResults
        {
            #region Types

            [System.Runtime.InteropServices.ComVisible(false)]
            public enum OverallStatus
            {
                /// <summary>
                /// Cast directly from the int32 in the results buffer; other values are kept as
                /// unnamed enum values.
                /// </summary>
                Failed = 0,
                Passed = 1
            }

            [System.Runtime.InteropServices.ComVisible(false)]
            public enum CharacterStatus
            {
                /// <summary>
                /// Cast directly from each record's int32; values outside 0 to 7 are kept unnamed.
                /// </summary>
                Failed = 0,
                Passed = 1,
                Ignored = 2,
                Confused = 3,
                Mismatch = 4,
                ConfusedMismatch = 5,
                NoRead = 6,
                FailedValidation = 7
            }

            #endregion Types

            public OcrMaxResults(IspReader br)
            {
                ReadBuffer(br);
            }

            public OverallStatus Status { get; private set; }

            public CharacterResult[] CharactersResults { get; private set; }

            private void ReadBuffer(IspReader br)
            {
                // Layout: int32 overall status, int32 character count, then one 56-byte record per
                // character.
                Status = (OverallStatus)br.ReadInt32();

                int numCharacters = br.ReadInt32();
                // A negative count makes the array allocation throw, and the exception leaves
                // HandleFontData.
                CharacterResult[] charResults = new CharacterResult[numCharacters];
                for (int i = 0; i < numCharacters; i++)
                {
                    charResults[i] = new CharacterResult(br);
                }

                CharactersResults = charResults;
            }

            [System.Runtime.InteropServices.ComVisible(false)]
            public sealed class CharacterResult
            {
                public SolmetorImageLocation[] Bounds;
                private readonly SolmetorImage mImage = new SolmetorImage();
                private readonly ImageConfig mImageConfig = new ImageConfig();

                public CharacterResult(IspReader br)
                {
                    ReadBuffer(br);
                }

                public int Index { get; private set; }

                public CharacterStatus Status { get; private set; }

                public char PrimaryCharacter { get; private set; }

                public float PrimaryScore { get; private set; }

                public char SecondaryCharacter { get; private set; }

                public float SecondaryScore { get; private set; }

                public ISolmetorImageBuffer OutputImage
                {
                    get
                    {
                        // Returns null while image packets are still arriving, so a half-received
                        // image is never handed out.
                        if (mImage.ReceivingData)
                        {
                            return null;
                        }
                        return mImage.Buffer;
                    }
                }

                internal void HandleImage(IspReader b, SolmetorSheetContext context)
                {
                    // A packet whose header does not parse as Image1 is skipped.
                    if (mImageConfig.ReadBinary(b, ImageConfig.Format.Image1))
                    {
                        // Segment 0 initializes the image before its data is added; later segments
                        // append to the same image.
                        if (mImageConfig.segmentID == 0)
                        {
                            TelvarenImageConfiguration format = default(TelvarenImageConfiguration);
                            mImage.InitializeFromFirstPacket(mImageConfig, format, context);
                        }
                        mImage.NewPacket(mImageConfig, b);
                    }
                }

                private void ReadBuffer(IspReader br)
                {
                    // Record layout: int32 index, int32 status, uint32 primary char, float score,
                    // uint32 secondary char, float score, then four x,y float pairs, 56 bytes in
                    // all.
                    Index = br.ReadInt32();
                    Status = (CharacterStatus)br.ReadInt32();
                    PrimaryCharacter = (char)br.ReadUInt32();
                    PrimaryScore = br.ReadSingle();
                    SecondaryCharacter = (char)br.ReadUInt32();
                    SecondaryScore = br.ReadSingle();

                    // Four corners are read in the order sent, each as x then y.
                    SolmetorImageLocation[] bounds = new SolmetorImageLocation[4];
                    bounds[0] = new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle());
                    bounds[1] = new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle());
                    bounds[2] = new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle());
                    bounds[3] = new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle());
                    Bounds = bounds;
                }
            }
        }

        #endregion Results

        /// <summary>A collection of images used in training</summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public sealed class Character
        {
            private readonly SolmetorImage mImage = new SolmetorImage();
            private readonly ImageConfig mImageConfig = new ImageConfig();

            public Character(int id)
            {
                Id = id;
                // Used for characters known only from image packets; label 0 until font data or
                // SetCharacterLabel supplies one.
                Label = (char)0;
            }

            public Character(int id, char label)
            {
                Id = id;
                Label = label;
            }

            /// <summary>
            /// Matches the id used in the tool's expressions and in trained image packet headers.
            /// </summary>
            internal int Id { get; private set; }

            public char Label { get; internal set; }

            public int ImageHeight
            {
                // Both size properties fall back to 0 whenever Image returns null.
                get { return (Image == null) ? 0 : Image.Size.Height; }
            }

            public int ImageWidth
            {
                get { return (Image == null) ? 0 : Image.Size.Width; }
            }

            public ISolmetorImageBuffer Image
            {
                get
                {
                    try
                    {
                        // No image is returned while packets are still arriving or before the
                        // first segment has set it up, and InvalidOperationException from the
                        // buffer also yields null.
                        if (mImage.ReceivingData || mImage.Unitialized)
                        {
                            return null;
                        }
                        return mImage.Buffer;
                    }
                    catch (InvalidOperationException) { return null; }
                }
            }

            internal void HandleImage(IspReader b, SolmetorSheetContext context)
            {
                // Same packet handling as CharacterResult.HandleImage: segment 0 initializes, and
                // every valid packet appends.
                if (mImageConfig.ReadBinary(b, ImageConfig.Format.Image1))
                {
                    if (mImageConfig.segmentID == 0)
                    {
                        TelvarenImageConfiguration format = default(TelvarenImageConfiguration);
                        mImage.InitializeFromFirstPacket(mImageConfig, format, context);
                    }
                    mImage.NewPacket(mImageConfig, b);
                }
            }
        }

        #region Unwrapped inspection region image

        /// <summary>Data and images captured from the OcrMax Auto Tuner that shows the OCR Max user an "unwrapped" image of
        /// the current inspection region.  This image shows the segmentation guide produced by the autokick algorithm.</summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public sealed class UnwrappedInspectionRegionData
        {
            public UnwrappedInspectionRegionData(IspReader br)
            {
                ReadBuffer(br);
            }

            public SolmetorImage Image { get; internal set; }
            public SolmetorGraphicPolygon InspectionRegion { get; private set; }
            public SolmetorGraphicPolygon[] Segments { get; private set; }

            private static SolmetorGraphicPolygon Read4SidedPolygon(IspReader br)
            {
                // Reads eight floats, four x,y pairs in order, so each polygon takes 32 bytes.
                SolmetorImageLocation[] points = new SolmetorImageLocation[4];
                
                for (int i = 0; i < 4; ++i)
                {
                    float x = br.ReadSingle();
                    float y = br.ReadSingle();
                    points[i] = new SolmetorImageLocation(x, y);
                }

                return new SolmetorGraphicPolygon(points);
            }

            private void ReadBuffer(IspReader br)
            {
                try
                {
                    InspectionRegion = Read4SidedPolygon(br);
                    // The count of segment quads is quadsOffset / 4; for example, 12 gives 3
                    // segment polygons, and a value of 0 to 3 gives none.
                    uint quadsOffset = br.ReadUInt32(); // QUADs follow the outer Quad (with vertex data) and therefore this unit is not a complete QUAD

                    List<SolmetorGraphicPolygon> segments = new List<SolmetorGraphicPolygon>();
                    // we just read 4 location (32-bits each) to the inspection region that are also 32-bits
                    for (int i = 0, count = (int)(quadsOffset / 4); i < count; ++i)
                    {
                        SolmetorGraphicPolygon polygon = Read4SidedPolygon(br);
                        segments.Add(polygon);
                    }

                    // each quadUnit follows a quadOffset (UINT32)
                    // each quadUnit has 4 2 byte values to follow for color information
                    for (int i = 0, count = (int)(quadsOffset / 4); i < count; ++i)
                    {
                        // A second pass with the same count reads four uint16 values per segment;
                        // only the first sets that segment's colour.
                        ushort color = br.ReadUInt16();
                        ushort unknown1 = br.ReadUInt16();
                        ushort unknown2 = br.ReadUInt16();
                        ushort unknown3 = br.ReadUInt16();
                        // Colours pair with segments by position, so the first colour block
                        // belongs to the first polygon read.
                        segments[i].Color = SolmetorColorHelper.InSightToARGB(color); // could we also parse unknown1-3?
                    }

                    Segments = segments.ToArray();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>Unlabeled image data that shows what the "unwrapped" inspection region looks like.</summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        private sealed class UnwrappedInspectionRegionImage
        {
            /// <summary>
            /// Reused for every packet header of this image.
            /// </summary>
            private readonly ImageConfig mUnwrappedImageConfig = new ImageConfig();

            public UnwrappedInspectionRegionImage()
            {
            }

            public SolmetorImage UnwrappedImage { get; private set; }

            internal void HandleUnwrappedInspectionImage(IspReader br, SolmetorSheetContext context)
            {
                if (mUnwrappedImageConfig.ReadBinary(br, ImageConfig.Format.Image1))
                {
                    // Segment 0 discards any earlier image, so a repeated transfer starts over
                    // rather than appending.
                    if (mUnwrappedImageConfig.segmentID == 0)
                    {
                        UnwrappedImage = null;
                    }

                    // A non-zero segment arriving before segment 0 creates an image that is never
                    // initialized before its packet is added.
                    if (UnwrappedImage == null)
                    {
                        UnwrappedImage = new SolmetorImage();
                    }

                    if (mUnwrappedImageConfig.segmentID == 0)
                    {
                        TelvarenImageConfiguration format = default(TelvarenImageConfiguration);
                        UnwrappedImage.InitializeFromFirstPacket(mUnwrappedImageConfig, format, context);
                    }
                    UnwrappedImage.NewPacket(mUnwrappedImageConfig, br);
                }
            }
        }

        #endregion
    }
}
