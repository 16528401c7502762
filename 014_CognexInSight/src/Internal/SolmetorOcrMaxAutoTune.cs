using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Imaging;
using Cognex.InSight.Graphic;
using Cognex.InSight.Interfaces;
using Cognex.InSight.Internal.IspConstants;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// OCR Max Auto Tune session class. This class is used along with the SolmetorInSight
    /// class to access the OCR Max Autotune tool.
    /// </summary>
    /// <remarks>
    /// The operations in this class have to be performed in the following order:
    /// 
    ///     QueryAutoTuneSettings
    ///     SendAutoTuneSettings
    ///     StartSession
    ///     AutoSegment
    ///     AutoTune
    ///     UpdateRecord (DeleteRecord)
    ///     EndSession
    /// 
    /// *If you would like to use the sample manually instead of by using the automatic
    /// sampling, you may call AutoTune with manually selected character regions after
    /// AutoSegment.
    /// **Associated functions may be called many times in any order.
    /// Exception: QueryAutoTuneSettings must only be called before SendAutoTuneSettings.
    /// </remarks>
    [Guid("2D9012D9-A1A4-401E-8080-A860026A5479")]
    public sealed class SolmetorOcrMaxAutoTune
    {
        /// <summary>
        /// Auto-tuning settings such as the maximum number of candidates to be kept.
        /// </summary>
        [Guid("38CEC04A-B629-4356-9C5F-2DCCA0CB951C")]
        public sealed class AutoTuneSettings
        {
            private readonly bool[] mEnabledParameters;

            /// <summary>
            /// Initializes a new instance of the <see cref="AutoTuneSettings"/> class with default settings.
            /// </summary>
            public AutoTuneSettings()
            {
                this.MaxCandidateCount = 30;
                this.ParameterSteps = 6;
                // The array length is PARAMETER_COUNT, and every parameter starts unlocked.
                this.mEnabledParameters = new bool[(int)LockableParameter.PARAMETER_COUNT];
                for (int i = 0 ; i < (int)LockableParameter.PARAMETER_COUNT ; ++i)
                    this.mEnabledParameters[i] = true;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="AutoTuneSettings"/> class using the specified settings. 
            /// </summary>
            /// <param name="src">Settings to use for initialization.</param>
            public AutoTuneSettings(AutoTuneSettings src)
            {
                this.MaxCandidateCount = src.MaxCandidateCount;
                this.ParameterSteps = src.ParameterSteps;
                // The flags are cloned, so locking parameters on the copy never changes the source
                // settings.
                this.mEnabledParameters = (bool[])src.mEnabledParameters.Clone();
            }

            /// <summary>
            /// Maximum candidate font elements to retain.
            /// </summary>
            public int MaxCandidateCount { get; set; }

            /// <summary>
            /// Granularity of the auto-tuning search algorithm.
            /// </summary>
            public int ParameterSteps { get; set; }

            /// <summary>
            /// This returns the live array, not a copy. Writes through it change these settings.
            /// </summary>
            internal bool[] EnabledParameters
            {
                get { return this.mEnabledParameters; }
            }

            /// <summary>
            /// Locks or unlocks the specified segmentation parameter.
            /// </summary>
            /// <remarks>
            /// The changes will take effect only when SendAutoTuneSettings is called.
            /// </remarks>
            /// <param name="parameter"></param>
            /// <param name="locked"></param>
            public void LockParameter(LockableParameter parameter, bool locked)
            {
                // The array stores "enabled", which is the inverse of "locked". An index of
                // PARAMETER_COUNT is outside the array and throws.
                mEnabledParameters[(int)parameter] = !locked;
            }

            /// <summary>
            /// Indicates whether the specified segmentation parameter is locked or unlocked.
            /// </summary>
            /// <param name="parameter"></param>
            /// <returns></returns>
            public bool IsParameterLocked(LockableParameter parameter)
            {
                // PARAMETER_COUNT is only the enum size and not a real parameter. It reports as
                // unlocked instead of indexing past the array.
                if (parameter == LockableParameter.PARAMETER_COUNT)
                    return false;
                return !mEnabledParameters[(int)parameter];
            }

            internal int BufferSize
            {
                get
                {
                    // The size must match WriteBuffer: three Int32 values (candidate count, steps
                    // and parameter count) plus one Int32 per parameter. With 31 parameters that
                    // is (3 + 31) * 4 = 136 bytes.
                    int bufferSize = (3 * sizeof(Int32))
                                    + (((int)LockableParameter.PARAMETER_COUNT) * sizeof(Int32));
                    return bufferSize;
                }
            }

            internal void WriteBuffer(IspWriter br)
            {
                br.Write(this.MaxCandidateCount);
                br.Write(this.ParameterSteps);
                // The count is sent ahead of the flags so the receiver can read exactly that many
                // values. ReadBuffer relies on the same layout.
                br.Write((Int32)LockableParameter.PARAMETER_COUNT);
                for (int i = 0; i < (int)LockableParameter.PARAMETER_COUNT; ++i)
                {
                    // Flags travel as Int32 values of 1 or 0, and true means enabled, that is,
                    // unlocked.
                    br.Write(mEnabledParameters[i] ? 1 : 0);
                }
            }

            internal void ReadBuffer(IspReader br)
            {
                this.MaxCandidateCount = br.ReadInt32();
                this.ParameterSteps = br.ReadInt32();
                int enabledParameterCount = br.ReadInt32();
                // The device may report more or fewer parameters than this build knows. Extra
                // values stay unread in the stream, and missing ones default to locked (false =
                // not enabled). For example, if the device sends 29 values, the last two of the 31
                // parameters become locked.
                enabledParameterCount = Math.Min(enabledParameterCount, this.mEnabledParameters.Length);
                int i = 0;
                for (; i < enabledParameterCount; ++i)
                {
                    this.mEnabledParameters[i] = (br.ReadInt32() != 0);
                }
                for (; i < this.mEnabledParameters.Length; ++i)
                {
                    this.mEnabledParameters[i] = false;
                }
            }
        }


        /// <summary>
        /// Space settings found by the auto-inspect.
        /// </summary>
        [Guid("1D7548E3-5905-4A25-B576-E26F32195EBF")]
        public sealed class SpaceSettings
        {
            /// <summary>
            /// Insert mode.
            /// </summary>
            public Int32 InsertMode { get; private set; }

            /// <summary>
            /// Score mode.
            /// </summary>
            public Int32 ScoreMode { get; private set; }

            /// <summary>
            /// The minimum space width.
            /// </summary>
            public Int32 SpaceMinWidth { get; private set; }

            /// <summary>
            /// The maximum space width.
            /// </summary>
            public Int32 SpaceMaxWidth { get; private set; }

            public SpaceSettings(IspReader br)
            {
                this.InsertMode = br.ReadInt32();
                this.ScoreMode = br.ReadInt32();
                this.SpaceMinWidth = br.ReadInt32();
                this.SpaceMaxWidth = br.ReadInt32();
            }
        };

        /// <summary>
        /// Segmentation result
        /// </summary>
        [Guid("31A31D8D-E514-4ED6-B463-549E30F10652")]
        public sealed class AutoSegmentResult
        {
            /// <summary>
            /// Segmentation result index
            /// </summary>
            public Int32 Index { get; private set; }

            /// <summary>
            /// Training string
            /// </summary>
            public string TrainString { get; private set; }

            public AutoSegmentResult(Int32 index, IspReader br)
            {
                this.Index = index;
                ReadBuffer(br);
            }

            /// <summary>
            /// Number of passing records
            /// </summary>
            public Int32 NumberOfPassingRecords { get; private set; }

            /// <summary>
            /// Number of failing records.
            /// </summary>
            public Int32 NumberOfFailingRecords { get; private set; }

            private void ReadBuffer(IspReader br)
            {
                this.NumberOfPassingRecords = br.ReadInt32();
                this.NumberOfFailingRecords = br.ReadInt32();
                Int32 trainStringCount = br.ReadInt32();
                this.TrainString = br.ReadString(trainStringCount);
            }
        }

        /// <summary>
        /// Autotuning result
        /// </summary>
        [Guid("3EF41308-56C1-4453-8CAD-CBACACD911D4")]
        public sealed class AutoTuneRecord
        {
            internal AutoTuneRecord(Int32 index, IspReader br)
            {
                this.Id = index;
                ReadBuffer(br);
            }

            internal AutoTuneRecord(Int32 index)
            {
                this.Id = index;
            }

            /// <summary>
            /// Index of this record.
            /// </summary>
            public Int32 Id { get; private set; }

            /// <summary>
            /// Indicates whether or not the user has reviewed the record by clicking OK in the user interface.
            /// </summary>
            public bool RecordVerified { get; private set; }

            /// <summary>
            /// Indicates whether or not the user has confirmed the exact string that is present in the record by clicking OK on the user interface.
            /// </summary>
            public bool CharactersVerified { get; private set; }

            /// <summary>
            /// String to associate with the record.
            /// </summary>
            public string TrainString { get; private set; }

            ImageConfig mImageConfig = new ImageConfig();
            SolmetorImage mImage;

            /// <summary>
            /// Trained image, null if not requested.
            /// </summary>
            public ISolmetorImageBuffer TrainedImage
            {
                get
                {
                    // The image is reported only once every packet has arrived. A partially
                    // received image reads as null.
                    if (this.mImage == null || this.mImage.ReceivingData)
                        return null;
                    return this.mImage.Buffer;
                }
            }

            /// <summary>
            /// Original regions of text in the trained model.
            /// </summary>
            public SolmetorGraphicPolygon[] TrainedCharacterRegions { get; internal set; }

            /// <summary>
            /// Optimized regions of text in the trained model.
            /// </summary>
            public SolmetorGraphicPolygon[] CurrentCharacterRegions { get; internal set; }

            private void ReadBuffer(IspReader br)
            {
                this.RecordVerified = br.ReadInt32() != 0;
                this.CharactersVerified = br.ReadInt32() != 0;
                Int32 trainStringCount = br.ReadInt32();
                this.TrainString = br.ReadString(trainStringCount);
            }

            internal void HandleImage(IspReader br)
            {
                if (this.mImageConfig.ReadBinary(br, ImageConfig.Format.Image1))
                {
                    // Segment 0 starts a new image, so any previous image is discarded. Later
                    // segments are appended to the image built from segment 0.
                    if (this.mImageConfig.segmentID == 0)
                        this.mImage = null;
                    if (this.mImage == null)
                        this.mImage = new SolmetorImage();
                    if (this.mImageConfig.segmentID == 0)
                    {
                        this.mImage.InitializeFromFirstPacket(this.mImageConfig, default(TelvarenImageConfiguration));
                    }
                    this.mImage.NewPacket(this.mImageConfig, br);
                }
            }
        };

        /// <summary>
        /// Creates a new instance of SolmetorOcrMaxAutoTune.
        /// </summary>
        public SolmetorOcrMaxAutoTune()
        {
            this.Settings = new AutoTuneSettings();
            this.SessionActive = false;
            this.CellLocation = SolmetorCellLocation.Invalid;
        }

        /// <summary>
        /// Indicates whether or not OCR Max Auto-Tune is supported on the connected 
        /// InSight sensor.
        /// </summary>
        /// <param name="insight">The InSight sensor to check.</param>
        /// <returns>True if supported; otherwise false.</returns>
        public static bool Supported(SolmetorInSight insight)
        {
            // Support requires firmware version 4.8.0 or later and the SetLastSessionPath
            // function, which the session path methods call.
            return (insight != null) &&
                (insight.Sensor.Version.CompareTo(4, 8, 0) >= 0) &&
                (insight.GetInternalIsp().FunctionTable.FindFunction(Strings.NL("SetLastSessionPath")) != null);
        }

        #region public properties
        /// <summary>
        /// Gets and sets the InSight sensor for the session.
        /// </summary>
        public SolmetorInSight InSight { get; set; }

        /// <summary>
        /// Gets or sets the InSight cell to store AutoTune data.
        /// </summary>
        public SolmetorCellLocation CellLocation { get; set; }

        private string CellLocationText
        {
            get
            {
                int row = this.CellLocation.Row;
                int column = this.CellLocation.Column;
                // A cell counts as unset only when both row and column are -1. In that case the
                // text is "0".
                return (row != -1 || column != -1) ? this.CellLocation.ToString() : Strings.NL("0");
            }
        }

        internal SolmetorCellLocation PropertySheetCell { get; set; }

        internal ArgUpdateHandler ArgUpdateDelegate { get; set; }
        public ISolmetorOcrMaxExpressionEditor ExpressionEditor { get; set; }

        /// <summary>
        /// Gets or sets the current settings for the capacity to use and the degree to 
        /// which the computer analyzes potential results.
        /// </summary>
        /// <remarks>
        /// The changes do not take effect until you invoke <see cref="SolmetorOcrMaxAutoTune.SendAutoTuneSettings"/>.
        /// </remarks>
        public AutoTuneSettings Settings
        {
            get { return this.mSettings; }
            private set
            {
                // The event fires only when a different instance is assigned. Changing fields of
                // the current Settings object raises nothing.
                if (ReferenceEquals(this.mSettings, value))
                    return;
                this.mSettings = value;
                if (this.SettingsChanged != null)
                    this.SettingsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the <see cref="Settings"/> property changes.
        /// </summary>
        public event System.EventHandler SettingsChanged;

        /// <summary>
        /// Locks all read-only parameters. You may only call this method while editing.
        /// </summary>
        public void LockReadOnlyParameters()
        {
            ISolmetorOcrMaxExpressionEditor expEditor = this.ExpressionEditor;
            if (expEditor == null)
                return;
            bool changed = false;
            // Only parameters that are still unlocked are locked here. If they are already locked,
            // no message is sent.
            foreach (LockableParameter parameter in expEditor.ReadOnlyParameters)
            {
                if (!this.Settings.IsParameterLocked(parameter))
                {
                    this.Settings.LockParameter(parameter, true);
                    changed = true;
                }
            }
            // Settings are sent directly, not through SendAutoTuneSettings, so no response is
            // awaited or processed.
            if (changed)
                SendSetAutoTuneSettings(this.CellLocation, this.Settings);
        }
        #endregion

        #region public methods

        /// <summary>
        /// Queries the InSight sensor for its current auto-tune settings.
        /// </summary>
        /// <remarks>
        /// You must call this method before you copy the settings into the Settings
        /// property and send the updated data back to the InSight with the
        /// <see cref="SolmetorOcrMaxAutoTune.SendAutoTuneSettings"/> method.
        /// </remarks>
        public void QueryAutoTuneSettings()
        {
            LastResponse = null;
            // The message store routes OcrMaxAutoTuneResponse messages into LastResponse only
            // while it is active. ProcessResponse must therefore run after it is disposed. A null
            // LastResponse means no reply arrived and is ignored.
            using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
            {
                SendGetAutoTuneSettings(this.CellLocation);
            }
            // The received settings replace the Settings object and raise SettingsChanged. They
            // are not merged into the existing object.
            ProcessResponse(LastResponse);
        }

        /// <summary>
        /// Sends the auto tune settings in the <b>SolmetorOcrMaxAutoTune.Settings</b> 
        /// property to the InSight sensor.
        /// </summary>
        public void SendAutoTuneSettings()
        {
            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
            {
                SendSetAutoTuneSettings(this.CellLocation, this.Settings);
            }
            ProcessResponse(LastResponse);
        }

        /// <summary>
        /// Specifies whether an OCRmax AutoTune session is active.
        /// </summary>
        public bool SessionActive { get; private set; }

        /// <summary>
        /// Starts the session.
        /// </summary>
        public void StartSession()
        {
            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
            {
                SendAutoTuneStart(this.CellLocation);
            }
            ProcessResponse(LastResponse);
        }

        /// <summary>
        /// Stops the autotune session and closes the property sheet.
        /// </summary>
        public void EndSession(bool commitSegmentationParameters, bool commitFontCharacters)
        {
            SpaceSettings spaceSettings = null;
            string newSettingsText = null;
            // Each phase has its own try block. A failure while reading the settings expression
            // sets it to null but still lets the exit command run.
            try
            {
                // An empty string means no expression was requested. Null means fetching it
                // failed. Both are passed to the editor unchanged.
                newSettingsText = String.Empty;
                if (commitSegmentationParameters)
                {
                    // The settings expression is read before the exit command is sent, while the
                    // session is still open.
                    LastResponse = null;
                    using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
                    {
                        SendGetOcrMaxSettingsExpressionCommand(this.CellLocation);
                    }
                    ProcessResponse(LastResponse);
                    if (LastResponse != null)
                        newSettingsText = LastResponse.OCRMaxSettingsExpression;
                }
            }
            catch (Exception)
            {
                newSettingsText = null;
            }

            try
            {
                LastResponse = null;
                using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
                {
                    SendAutoTuneExit(this.CellLocation, commitSegmentationParameters, commitFontCharacters);
                }
                ProcessResponse(LastResponse);
                if (LastResponse != null)
                    spaceSettings = LastResponse.SpacingArguments;

                // The session path is stored only when segmentation parameters are committed.
                if (commitSegmentationParameters)
                    SaveLastSessionFileName();
            }
            catch (SolmetorCommunicationException)
            {
                spaceSettings = null;
                newSettingsText = null;
                if (commitFontCharacters || commitSegmentationParameters)
                    throw;
            }
            catch (Exception)
            {
                spaceSettings = null;
                newSettingsText = null;
                throw;
            }
            finally
            {
                // The session is always marked inactive and the records are always cleared, even
                // when the exit command failed.
                SessionActive = false;
                this.mAutoTuneRecords.Clear();

                if (this.AutoTuneSessionClosed != null)
                {
                    try
                    {
                        this.AutoTuneSessionClosed(this, new AutoTuneSessionClosedEventArgs(
                            commitSegmentationParameters, commitFontCharacters));
                    }
                    catch (SolmetorCommunicationException)
                    {
                        // A communication error from a subscriber is swallowed only when nothing
                        // was committed, which matches the rule for the exit command above.
                        if (commitFontCharacters || commitSegmentationParameters)
                            throw;
                    }
                }

                try
                {
                    // The editor is updated only when something was committed. Its failures are
                    // swallowed so they cannot hide an exception that is already being rethrown.
                    if (commitFontCharacters || commitSegmentationParameters)
                    {
                        if (this.ExpressionEditor != null)
                        {
                            this.ExpressionEditor.UpdateSettings(newSettingsText, spaceSettings);
                        }
                    }
                }
                catch (Exception)
                {
                }

            }
        }
        
        /// <summary>
        /// Session closed event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void AutoTuneSessionClosedHandler(object sender,
            AutoTuneSessionClosedEventArgs e);
        /// <summary>
        /// Fires when the EndSession method is called.
        /// </summary>
        public event AutoTuneSessionClosedHandler AutoTuneSessionClosed;

        private AutoTuneSettings mSettings;
        private byte[] mExportData;
        private byte[] mExportDataInProgress;
        
        /// <summary>
        /// The name of last used session file.
        /// </summary>
        public string LastSessionFileName
        {
            get
            {
                if (mLastSessionFileName != null)
                    return mLastSessionFileName;

                string err;
                SolmetorCellLocation loc = this.CellLocation;
                // When no cell is set, the property sheet cell is queried instead.
                if (loc.Row == -1 && loc.Column == -1)
                    loc = this.PropertySheetCell;
                string command = String.Format(CultureInfo.InvariantCulture,
                    Strings.NL("GetLastSessionPath({0})"), loc.ToString());
                try
                {
                    // A null reply is cached as an empty string. A communication failure yields
                    // null, which is also cached, so later reads return that cached value without
                    // asking again.
                    err = this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(command);
                    if (err == null)
                        err = String.Empty;
                }
                catch (SolmetorCommunicationException)
                {
                    err = null;
                }

                // The cache is filled on the first successful or failed lookup. After that only
                // the setter changes the value.
                mLastSessionFileName = err;
                return err;
            }
            set
            {
                string newValue = value;
                if (newValue == null)
                    newValue = String.Empty;
                mLastSessionFileName = newValue;
            }
        }
        private string mLastSessionFileName;

        internal void SaveLastSessionFileName()
        {
            string path = this.LastSessionFileName;
            if (path == null)
                path = String.Empty;

            try
            {
                SolmetorCellLocation loc = CellLocation;
                // With no cell set, the command runs against cell 0 through a single run that is
                // not waited on. Otherwise it is sent as an EV command to the actual cell, and the
                // reply is ignored.
                if (loc.Row == -1 && loc.Column == -1) {
                    string initCommand = String.Format(CultureInfo.InvariantCulture, 
                        Strings.NL("SetLastSessionPath(0,\"{0}\")"), path);
                    this.InSight.GetInternalIsp().SendRunSingleRun(initCommand, false, false);
                }
                else {
                    string initCommand = String.Format(CultureInfo.InvariantCulture, 
                        Strings.NL("SetLastSessionPath({0},\"{1}\")"), loc, path);
                    string ignored = String.Empty;
                    this.InSight.SendEvCommand(initCommand, out ignored);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Imports autotune settings, records, and character wheel from the specified byte[].
        /// </summary>
        public void Import(byte[] data)
        {
            this.SendImportCommand(this.CellLocation, data);
        }

        /// <summary>
        /// Exports the autotune settings, records, and character wheel and returns the
        /// binary data as a byte[].
        /// </summary>
        /// <returns>byte[] with exported autotune settings, records, and wheel characters.</returns>
        public byte[] Export()
        {
            this.mExportData = null;
            using (var store = new SolmetorIspMessageStore(this.InSight, IspMsgType.OcrMaxAutoTuneExportData, IspClient_IspMessage))
            {
                SendExportCommand(this.CellLocation);
            }
            // The result is null unless every export block arrived before the store was disposed.
            // The field is cleared so a later call cannot return stale data.
            byte[] result = this.mExportData;
            this.mExportData = null;
            return result;
        }

        /// <summary>
        /// Used to speed up a long running command on the camera by eliminating 
        /// synchronous calls to the camera during the sending of the command.  Blocks
        /// events for the duration of the call.  Also ensures the SolmetorInSight object 
        /// has not been disposed.  Ensures subsequent commands can be sent.
        /// </summary>
        /// <param name="command">Delegate of the unguarded call to the SendAutoTune 
        /// command.</param>
        /// <exception cref="Cognex.InSight.SolmetorNotConnectedException">Thrown when the
        /// SolmetorInSight object has been disposed.</exception>
        private void SendLongRunningCommand(Action command)
        {
            // Events are blocked for the whole command. The finally block always re-enables them,
            // but only while InSight is still set.
            try
            {
                // nonessential synchronous calls dramatically decrease 
                // performance for long running commands
                this.InSight.GetInternalIsp().BlockEvents();
                command();
            }
            finally
            {
                // done waiting for long-running command so process any updates
                Application.DoEvents();
                if (InSight != null)
                    this.InSight.GetInternalIsp().UnblockEvents();
            }

            // A session whose InSight was cleared during the command is reported as disconnected
            // after events have been restored.
            if (InSight == null)
                throw new SolmetorNotConnectedException();
        }

        #region AutoSegment

        /// <summary>
        /// Method that segments the image sample into smaller characters for each tuning iteration.
        /// </summary>
        /// <param name="trainText">The text that appears on the image sample.</param>
        /// <returns>Asynchronous method that runs the command.</returns>
        [ComVisible(false)]
        public ITelvarenAsyncMethod BeginAutoSegment(string trainText)
        {
            return new AutoSegmentAsyncMethod(this, trainText);
        }

        /// <summary>
        /// Segments the image sample into smaller characters for each tuning iteration.
        /// </summary>
        /// <remarks>
        /// Near the end of the task, warning messages may appear. For example, a warning message 
        /// occurs when you attempt to add a record that appears to be a duplicate of an existing record.
        /// </remarks>
        /// <param name="trainText">The string to associate with the trained image.</param>
        /// <returns>An array of AutoSegmentResult objects that you can evaluate.</returns>
        public AutoSegmentResult[] AutoSegment(string trainText)
        {
            // Disable events so the command will execute faster
            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
            {
                SendLongRunningCommand(() => SendAutoSegmentCommand(this.CellLocation, trainText, true));
            }
            ProcessResponse(LastResponse);
            if (LastResponse == null)
                return null;
            return LastResponse.AutoSegmentResults;
        }

        /// <summary>
        /// Shows the character regions provided by a segmentation result.
        /// </summary>
        /// <param name="result">Segmentation result</param>
        public void ShowAutoSegmentResult(AutoSegmentResult result)
        {
            // Graphics for the cell are requested first. The segment overlay is then shown, and a
            // new result is forced so the display redraws.
            InSight.GetInternalIsp().SendGetGraphics(new SolmetorCellRange(this.CellLocation), true);
            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
            {
                // A null result passes index -1.
                int index = (result != null) ? result.Index : -1;
                SendShowAutoSegmentGraphics(this.CellLocation, index);
            }
            InSight.GetInternalIsp().MakeNewResult(true);
        }

        /// <summary>
        /// Trains OCR Max using the automatic sample selected segmentation result.
        /// </summary>
        /// <remarks>
        /// Invoking this method does not cause an image sample to appear on-screen.
        /// </remarks>
        /// <param name="result">The autotune record created from the selected segmentation result.</param>
        /// <returns>Array of autotune records.</returns>
        public AutoTuneRecord[] AutoTune(AutoSegmentResult result)
        {
            // Disable events so the command will execute faster
            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
            {
                // The result must not be null. Its Index is read inside the long-running command.
                SendLongRunningCommand(() => SendAutoTuneCommand(this.CellLocation, result.Index, true));
            }
            ProcessResponse(LastResponse);
            if (LastResponse == null)
                return null;
            return LastResponse.Records;
        }

        /// <summary>
        /// Creates a new OCR Max autotune record from the selected segmentation result.
        /// </summary>
        /// <param name="result">Selected segmentation result.</param>
        /// <returns>Asynchronous method that runs the command.</returns>
        [ComVisible(false)]
        public ITelvarenAsyncMethod BeginAutoTune(AutoSegmentResult result)
        {
            return new AddAutoSegmentRecordAsyncMethod(this, result);
        }


        /// <summary>
        /// Creates a new OCR Max autotune record from the selected segmentation result.
        /// </summary>
        /// <param name="trainText">The text that appears on the image sample.</param>
        /// <param name="segments">Manual selection of regions of text.</param>
        /// <returns>Asynchronous method that runs the command.</returns>
        [ComVisible(false)]
        public ITelvarenAsyncMethod BeginAutoTune(string trainText, SolmetorGraphicPolygon[] segments)
        {
            var method = new AddManualSegmentRecordAsyncMethod(this, trainText, segments);
            // Only the manual variant copies its result into Records on completion. The
            // auto-segment variant leaves Records untouched.
            method.Completed += new TelvarenCompletedEventHandler(ManualTuneMethod_Completed);
            return method;
        }

        /// <summary>
        /// Trains OCR Max using the manual sample selected segmentation result.
        /// </summary>
        /// <remarks>
        /// Invoking this method does not cause an image sample to appear on-screen.
        /// </remarks>
        /// <param name="trainText">The text that appears on the image sample.</param>
        /// <param name="segments">Manual selection of regions of text.</param>
        /// <returns>Array of autotune records.</returns>
        public AutoTuneRecord[] AutoTune(string trainText, SolmetorGraphicPolygon[] segments)
        {
            // Disable events so the command will execute faster
            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
            {
                SendLongRunningCommand(() => SendAutoTuneCommand(this.CellLocation, segments, trainText, true));              
            }
            ProcessResponse(LastResponse);
            if (LastResponse == null)
                return null;
            return LastResponse.Records;
        }

        private void ManualTuneMethod_Completed(object sender, TelvarenCompletedEventArgs args)
        {
            // Results of any other type, including null on failure, leave Records unchanged.
            if (args.Result is AutoTuneRecord[])
                Records = args.Result as AutoTuneRecord[];
        }

        /// <summary>
        /// Refines OCR Max by AutoTune Training.
        /// </summary>
        /// <remarks>
        /// Calling this method leaves the sensor in Train Mode and returns the results to the computer.
        /// The value in the Records Property some properties change to null.
        /// </remarks>
        /// <param name="trainText">String associated with the new result.</param>
        /// <returns>Array of records.</returns>
        public AutoTuneRecord[] TrainCharacters(string trainText)
        {
            // Disable events so the command will execute faster
            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
            {
                SendLongRunningCommand(() => SendAddRecordCommand(this.CellLocation, trainText));
            }
            ProcessResponse(LastResponse);
            if (LastResponse == null)
                return null;
            return LastResponse.Records;
        }
        #endregion

        #region sample parameters.
        private readonly List<AutoTuneRecord> mAutoTuneRecords = new List<AutoTuneRecord>();

        /// <summary>
        /// Autotune records generated by the last AutoSegment or AutoTune methods.
        /// </summary>
        public AutoTuneRecord[] Records
        {
            // A copy is returned, so callers cannot change the internal list.
            get { return this.mAutoTuneRecords.ToArray(); }
            private set
            {
                // Assigning null empties the list. RecordsChanged fires on every assignment, even
                // when the content is the same.
                this.mAutoTuneRecords.Clear();
                if (value != null)
                    this.mAutoTuneRecords.AddRange(value);
                if (this.RecordsChanged != null)
                    this.RecordsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the <see cref="Records"/> property changes.
        /// </summary>
        public event System.EventHandler RecordsChanged;

        private AutoTuneRecord GetRecord(Int32 id)
        {
            // The result is null when no record has this Id. The list is searched in order, and
            // the first match wins.
            return this.mAutoTuneRecords.Find(record => record.Id == id);
        }

        #endregion

        #region AutoTuneRecord manipulation

        /// <summary>
        /// Updates the character images for the record in the list of records.
        /// </summary>
        /// <param name="record">Autotune record.</param>
        /// <returns>Array of records.</returns>
        public AutoTuneRecord[] UpdateRecord(AutoTuneRecord record)
        {
            // Disable events so the command will execute faster
            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
            {
                SendLongRunningCommand(() => SendUpdateRecordCommand(this.CellLocation, record.Id));
            }
            ProcessResponse(LastResponse);
            if (LastResponse == null)
                return null;
            return LastResponse.Records;
        }

        /// <summary>
        /// Removes the selected record from the result.
        /// </summary>
        /// <param name="record">Record to delete.</param>
        /// <returns>Array of records.</returns>
        public AutoTuneRecord[] DeleteRecord(AutoTuneRecord record)
        {
            // Disable events so the command will execute faster
            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
            {
                SendLongRunningCommand(() => SendDeleteAutoTuneRecord(this.CellLocation, record.Id));
            }
            ProcessResponse(LastResponse);
            if (LastResponse == null)
                return null;
            return LastResponse.Records;
        }

        /// <summary>
        /// Gets an image of the model corresponding to the record and the OCR string associated with the
        /// record.
        /// </summary>
        /// <remarks>
        /// Calling this command leaves the InSight sensor in OCR Max Train
        /// Mode and returns the results to the computer.
        /// </remarks>
        /// <param name="record">Record with the image and string to be fetched.</param>
        public void GetRecordImageAndMarkings(AutoTuneRecord record)
        {
            // the parameters of the trained model need to be fetched as well
            IspMsgType[] ispMessageTypes = new IspMsgType[] {IspMsgType.OcrMaxAutoTuneModelImage, IspMsgType.OcrMaxAutoTuneResponse};

            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, ispMessageTypes, IspClient_IspMessage))
            {
                // The trained outline is fetched first (true), then the current outline (false).
                // Each reply updates the matching property on the cached record with the same Id.
                SendGetAutoTuneRecordGraphics(this.CellLocation, record.Id, true);
            }
            ProcessResponse(LastResponse);

            LastResponse = null;
            using (var store = new SolmetorIspMessageStore(InSight, ispMessageTypes, IspClient_IspMessage))
            {
                SendGetAutoTuneRecordGraphics(this.CellLocation, record.Id, false);
            }
            ProcessResponse(LastResponse);
        }

        #endregion

        #region set warnings and errors
        /// <summary>
        /// Error codes generated by the AutoTune operation.
        /// </summary>
        [Guid("FFC3830F-D4E2-4AE9-B893-75EA81DCD91B")]
        public enum ErrorCodes
        {
            /// <summary>
            /// Warning generated when trying to manually tune characters with overlaps.
            /// </summary>
            ManualTuneWarning = 18000011,
            /// <summary>
            /// Warning generated when trying to add a record which exists already.
            /// </summary>
            DuplicateRecordWarning = 18000015,
            /// <summary>
            /// Warning generated when a task was cancelled.
            /// </summary>
            OperationCancelled = 18000013,
        }
        /// <summary>
        /// Determines if a warning code is a warning or an error.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <returns>Whether it is a warning.</returns>
        public static bool IsWarning(int errorCode)
        {
            return OcrMaxAutoTuneResponse.IsWarning(errorCode);
        }

        /// <summary>
        /// Generic AutoTune exception.
        /// </summary>
        [Guid("4A263071-CCE3-4531-A1C5-5B0E051C63FC")]
        public sealed class AutoTuneException : SolmetorException
        {
            /// <summary>
            /// Initializes a new AutoTune exception.
            /// </summary>
            /// <param name="code">Error</param>
            /// <param name="message">Description</param>
            public AutoTuneException(int code, string message)
                : base(message)
            {
                this.Code = code;
                // This reassigns only the local parameter. The base message was already set by the
                // constructor call.
                if (String.IsNullOrEmpty(message))
                    message = String.Format(Strings.NL("{0} : {1}"), Strings.InternalError(), code);
            }

            /// <summary>
            /// Error code.
            /// </summary>
            public int Code { get; private set; }
        }

        #endregion

        #region implementation

        /// <summary>
        /// Parameter Editor interface
        /// </summary>
        [Guid("6F92E7D7-F6EF-4454-92D5-7BFBD61EB1DA")]
        public enum LockableParameter
        {
            EnablePolarity,
            EnableAngleHalfRange,
            EnableSkewHalfRange,
            EnableNormalizationMode,
            EnableUseStrokeWidthFilter,
            EnableForegroundThresholdFrac,
            EnableIgnoreBorderFragments,
            EnableCharacterFragmentMinNumPels,
            EnableCharacterFragmentMinXOverlap,
            EnableCharacterFragmentContrastThreshold,
            EnableCharacterMinNumPels,
            EnableCharacterMinWidth,
            EnableCharacterMinHeight,
            EnableCharacterFragmentMaxDistanceToMainLine,
            EnableCharacterFragmentMergeMode,
            EnableMaxIntracharacterGap,
            EnableMinIntercharacterGap,
            EnableCharacterUseMaxHeight,
            EnableCharacterMaxHeight,
            EnableCharacterUseMaxWidth,
            EnableCharacterMaxWidth,
            EnableCharacterUseMinAspect,
            EnableCharacterMinAspect,
            EnablePitchMetric,
            EnablePitchType,
            EnableWidthType,
            EnableMinPitch,
            EnableAnalysisMode,
            EnableSpaceInsertMode,
            EnableSpaceMinWidth,
            EnableSpaceMaxWidth,
            PARAMETER_COUNT,
        }

        /// <summary>
        /// Event arguments for the Session Closed event
        /// </summary>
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

        public delegate void ArgUpdateHandler();
        private static readonly TraceSwitch mSwitch = new TraceSwitch("OCRMaxAutoTune", "Trace Level");

        #region Message handlers

        private OcrMaxAutoTuneResponse LastResponse { get; set; }

        internal class RecordSegmentData
        {
            public Int32 RecordIndex;
            public SolmetorGraphicPolygon[] Segments;
            public String Text;
        }

        private void ProcessResponse(OcrMaxAutoTuneResponse response)
        {
            if (response == null)
                return;
            // The first call throws real errors before any state is applied. Warnings are thrown
            // only after the state below has been updated, so the records from a warning reply are
            // still kept.
            response.ThrowError(true);
            switch (response.Command)
            {
            case OcrMaxAutoTuneSubCommands.StartAutoTuneMode:
                this.SessionActive = true;
                break;
            case OcrMaxAutoTuneSubCommands.GetAutoTuneSettings:
                // The reply's settings object replaces Settings and raises SettingsChanged.
                this.Settings = response.AutoTuneSettings;
                break;
            case OcrMaxAutoTuneSubCommands.AutoTune:
            case OcrMaxAutoTuneSubCommands.DeleteRecord:
            case OcrMaxAutoTuneSubCommands.AutoTuneWithManualRegions:
            case OcrMaxAutoTuneSubCommands.AddRecord:
            case OcrMaxAutoTuneSubCommands.UpdateRecord:
                Records = response.Records;
                break;
            // After an import, the settings are re-queried and any read-only parameters are locked
            // again. That overwrites LastResponse.
            case OcrMaxAutoTuneSubCommands.ImportData:
                this.Records = response.Records;
                this.QueryAutoTuneSettings();
                this.LockReadOnlyParameters();
                break;
            case OcrMaxAutoTuneSubCommands.GetRecordCurrentGraphics:
                // RecordSegments is checked for null before its index is read.
                AutoTuneRecord record = (response.RecordSegments != null) ? GetRecord(response.RecordSegments.RecordIndex) : null;
                if (record != null)
                    record.CurrentCharacterRegions = (response.RecordSegments != null)
                        ? response.RecordSegments.Segments : null;
                break;
            case OcrMaxAutoTuneSubCommands.GetRecordModelGraphics:
                AutoTuneRecord record2 = (response.RecordSegments != null) ? GetRecord(response.RecordSegments.RecordIndex) : null;
                if (record2 != null)
                    record2.TrainedCharacterRegions = (response.RecordSegments != null)
                        ? response.RecordSegments.Segments : null;
                break;
            case OcrMaxAutoTuneSubCommands.GetDiagnosticData:
                break;
            case OcrMaxAutoTuneSubCommands.Cancel:
                break;
            case OcrMaxAutoTuneSubCommands.GetOcrMaxSettingsExpression:
                break;
            default:
                break;
            }
            // Warning codes are thrown last, as AutoTuneException, after Records and Settings have
            // been updated.
            if (IsWarning(response.ErrorCode))
                response.ThrowError();
        }

        #endregion

        #region ISP Sends

        private SolmetorIspClient IspClient
        {
            get
            {
                if (this.InSight == null)
                    return null;
                return this.InSight.GetInternalIsp();
            }
        }

        void SendAutoTuneStart(SolmetorCellLocation loc)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                // The header holds two Int16 values for the cell plus one Int32 subcommand, which
                // is 8 bytes. The declared 12 bytes leave room to spare, and other commands size
                // themselves the same way.
                const Int32 cmdArgSize = 3 * sizeof(Int32);

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.StartAutoTuneMode);

                MsgWaiter autoTuneMode = new MsgWaiter(IspClient, IspClient.Writer,
                           IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete,
                           MsgWaiter.MaxWaitTime);
                // When a message box opened instead of a reply, the call is not treated as a
                // failure.
                if (!autoTuneMode.MsgReceived &&
                        !autoTuneMode.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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

        void SendAutoTuneExit(SolmetorCellLocation loc, bool commitSegmentationSettings, bool commitFont)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                // Three header Int32 values plus the two commit flags give 5 * 4 = 20 bytes.
                const Int32 cmdArgSize = 5 * sizeof(Int32);

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.ClosePropertySheet);
                IspClient.Writer.Write(commitSegmentationSettings ? 1 : 0);
                IspClient.Writer.Write(commitFont ? 1 : 0);
                // Exit waits only for UpdateComplete, so no response reaches LastResponse from
                // this command.
                MsgWaiter autoTuneMode = new MsgWaiter(IspClient, IspClient.Writer, IspMsgType.UpdateComplete,
                           MsgWaiter.MaxWaitTime);
                if (!autoTuneMode.MsgReceived &&
                        !autoTuneMode.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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

        void SendGetAutoTuneSettings(SolmetorCellLocation loc)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                const Int32 cmdArgSize = 3 * sizeof(Int32);

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.GetAutoTuneSettings);
                MsgWaiter autoTuneMode = new MsgWaiter(
                           IspClient, IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete,
                           MsgWaiter.MaxWaitTime);
                if (!autoTuneMode.MsgReceived &&
                        !autoTuneMode.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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

        void SendSetAutoTuneSettings(SolmetorCellLocation loc, AutoTuneSettings settings)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                int msgLength = 3 * sizeof(Int32);

                // Add to the end of AutoTuneCmd message the slider parameters collected during AutoTune
                msgLength += settings.BufferSize;

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, msgLength);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.SetAutoTuneSettings);

                settings.WriteBuffer(IspClient.Writer);

                MsgWaiter autoTuneMode = new MsgWaiter(IspClient, IspClient.Writer,
                           IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                if (!autoTuneMode.MsgReceived &&
                        !autoTuneMode.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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

        void SendAutoSegmentCommand(SolmetorCellLocation loc, String trainString, bool waitForResponse)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                Int32 trainStringCount = IspClient.Writer.GetStringSize(trainString) + 1;

                // intentionally limits the length of the training string
                trainStringCount = (trainString.Length + 4) & ~0x03;

                const Int32 cmdArgSize = 3 * sizeof(Int32);
                Int32 message_size = cmdArgSize + trainStringCount;

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, message_size);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.AutoSegment);
                IspClient.Writer.Write(trainString, trainStringCount);
                if (waitForResponse)
                {
                    MsgWaiter autoSegment = new MsgWaiter(IspClient, IspClient.Writer,
                               IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, 180000);
                    if (!autoSegment.MsgReceived &&
                            !autoSegment.MessageBoxOpened)
                        throw new SolmetorNetworkException(Strings.NoResponse());
                }
                else
                {
                    IspClient.SendBuffer(IspClient.Writer);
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

        void SendShowAutoSegmentGraphics(SolmetorCellLocation loc, int index)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                // Header plus index is 4 * 4 = 16 bytes.
                const Int32 cmdArgSize = 4 * sizeof(Int32);
                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.ShowAutoSegmentGraphics);
                IspClient.Writer.Write(index);

                MsgWaiter autoSegment = new MsgWaiter(IspClient, IspClient.Writer,
                           IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                if (!autoSegment.MsgReceived &&
                        !autoSegment.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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

        void SendAutoTuneCommand(SolmetorCellLocation loc, Int32 index, bool waitForResponse)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                const Int32 cmdArgSize = 4 * sizeof(Int32);

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.AutoTune);
                IspClient.Writer.Write(index);

                if (waitForResponse)
                {
                    MsgWaiter trainCharacters = new MsgWaiter(IspClient, IspClient.Writer,
                               IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete,
                               MsgWaiter.MaxWaitTime * 3);
                    if (!trainCharacters.MsgReceived &&
                            !trainCharacters.MessageBoxOpened)
                        throw new SolmetorNetworkException(Strings.NoResponse());
                }
                else
                {
                    IspClient.SendBuffer(IspClient.Writer);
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

        void SendAutoTuneCommand(SolmetorCellLocation loc, SolmetorGraphicPolygon[] regions, string trainString, bool waitForResponse)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                int trainStringCount = IspClient.Writer.GetStringSize(trainString) + 1;

                // intentionally limits the length of the training string
                trainStringCount = (trainString.Length + 4) & ~0x03;

                // The message size must match the bytes written below. That is the three-Int32
                // header, two Int32 counts, eight Int32 coordinates per region (four points, each
                // with a row and a column), and the padded string. For example, 2 regions with a
                // 6-character string give 12 + 4 + 64 + 4 + 8 = 92 bytes.
                int message_size = (3 * sizeof(Int32));

                ////segments number
                message_size += sizeof(Int32);

                //// 4 points * 2 Int32 * numberOfSegments
                message_size += (regions.Length * sizeof(Int32) * 2 * 4);

                ////segment string size
                message_size += sizeof(Int32);

                //// string
                message_size += trainStringCount;

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, message_size);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.AutoTuneWithManualRegions);
                // This field is written before the string count, ahead of the point data.
                IspClient.Writer.Write(regions.Length * sizeof(Int32));
                IspClient.Writer.Write(trainStringCount);

                for (int i = 0; i < regions.Length; ++i)
                {
                    // Every region must be a quadrilateral, because the size computed above
                    // assumes exactly four points per region. A region with any other point count
                    // throws before the message is sent. A partly composed message is left in the
                    // writer in that case.
                    if (regions[i].PointCount != 4)
                        throw new ArgumentException();

                    // The points are written in stored order, so callers must supply them
                    // upper-left, upper-right, lower-right, lower-left.
                    for (int j = 0; j < 4; ++j)
                    {
                        ////we need to send each segment's defining quadrilateral's points in UL UR LR LL order
                        IspClient.Writer.Write(regions[i].Points[j].Row);
                        IspClient.Writer.Write(regions[i].Points[j].Column);
                    }
                }

                IspClient.Writer.Write(trainString, trainStringCount);

                if (waitForResponse)
                {
                    MsgWaiter trainCharacters = new MsgWaiter(IspClient, IspClient.Writer,
                               IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, 180000);
                    if (!trainCharacters.MsgReceived &&
                            !trainCharacters.MessageBoxOpened)
                        throw new SolmetorNetworkException(Strings.NoResponse());
                }
                else
                {
                    IspClient.SendBuffer(IspClient.Writer);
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

        void SendAddRecordCommand(SolmetorCellLocation loc, String trainString)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                Int32 trainStringCount = IspClient.Writer.GetStringSize(trainString) + 1;

                // intentionally limits the length of the training string
                trainStringCount = (trainString.Length + 4) & ~0x3;

                const int cmdArgSize = 3 * sizeof(Int32);
                int message_size = cmdArgSize + trainStringCount;

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, message_size);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.AddRecord);
                IspClient.Writer.Write(trainString, trainStringCount);
                MsgWaiter addRecord = new MsgWaiter(IspClient, IspClient.Writer,
                           IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime * 3);
                if (!addRecord.MsgReceived &&
                        !addRecord.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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

        void SendDeleteAutoTuneRecord(SolmetorCellLocation loc, Int32 index)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                const int cmdArgSize = 4 * sizeof(Int32);

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.DeleteRecord);
                IspClient.Writer.Write(index);
                MsgWaiter deleteRecord = new MsgWaiter(IspClient, IspClient.Writer,
                           IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime * 3);
                if (!deleteRecord.MsgReceived &&
                        !deleteRecord.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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

        void SendUpdateRecordCommand(SolmetorCellLocation loc, Int32 index)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                const int cmdArgSize = 4 * sizeof(Int32);

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.UpdateRecord);
                IspClient.Writer.Write(index);
                MsgWaiter addRecord = new MsgWaiter(IspClient, IspClient.Writer,
                           IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime * 3);
                if (!addRecord.MsgReceived &&
                        !addRecord.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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

        void SendGetAutoTuneRecordGraphics(SolmetorCellLocation loc, Int32 index, bool trained)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                const int cmdArgSize = 4 * sizeof(Int32);

                OcrMaxAutoTuneSubCommands cmd = (trained)
                    ? OcrMaxAutoTuneSubCommands.GetRecordModelGraphics
                    : OcrMaxAutoTuneSubCommands.GetRecordCurrentGraphics;

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)cmd);
                IspClient.Writer.Write(index);

                MsgWaiter getRecordModelGraphics = new MsgWaiter(
                           IspClient, IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete,
                           MsgWaiter.MaxWaitTime);
                if (!getRecordModelGraphics.MsgReceived &&
                        !getRecordModelGraphics.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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

        void SendCancelCommand(SolmetorCellLocation loc)
        {
            // Cancel can run after the connection is gone, so a missing client is reported here
            // instead of failing on a null reference.
            if (IspClient == null)
                throw new SolmetorNotConnectedException();
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                const int cmdArgSize = 3 * sizeof(Int32);

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.Cancel);
                MsgWaiter cancelCommand = new MsgWaiter(IspClient, IspClient.Writer,
                           IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                if (!cancelCommand.MsgReceived &&
                        !cancelCommand.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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
        /// Export settings and autotune records and character wheel for use by another camera.
        /// </summary>
        /// <remarks>
        /// Internal.
        /// </remarks>
        void SendExportCommand(SolmetorCellLocation loc)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                const int cmdArgSize = 3 * sizeof(Int32);

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.ExportData);
                MsgWaiter exportCommand = new MsgWaiter(IspClient, IspClient.Writer,
                           IspMsgType.OcrMaxAutoTuneExportData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                if (!exportCommand.MsgReceived &&
                        !exportCommand.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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
        /// Import OCR Max autotune settings and database into a camera.
        /// </summary>
        /// <remarks>
        /// Internal.
        /// </remarks>
        internal void SendImportCommand(SolmetorCellLocation loc, byte[] data)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            // ISP messages on non-ASPEN platforms cannot be fragmented and are limited
            // to 128kB.  Set maximum ISP message payload size to 40kB since multiple ISP 
            // messages are queued before sending on non-ASPEN platforms.
            const int ispMaxMessagePayloadSize = 40000;
            // Each block carries 40000 / 8 = 5000 data bytes. For example, 12000 bytes go out as
            // blocks 0, 1 and 2, sized 5000, 5000 and 2000, and only block 2 carries the end flag.
            // An empty array still sends one zero-length block, flagged as the last, because the
            // loop is do/while.
            int dataBlockSize = ispMaxMessagePayloadSize / 8;
            int currrentBlockSize;
            int currentBlockNum = 0;
            int dataSourceOffset = 0;
            int dataSize = data.Length;

            // transfer data in blocks
            do
            {
                // The block size is written as an Int16, so dataBlockSize must stay at or below
                // 32767. At 5000 it fits.
                currrentBlockSize = (int)Math.Min(dataSize, dataBlockSize);
                dataSize -= currrentBlockSize;
                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0,
                    (7 * sizeof(Int32)) + currrentBlockSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.ImportData);
                IspClient.Writer.Write((Int16)1);    // always has a single field
                IspClient.Writer.Write((Int16)1);   // tag for the single field    
                IspClient.Writer.Write((Int16)currentBlockNum);  // block number
                IspClient.Writer.Write((Int16)currrentBlockSize);    // data block size

                // first block is numbered zero and end of transmission is signaled by the last block
                IspClient.Writer.Write((Int16)((dataSize == 0) ? 1 : 0));
                // The receiver can place each block at blockNumber * maxBlockSize, so every block
                // except the last must be exactly dataBlockSize bytes.
                IspClient.Writer.Write((Int16)dataBlockSize);    // max size of any data block
                IspClient.Writer.Write((Int32)data.Length);     // total size of all data blocks
                if (currrentBlockSize > 0)
                    IspClient.Writer.Write(data, dataSourceOffset, currrentBlockSize);
                // The last block is the only one whose response updates Records and re-reads the
                // settings through ProcessResponse.
                if (dataSize == 0)
                {
                    // only getting response for last block
                    this.LastResponse = null;
                    using (var store = new SolmetorIspMessageStore(InSight, IspMsgType.OcrMaxAutoTuneResponse, IspClient_IspMessage))
                    {
                        // this MsgWaiter may not actually wait as long as the MaxWaitTime because the proper
                        // autotune response message may be received by the adjacent OcrMaxAutoTuneResponse 
                        // message handler
                        MsgWaiter msg = new MsgWaiter(IspClient, IspClient.Writer,
                            IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete,
                            MsgWaiter.MaxWaitTime * 3);
                        if (!msg.MsgReceived && !msg.MessageBoxOpened)
                            throw new SolmetorNetworkException(Strings.NoResponse());
                    }
                    ProcessResponse(this.LastResponse);
                }
                else
                {
                    // also check for the OcrMaxAutoTuneResponse message containing an error message
                    // so that re-importing doesn't need to transfer all blocks of data before
                    // an error message indicating if re-importing is allowed
                    this.LastResponse = null;
                    // Intermediate blocks use a handler that builds the response in its second
                    // form. Only errors are checked here, so a refused import stops the transfer
                    // at the first block instead of after all of them.
                    using (var store = new SolmetorIspMessageStore(InSight,
                        IspMsgType.OcrMaxAutoTuneResponse, IspClient_ImportResponseMessageHandler))
                    {
                        // this MsgWaiter may not actually wait as long as the MaxWaitTime because the proper
                        // autotune response message may be received by the adjacent OcrMaxAutoTuneResponse 
                        // message handler
                        MsgWaiter msg = new MsgWaiter(IspClient, IspClient.Writer,
                            IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete,
                            MsgWaiter.MaxWaitTime * 3);
                        if (!msg.MsgReceived && !msg.MessageBoxOpened)
                            throw new SolmetorNetworkException(Strings.NoResponse());
                    }
                    // only checks for errors
                    if (this.LastResponse != null)
                        this.LastResponse.ThrowError();
                }
                ++currentBlockNum;
                dataSourceOffset += currrentBlockSize;
            }
            while (dataSize > 0);
        }

        void SendGetOcrMaxSettingsExpressionCommand(SolmetorCellLocation loc)
        {
            IspClient.CheckConnected();
            IspClient.CheckBusy();

            try
            {
                const int cmdArgSize = 3 * sizeof(Int32);

                IspClient.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, (short)0, cmdArgSize);
                IspClient.Writer.Write((Int16)loc.Row);
                IspClient.Writer.Write((Int16)loc.Column);
                IspClient.Writer.Write((Int32)OcrMaxAutoTuneSubCommands.GetOcrMaxSettingsExpression);
                MsgWaiter getOcrMaxSettings = new MsgWaiter(
                           IspClient, IspClient.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete,
                           MsgWaiter.MaxWaitTime);
                if (!getOcrMaxSettings.MsgReceived &&
                        !getOcrMaxSettings.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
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

        #region automate OCRMax routines

        /// <summary>
        /// Handle the exportData calling back and decoding the results.
        /// </summary>
        private void HandleExportData(IspReader br)
        {
            br.ReadUInt16();
            Int16 blockNumber = br.ReadInt16();
            UInt16 blockSize = br.ReadUInt16();
            Int16 endTransmission = br.ReadInt16();
            Int16 maxBlockSize = br.ReadInt16();
            int dataSize = (int)br.ReadUInt32();
            byte[] blockData = br.ReadBytes((int)blockSize);
            // Block 0 allocates the buffer at the total size announced by the sender. Blocks must
            // therefore start at number 0. A later block that arrives with no buffer allocated
            // throws inside the swallowing handler, and Export returns null.
            if (blockNumber == 0)
            {
                this.mExportDataInProgress = new byte[dataSize];
                this.mExportData = null;
            }

            // Each block is placed at maxBlockSize * blockNumber. For example, with a maximum of
            // 5000, block 2 lands at offset 10000. The last block may be shorter than the maximum.
            Array.Copy(blockData, 0, this.mExportDataInProgress, maxBlockSize * blockNumber, blockData.Length);
            // mExportData is set only when the end flag arrives. Export returns null if the
            // transfer does not finish while the message store is active.
            if (endTransmission != 0)
            {
                this.mExportData = this.mExportDataInProgress;
                this.mExportDataInProgress = null;
            }
        }

        /// <summary>
        /// Handle the autotune model image message.
        /// </summary>
        private void HandleRecordImage(IspReader br)
        {
            try
            {
                // The record index is peeked at, and the position is then restored so that
                // ImageConfig.ReadBinary can read the message from its start.
                long originalLocation = br.BaseStream.Position;
                br.ReadUInt16();
                UInt16 recordIndex = br.ReadUInt16();
                br.BaseStream.Position = originalLocation;

                AutoTuneRecord record = this.GetRecord(recordIndex);
                // An image can arrive for an index that is not in the list, for example after
                // EndSession has cleared the records. A bare record is added so the image is not
                // lost. That record has no train string or verification flags.
                if (record == null)
                {
                    record = new AutoTuneRecord(recordIndex);
                    this.mAutoTuneRecords.Add(record);
                }
                record.HandleImage(br);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        private void IspClient_IspMessage(object sender, IspMessageEventArgs e)
        {

            // Messages without bytes are skipped, and parse errors are swallowed. A failed parse
            // leaves LastResponse as it was.
            if (e.MessageBytes == null)
                return;

            try
            {
                MemoryStream ms = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true);
                using (IspReader br = new IspReader(ms, this.InSight.Language))
                {
                    switch (e.Type)
                    {
                    case IspMsgType.OcrMaxAutoTuneResponse:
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
        /// Handle the autotune response messages received while importing.
        /// </summary>
        private void IspClient_ImportResponseMessageHandler(object sender, IspMessageEventArgs e)
        {
            // Only response messages are parsed here. Export and image messages that arrive during
            // an import are ignored.
            if (e.Type != IspMsgType.OcrMaxAutoTuneResponse)
                return;

            var ms = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true);
            using (IspReader br = new IspReader(ms, this.InSight.Language))
            {
                LastResponse = new OcrMaxAutoTuneResponse(br, true);
            }
        }

        #endregion

        #region Async methods
        private class AutoSegmentAsyncMethod : AutoTuneAsyncMethod
        {
            public AutoSegmentAsyncMethod(SolmetorOcrMaxAutoTune autoTune, string trainText)
                : base(autoTune)
            {
                mTrainText = trainText;
            }

            protected override string StatusMessage
            {
                get { return Strings.OcrMaxAutoTuneAutoSegmentTask(); }
            }

            protected override void SendCommand()
            {
                AutoTune.SendAutoSegmentCommand(this.AutoTune.CellLocation, mTrainText, false);
            }

            protected override void HandleResponseMessage(OcrMaxAutoTuneResponse response)
            {
                try
                {
                    if (response.Command != OcrMaxAutoTuneSubCommands.AutoSegment)
                        return;
                    // ignore the response that only reports the start of the operation
                    if (response.Flags == StartedFlag)
                        return;
                    response.ThrowError();
                    MethodCompleted(response.AutoSegmentResults, null);
                }
                catch (Exception ex)
                {
                    MethodCompleted(null, ex);
                }
            }

            private string mTrainText;
        }

        private class AddAutoSegmentRecordAsyncMethod : AutoTuneAsyncMethod
        {
            public AddAutoSegmentRecordAsyncMethod(SolmetorOcrMaxAutoTune autoTune, AutoSegmentResult selectedResult)
                : base(autoTune)
            {
                mSelectedResult = selectedResult;
            }

            protected override string StatusMessage
            {
                get { return Strings.OcrMaxAutoTuneAddAutoSegmentTask(); }
            }

            /// <summary>
            /// Abort sends nothing for this operation, so it runs to completion.
            /// </summary>
            protected override void SendCancelCommand()
            {
                // autosegment will not cancel
            }

            protected override void SendCommand()
            {
                AutoTune.SendAutoTuneCommand(this.AutoTune.CellLocation,
                    mSelectedResult.Index, false);
            }

            protected override void HandleResponseMessage(OcrMaxAutoTuneResponse response)
            {
                try
                {
                    if (response.Command != OcrMaxAutoTuneSubCommands.AutoTune)
                        return;
                    // ignore the response that only reports the start of the operation
                    if (response.Flags == StartedFlag)
                        return;
                    response.ThrowError();
                    MethodCompleted(response.Records, null);
                }
                catch (Exception ex)
                {
                    MethodCompleted(null, ex);
                }
            }

            private AutoSegmentResult mSelectedResult;
        }

        private class AddManualSegmentRecordAsyncMethod : AutoTuneAsyncMethod
        {
            public AddManualSegmentRecordAsyncMethod(SolmetorOcrMaxAutoTune autoTune, string trainText, SolmetorGraphicPolygon[] regions)
                : base(autoTune)
            {
                mTrainText = trainText;
                mRegions = regions;
            }

            protected override string StatusMessage
            {
                get { return Strings.OcrMaxAutoTuneManualSegmentTask(); }
            }

            protected override void SendCommand()
            {
                AutoTune.SendAutoTuneCommand(this.AutoTune.CellLocation, mRegions, mTrainText, false);
            }

            protected override void HandleResponseMessage(OcrMaxAutoTuneResponse response)
            {
                try
                {
                    if (response.Command != OcrMaxAutoTuneSubCommands.AutoTuneWithManualRegions)
                        return;
                    // ignore the response that only reports the start of the operation
                    if (response.Flags == StartedFlag)
                        return;
                    // Applying the reply through ProcessResponse updates the session's Records,
                    // and it throws warnings as AutoTuneException after doing so.
                    AutoTune.ProcessResponse(response);
                    MethodCompleted(response.Records, null);
                }
                catch (SolmetorOcrMaxAutoTune.AutoTuneException warning)
                {
                    // Warnings complete with the records and the warning. Errors complete with no
                    // result.
                    if (SolmetorOcrMaxAutoTune.IsWarning(warning.Code))
                    {
                        MethodCompleted(response.Records, warning);
                    }
                    else
                    {
                        MethodCompleted(null, warning);
                    }
                }
                catch (Exception ex)
                {
                    MethodCompleted(null, ex);
                }
            }

            private string mTrainText;
            private SolmetorGraphicPolygon[] mRegions;
        }

        private abstract class AutoTuneAsyncMethod : ITelvarenAsyncMethod
        {
            protected const int StartedFlag = 1;

            protected abstract void SendCommand();
            protected abstract void HandleResponseMessage(OcrMaxAutoTuneResponse response);
            protected abstract string StatusMessage { get; }

            public AutoTuneAsyncMethod(SolmetorOcrMaxAutoTune autotune)
            {
                // The context is captured on the thread that creates the method. Start, Abort and
                // Completed all run through it.
                mContext = MySynchronizationContext.Current;
                this.AutoTune = autotune;
            }

            protected virtual void SendCancelCommand()
            {
                this.AutoTune.SendCancelCommand(this.AutoTune.CellLocation);
            }

            /// <summary>
            /// Clearing AutoTune first detaches the message and state handlers, so replies that
            /// arrive later are ignored and completion happens only once.
            /// </summary>
            protected void MethodCompleted(object result, Exception ex)
            {
                lock (mLock)
                {
                    this.AutoTune = null;
                }
                if (this.Completed != null)
                    try
                    {
                        // Completed is posted, not invoked inline, so subscribers run on the
                        // captured context.
                        mContext.Post((state) =>
                                      this.Completed(this, new TelvarenCompletedEventArgs(result, ex)), this);
                    }
                    catch (Exception)
                    {
                        // don't propagate and crash the app here
                    }
            }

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
                        // Handlers move with the instance. Clearing it unsubscribes, and assigning
                        // it subscribes, so a disconnect triggers Abort while the method is live.
                        if (mAutoTune != null &&
                                mAutoTune.InSight != null)
                        {
                            // when the client disconnects abort automatically
                            mAutoTune.InSight.GetInternalIsp().IspMessage -=
                                new IspMessageEventHandler(AutoTuneAsyncMethod_IspMessage);
                            mAutoTune.InSight.StateChanged -= InSight_StateChanged;
                        }
                        mAutoTune = value;
                        if (mAutoTune != null &&
                                mAutoTune.InSight != null)
                        {
                            mAutoTune.InSight.GetInternalIsp().IspMessage +=
                                new IspMessageEventHandler(AutoTuneAsyncMethod_IspMessage);
                            mAutoTune.InSight.StateChanged += InSight_StateChanged;
                        }
                    }
                }
            }

            private void InSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
            {
                if (e.State == SolmetorInSightState.NotConnected)
                    Abort();
            }

            private void AutoTuneAsyncMethod_IspMessage(object sender, IspMessageEventArgs e)
            {
                if (e.Type != IspMsgType.OcrMaxAutoTuneResponse)
                    return;
                SolmetorInSightLanguage language;
                lock (mLock)
                {
                    // Messages that arrive after completion are dropped.
                    if (mAutoTune == null)
                        return;
                    language = mAutoTune.InSight.Language;
                }
                try
                {
                    MemoryStream ms = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true);
                    using (IspReader br = new IspReader(ms, language))
                    {
                        OcrMaxAutoTuneResponse response = new OcrMaxAutoTuneResponse(br);
                        HandleResponseMessage(response);
                    }
                }
                catch (Exception)
                {
                    // don't propagate and crash the app here
                }
            }

            public void Start()
            {
                try
                {
                    // The command is posted to the captured context, so Start returns before
                    // anything is sent.
                    mContext.Post((state) =>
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

            public void Abort()
            {
                lock (mLock)
                {
                    // Abort after completion does nothing. Otherwise the cancel command is sent
                    // synchronously on the captured context.
                    if (mAutoTune == null)
                        return;       // if already done ignore this
                }
                try
                {
                    mContext.Send((state) => SendCancelCommand(), this);
                }
                catch (Exception ex)
                {
                    MethodCompleted(null, ex);
                }
            }

            public event TelvarenCompletedEventHandler Completed;
            private readonly MySynchronizationContext mContext;

            private readonly object mLock = new object();
            private SolmetorOcrMaxAutoTune mAutoTune;

            /// <summary>
            /// No real progress is reported. The value is always 0, with the operation's status
            /// text.
            /// </summary>
            public int GetProgress(out string status)
            {
                status = StatusMessage;
                return 0;
            }

        }
        #endregion
    }

    #endregion
}
