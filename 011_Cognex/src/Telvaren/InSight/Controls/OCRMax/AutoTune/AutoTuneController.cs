using System;
using System.Globalization;
using System.Linq;
using Cognex.Telvaren;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{
    /// <summary>
    /// Controls the behavior of the TelvarenOcrMaxAutoTuneEditor and real-time autotune tools.
    /// </summary>
    /// <remarks>Once started, the controller monitors the projects expression for changes. All or part
    /// of the expression's character view settings will parameterized (based upon the settings provided in
    /// the <see cref="AutoTuneView"/>). The controller tracks individual character views of an expression
    /// and therefore must not be shared among different expressions. 
    /// Instead, a <see cref="AutoTuneController"/> should be created for each OCR tool that supports 
    /// automated tuning.</remarks>
    class AutoTuneController
    {
        /// <summary>
        /// The controller tracks one expression's character views, so each OCR tool needs its own
        /// instance rather than a shared one.
        /// </summary>
        private readonly IAutoTuneView _mView;
        private readonly SolmetorOcrMaxAutoTune _mAutoTune;

        ///<summary>Initializes a new instance of AutoTuneController.</summary>
        ///<param name="view">The instance of the view that is controlled by this controller.</param>
        public AutoTuneController(IAutoTuneView view)
        {
            _mView = view;
            _mAutoTune = new SolmetorOcrMaxAutoTune();
            // Any argument update raised inside the autotune object is forwarded as
            // ProcessArgumentUpdatesEvent, so listeners hear about re-segmentation without
            // polling.
            _mAutoTune.ArgUpdateDelegate = FireProcessArgumentUpdatesEvent;
            ReadOnlyFont = false;
        }

        internal SolmetorOcrMaxAutoTune AutoTune
        {
            get { return _mAutoTune; }
        }

        /// <summary>
        /// The instance of the sensor connection that will be used when operating autotune.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return _mAutoTune.InSight; }
            set
            {
                // Unhook from the old sensor before swapping, or expression changes from a
                // previous connection would keep overwriting Expression.
                if(_mAutoTune.InSight != null)
                {
                    _mAutoTune.InSight.GetInternalIsp().Expression -= ExpressionChangedHandler;
                }
                _mAutoTune.InSight = value;
                if(_mAutoTune.InSight != null)
                {
                    _mAutoTune.InSight.GetInternalIsp().Expression += ExpressionChangedHandler;
                }
            }
        }

        /// <summary>
        /// Gets or sets the current cell location that the AutoTune controller is editing.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get
            {
                return _mAutoTune.CellLocation;
            }
            set
            {
                _mAutoTune.CellLocation = value;
                // A row and column of -1 marks a property-sheet sensor; the property sheet cell
                // then falls back to the cell being edited in the spreadsheet.
                if (value.Row == -1 && value.Column == -1)
                {
                    _mAutoTune.PropertySheetCell = EditingCellLocation;
                }
                else
                {
                    _mAutoTune.PropertySheetCell = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the cell location of the sensor that the user is currently editing in the Spreadsheet.
        /// </summary>
        public SolmetorCellLocation EditingCellLocation { get; set; }

        /// <summary>
        /// Flag to indicate whether font settings should be applied to the current character tool.
        /// </summary>
        public bool ReadOnlyFont { get; set; }
        
        /// <summary>
        /// Gets or sets a delegate that should be executed when the operator needs to edit the 
        /// inspection region.
        /// </summary>
        public Action EditRegionHandler { get; set; }

        public string Expression { get; private set; }

        /// <summary>
        /// An event that will be fired whenever the arguments to the character tool have been updated
        /// (due to character view automated re-segmentation).
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent;

        /// <summary>
        /// Holds only the file name, not the ftp path; GetLastSessionPath adds the host.
        /// </summary>
        internal string LastAutoSaveSession
        {
            get
            {
                return _mAutoTune.LastSessionFileName;
            }
            set
            {
                _mAutoTune.LastSessionFileName = value;
            }
        }

        private void Initialize(string expression, bool loadAutoSave)
        {
            // The first expression passed in sticks; later calls, such as from Reset, keep the
            // value already tracked, which ExpressionChangedHandler may have updated.
            if (string.IsNullOrEmpty(Expression))
            {
                Expression = expression;
            }

            _mAutoTune.StartSession();
            try
            {
                // Settings are read from the tool first so that a loaded autosave can then
                // override them.
                _mAutoTune.QueryAutoTuneSettings();
                if (loadAutoSave)
                {
                    // after querying the auto tune settings, load the auto saved file so that
                    // the auto tune settings read from the tool are overriden
                    LoadAutoSave();
                }

                // Lock down the readonly parameters after loading autosave and manual import so
                // that readonly settings are never violated.
                _mAutoTune.LockReadOnlyParameters();
            }
            catch (Exception)
            {
                // attempt to end the session to cleanup any changes that have been
                // made to the character view settings.  Prevents leaving a character view
                // in XML mode.
                try { _mAutoTune.EndSession(false, false); }
                catch { }
                // The exception is rethrown after cleanup, so callers still see the failure but
                // the session is no longer open.
                throw;
            }
        }

        public void Initialize(string expression)
        {
            Initialize(expression, true);
        }

        public event EventHandler SessionLoaded;

        /// <summary>
        /// Ends a training session and applies the result.
        /// </summary>
        /// <param name="applySegmentation">A flag indicating if the segmentation found should be applied.</param>
        /// <param name="applyFont">A flag indicating if the font settings found should be applied.</param>
        public void ExitSession(bool applySegmentation, bool applyFont)
        {
            try
            {
                // Save only when something will be applied; a plain cancel leaves the previous
                // autosave file untouched.
                if (applyFont || applySegmentation)
                {
                    AutoSave();
                }

                // The autosave above still records font settings; only applying them to the tool
                // is blocked when the font is read-only.
                if (ReadOnlyFont) applyFont = false;
                _mAutoTune.EndSession(applySegmentation, applyFont);
                // Reinspect after ending the session so the sensor reflects the applied, or
                // restored, settings.
                Reinspect();
            }
            catch (SolmetorCommunicationException)
            {
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                _mView.ShowMessageBox(Strings.Error, ex.Message, System.Windows.Forms.MessageBoxButtons.OK, null);
            }
        }

        private string CreateDefaultAutoSaveFileName()
        {
            string cellLocationText;
            // Same -1/-1 rule as CellLocation: a property-sheet sensor names its file after the
            // spreadsheet cell, e.g. "ocrs_" plus that cell's text plus ".rec".
            if (CellLocation.Row == -1 && CellLocation.Column == -1)
            {
                cellLocationText = EditingCellLocation.ToString();
            }
            else
            {
                cellLocationText = CellLocation.ToString();
            }
            return string.Format(CultureInfo.InvariantCulture, "ocrs_{0}.rec", cellLocationText);
        }

        /// <summary>
        /// Gets the path to the file used to auto save the last training session.
        /// </summary>
        private string GetLastSessionPath(bool createDefault)
        {
            string fileName = _mAutoTune.LastSessionFileName;
            // we only deal with ftp based file names (ignore serial ftp).
            if (fileName != null && fileName.StartsWith("ftp://")) fileName = null;
            // With createDefault false, no stored name means no session to load, so null is
            // returned and LoadAutoSave skips the import.
            if (string.IsNullOrEmpty(fileName) && !createDefault)
            {
                return null;
            }
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = CreateDefaultAutoSaveFileName();
            }
            string ip = InSight.RemoteIPAddress.ToString();
            return string.Format(CultureInfo.InvariantCulture, "ftp://{0}/{1}", ip, fileName);
        }

        private static string GetLastSessionFileName(string path)
        {
            // No slash yields an empty name rather than the whole string.
            int index = path.LastIndexOf('/');
            if (index < 0)
            {
                return string.Empty;
            }
            return path.Substring(index + 1);
        }

        /// <summary>
        /// Gets or sets the file name used with <see cref="AutoSave"/>.
        /// </summary>
        /// <exception cref="ArgumentException">The file name is invalid.</exception>
        public string AutoSaveFileName
        {
            get
            {
                // Returns the name without its extension: "ocrs_A1.rec" gives "ocrs_A1"; a name
                // with no dot gives an empty string.
                string fullSessionName = GetLastSessionFileName(GetLastSessionPath(true));
                int extensionStart = fullSessionName.LastIndexOf('.');
                if (extensionStart < 0)
                {
                    return string.Empty;
                }
                return fullSessionName.Substring(0, extensionStart);
            }
            set
            {
                // Only letters, digits and underscores are accepted; an empty value passes and
                // produces ".rec".
                if (value.Any(c => c != '_' && !char.IsLetterOrDigit(c)))
                {
                    throw new ArgumentException(Strings.InvalidCharactersInFileName);
                }
                int fileNameLength = InSight.Sensor.ProcessorConstants.MaxFileNameLength;
                // The limit applies to the name before ".rec" is appended, so the stored name can
                // be four characters longer.
                if (value.Length > InSight.Sensor.ProcessorConstants.MaxFileNameLength)
                {
                    throw new ArgumentException(string.Format(Strings.InvalidFileNameLength, fileNameLength));
                }
                string sessionName = string.Format("{0}.{1}", value, "rec");
                _mAutoTune.LastSessionFileName = sessionName;
            }
        }

        /// <summary>
        /// This will auto save the auto tune session.
        /// </summary>
        private void AutoSave()
        {
            try
            {
                // The name stored afterwards is taken from the path actually written, so a default
                // name becomes the remembered one.
                string autoSavePath = GetLastSessionPath(true);
                byte[] data = _mAutoTune.Export();
                new RemoteFileWriter(InSight).WriteFile(autoSavePath, data);
                _mAutoTune.LastSessionFileName = GetLastSessionFileName(autoSavePath);
            }
            catch (SolmetorCommunicationException)
            {
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                _mView.ShowMessageBox(Strings.Error, ex.Message, System.Windows.Forms.MessageBoxButtons.OK, null);
            }
            catch(Exception)
            {
                
            }
        }

        /// <summary>
        /// Loads a session from the specified path.
        /// </summary>
        private void LoadAutoSave()
        {
            // Passing false means a session is loaded only if one was saved earlier; no default
            // file is guessed.
            string autoSavePath = GetLastSessionPath(false);
            if (!string.IsNullOrEmpty(autoSavePath))
            {
                try
                {
                    Import(autoSavePath);
                }
                catch(Exception)
                {
                    // This is the initial import of the session.  If this import fails,
                    // it is likely that there is not a valid session, so we should ignore it.
                }
            }
        }

        /// <summary>
        /// Resets the auto tune controller.
        /// </summary>
        /// <remarks>
        /// This method is compliment of the constructor.  It will reset all the auto tune
        /// properties to those at init.  Use this method to cancel AutoTune and make sure
        /// the line will "not" be saved.
        /// </remarks>
        public void Reset()
        {
            try
            {
                // The session is ended without applying anything, then the sensor is re-run before
                // a fresh session starts, so the new settings are read from the restored tool.
                _mAutoTune.EndSession(false, false);
                Reinspect();
                // Reinitialising skips the autosave, so the reset starts from the tool's own
                // settings.
                Initialize(Expression, false);
                if (SessionLoaded != null)
                {
                    SessionLoaded(this, EventArgs.Empty);
                }
            }
            catch (SolmetorOcrMaxAutoTune.AutoTuneException ex)
            {
                _mView.ShowMessageBox(Strings.Error, ex.Message, System.Windows.Forms.MessageBoxButtons.OK, null);
                // SessionLoaded is raised even on failure so the view refreshes to whatever state
                // remains.
                if (SessionLoaded != null)
                {
                    SessionLoaded(this, EventArgs.Empty);
                }
            }
            catch (SolmetorCommunicationException)
            {
            }
        }

        /// <summary>
        /// Returns true if the session is active, will also return false for a session abandoned
        /// by another user. 
        /// </summary>
        public bool SessionActive
        {
            get { return _mAutoTune.SessionActive; }
        }

        /// <summary>
        /// Event that is raised after an auto tune session has been closed.  This will 
        /// only fire when a session is abandoned.
        /// </summary>
        public event SolmetorOcrMaxAutoTune.AutoTuneSessionClosedHandler AutoTuneSessionClosed
        {
            add { _mAutoTune.AutoTuneSessionClosed += value; }
            remove { _mAutoTune.AutoTuneSessionClosed -= value; }
        }

        /// <summary>
        /// Deletes all of the current tool records and reloads the factory records.
        /// </summary>
        public void DeleteRecords()
        {
            // Exiting without applying anything ends the session, then a new one is started and
            // queried, with no autosave loaded.
            ExitSession(false, false);
            _mAutoTune.StartSession();
            _mAutoTune.QueryAutoTuneSettings();
            _mAutoTune.LockReadOnlyParameters();
        }

        /// <summary>
        /// Invoke the edit region action to allow the user to edit the inspection region.
        /// </summary>
        public void EditInspectionRegion()
        {
            if (EditRegionHandler != null)
            {
                EditRegionHandler();
            }
        }

        /// <summary>
        /// This will import a file from a given file path, writes the data to the backing
        /// store, and then reinspects the sensor.
        /// </summary>
        /// <param name="path">The path to the file.</param>
        private void Import(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            // Errors are shown to the user here and not rethrown, so LoadAutoSave's own catch only
            // sees failures from outside this block.
            try
            {
                RemoteFileReader reader = new RemoteFileReader(InSight);
                byte[] data = reader.ReadFile(path);
                _mAutoTune.Import(data);
                Reinspect();
            }
            catch (Exception ex)
            {
                //In case of failure during an import, display the following
                //error message to the user.
                _mView.ShowMessageBox(Strings.OcrMaxAutoTuneImportError, ex.Message, System.Windows.Forms.MessageBoxButtons.OK, null);
            }
        }

        /// <summary>
        /// Saves the current auto tune session to an ftp resource.
        /// </summary>
        /// <param name="path">The path of the ftp resource.</param>
        private void Export(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            try
            {
                byte[] data = _mAutoTune.Export();
                RemoteFileWriter writer = new RemoteFileWriter(InSight);
                writer.WriteFile(path, data);
            }
            catch (Exception ex)
            {
                _mView.ShowMessageBox(Strings.OcrMaxAutoTuneExportError, ex.Message, System.Windows.Forms.MessageBoxButtons.OK, null);
            }
        }

        /// <summary>
        /// Fires the event to refresh the tool's arguments
        /// </summary>
        private void FireProcessArgumentUpdatesEvent()
        {
            if (ProcessArgumentUpdatesEvent != null)
            {
                ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This method reparses the expression that was set on the sensor.  If the expression
        /// is not valid on the sensor, or the expression failed to be parsed, the failure
        /// is ignored.
        /// </summary>
        internal void Reinspect()
        {
            try
            {
                // set the expression.  If the expression is invalid, we assume that this expression
                // is not using the autotuned tool since it would be invalid when autotune expressions
                // are generated.  The inspection exception will be ignored.
                if (CellLocation.Row == -1 && CellLocation.Column == -1)
                {
                    // the property sheet sensor is passed in UnitMap sensors.  In this case we need
                    // to simply call single run which will reinspect the UnitMap's cell 0.
                    InSight.GetInternalIsp().SendRunSingleRun(Expression, false, true);
                    // A single run does not go through SetExpression, so listeners are told about
                    // argument changes explicitly.
                    FireProcessArgumentUpdatesEvent();
                }
                else
                {
                    InSight.GetInternalIsp().SetExpression(CellLocation, Expression, false);
                }
            }
            catch (Exception)
            {
            }
        }

        private void ExpressionChangedHandler(object sender, ExpressionEventArgs e)
        {
            // Keeps Expression in step with the sensor so that Reinspect and Reset resend the
            // current text.
            Expression = e.Expression.Expression;
        }
    }
}
