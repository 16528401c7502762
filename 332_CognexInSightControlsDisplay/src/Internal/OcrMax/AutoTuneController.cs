using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    internal class AutoTuneController
    {
        private readonly IAutoTuneView mView;
        private readonly SolmetorOcrMaxAutoTune mAutoTune;

        /// <summary>
        /// Connection mode seen before AcquireExclusiveConnection forced exclusive; while it is
        /// null, ReleaseExclusiveConnection leaves the mode alone.
        /// </summary>
        private bool? mHadExclusiveConnection;
        /// <summary>
        /// Grid and image flags are captured the first time HideGrid runs and are never cleared, so
        /// a restart through Reset does not overwrite them with the already-hidden state.
        /// </summary>
        private bool? mShowGridSetting;
        private bool? mShowImageSetting;
        /// <summary>
        /// Reset uses this to choose between ResetSettings and a plain Reinspect; it is true until
        /// a sensor is assigned.
        /// </summary>
        private bool mResetSupportedBySensor = true;

        /// <summary>
        /// ArgUpdateDelegate points the auto-tune object's argument updates at the same event that
        /// Reinspect and ResetSettings raise.
        /// </summary>
        public AutoTuneController(IAutoTuneView view)
        {
            mView = view;
            mAutoTune = new SolmetorOcrMaxAutoTune();
            mAutoTune.ArgUpdateDelegate = FireProcessArgumentUpdatesEvent;
            ReadOnlyFont = false;
        }
        
        #region Public properties and events

        internal SolmetorOcrMaxAutoTune AutoTune
        {
            get { return mAutoTune; }
        }

        public SolmetorInSight InSight
        {
            get { return mAutoTune.InSight; }
            // The old sensor's handlers are removed before the swap, so a replaced sensor no
            // longer changes Expression or command enabling. The new sensor is then hooked and
            // checked for the reset function. EnableCommands also runs when value is null, and
            // that disables both control groups.
            set
            {
                if (mAutoTune.InSight != null)
                {
                    mAutoTune.InSight.LiveAcquisitionChanged -= this.InSight_LiveAcquisitionChanged;
                    mAutoTune.InSight.GetInternalIsp().Expression -= ExpressionChangedHandler;
                }

                mAutoTune.InSight = value;

                if (mAutoTune.InSight != null)
                {
                    mAutoTune.InSight.GetInternalIsp().Expression += ExpressionChangedHandler;
                    mAutoTune.InSight.LiveAcquisitionChanged += this.InSight_LiveAcquisitionChanged;
                    mResetSupportedBySensor = mAutoTune.InSight.GetInternalIsp().FunctionTable.FindFunction(OcrMaxDialog.OcrMaxResetSettings) != null;
                }

                EnableCommands();
            }
        }

        public SolmetorInSightDisplay Display { get; set; }

        /// <summary>
        /// When Display is a child display this gives its parent, so grid, live mode, recorder and
        /// image commands act on the top-level display; it is null only when Display is null.
        /// </summary>
        private SolmetorInSightDisplay PrimaryDisplay
        {
            get
            {
                if (this.Display == null)
                {
                    return null;
                }

                if (this.Display.ParentDisplay != null)
                {
                    return this.Display.ParentDisplay;
                }

                return this.Display;
            }
        }

        public SolmetorCellLocation CellLocation
        {
            get
            {
                return mAutoTune.CellLocation;
            }
            // PropertySheetCell follows the new location, except for (-1,-1), where it takes the
            // display controller's editing cell instead; if Display is null in that case,
            // PropertySheetCell keeps its previous value.
            set
            {
                mAutoTune.CellLocation = value;
                if (value.Row == -1 && value.Column == -1)
                {
                    if (this.Display != null)
                    {
                        mAutoTune.PropertySheetCell = this.Display.Controller.EditingCellLocation;
                    }
                }
                else
                {
                    mAutoTune.PropertySheetCell = value;
                }
            }
        }

        public bool ReadOnlyFont { get; set; }

        public ISolmetorOcrMaxExpressionEditor ExpressionEditor
        {
            get { return mAutoTune.ExpressionEditor; }
            set { mAutoTune.ExpressionEditor = value; }
        }

        public string Expression { get; private set; }

        public event EventHandler ProcessArgumentUpdatesEvent;

        #endregion

        #region Private properties and methods to support initialization/uninitialization
        internal string LastAutoSaveSession
        {
            get
            {
                return mAutoTune.LastSessionFileName;
            }
            set
            {
                mAutoTune.LastSessionFileName = value;
            }
        }

        /// <summary>
        /// The current mode is recorded before exclusive is forced, so release can restore it. Any
        /// failure is rethrown as ApplicationException carrying the localized text, with the
        /// original as the inner exception.
        /// </summary>
        private void AcquireExclusiveConnection()
        {
            try
            {
                mHadExclusiveConnection = this.InSight.ExclusiveConnection;
                this.InSight.ExclusiveConnection = true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(String.Format(System.Globalization.CultureInfo.CurrentCulture, InSightDisplay.CannotAcquireExclusiveConnection, ex.Message), ex);
            }
        }

        /// <summary>
        /// Errors here are logged and swallowed, so the cleanup in ExitSession and in Initialize's
        /// failure path keeps going.
        /// </summary>
        private void ReleaseExclusiveConnection()
        {
            try
            {
                if (this.InSight != null && mHadExclusiveConnection.HasValue)
                {
                    this.InSight.ExclusiveConnection = mHadExclusiveConnection.Value;
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Log(ex);
            }
        }

        /// <summary>
        /// Both control groups are enabled only when a sensor is attached and live acquisition is
        /// off; this runs again on every LiveAcquisitionChanged.
        /// </summary>
        private void EnableCommands()
        {
            bool enabled;
            if (this.InSight != null && !this.InSight.LiveAcquisition)
            {
                enabled = true;
            }
            else
            {
                enabled = false;
            }

            mView.EnableFileControls = enabled;
            mView.EnableAutoTuneControls = enabled;
        }

        /// <summary>
        /// Expression is taken from the argument only when none is stored, so Reset, which passes
        /// the stored value, does not overwrite it. Reset sets resetting, which skips acquiring the
        /// connection because Reset never released it. If any step after StartSession fails, the
        /// connection is released and the session is ended without applying; cleanup errors are
        /// only logged and the original exception is rethrown. HideGrid runs only on success.
        /// </summary>
        private void Initialize(string expression, bool loadAutoSave, bool resetting)
        {
            if (string.IsNullOrEmpty(this.Expression))
            {
                this.Expression = expression;
            }

            mAutoTune.StartSession();

            try
            {
                if (!resetting)
                {
                    this.AcquireExclusiveConnection();
                }

                mAutoTune.QueryAutoTuneSettings();

                if (loadAutoSave)
                {
                    LoadAutoSave();
                }
                mAutoTune.LockReadOnlyParameters();
            }
            catch (Exception)
            {
                try
                {
                    this.ReleaseExclusiveConnection();
                    mAutoTune.EndSession(false, false);
                }
                catch (Exception exception)
                {
                    ExceptionHelper.Log(exception);
                }

                throw;
            }

            HideGrid();
        }

        public void Initialize(string expression)
        {
            this.Initialize(expression, true, false);
        }

        public event EventHandler SessionLoaded;

        /// <summary>
        /// Steps run in this order: leave live mode, auto-save if anything is to be applied, drop
        /// applyFont for a read-only font, restore the connection mode, end the session, re-run the
        /// expression, restore the display flags. The auto-save checks the caller's applyFont, so a
        /// read-only font still causes a save. A communication error skips every remaining step
        /// without notice. AutoTuneException is shown to the user, and other exceptions are logged
        /// and rethrown.
        /// </summary>
        public void ExitSession(bool applySegmentation, bool applyFont)
        {
            ExitLiveMode();
            try
            {
                if (applyFont || applySegmentation)
                {
                    AutoSave();
                }

                if (ReadOnlyFont)
                {
                    applyFont = false;
                }

                this.ReleaseExclusiveConnection();
                mAutoTune.EndSession(applySegmentation, applyFont);
                Reinspect();
                RestoreDisplaySettings();
            }
            catch (SolmetorCommunicationException) { }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                mView.ShowMessageBox(InSightDisplay.ErrorCaption, ex.Message, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            catch (Exception ex)
            {
                ExceptionHelper.Log(ex);
                throw;
            }
        }

        #endregion

        #region AutoSave support
        /// <summary>
        /// For the (-1,-1) location the display's editing cell is used, so Display must be set in
        /// that case. For a location string S the result is ocrs_S.rec.
        /// </summary>
        private string CreateDefaultAutoSaveFileName()
        {
            string cellLocationString = null;
            if (this.CellLocation.Row == -1 && this.CellLocation.Column == -1)
            {
                cellLocationString = this.Display.Controller.EditingCellLocation.ToString();
            }
            else
            {
                cellLocationString = this.CellLocation.ToString();
            }

            string fileName = string.Format(CultureInfo.InvariantCulture, "ocrs_{0}.rec", cellLocationString);
            return fileName;
        }

        private string GetLastSessionPath(bool createDefault)
        {
            string fileName = mAutoTune.LastSessionFileName;

            if (fileName != null && fileName.StartsWith("ftp://"))
            {
                fileName = null; // don't support old versions which were full-qualified ftp paths
            }

            if (String.IsNullOrEmpty(fileName) && !createDefault)
            {
                return null;
            }

            if (String.IsNullOrEmpty(fileName))
            {
                fileName = CreateDefaultAutoSaveFileName();
            }

            String ipAddress = this.InSight.RemoteIPAddress.ToString();

            String path = String.Format(CultureInfo.InvariantCulture, "ftp://{0}/{1}", ipAddress, fileName);
            return path;
        }

        private static string GetLastSessionFileName(string path)
        {
            int lastSlashIndex = path.LastIndexOf('/');
            if (lastSlashIndex < 0)
            {
                return string.Empty;
            }
            return path.Substring(lastSlashIndex + 1);
        }

        /* The AutoTune Save dialog doesn't allow extension to be edited, so we guarantee to the user that we will add an 
         * extension that we will recognize later. */
        public string AutoSaveFileName
        {
            // Drops the extension from the file name. ocrs_S.rec gives ocrs_S, and a name with no
            // dot gives an empty string.
            get
            {
                string lastSessionPath = GetLastSessionPath(true);
                string fileName = GetLastSessionFileName(lastSessionPath);
                int lastDot = fileName.LastIndexOf('.');
                if (lastDot < 0)
                {
                    return string.Empty;
                }
                else
                {
                    return fileName.Substring(0, lastDot);
                }
            }
            // The length limit is checked against the name before .rec is appended. An empty value
            // passes both checks and is stored as .rec, which the getter then reports as an empty
            // string.
            set
            {
                string oldSessionPath = GetLastSessionPath(false);
                if (value.Any(c => c != '_' && !Char.IsLetterOrDigit(c)))
                {
                    throw new ArgumentException(InSightDisplay.InvalidCharactersInFileName);
                }

                int maxFileNameLength = InSight.Sensor.ProcessorConstants.MaxFileNameLength;
                if (value.Length > InSight.Sensor.ProcessorConstants.MaxFileNameLength)
                {
                    throw new ArgumentException(
                        string.Format(System.Globalization.CultureInfo.CurrentCulture, InSightDisplay.InvalidFileNameLength, maxFileNameLength));
                }

                string fileName = String.Format("{0}.rec", value);
                mAutoTune.LastSessionFileName = fileName;
            }
        }

        /// <summary>
        /// Writes to the stored path, or to the default path when no name is stored. It then stores
        /// only the file name, so the next GetLastSessionPath rebuilds the same path. Failures are
        /// shown to the user (and logged unless they are AutoTuneException) rather than thrown, so
        /// ExitSession still ends the session.
        /// </summary>
        private void AutoSave()
        {
            try
            {
                string lastSessionPath = this.GetLastSessionPath(true);
                byte[] data = mAutoTune.Export();
                new RemoteFileWriter(this.InSight, this.Display).WriteFile(lastSessionPath, data);
                mAutoTune.LastSessionFileName = GetLastSessionFileName(lastSessionPath);
            }
            catch (SolmetorCommunicationException) { /* Ignore this exception */ }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                mView.ShowMessageBox(InSightDisplay.ErrorCaption, ex.Message, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            catch (Exception ex)
            {
                ExceptionHelper.Log(ex);
                mView.ShowMessageBox(InSightDisplay.ErrorCaption, ex.Message, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Passes false, so when no name has been stored it loads nothing and never falls back to
        /// the default file.
        /// </summary>
        private void LoadAutoSave()
        {
            string lastSessionPath = GetLastSessionPath(false);
            if (String.IsNullOrEmpty(lastSessionPath))
            {
                return;
            }

            try
            {
                Import(lastSessionPath);
            }
            catch (Exception)
            { /* ignore all exceptions; no point in aborting the session due to an auto-save fail */ }
        }
        #endregion

        /// <summary>
        /// Ends the session without applying anything, then runs either the sensor's reset function
        /// or just a reinspection. It restarts with the stored Expression, keeps the exclusive
        /// connection and skips the auto-save load. SessionLoaded fires on success, after
        /// AutoTuneException and after general errors, but not after a communication error.
        /// </summary>
        public void Reset()
        {
            try
            {
                mAutoTune.EndSession(false, false);
                if (mResetSupportedBySensor)
                {
                    ResetSettings();
                }
                else
                {
                    Reinspect();
                }
                Initialize(Expression, false, true);
                if (SessionLoaded != null)
                {
                    SessionLoaded(this, EventArgs.Empty);
                }
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                mView.ShowMessageBox(InSightDisplay.ErrorCaption, ex.Message, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                if (SessionLoaded != null)
                {
                    SessionLoaded(this, EventArgs.Empty);
                }
            }
            catch (SolmetorCommunicationException)
            { /* Ignore this exception */ }
            catch (Exception ex)
            {
                ExceptionHelper.Log(ex);
                mView.ShowMessageBox(InSightDisplay.ErrorCaption, ex.Message, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                if (SessionLoaded != null)
                {
                    SessionLoaded(this, EventArgs.Empty);
                }
            }
        }

        public bool SessionActive
        {
            get { return mAutoTune.SessionActive; }
        }

        public event SolmetorOcrMaxAutoTune.AutoTuneSessionClosedHandler AutoTuneSessionClosed
        {
            add
            {
                mAutoTune.AutoTuneSessionClosed += value;
            }
            remove
            {
                mAutoTune.AutoTuneSessionClosed -= value;
            }
        }

        #region Private methods

        /// <summary>
        /// Forces the image on and the grid off for the session. The previous flags are saved only
        /// the first time.
        /// </summary>
        private void HideGrid()
        {
            var primaryDisplay = this.PrimaryDisplay;

            if (primaryDisplay == null)
            {
                return;
            }

            if (!mShowGridSetting.HasValue)
            {
                mShowGridSetting = primaryDisplay.ShowGrid;
            }

            if (!mShowImageSetting.HasValue)
            {
                mShowImageSetting = primaryDisplay.ShowImage;
            }

            primaryDisplay.ShowImage = true;
            primaryDisplay.ShowGrid = false;
        }

        /// <summary>
        /// Puts back whichever flags were saved; the saved values stay set afterward.
        /// </summary>
        private void RestoreDisplaySettings()
        {
            var primaryDisplay = this.PrimaryDisplay;

            if (primaryDisplay == null)
            {
                return;
            }

            if (mShowGridSetting.HasValue)
            {
                primaryDisplay.ShowGrid = mShowGridSetting.Value;
            }

            if (mShowImageSetting.HasValue)
            {
                primaryDisplay.ShowImage = mShowImageSetting.Value;
            }
        }

        #endregion

        #region AutoTune controls support

        /// <summary>
        /// ExitSession calls this outside its try block, so a non-network error rethrown here
        /// aborts ExitSession before any cleanup.
        /// </summary>
        private void ExitLiveMode()
        {
            SolmetorInSightDisplay primaryDisplay = this.PrimaryDisplay;

            if (primaryDisplay == null)
            {
                return;
            }

            try
            {
                if (primaryDisplay.Edit.LiveAcquire.Activated)
                {
                    primaryDisplay.Edit.LiveAcquire.Activated = false;
                }
            }
            catch (SolmetorNetworkException)
            {
                // ignore
            }
            catch (Exception exception)
            {
                ExceptionHelper.Log(exception);
                throw;
            }
        }

        /// <summary>
        /// The recorder, image and live commands all go to the primary display and require Display
        /// to be set.
        /// </summary>
        public void PlayFirstImage()
        {
            this.PrimaryDisplay.Recorder.PlayFirst();
        }

        public void PlayPreviousImage()
        {
            this.PrimaryDisplay.Recorder.PlayPrevious();
        }

        public void PlayNextImage()
        {
            this.PrimaryDisplay.Recorder.PlayNext();
        }

        public void PlayLastImage()
        {
            this.PrimaryDisplay.Recorder.PlayLast();
        }

        public void LoadImage()
        {
            this.PrimaryDisplay.Edit.OpenImage.Execute();
        }

        public void ToggleLiveMode()
        {
            this.PrimaryDisplay.Edit.LiveAcquire.Execute();
        }

        /// <summary>
        /// Opens a sensor file dialog that limits names to the sensor's maximum length. When the
        /// dialog closes, the chosen file is imported and SessionLoaded fires, even when the name
        /// is empty or the import fails.
        /// </summary>
        public void Import()
        {
            FileDialog fd = new FileDialog(this.Display.Edit.FileDialogDeviceEnumerator, this.Display.Edit.FileDialogCurrentDevice, this.InSight.Sensor.ProcessorConstants.MaxFileNameLength);
            fd.SetOpenFileMode(this.InSight.Sensor.HostName);
            fd.Filter = InSightDisplay.OcrMaxAutoTuneFilesFilter;
            fd.Closed += (sender, args) =>
            {
                SafeImport(fd.FileName);

                if (SessionLoaded != null)
                {
                    SessionLoaded(this, EventArgs.Empty);
                }
            };
            mView.ShowExclusiveDialog(fd);
        }

        /// <summary>
        /// Reads the file from the sensor, loads it into the auto-tune object and re-runs the
        /// expression. The wait cursor is cleared even on failure, and exceptions pass on to
        /// LoadAutoSave or SafeImport.
        /// </summary>
        private void Import(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            try
            {
                mView.WaitCursor = true;
                RemoteFileReader reader = new RemoteFileReader(this.InSight, this.Display);
                byte[] data = reader.ReadFile(path);

                mAutoTune.Import(data);
                Reinspect();
            }
            finally
            {
                mView.WaitCursor = false;
            }
        }

        /// <summary>
        /// Communication errors are dropped silently; any other error is shown wrapped in the
        /// import error text.
        /// </summary>
        private void SafeImport(string path)
        {
            try
            {
                Import(path);
            }
            catch (SolmetorCommunicationException) { /* Ignore this exception */ }
            catch (Exception ex)
            {
                mView.ShowMessageBox(InSightDisplay.ErrorCaption, string.Format(System.Globalization.CultureInfo.InvariantCulture, InSightDisplay.OcrMaxAutoTuneImportError, ex.Message), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Same dialog setup as Import but in save mode; closing the dialog only runs Export(path)
        /// and raises no event.
        /// </summary>
        public void Export()
        {
            FileDialog fd = new FileDialog(this.Display.Edit.FileDialogDeviceEnumerator, this.Display.Edit.FileDialogCurrentDevice, this.InSight.Sensor.ProcessorConstants.MaxFileNameLength);
            fd.SetSaveFileMode(this.InSight.Sensor.HostName);
            fd.Filter = InSightDisplay.OcrMaxAutoTuneFilesFilter;
            fd.Closed += ((sender, args) =>
            {
                Export(fd.FileName);
            });
            mView.ShowExclusiveDialog(fd);
        }

        /// <summary>
        /// An empty file name does nothing. Any export or write failure is shown to the user rather
        /// than thrown.
        /// </summary>
        private void Export(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            try
            {
                byte[] data = mAutoTune.Export();

                RemoteFileWriter writer = new RemoteFileWriter(this.InSight, this.Display);
                writer.WriteFile(path, data);
            }
            catch (Exception ex)
            {
                mView.ShowMessageBox(InSightDisplay.ErrorCaption, string.Format(System.Globalization.CultureInfo.InvariantCulture, InSightDisplay.OcrMaxAutoTuneExportError, ex.Message), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Raised by Reinspect and ResetSettings in the (-1,-1) case, and by the auto-tune object
        /// through ArgUpdateDelegate.
        /// </summary>
        private void FireProcessArgumentUpdatesEvent()
        {
            if (ProcessArgumentUpdatesEvent != null)
            {
                ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// For (-1,-1) it single-runs the reset function with argument 0, then the stored
        /// expression, and raises the update event. For a real cell it sends the reset function as
        /// an ev command and then reinspects. A nonzero ev status is only traced, and exceptions
        /// are traced and swallowed.
        /// </summary>
        internal void ResetSettings()
        {
            if (this.InSight == null)
            {
                return;
            }

            try
            {
                if ((CellLocation.Row == -1) && (CellLocation.Column == -1))
                {
                    this.InSight.GetInternalIsp().SendRunSingleRun(OcrMaxDialog.OcrMaxResetSettings + "(0)", false, false);
                    this.InSight.GetInternalIsp().SendRunSingleRun(this.Expression, false, true);
                    FireProcessArgumentUpdatesEvent();
                }
                else
                {
                    // For a location whose ToString(false, false) gives S, the command is the
                    // reset function name followed by (S).
                    string command = OcrMaxDialog.OcrMaxResetSettings + "(" + CellLocation.ToString(false, false) + ")";
                    string response;
                    int evStatus = this.InSight.SendEvCommand(command, out response);
                    Trace.WriteLineIf(evStatus != 0, String.Format("ev {0} failed with error code {1}.  Response message = {2}.", command, evStatus, response ?? string.Empty));
                    Reinspect();
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.ToString());
            }
        }

        /// <summary>
        /// For (-1,-1) the stored expression is single-run and the update event is raised. For a
        /// real cell the expression is written back to that cell. Errors are traced and swallowed.
        /// </summary>
        internal void Reinspect()
        {
            if (this.InSight == null)
            {
                return;
            }

            try
            {
                if ((CellLocation.Row == -1) && (CellLocation.Column == -1))
                {
                    this.InSight.GetInternalIsp().SendRunSingleRun(this.Expression, false, true);
                    FireProcessArgumentUpdatesEvent();
                }
                else
                {
                    this.InSight.GetInternalIsp().SetExpression(CellLocation, this.Expression, false);
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.ToString());
            }
        }

        #endregion

        #region Private events

        /// <summary>
        /// Tracks the latest expression the sensor reports; Reset, Reinspect and ResetSettings then
        /// use it.
        /// </summary>
        private void ExpressionChangedHandler(object sender, ExpressionEventArgs e)
        {
            this.Expression = e.Expression.Expression;
        }

        private void InSight_LiveAcquisitionChanged(object sender, EventArgs e)
        {
            EnableCommands();
        }

        #endregion
    }
}
