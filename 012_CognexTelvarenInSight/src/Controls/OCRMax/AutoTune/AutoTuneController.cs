namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Windows.Forms;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Custom;
    using Cognex.InSight.Internal;
    using System.Linq;

    internal class AutoTuneController
    {
        #region Constructors / Destructors

        public AutoTuneController(IAutoTuneView view)
        {
            this._mView = view;
            this._mAutoTune = new SolmetorOcrMaxAutoTune();
            this._mAutoTune.ArgUpdateDelegate = this.FireProcessArgumentUpdatesEvent;
            this.ReadOnlyFont = false;
        }

        #endregion

        #region Static Members

        public static readonly string OcrMaxResetSettings = "OCRMaxResetSettings";

        #endregion

        #region Methods

        /// <summary>
        /// Begins a new auto-tune session.
        /// </summary>
        /// <param name="expression">Expression to be auto-tuned.</param>
        public void Initialize(string expression)
        {
            this.Initialize(expression, true);
        }

        /// <summary>
        /// Exits the AutoTune session. This method will stop AutoTune, if it is enabled in the sensor.
        /// </summary>
        /// <param name="applySegmentation">True to apply results from the segmenter tab to the sensor. This will overwrite changes to segmenter parameters done from the vision tool editor.</param>
        /// <param name="applyFont">True to apply results from the recognizer tab to the sensor. This will overwrite changes to font parameters done from the vision tool editor.</param>
        public void ExitSession(bool applySegmentation, bool applyFont)
        {
            try
            {
                // The session is saved to the sensor before it ends, and only when some results
                // are applied, so an exit that applies nothing leaves the last saved file as it
                // was.
                if (applyFont || applySegmentation)
                    this.AutoSave();

                // If _mctlView is readonly then we don't want to apply settings related to the font tab anyway.
                if (this.ReadOnlyFont)
                    applyFont = false;

                // ReadOnlyFont has already cleared applyFont here, so a read-only font view never
                // pushes font results, even when the caller asks for them.
                this._mAutoTune.EndSession(applySegmentation, applyFont);

                // The expression is run again so the sensor shows results for the settings that
                // are now in force.
                this.Reinspect();
            }
            catch (SolmetorCommunicationException)
            {
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                this._mView.ShowMessageBox(Strings.Error, ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Resets the current session.
        /// </summary>
        public void Reset()
        {
            try
            {
                // Ending first without applying or saving anything means the reset drops the
                // current results instead of keeping them.
                this.ExitSession(false, false);

                // Sensors at version 4.9.1 or later run the reset function and then the expression
                // again; older sensors only re-run the expression, so their session settings are
                // not cleared on the sensor side.
                if (this.InSight.Sensor.Version.CompareTo(4, 9, 1) >= 0)
                    this.ResetSettings();
                else
                    this.Reinspect();

                this._mAutoTune.StartSession();
                this._mAutoTune.QueryAutoTuneSettings();

                // SessionLoaded is raised after a failed reset as well, so the view refreshes in
                // both cases.
                if (SessionLoaded != null)
                    SessionLoaded(this, EventArgs.Empty);
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                this._mView.ShowMessageBox(Strings.Error, ex.Message, MessageBoxButtons.OK);
                // Raised after the message box so the view refreshes only once the user has seen
                // the error.
                if (SessionLoaded != null)
                    SessionLoaded(this, EventArgs.Empty);
            }
            catch (SolmetorCommunicationException)
            {
            }
        }

        

        public void DeleteRecords()
        {
            // Ends without saving, then opens an empty session; the record file on the sensor
            // itself is not touched here.
            this.ExitSession(false, false);

            this._mAutoTune.StartSession();

            this._mAutoTune.QueryAutoTuneSettings();
            this._mAutoTune.LockReadOnlyParameters();
        }

        /// <summary>
        /// Edit the region on the sensor.
        /// </summary>
        public void EditInspectionRegion()
        {
            if (this.EditRegionHandler != null)
                this.EditRegionHandler();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the SolmetorInSight object
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return this._mAutoTune.InSight;
            }
            set
            {
                // The handler is moved from the old connection to the new one, so a replaced
                // connection stops updating Expression and the handler is never attached twice.
                if (this._mAutoTune.InSight != null)
                    this._mAutoTune.InSight.GetInternalIsp().Expression -= ExpressionChangedHandler;

                this._mAutoTune.InSight = value;

                if (this._mAutoTune.InSight != null)
                    this._mAutoTune.InSight.GetInternalIsp().Expression += ExpressionChangedHandler;
            }
        }

        public SolmetorCellLocation CellLocation
        {
            get
            {
                return this._mAutoTune.CellLocation;
            }
            set
            {
                // PropertySheetCell falls back to EditingCellLocation when the location is
                // (-1,-1), the same rule used when naming files and re-inspecting.
                this._mAutoTune.CellLocation = value;
                // CellLocation can be (-1,-1) when OCR and "Bounds check with" are set to Blob
                if (value.Row == -1 && value.Column == -1)
                {
                    this._mAutoTune.PropertySheetCell = this.EditingCellLocation;
                }
                else
                {
                    this._mAutoTune.PropertySheetCell = value;
                }
            }
        }

        /// <summary>
        ///  You must set this value if CellLocation is (-1,-1).
        /// </summary>
        public SolmetorCellLocation EditingCellLocation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if _mctlView is readonly.
        /// </summary>
        public bool ReadOnlyFont { get; set; }

        /// <summary>
        /// Gets or sets a delegate to be called when the user presses the lasso tool button to begin editing the ROI.
        /// </summary>
        public Action EditRegionHandler { get; set; }

        /// <summary>
        /// Gets the expression to which the current session applies.
        /// </summary>
        public string Expression { get; private set; }

        /// <summary>
        /// Indicates when the AutoTune process arguments have changed.
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent;

        #endregion

        #region Private Members

        private readonly IAutoTuneView _mView;
        private readonly SolmetorOcrMaxAutoTune _mAutoTune;

        internal SolmetorOcrMaxAutoTune AutoTune
        {
            get
            {
                return this._mAutoTune;
            }
        }

        internal string LastAutoSaveSession
        {
            get { return this._mAutoTune.LastSessionFileName; }
            set { this._mAutoTune.LastSessionFileName = value; }
        }

        public ISolmetorOcrMaxExpressionEditor ExpressionEditor
        {
            get
            {
                return this._mAutoTune.ExpressionEditor;
            }

            set
            {
                this._mAutoTune.ExpressionEditor = value;
            }
        }

        private void Initialize(string expression, bool loadAutoSave)
        {
            // Once an expression is known, later calls keep it; ExpressionChangedHandler is what
            // updates it afterwards.
            if (string.IsNullOrEmpty(this.Expression))
                this.Expression = expression;

            this._mAutoTune.StartSession();

            try
            {
                // Any failure after StartSession ends the session without applying results and is
                // then rethrown, so no half-open session is left behind.
                this._mAutoTune.QueryAutoTuneSettings();
                if (loadAutoSave)
                {
                    this.LoadAutoSave();
                }
                // Read-only parameters are locked last, after any imported record has set their
                // values.
                _mAutoTune.LockReadOnlyParameters();
            }
            catch (Exception)
            {
                try
                {
                    this._mAutoTune.EndSession(false, false);
                }
                catch
                {
                }

                // Whatever the error is, it too bad that StartSession and EndSession do not return an error code..
                // The session will fail the CanEdit test which really just means that it can't update a parameter.
                // but there are probably other errors that can occur.
                throw;
            }
        }

        [CLSCompliant(false)]
        public event EventHandler SessionLoaded;

        /// <summary>
        /// Creates a default auto save file name.
        /// </summary>
        private string CreateDefaultAutoSaveFileName()
        {
            string cellRowColText;
            // A cell location of (-1,-1) has no cell of its own, so the file name is built from
            // EditingCellLocation, which must be set in that case.
            if (this.CellLocation.Row == -1 && this.CellLocation.Column == -1)
                cellRowColText = this.EditingCellLocation.ToString();
            else
                cellRowColText = this.CellLocation.ToString();

            string defaultFileName = string.Format(CultureInfo.InvariantCulture, "ocrs_{0}.rec", cellRowColText);

            return defaultFileName;
        }

        /// <summary>
        /// Gets the full path of the last auto save file.
        /// </summary>
        /// <param name="createDefault">True to create a file name automatically. Otherwise return null if the auto save file name is not set.</param>
        private string GetLastSessionPath(bool createDefault)
        {
            string lastSessionFileName = this._mAutoTune.LastSessionFileName;
            if (lastSessionFileName != null && lastSessionFileName.StartsWith("ftp://"))
                lastSessionFileName = null;

            // Return null if the filename is null or empty and createDefault is false
            if (string.IsNullOrEmpty(lastSessionFileName) && !createDefault)
                return null;

            // Create a default file name if the filename is null or empty
            if (string.IsNullOrEmpty(lastSessionFileName))
                lastSessionFileName = this.CreateDefaultAutoSaveFileName();

            string ipAddress = this.InSight.RemoteIPAddress.ToString();
            string lastSessionPath = string.Format(CultureInfo.InvariantCulture, "ftp://{0}/{1}", ipAddress, lastSessionFileName);

            return lastSessionPath;
        }

        /// <summary>
        /// Gets the file name at the end of the full path.
        /// </summary>
        /// <param name="path">Full file path.</param>
        private static string GetLastSessionFileName(string path)
        {
            int index = path.LastIndexOf('/');
            if (index < 0)
                return String.Empty;

            return path.Substring(index + 1);
        }


        /// <summary>
        /// Gets or sets the file name (without the .rec file extension) to use when automatically saving
        /// AutoTune session data to the sensor.
        /// </summary>
        public string AutoSaveFileName
        {
            get
            {
                // The ftp path is built so that the file name can be taken from its last segment,
                // with the last '.' and what follows removed; "ocrs_A1.rec" gives "ocrs_A1".
                string path = this.GetLastSessionPath(true);
                string fileName = GetLastSessionFileName(path);
                int index = fileName.LastIndexOf('.');
                if (index < 0)
                    return String.Empty;

                return fileName.Substring(0, index);
            }

            set
            {
                // Only letters, digits and '_' are allowed, so a dot, slash or space is rejected.
                // The ".rec" ending is added afterwards and does not count toward the length
                // limit.
                if (value.Any(c => c != '_' && !Char.IsLetterOrDigit(c)))
                {
                    throw new ArgumentException(Strings.InvalidCharactersInFileName);
                }

                // Is the file Name too long for the sensor.
                int maxFilenameLength = this.InSight.Sensor.ProcessorConstants.MaxFileNameLength;

                if (value.Length > this.InSight.Sensor.ProcessorConstants.MaxFileNameLength)
                {
                    throw new ArgumentException(string.Format(Strings.InvalidFileNameLength, maxFilenameLength));
                }

                string fileName = string.Format("{0}.rec", value);
                this._mAutoTune.LastSessionFileName = fileName;
            }
        }

        private void AutoSave()
        {
            try
            {
                // Save to a file on the sensor.
                string path = this.GetLastSessionPath(true);
                byte[] data = this._mAutoTune.Export();
                new RemoteFileWriter(this.InSight).WriteFile(path, data);
                // Only the file name part is stored, so the next path is built again from the
                // current sensor address.
                this._mAutoTune.LastSessionFileName = GetLastSessionFileName(path);
            }
            catch (SolmetorCommunicationException)
            {
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                this._mView.ShowMessageBox(Strings.Error, ex.Message, MessageBoxButtons.OK);
            }
            catch (System.Exception)
            {
            }
        }

        private void LoadAutoSave()
        {
            // With no saved name, nothing is imported and the session starts from the sensor's
            // settings.
            string path = this.GetLastSessionPath(false);
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    // A failed load does not stop the session from starting; Import itself reports
                    // the error to the user.
                    this.Import(path);
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Check whether the AutoTuneSession is active.
        /// </summary>
        public bool SessionActive { get { return this._mAutoTune.SessionActive; } }

        /// <summary>
        /// Dispatched when the session is closed because the OCR expression is remotely changed or the vision tool that owns the session is disposed. 
        /// </summary>
        [CLSCompliant(false)]
        public event SolmetorOcrMaxAutoTune.AutoTuneSessionClosedHandler AutoTuneSessionClosed
        {
            add
            {
                this._mAutoTune.AutoTuneSessionClosed += value;
            }

            remove
            {
                this._mAutoTune.AutoTuneSessionClosed -= value;
            }
        }

        private void Import(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            try
            {
                RemoteFileReader reader = new RemoteFileReader(this.InSight);
                byte[] serializedData = reader.ReadFile(path);
                this._mAutoTune.Import(serializedData);
                // Re-running shows the imported settings on the sensor at once.
                this.Reinspect();
            }
            catch (System.Exception ex)
            {
                this._mView.ShowMessageBox(Strings.OcrMaxAutoTuneImportError, ex.Message, MessageBoxButtons.OK);
            }
        }

        private void Export(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            try
            {
                byte[] data = this._mAutoTune.Export();

                RemoteFileWriter writer = new RemoteFileWriter(this.InSight);
                writer.WriteFile(path, data);
            }
            catch (System.Exception ex)
            {
                this._mView.ShowMessageBox(Strings.OcrMaxAutoTuneExportError, ex.Message, MessageBoxButtons.OK);
            }
        }

        private void FireProcessArgumentUpdatesEvent()
        {
            if (this.ProcessArgumentUpdatesEvent != null)
                this.ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
        }

        internal void ResetSettings()
        {
            // Without a connection there is nothing to reset, so it returns quietly.
            if (this.InSight == null) return;
            
            try
            {
                // The reset function runs first without updating the checksum, then the stored
                // expression is re-run with the checksum updated, so only the second run counts as
                // the sensor's current state. Swapping the two would leave the reset as the last
                // thing run.
                this.InSight.GetInternalIsp().SendRunSingleRun(OcrMaxResetSettings + "(0)", waitForInternalReply: false, updateIspCheckSum: false);
                this.InSight.GetInternalIsp().SendRunSingleRun(Expression, waitForInternalReply: false, updateIspCheckSum: true);
                this.FireProcessArgumentUpdatesEvent();
            }
            catch (System.Exception ex)
            {
                this._mView.ShowMessageBox(Strings.OcrMaxResetError, ex.Message, MessageBoxButtons.OK);
            }
        }

        internal void Reinspect()
        {
            try
            {
                // With no cell of its own, the expression is run once and listeners are told the
                // arguments changed; otherwise the expression is written back into its cell, which
                // runs it again.
                if (this.CellLocation.Row == -1 && this.CellLocation.Column == -1)
                {
                    this.InSight.GetInternalIsp().SendRunSingleRun(this.Expression, waitForInternalReply: false, updateIspCheckSum: true);
                    this.FireProcessArgumentUpdatesEvent();
                }
                else
                {
                    this.InSight.GetInternalIsp().SetExpression(this.CellLocation, this.Expression, waitForInternalReply: false);
                }
            }
            catch (System.Exception)
            {
                Debug.Assert(false);
            }
        }

        private void ExpressionChangedHandler(object sender, ExpressionEventArgs e)
        {
            this.Expression = e.Expression.Expression;
        }

        #endregion
    }
}
