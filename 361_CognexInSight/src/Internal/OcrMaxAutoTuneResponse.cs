using System;
using System.Diagnostics;
using System.Globalization;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Note! - This is an internal class to Insight - Never for public access! - DO NOT DOCUMENT
    /// Reads responses returned from SendOcrMaxAutoTuneCommand and OcrMaxAutoTune methods.
    /// </summary>
    internal class OcrMaxAutoTuneResponse
    {
        /// <summary>
        /// Determines whether [is response to] [the specified command].
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="br">The br.</param>
        /// <returns>True if yes, false otherwise</returns>
        public static bool IsResponseTo(OcrMaxAutoTuneSubCommands command, IspReader br)
        {
            // The stream position is restored afterwards, so peeking at the header leaves the
            // reader where it was.
            long savedPosition = br.BaseStream.Position;

            try
            {
                // Reads only the header; the payload is skipped.
                OcrMaxAutoTuneResponse response = new OcrMaxAutoTuneResponse(br, true);
                return response.Command == command;
            }
            finally
            {
                // The restore is wrapped so that a failure here cannot hide the result or the
                // exception from the header read.
                try
                {
                    br.BaseStream.Position = savedPosition;
                }
                catch
                {
                    /* there is a remote possibility that BaseStream.Position
					   can throw, but ignore its exception */
                }
            }
        }

        /// <summary>
        /// Get a response that (presumably) came from an OcrMaxAutoTuneCommand.
        /// </summary>
        /// <param name="br">Binary reader that contains the response buffer.</param>
        /// <param name="ignoreResponsePayload">
        /// True if response payload should be ignored; otherwise false.
        /// </param>
        public OcrMaxAutoTuneResponse(IspReader br, bool ignoreResponsePayload)
        {
            // Set first so it stays Invalid for every command except AutoTuneClickEvent.
            OcrMaxLocation = SolmetorCellLocation.Invalid;
            // The header fields are read in wire order: flags, cell location, error code, command
            // and a 256-character message.
            Flags = br.ReadInt16();
            CellLocation = br.ReadLocation();
            ErrorCode = br.ReadInt32();
            Command = (OcrMaxAutoTuneSubCommands)br.ReadInt32();
            ErrorMessage = br.ReadString(256);

            Trace.WriteLineIf(
                mSwitch.TraceInfo || (mSwitch.TraceError && HasError),
                String.Format("AutoTune Response: {0}  Flags: {1} Error: ({2}){3}",
                    Command, Flags, ErrorCode, ErrorMessage));

            if (ignoreResponsePayload)
            {
                return;
            }

            // A real error carries no payload. Warnings such as 18000011 still carry one and are
            // read.
            if (HasError && !IsWarning(ErrorCode))
            {
                return;
            }

            switch (Command)
            {
                case OcrMaxAutoTuneSubCommands.AutoTune:
                case OcrMaxAutoTuneSubCommands.DeleteRecord:
                case OcrMaxAutoTuneSubCommands.AutoTuneWithManualRegions:
                case OcrMaxAutoTuneSubCommands.ImportData:
                case OcrMaxAutoTuneSubCommands.AddRecord:
                case OcrMaxAutoTuneSubCommands.UpdateRecord:
                    Records = ReadAutoTuneRecords(br, Flags);
                    break;
                case OcrMaxAutoTuneSubCommands.GetRecordCurrentGraphics:
                case OcrMaxAutoTuneSubCommands.GetRecordModelGraphics:
                    RecordSegments = ReadCharacterSegments(br);
                    break;
                case OcrMaxAutoTuneSubCommands.AutoSegment:
                    AutoSegmentResults = ReadAutoSegmentResults(br, Flags);
                    break;
                case OcrMaxAutoTuneSubCommands.GetAutoTuneSettings:
                    AutoTuneSettings = ReadAutoTuneParameters(br);
                    break;
                case OcrMaxAutoTuneSubCommands.GetOcrMaxSettingsExpression:
                    OCRMaxSettingsExpression = ReadOCRMaxSettingsExpression(br);
                    break;
                case OcrMaxAutoTuneSubCommands.ExitAutoTuneMode:
                    SpacingArguments = ReadAutoTuneExit(br);
                    break;
                case OcrMaxAutoTuneSubCommands.GetDiagnosticData:
                    DiagnosticData = ReadDiagnosticData(br);
                    break;
                case OcrMaxAutoTuneSubCommands.AutoTuneClickEvent:
                    OcrMaxLocation = ReadOcrMaxLocation(br);
                    break;
                case OcrMaxAutoTuneSubCommands.GetOcrMaxInspectionImage:
                    InspectionRegion = new OcrMaxFont.UnwrappedInspectionRegionData(br);
                    break;
                case OcrMaxAutoTuneSubCommands.StartAutoTuneMode:
                case OcrMaxAutoTuneSubCommands.ShowAutoSegmentGraphics:
                case OcrMaxAutoTuneSubCommands.ExportData:
                case OcrMaxAutoTuneSubCommands.SetAutoTuneParameters:
                case OcrMaxAutoTuneSubCommands.Cancel:
                case OcrMaxAutoTuneSubCommands.AutoTuneDialogState:
                    // Not expecting any payload from these commands - no special processing
                    break;
                // Unknown commands are only traced. Their payload is left unread in the stream.
                default:
                    Trace.WriteLineIf(mSwitch.TraceWarning,
                        "Unexpected command received in autotune response message: " + Command);
                    break;
            }
        }

        /// <summary>
        /// Get a response that (presumably) came from an OcrMaxAutoTuneCommand.
        /// </summary>
        /// <param name="br">Binary reader that contains the response buffer.</param>
        public OcrMaxAutoTuneResponse(IspReader br)
            : this(br, false)
        {
        }

        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <value>The command.</value>
        public OcrMaxAutoTuneSubCommands Command { get; private set; }

        /// <summary>
        /// Gets the flags.
        /// </summary>
        /// <value>The flags.</value>
        public int Flags { get; private set; }

        /// <summary>
        /// Gets the cell location.
        /// </summary>
        /// <value>The cell location.</value>
        public SolmetorCellLocation CellLocation { get; private set; }

        /// <summary>
        /// Determines whether the specified error code is warning.
        /// </summary>
        /// <param name="errorCode">The error code passed in.</param>
        /// <returns>True if the specified warning represents a warning that CAN be ignored, false otherwise.</returns>
        public static bool IsWarning(int errorCode)
        {
            // Only these two codes count as warnings that can be ignored.
            switch (errorCode)
            {
                case 18000011:
                case 18000015:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the error code returned from sensor (a member of <see cref="OcrMaxAutoTune"/>.
        /// </summary>
        public int ErrorCode { get; private set; }

        private string mErrorMessage;

        /// <summary>
        /// Gets the error message returned from sensor.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                // When the sensor sends no text for an error, a formatted message holding the
                // error code is returned instead.
                if (string.IsNullOrEmpty(mErrorMessage) && HasError)
                {
                    return string.Format(CultureInfo.CurrentCulture, Resources.InSight.OcrMaxAutoTuneUnexpectedError, ErrorCode);
                }

                return mErrorMessage;
            }

            private set { mErrorMessage = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="OcrMaxAutoTuneResponse"/> has an error.
        /// </summary>
        /// <value>
        ///     <c>true</c> if has error; otherwise, <c>false</c>.
        /// </value>
        public bool HasError
        {
            get
            {
                // Codes 0 and 1 both mean success; every other value, including negative ones, is
                // an error.
                switch (ErrorCode)
                {
                    case 0:
                    case 1:
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Throws the error.
        /// </summary>
        /// <param name="ignoreWarnings">if set to <c>true</c> warnings are not thrown.</param>
        public void ThrowError(bool ignoreWarnings)
        {
            // A warning is skipped only on request; otherwise it is thrown like any other error
            // because HasError is true for it.
            if (ignoreWarnings && IsWarning(ErrorCode))
            {
                return;
            }

            if (HasError)
            {
                // Code -1 on ExitAutoTuneMode is not thrown.
                if ((Command == OcrMaxAutoTuneSubCommands.ExitAutoTuneMode) && (ErrorCode == -1))
                {
                    // If we're closing OcrMax AND we're NOT in AutoTune mode there is no reason to throw an
                    // exception so just return. (The layout editor and gui inspector ALWAYS send this command during close)
                    return;
                }

                throw new SolmetorOcrMaxAutoTune.AutoTuneException(ErrorCode, ErrorMessage);
            }
        }


        /// <summary>
        /// Throws the error.
        /// </summary>
        public void ThrowError()
        {
            ThrowError(false);
        }

        /// <summary>
        /// Gets AutoTune record data.
        /// </summary>
        /// <value>AutoTune record data.</value>
        public SolmetorOcrMaxAutoTune.AutoTuneRecord[] Records { get; private set; }

        /// <summary>
        /// Gets Character segmentation data generated by trainer.
        /// </summary>
        /// <value>Character segmentation data generated by trainer.</value>
        public SolmetorOcrMaxAutoTune.RecordSegmentData RecordSegments { get; private set; }

        /// <summary>
        /// Gets Character segmentation results.
        /// </summary>
        /// <value>Character segmentation results.</value>
        public SolmetorOcrMaxAutoTune.AutoSegmentResult[] AutoSegmentResults { get; private set; }

        /// <summary>
        /// Gets All available training settings.
        /// </summary>
        /// <value>All available training settings.</value>
        public SolmetorOcrMaxAutoTune.AutoTuneSettings AutoTuneSettings { get; private set; }

        /// <summary>
        /// Gets ASCII Expression for non-trainer parameters.
        /// </summary>
        /// <value>ASCII Expression for non-trainer parameters.</value>
        public string OCRMaxSettingsExpression { get; private set; }

        /// <summary>
        /// Gets ChangeSpacing event arguments.
        /// </summary>
        /// <value>ChangeSpacing event arguments.</value>
        public SolmetorOcrMaxAutoTune.SpaceSettings SpacingArguments { get; private set; }

        /// <summary>
        /// Gets Additional diagnostic data for trainer.
        /// </summary>
        /// <value>Additional diagnostic data for trainer.</value>
        public SolmetorOcrMaxDiagnosticData DiagnosticData { get; private set; }

        /// <summary>
        /// Gets OcrMax Location at point of click.
        /// </summary>
        /// <value>OcrMax Location.</value>
        public SolmetorCellLocation OcrMaxLocation { get; private set; }

        /// <summary>
        /// Gets an OcrMax inspection image.
        /// </summary>
        /// <value>The image</value>
        public OcrMaxFont.UnwrappedInspectionRegionData InspectionRegion { get; private set; }

        private static SolmetorOcrMaxAutoTune.AutoTuneSettings ReadAutoTuneParameters(IspReader br)
        {
            SolmetorOcrMaxAutoTune.AutoTuneSettings result = new SolmetorOcrMaxAutoTune.AutoTuneSettings();
            result.ReadBuffer(br);
            return result;
        }

        private static SolmetorOcrMaxAutoTune.AutoTuneRecord[] ReadAutoTuneRecords(IspReader br, int flags)
        {
            // Encoding flags for all Get / SetAutoTuneResult commands
            // TR_NO_INFORMATION	= 0x0001,	// No Record data in AutoTuneResult
            // TR_TEXT_VALID		= 0x0002,	// MachineRead valid and present
            // TR_EXPRESSION_VALID	= 0x0004,	// ExpectedResult valid and present
            // TR_REJECT_VALID		= 0x0008,	// Reject condition valid and present
            // TR_UPPER_VALID		= 0x0010,	// Upper range length valid and present
            // TR_LOWER_VALID		= 0x0020	// Lower range length valid and present

            if (1 == flags)
            {
                return null;
            }

            int recordCount = br.ReadInt32();
            // A minimum of one byte per record rejects counts larger than the bytes left in the
            // stream before the array is allocated.
            CheckCount(br, recordCount, 1);
            SolmetorOcrMaxAutoTune.AutoTuneRecord[] results = new SolmetorOcrMaxAutoTune.AutoTuneRecord[recordCount];
            for (int count = 0; count < recordCount; count++)
            {
                results[count] = new SolmetorOcrMaxAutoTune.AutoTuneRecord(count, br);
            }

            return results;
        }

        private static SolmetorOcrMaxAutoTune.AutoSegmentResult[] ReadAutoSegmentResults(IspReader br, int flags)
        {
            // Encoding flags for all Get / SetAutoSegmentResult commands
            // AS_NO_INFORMATION	= 0x0001,	// No AutoSegmentResult data in results
            // AS_BUFFER_VALID		= 0x0002,	// buffer valid and present
            // AS_SEGMENT_VALID		= 0x0004,	// segments valid and present

            if (1 == flags)
            {
                return null;
            }

            // read the segmentation buffer
            int bufferPresent = br.ReadInt32();
            int bufferSize = br.ReadInt32();

            // and the segment information
            int segmentsPresent = br.ReadInt32();
            int scoreSegments = br.ReadInt32();
            int numSegments = br.ReadInt32();

            if (0 == segmentsPresent)
            {
                return null;
            }

            // discard old buffer
            if (0 != bufferPresent)
            {
                CheckCount(br, bufferSize, 1);
                // The segmentation buffer is read only to skip past it; its bytes are discarded.
                br.ReadBytes(bufferSize);
            }

            // read autosegmentation results for each character
            CheckCount(br, numSegments, 1);
            SolmetorOcrMaxAutoTune.AutoSegmentResult[] results = new SolmetorOcrMaxAutoTune.AutoSegmentResult[numSegments];
            for (int count = 0; count < numSegments; count++)
            {
                results[count] = new SolmetorOcrMaxAutoTune.AutoSegmentResult(count, br);
            }

            return results;
        }

        private static SolmetorOcrMaxDiagnosticData ReadDiagnosticData(IspReader br)
        {
            // All five integers are consumed before the result check, so the reader ends up past
            // the 20-byte header.
            int result = br.ReadInt32();

            // This read serves to increment the ReadIndex by 16 past the OcrMaxResults data that was read at the beginning of construction
            // the BURNCHRS command doesn't take OcrMaxResults.seq_num as a response
            int seq_num = br.ReadInt32();
            int report_size = br.ReadInt32();
            int before_image_size = br.ReadInt32();
            int after_image_size = br.ReadInt32();

            if (0 == result)
            {
                return null;
            }

            return new SolmetorOcrMaxDiagnosticData(br);
        }

        private static SolmetorOcrMaxAutoTune.RecordSegmentData ReadCharacterSegments(IspReader br)
        {
            SolmetorOcrMaxAutoTune.RecordSegmentData results = new SolmetorOcrMaxAutoTune.RecordSegmentData();
            results.RecordIndex = br.ReadInt32();

            // read character segments
            int segment_points = br.ReadInt32();
            int text_length = br.ReadInt32();
            // Points come in groups of four per quadrilateral, each point being two floats, so a
            // segment needs at least 32 bytes. For example, 12 points give 3 segments that need 96
            // bytes.
            CheckCount(br, segment_points / 4, 4 * 2 * sizeof(float));
            results.Segments = new SolmetorGraphicPolygon[segment_points / 4];
            for (int count = 0; count < results.Segments.Length; count++)
            {
                // each segment is an quadralateral - read it as 4 xy pairs
                SolmetorImageLocation[] segmentPolygon = new SolmetorImageLocation[4];
                for (int index = 0; index < 4; index++)
                {
                    float x = br.ReadSingle();
                    float y = br.ReadSingle();
                    segmentPolygon[index] = new SolmetorImageLocation(x, y);
                }

                results.Segments[count] = new SolmetorGraphicPolygon(segmentPolygon);
            }

            // now read allocated and actual text
            CheckCount(br, text_length, 1);
            results.Text = br.ReadString(text_length);

            // add the text as well
            int numChars =
                Math.Min(results.Text.Length, results.Segments.Length);
            for (int count = 0; count < numChars; count++)
            {
                results.Segments[count].Label = results.Text[count].ToString(CultureInfo.CurrentCulture);
            }

            return results;
        }

        private static string ReadOCRMaxSettingsExpression(IspReader br)
        {
            int length = br.ReadInt32();
            CheckCount(br, length, 1);
            return br.ReadString(length);
        }

        private static void CheckCount(IspReader br, int count, int minItemSize)
        {
            // The product is widened to long so that a large count times the item size cannot
            // overflow, and negative counts are rejected.
            if (count < 0 || (long)count * minItemSize > br.BaseStream.Length - br.BaseStream.Position)
            {
                throw new SolmetorNetworkException("AutoTune response contains an invalid item count");
            }
        }

        private static SolmetorOcrMaxAutoTune.SpaceSettings ReadAutoTuneExit(IspReader br)
        {
            // A short or unreadable reply gives null rather than an exception.
            SolmetorOcrMaxAutoTune.SpaceSettings spaceSettings = null;
            try
            {
                // Only flags equal to 1 are followed by spacing settings.
                int flags = br.ReadInt32();
                if (1 == flags)
                {
                    spaceSettings = new SolmetorOcrMaxAutoTune.SpaceSettings(br);
                }
            }
            catch (Exception)
            {
                // swallow any exception that occurs here. if the response is short, just don't
                // apply whatever positions there were - OCRMax wasn't in AutoTune mode anyway
                spaceSettings = null;
            }

            return spaceSettings;
        }

        private static SolmetorCellLocation ReadOcrMaxLocation(IspReader br)
        {
            try
            {
                return br.ReadLocation();
            }
            catch (Exception)
            {
                // Any read failure is turned into Invalid instead of being thrown.
                return SolmetorCellLocation.Invalid;
            }
        }

        private static readonly TraceSwitch mSwitch = new TraceSwitch(
            "OCRMaxAutoTune", "Trace Level");
    }
}
