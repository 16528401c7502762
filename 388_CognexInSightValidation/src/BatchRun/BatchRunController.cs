/*
 * Drives a batch validation run over a list of job files, sitting between a view (IBatchRunView)
 * and the sensor object InSight. The user builds the job list by adding files or whole folder
 * trees, picks a report folder, name and format, and starts the run. DoLoadCurrentJob loads jobs
 * one at a time. The sensor's LoadCompleted and ResultsChanged events lead to ValidateCurrentJob
 * on the UI thread, which records the result and calls DoLoadCurrentJob again for the next job.
 * The mState field gates every button handler and the control enabling, so pause and stop requests
 * only take effect once the current job finishes. File and folder lookups try two credential sets
 * and swap them when the second one works.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.Net.Implementation;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Internal;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.Validation.BatchRun
{
    /// <summary>
    /// Not thread-safe on its own: sensor callbacks are pushed back onto the UI thread through
    /// mControl before any shared state is changed.
    /// </summary>
    class BatchRunController
    {
        readonly IBatchRunView mView;
        readonly Control mControl;

        /// <summary>
        /// Holds BatchJobDefinition structs, so any change to an element must be read, modified and
        /// written back by index. Indices here match the rows shown in the view.
        /// </summary>
        List<BatchJobDefinition> mJobList = new List<BatchJobDefinition>(0);

        /// <summary>
        /// Run state machine: READY, RUNNING, PAUSING, PAUSED, STOPPING, STOPPED, COMPLETE,
        /// REPORTED and CLOSED. PAUSING and STOPPING are requests that DoLoadCurrentJob or
        /// ValidateCurrentJob turn into PAUSED or STOPPED once the current job is done.
        /// </summary>
        BatchRunState mState;

        /// <summary>
        /// Index into mJobList of the job being loaded or validated. It only moves forward while
        /// RUNNING, so after a pause the same job is loaded again.
        /// </summary>
        int mCurrentJobIndex;
        int mNumFail;
        int mNumPass;
        int mNumSkipped;

        // The base path is specified by the user (e.g., mReportFolder\mReportName), but the full
        // path may be different if timestamping is enabled.  In that case, the full path has the
        // form dirname\basename_YYYYMMDD_HHMMSS.xlsx.
        string mReportFolder = string.Empty;
        string mReportBaseName = string.Empty;
        BatchRunReportFormat mReportFormat = BatchRunReportFormat.XML;
        BatchRunReport mReport;
        /// <summary>
        /// Captured from the report when the run starts and cleared by GenerateReport once writing
        /// is attempted.
        /// </summary>
        string mReportFullPath;

        /// <summary>
        /// Set once any job has been loaded through this controller. After that, starting a run or
        /// loading a job skips the confirmation prompt.
        /// </summary>
        bool mJobWasLoaded;
        bool mAddTimestamp;

        SolmetorInSight mInSight;
        SolmetorInSightDisplay mDisplay;

        ValidationControl mValControl;
        /// <summary>
        /// Dirty flags for the folder and name text boxes. Any key other than Return marks the box
        /// dirty, so leaving it commits the typed text.
        /// </summary>
        bool mFolderKeysPressed;
        bool mNameKeysPressed;

        /// <summary>
        /// Load result kept while waiting for the validation configuration to arrive. It is reset
        /// to null before each load so that stale ResultsChanged events do nothing.
        /// </summary>
        SolmetorLoadCompletedEventArgs mLoadCompleteEventArgs;

        /// <summary>
        /// Credentials entered by the user, loaded from and saved to ValidationOptions. Which of
        /// these and the default credentials is tried first depends on mUseAlternateCredentials.
        /// </summary>
        TelvarenUserCredentials mAlternateUserCredentials = new TelvarenUserCredentials();
        /// <summary>
        /// When false, default credentials are primary and the alternate credentials are secondary.
        /// SwapCredentials flips it after a lookup succeeds with the secondary set.
        /// </summary>
        bool mUseAlternateCredentials;

        /// <summary>
        /// The control is only used for BeginInvoke, to marshal sensor event handling onto its UI
        /// thread.
        /// </summary>
        public BatchRunController(IBatchRunView view, Control control)
        {
            mView = view;
            mControl = control;
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set { mInSight = value; }
        }

        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        public ValidationControl ValControl
        {
            get { return mValControl; }
            set { mValControl = value; }
        }

        public string ReportFolder
        {
            get { return mReportFolder; }
            set
            {
                // Null is stored as empty so that FolderExists and the report code never see null.
                // Each set refreshes control enabling, which checks that the folder exists.
                mReportFolder = value ?? string.Empty;
                this.UpdateControls();
            }
        }
        
        public string ReportBaseName
        {
            get { return mReportBaseName; }
            set
            {
                mReportBaseName = value ?? string.Empty;
                this.UpdateControls();
            }
        }

        public bool AddTimestamp
        {
            get
            {
                return mAddTimestamp;
            }
            set
            {
                // Only a real change is written to the saved options and triggers a refresh.
                // Setting the same value again does nothing.
                if (mAddTimestamp != value)
                {
                    mAddTimestamp = value;
                    ValidationOptions.Options.ReportAddTimestamp = mAddTimestamp;
                    this.UpdateControls();
                }
            }
        }

        public BatchRunReportFormat ReportFormat
        {
            get
            {
                return mReportFormat;
            }
            set
            {
                // Same change-only rule as AddTimestamp: the format is saved to the options and
                // the controls are refreshed.
                if (mReportFormat != value)
                {
                    mReportFormat = value;
                    ValidationOptions.Options.ReportFormat = mReportFormat;
                    this.UpdateControls();
                }
            }
        }

        public void OnBrowseClick()
        {
            string path = mView.BrowseForFolder();
            // An empty result means the browse dialog was cancelled, so the current folder is
            // kept.
            if (!string.IsNullOrEmpty(path))
            {
                this.OnFolderSelected(path);
            }
        }

        public void OnRunStopClick()
        {
            switch (mState)
            {
                // This used to stop the run but now it requests a stop.
                // The run will end when the current job completes validation.
                case BatchRunState.RUNNING:
                    // Asks validation to stop. The state change completes in ValidateCurrentJob
                    // and DoLoadCurrentJob.
                    mValControl.Stop.Execute();
                    mState = BatchRunState.STOPPING;
                    this.UpdateControls();
                    return;

                case BatchRunState.PAUSING:
                    // Validation has already been asked to stop for the pause, so only the pending
                    // request changes from pause to stop.
                    mState = BatchRunState.STOPPING;
                    this.UpdateControls();
                    return;

                case BatchRunState.PAUSED:
                    // No job is in flight while paused, so the stop finishes right away and the
                    // partial report is written.
                    mState = BatchRunState.STOPPED;
                    this.UpdateJobState(mCurrentJobIndex, BatchJobState.STOPPED);
                    this.UpdateBatchRunStatus(Resources.Validation.BatchRunStopped);
                    this.UpdateControls();
                    this.CompleteReport();
                    return;

                case BatchRunState.CLOSED:
                    return;
            }

            // States with no case above fall through to here and start a new run, which in
            // practice means READY, STOPPED, COMPLETE and REPORTED, the states in which
            // UpdateControls can enable the button.
            if (mJobWasLoaded)
            {
                this.StartBatchRun();
            }
            else
            {
                // Loading a job replaces whatever job the sensor has, so the user confirms before
                // the first load.
                if (SolmetorMessageBox.Show(Resources.Validation.Prompt_LoadNewJob,
                    Resources.Validation.Prompt_LoadNewJobTitle,
                    SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Question) == SolmetorDialogResult.OK)
                {
                    this.StartBatchRun();
                }
            }
        }

        public void OnPauseResumeCloseClick()
        {
            switch (mState)
            {
                // In idle states this button acts as Close or Done.
                case BatchRunState.READY:
                case BatchRunState.STOPPED:
                case BatchRunState.COMPLETE:
                case BatchRunState.REPORTED:
                    mView.Close();
                    break;

                case BatchRunState.RUNNING:
                    // A pause stops the current validation. The job index is not advanced, so on
                    // resume the same job runs again.
                    mValControl.Stop.Execute();
                    mState = BatchRunState.PAUSING;
                    this.UpdateControls();
                    break;

                case BatchRunState.PAUSED:
                    // Resuming reloads the job at mCurrentJobIndex, which was left on the paused
                    // job.
                    mState = BatchRunState.RUNNING;
                    this.UpdateControls();
                    this.DoLoadCurrentJob();
                    break;

                case BatchRunState.PAUSING:
                case BatchRunState.STOPPING:
                case BatchRunState.CLOSED:
                    break;
            }
        }

        public void OnClose()
        {
            // Unsubscribing first keeps later sensor events from driving a controller that is
            // closing.
            if (this.InSight != null)
            {
                this.InSight.ResultsChanged -= this.InSight_ResultsChanged;
                this.InSight.LoadCompleted -= this.InSight_LoadCompleted;
            }

            BatchRunState state = mState;
            // CLOSED is set before stopping validation so that a ValidateCurrentJob already queued
            // through BeginInvoke, or DoLoadCurrentJob, returns at once instead of loading more
            // jobs.
            mState = BatchRunState.CLOSED;

            switch (state)
            {
                // An active or interrupted run still writes the partial report. Idle states have
                // no report pending, and CompleteReport would return null for them anyway.
                case BatchRunState.RUNNING:
                    mValControl.Stop.Execute();
                    this.CompleteReport();
                    break;

                case BatchRunState.PAUSED:
                case BatchRunState.PAUSING:
                case BatchRunState.STOPPING:
                    this.CompleteReport();
                    break;
            }
        }

        public void OnAddJobsClick()
        {
            // Entries with an empty path from the browse dialog are skipped. Paths that match no
            // existing file or folder are dropped by the Exists check.
            foreach (var job in mView.BrowseForJobs()
                                     .Where(j => !string.IsNullOrEmpty(j.Path)))
            {
                // The returned folder is disposed by this using block. Locating it may swap the
                // credential sets, so AddJobTree then uses the set that worked.
                using (var folder = this.LockJobTreeBase(job))
                {
                    if (folder.Exists)
                    {
                        this.AddJobTree(job);
                    }
                }
            }

            // The view and the saved options are refreshed only once, after all selections are
            // added. The options get their own copy of the list.
            mView.UpdateJobList(mJobList);
            ValidationOptions.Options.BatchJobs = new List<BatchJobDefinition>(mJobList);
            this.UpdateControls();
        }

        /// <summary>
        /// Determines what base path to use to subscript into a folder.  The input job
        /// specifies a file or folder.  If the specified folder exists, it is returned.
        /// Otherwise, the containing folder is returned.
        /// </summary>
        /// <param name="job">The job that specifies a path</param>
        /// <returns>A folder that exists from whose subfolders we can subscript</returns>
        TelvarenMappedFolder LockJobTreeBase(BatchJobDefinition job)
        {
            // Try using the primary credentials...

            var credentials = PrimaryCredentials(job);

            // If the job path refers to a file
            using (var file = new TelvarenMappedFile(job.Path, credentials))
            {
                if (file.Exists)
                {
                    // Return the containing folder
                    return new TelvarenMappedFolder(TelvarenMappedFolder.FolderOf(job.Path), credentials);
                }
            }

            // If the job path refers to a folder
            using (var folder = new TelvarenMappedFolder(job.Path, credentials))
            {
                if (folder.Exists)
                {
                    // Return the folder itself
                    return new TelvarenMappedFolder(job.Path, credentials);
                }
            }

            // Try using the secondary credentials...

            // If the job path refers to a file
            using (var file = new TelvarenMappedFile(job.Path, SecondaryCredentials(job.Path)))
            {
                if (file.Exists)
                {
                    // Swap to make them primary
                    this.SwapCredentials();

                    // Return the containing folder
                    var folderPath = TelvarenMappedFolder.FolderOf(job.Path);
                    return new TelvarenMappedFolder(folderPath, PrimaryCredentials(folderPath));
                }
            }

            // If the job path refers to a folder
            using (var folder = new TelvarenMappedFolder(job.Path, SecondaryCredentials(job.Path)))
            {
                if (folder.Exists)
                {
                    // Swap to make them primary
                    this.SwapCredentials();

                    // Return the folder itself
                    return new TelvarenMappedFolder(job.Path, PrimaryCredentials(job.Path));
                }
            }

            // If never found the path, fall back to the path itself
            // using the primary credentials.
            return new TelvarenMappedFolder(job.Path, credentials);
        }

        /// <summary>
        /// Expands one path into job entries. A file is appended as is. A folder contributes its
        /// *.job files and then its subfolders, recursing depth first, so folders themselves never
        /// become entries. Lookups here use only the primary credentials, because GetFiles and
        /// GetSubfolders are called with checkSecondary false.
        /// </summary>
        void AddJobTree(BatchJobDefinition job)
        {
            // If the path is already in the job list
            if (mJobList.Any(oldJob => string.Compare(job.Path, oldJob.Path, true) == 0))
            {
                // Skip it to avoid infinite recursion
                return;
            }

            // If the path refers to a file
            using (var file = new TelvarenMappedFile(job.Path, this.PrimaryCredentials(job)))
            {
                if (file.Exists)
                {
                    // Just append it to the job list
                    mJobList.Add(job);
                    return;
                }
            }

            // List all files and folders
            var files = this.GetFiles(job.Path, "*.job", false);
            var folders = this.GetSubfolders(job.Path, false);

            // Recurse
            var subJobs = new string[files.Length + folders.Length];
            files.CopyTo(subJobs, 0);
            folders.CopyTo(subJobs, files.Length);
            foreach (var subJobPath in subJobs)
            {
                // The display path keeps the user's form of the parent. For example, with Path
                // C:\A, DisplayPath X:\A and child C:\A\b.job, the suffix \b.job is combined with
                // X:\A. New entries are always included.
                this.AddJobTree(new BatchJobDefinition
                {
                    Path = subJobPath,
                    DisplayPath = (job.DisplayPath == null) ? null :
                        TelvarenMappedFolder.Combine(job.DisplayPath, subJobPath.Substring(job.Path.Length)),
                    Include = true
                });
            }
        }

        public void OnRemoveJobsClick()
        {
            // Sort because we're removing the jobs back to front
            int[] selected = mView.SelectedJobsIndices.OrderBy(i => i).ToArray();
            // Remove from list, back to front
            for (int i = selected.Length - 1; i > -1; i--)
            {
                int index = selected[i];
                // Indices outside the list are ignored instead of throwing.
                if (0 <= index && index < mJobList.Count)
                {
                    mJobList.RemoveAt(index);
                }
            }

            mView.UpdateJobList(mJobList);
            // Stored as a copy so that later in-place changes to mJobList, such as result states,
            // are not written into the options.
            ValidationOptions.Options.BatchJobs = new List<BatchJobDefinition>(mJobList);
            this.UpdateControls();
        }

        public void OnRemoveAllJobsClick()
        {
            mJobList.Clear();
            mView.UpdateJobList(mJobList);
            ValidationOptions.Options.BatchJobs = new List<BatchJobDefinition>(mJobList);
            this.UpdateControls();
        }

        public void OnLoadJobClicked()
        {
            // Loading needs exactly one selected job. With none or several selected, nothing
            // happens.
            if (mView.SelectedJobsIndices.Length != 1)
            {
                return;
            }

            if (!mJobWasLoaded &&
                SolmetorMessageBox.Show(Resources.Validation.Prompt_LoadNewJob,
                    Resources.Validation.Prompt_LoadNewJobTitle, 
                    SolmetorMessageBoxButtons.OKCancel, 
                    SolmetorMessageBoxIcons.Question) != SolmetorDialogResult.OK)
            {
                return;
            }

            try
            {
                int index = mView.SelectedJobsIndices[0];
                var job = mJobList[index];
                string jobFilePath = job.Path;
                // FileExists may swap the credential sets as a side effect when only the secondary
                // set can see the file.
                if (this.FileExists(job))
                {
                    mJobWasLoaded = true;
                    // Paths with the ftp: scheme are loaded through LoadJobFile with the job
                    // server flag. Every other path goes through LoadJobFileLocallyUsingFtp.
                    if (jobFilePath.StartsWith("ftp:", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.InSight.File.LoadJobFile(jobFilePath, job.JobServer);
                    }
                    else
                    {
                        this.InSight.File.LoadJobFileLocallyUsingFtp(jobFilePath);
                    }
                }
            }
            catch
            {
                // Probably the sensor is not connected
            }
        }

        public void OnRefreshJobList()
        {
            mView.UpdateJobList(mJobList);
        }

        public void OnJobCheckedChanged(bool[] isChecked)
        {
            // A length mismatch means the view and the list are out of step, so the whole update
            // is dropped.
            if (isChecked.Length != mJobList.Count)
            {
                // Hmm, misunderstanding
                return;
            }
            for (int i = 0; i < isChecked.Length; i++)
            {
                // Structure is value type, get it, change it, set it back
                var job = mJobList[i];
                job.Include = isChecked[i];
                mJobList[i] = job;
            }
            // The include flags are saved right away, as a copy, so they survive reopening.
            ValidationOptions.Options.BatchJobs = new List<BatchJobDefinition>(mJobList);
        }

        public void OnFolderSelected(string path)
        {
            try
            {
                // Just to check validity of folder
                var uri = new Uri(path ?? string.Empty);
                this.ReportFolder = path;

                if (!string.IsNullOrEmpty(path))
                {
                    // Only a folder that parses is added to the MRU list, and the view's dropdown
                    // is refreshed from the saved list.
                    ValidationOptions.Options.AddMruReportFolder(path);
                    mView.SetMruReportFolders(ValidationOptions.Options.MruReportFolders.ToArray());
                }
            }
            catch
            {
                // Any failure, including one from the MRU update, leaves the folder empty. An
                // empty folder keeps Run disabled because FolderExists returns false for it.
                this.ReportFolder = string.Empty;
            }
        }

        public void OnFolderKeyDown(Keys keyCode)
        {
            if (keyCode == Keys.Return)
            {
                // Return commits the current text, which is expected to have reached mReportFolder
                // through the ReportFolder property, and clears the dirty flag.
                this.OnFolderSelected(mReportFolder);
                mFolderKeysPressed = false;
            }
            else
            {
                mFolderKeysPressed = true;
            }
        }

        public void OnFolderLeave()
        {
            // Leaving the box after typing commits the text the same way pressing Return does.
            if (mFolderKeysPressed)
            {
                this.OnFolderKeyDown(Keys.Return);
            }
        }
        
        public void OnBaseNameSelected(string name)
        {
            try
            {
                // No format check is made on the name. The report decides later, through
                // FullReportFileIsLegal, whether the combined path is usable.
                this.ReportBaseName = name ?? string.Empty;

                if (!string.IsNullOrEmpty(name))
                {
                    ValidationOptions.Options.AddMruReportName(name);
                    mView.SetMruReportNames(ValidationOptions.Options.MruReportNames.ToArray());
                }
            }
            catch
            {
            }
        }

        public void OnNameKeyDown(Keys keyCode)
        {
            if (keyCode == Keys.Return)
            {
                // Same commit-on-Return and commit-on-leave scheme as the folder box, using
                // mNameKeysPressed.
                this.OnBaseNameSelected(mReportBaseName);
                mNameKeysPressed = false;
            }
            else
            {
                mNameKeysPressed = true;
            }
        }

        public void OnNameLeave()
        {
            if (mNameKeysPressed)
            {
                this.OnNameKeyDown(Keys.Return);
            }
        }

        public void OnCredentialsClicked()
        {
            // Show modal dialog box then remember results
            mAlternateUserCredentials = mView.GetCredentials(mAlternateUserCredentials);
            ValidationOptions.Options.UserCredentials = mAlternateUserCredentials;
        }

        /// <summary>
        /// Update controls based on state of internal state variables that
        /// control run state and options, based on values in list and navigation.
        /// </summary>
        public void UpdateControls()
        {
            // Control enabling is derived only from mState, the job list, the selection and the
            // report settings. CLOSED has no case, so only the run buttons are refreshed in that
            // state.
            switch (mState)
            {
                case BatchRunState.RUNNING:
                case BatchRunState.PAUSED:
                    // During a run the list stays visible and usable, but nothing that changes the
                    // jobs or the report target can be edited.
                    mView.JobsListEnabled = true;
                    mView.AddJobsEnabled = false;
                    mView.RemoveAllJobsEnabled = false;
                    mView.RemoveJobsEnabled = false;
                    mView.LoadJobEnabled = false;
                    mView.IncludeAllEnabled = false;
                    mView.ExcludeAllEnabled = false;
                    mView.ReportFolderEnabled = false;
                    mView.BrowseReportFolderEnabled = false;
                    mView.ReportNameEnabled = false;
                    mView.ReportFormatEnabled = false;
                    mView.AddTimestampEnabled = false;
                    mView.CredentialsEnabled = false;
                    mView.RunStopEnabled = true;
                    mView.PauseDoneEnabled = true;
                    break;

                case BatchRunState.READY:
                case BatchRunState.STOPPED:
                case BatchRunState.COMPLETE:
                case BatchRunState.REPORTED:
                    mView.JobsListEnabled = true;
                    mView.AddJobsEnabled = true;
                    mView.RemoveAllJobsEnabled = (mJobList.Count > 0);
                    mView.RemoveJobsEnabled = (mView.SelectedJobsIndices.Length > 0);
                    mView.LoadJobEnabled = (mView.SelectedJobsIndices.Length == 1);
                    mView.IncludeAllEnabled = true;
                    mView.ExcludeAllEnabled = true;
                    mView.ReportFolderEnabled = true;
                    mView.BrowseReportFolderEnabled = true;
                    mView.ReportNameEnabled = true;
                    mView.ReportFormatEnabled = true;
                    mView.AddTimestampEnabled = true;
                    mView.CredentialsEnabled = true;
                    // Run needs at least one job, an existing report folder, and either a base
                    // name or a timestamp, since a timestamp alone still yields a file name.
                    // FolderExists touches the file system on every refresh and may swap the
                    // credential sets.
                    mView.RunStopEnabled = (mJobList.Count > 0) &&
                        this.FolderExists(mReportFolder) &&
                        (!string.IsNullOrEmpty(mReportBaseName) || mAddTimestamp);
                    mView.PauseDoneEnabled = true;
                    break;

                // While a pause or stop is pending, every control is disabled until the current
                // job finishes.
                case BatchRunState.PAUSING:
                case BatchRunState.STOPPING:
                    mView.JobsListEnabled = false;
                    mView.AddJobsEnabled = false;
                    mView.RemoveAllJobsEnabled = false;
                    mView.RemoveJobsEnabled = false;
                    mView.LoadJobEnabled = false;
                    mView.IncludeAllEnabled = false;
                    mView.ExcludeAllEnabled = false;
                    mView.ReportFolderEnabled = false;
                    mView.BrowseReportFolderEnabled = false;
                    mView.ReportNameEnabled = false;
                    mView.ReportFormatEnabled = false;
                    mView.AddTimestampEnabled = false;
                    mView.CredentialsEnabled = false;
                    mView.RunStopEnabled = false;
                    mView.PauseDoneEnabled = false;
                    break;
            }

            // Called in every state, CLOSED included, so the view can relabel the run and pause
            // buttons.
            mView.UpdateRunButtons(mState);
        }

        public void LoadOptions()
        {
            var options = ValidationOptions.Options;

            var mru = options.MruReportFolders.ToArray();
            // The most recently used folder and name, first in each list, become the current
            // values. The fields are set directly, which bypasses the property setters and their
            // writes back to the options.
            if (mru.Length != 0)
            {
                mView.SetMruReportFolders(mru);
                mReportFolder = mru[0];
            }

            mru = options.MruReportNames.ToArray();
            if (mru.Length != 0)
            {
                mView.SetMruReportNames(mru);
                mReportBaseName = mru[0];
            }

            mAddTimestamp = options.ReportAddTimestamp;
            mReportFormat = options.ReportFormat;
            // The format and timestamp fields are assigned before SetReport is called on the view.
            mView.SetReport();

            // The job list is rebuilt from a copy of the saved jobs, so edits here do not alias
            // the options' list.
            mJobList = new List<BatchJobDefinition>(options.BatchJobs);
            mView.UpdateJobList(mJobList);

            this.UpdateControls();

            mAlternateUserCredentials = options.UserCredentials;
        }

        void StartBatchRun()
        {
            // Any report left over from an earlier run is released before a new one is created.
            if (mReport != null)
            {
                mReport.Dispose();
            }

            mReport = new BatchRunReport(ReportFormat, ReportFolder, ReportBaseName, AddTimestamp);
            mReport.DefaultCredentials = this.DefaultCredentials(ReportFolder);
            mReport.AlternateCredentials = mAlternateUserCredentials;

            // Returning here leaves mState unchanged, so the user can fix the report settings and
            // press Run again.
            if (!mReport.FullReportFileIsLegal)
            {
                // Resource: Report name or location is not valid, Error
                SolmetorMessageBox.Show(Resources.Validation.ReportNameOrLocationIsNotValid,
                    Resources.Validation.Error,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
                mReport.Dispose();
                mReport = null;

                return;
            }
            else if (mReport.ReportFileExists)
            {
                // Resource: Report File Already Exists.rnOverwrite Report File?, Warning
                if (SolmetorMessageBox.Show(string.Format(
                    Resources.Validation.ReportFileAlreadyExistsrnOverwriteReportFile,
                    mReport.FullReportName),
                    Resources.Validation.Warning,
                    SolmetorMessageBoxButtons.OKCancel,
                    SolmetorMessageBoxIcons.Warning) != SolmetorDialogResult.OK)
                {
                    mReport.Dispose();
                    mReport = null;

                    return;
                }
            }
            // The full name is cached because GenerateReport writes to mReportFullPath, not to a
            // name it recomputes.
            mReport.SetStartTime();
            mReportFullPath = mReport.FullReportName;

            for (int i = 0; i < mJobList.Count; i++)
            {
                // Every job is reset to READY, so results from an earlier run are cleared before
                // counting restarts from zero.
                this.UpdateJobState(i, BatchJobState.READY);
            }

            mCurrentJobIndex = 0;
            mNumFail = 0;
            mNumPass = 0;
            mNumSkipped = 0;

            mState = BatchRunState.RUNNING;
            this.UpdateControls();

            // Starts the load of the first job. The rest of the run is driven by sensor events.
            this.DoLoadCurrentJob();
        }

        /// <summary>
        /// Central step of the run. It first honours CLOSED, a pending stop or a pending pause. It
        /// then walks forward from mCurrentJobIndex, handling excluded and missing jobs inline,
        /// until one job starts loading. At that point it returns, and ValidateCurrentJob calls it
        /// again once validation ends. With no jobs left it finishes the run and the report.
        /// </summary>
        void DoLoadCurrentJob()
        {
            if (mState == BatchRunState.CLOSED)
            {
                return;
            }

            // A stop request becomes STOPPED here. The current job is marked stopped and the
            // partial report is written.
            if (mState == BatchRunState.STOPPING)
            {
                mState = BatchRunState.STOPPED;
                this.UpdateJobState(mCurrentJobIndex, BatchJobState.STOPPED);
                this.UpdateBatchRunStatus(Resources.Validation.BatchRunStopped);
                this.UpdateControls();
                this.CompleteReport();
                return;
            }

            // A pause request becomes PAUSED without advancing, so resuming reloads the same job.
            if (mState == BatchRunState.PAUSING)
            {
                mState = BatchRunState.PAUSED;
                this.UpdateJobState(mCurrentJobIndex, BatchJobState.PAUSED);
                this.UpdateBatchRunStatus(Resources.Validation.BatchRunPaused);
                this.UpdateControls();
                return;
            }

            while (mCurrentJobIndex < mJobList.Count)
            {
                this.UpdateBatchRunStatus(Resources.Validation.BatchRunInProgress);

                BatchJobDefinition job = mJobList[mCurrentJobIndex];
                string path = job.Path;
                // Excluded jobs count as skipped. Missing files and load failures count as
                // failures, and the loop moves on without waiting for the sensor.
                if (!job.Include)
                {
                    this.UpdateJobState(mCurrentJobIndex, BatchJobState.EXCLUDED);
                    mNumSkipped++;
                }
                else
                {
                    this.UpdateJobState(mCurrentJobIndex, BatchJobState.LOADING);

                    if (!this.FileExists(job))
                    {
                        this.UpdateJobState(mCurrentJobIndex, BatchJobState.NOT_FOUND);
                        mNumFail++;
                    }
                    else
                    {
                        // Removing the handlers before adding them keeps a handler from being
                        // attached twice if an earlier load left one attached.
                        this.InSight.ResultsChanged -= this.InSight_ResultsChanged;
                        this.InSight.LoadCompleted -= this.InSight_LoadCompleted;

                        mLoadCompleteEventArgs = null;
                        this.InSight.ResultsChanged += this.InSight_ResultsChanged;
                        this.InSight.LoadCompleted += this.InSight_LoadCompleted;

                        try
                        {
                            mJobWasLoaded = true;
                            if (path.StartsWith("ftp:", StringComparison.InvariantCultureIgnoreCase))
                            {
                                this.InSight.File.LoadJobFile(path, job.JobServer);
                            }
                            else
                            {
                                this.InSight.File.LoadJobFileLocallyUsingFtp(path);
                            }
                            // The load is asynchronous. Returning here hands control to
                            // InSight_LoadCompleted, leaving mCurrentJobIndex on this job.
                            return;
                        }
                        catch
                        {
                            // A load that throws never raises its events, so the handlers are
                            // removed here and the loop continues with the next job.
                            this.InSight.ResultsChanged -= this.InSight_ResultsChanged;
                            this.InSight.LoadCompleted -= this.InSight_LoadCompleted;

                            this.UpdateJobState(mCurrentJobIndex, BatchJobState.NOT_LOADED);
                            mNumFail++;
                        }
                    }
                }
                mCurrentJobIndex++;
            }

            // Reached only after all jobs are processed. The status then shows 100 percent,
            // because mCurrentJobIndex equals the job count.
            mState = BatchRunState.COMPLETE;
            this.UpdateBatchRunStatus(Resources.Validation.BatchRunComplete);
            this.UpdateControls();
            // CompleteReport returns null if no report was in progress or writing it failed. In
            // that case the user is not offered a view.
            string fullReportFileName = this.CompleteReport();

            // Only ask about showing the report if it was generated
            if (!string.IsNullOrEmpty(fullReportFileName))
            {
                // Ask if they want to see it
                // Resource: Batch run complete and report saved.rnrnView the report?, Batch Run
                if (SolmetorMessageBox.Show(Resources.Validation.BatchRunCompleteAndReportSaved,
                    Resources.Validation.TestrunBatchRun,
                    SolmetorMessageBoxButtons.OK | SolmetorMessageBoxButtons.View,
                    SolmetorMessageBoxIcons.Information) == SolmetorDialogResult.View)
                {
                    if (!fullReportFileName.StartsWith("ftp:", StringComparison.InvariantCultureIgnoreCase))
                    {
                        try
                        {
                            // Local report paths are made absolute before opening. If that fails,
                            // the error is traced and the name is opened as it was.
                            fullReportFileName = Path.GetFullPath(fullReportFileName);
                        }
                        catch (Exception e)
                        {
                            SolmetorTrace.Ise.Error.TraceException(e);
                        }
                    }
                    // Process.Start opens the file with the program associated with its type in
                    // the shell.
                    Process.Start(fullReportFileName);
                }
            }

            // REPORTED enables the same controls as COMPLETE, so only the status is refreshed. In
            // REPORTED the progress percent shows 0.
            mState = BatchRunState.REPORTED;
            this.UpdateBatchRunStatus(Resources.Validation.BatchRunComplete);
        }

        /// <summary>
        /// One-shot handler: it removes itself first so that only one load result is handled per
        /// job.
        /// </summary>
        void InSight_LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
        {
            this.InSight.LoadCompleted -= this.InSight_LoadCompleted;

            // If the validation config is already known, validate now, in the co-listener
            // Otherwise, when the validation config arrives - see InSight_ResultsChanged
            if (this.ValControl.EmptyValidationConfig && e.JobLoaded && e.Succeeded)
            {
                // A successful load without a validation configuration yet waits for
                // InSight_ResultsChanged. Every other outcome, including a failed load, goes
                // straight to ValidateCurrentJob.
                mLoadCompleteEventArgs = e;
            }
            else
            {
                this.InSight.ResultsChanged -= this.InSight_ResultsChanged;
                // BeginInvoke runs validation on the UI thread after this event handler returns,
                // instead of running it inside the sensor callback.
                mControl.BeginInvoke(new BatchJobLoadedHandler(this.ValidateCurrentJob), this, e);
            }
        }

        void InSight_ResultsChanged(object sender, EventArgs e)
        {
            // ResultsChanged events that arrive before the load has completed are ignored. The
            // first one after it starts validation, and the handler then removes itself.
            if (mLoadCompleteEventArgs != null)
            {
                this.InSight.ResultsChanged -= this.InSight_ResultsChanged;
                mControl.BeginInvoke(new BatchJobLoadedHandler(this.ValidateCurrentJob), this, mLoadCompleteEventArgs);
            }
        }
        /// <summary>
        /// Signature matching ValidateCurrentJob, so it can be passed to BeginInvoke along with its
        /// arguments.
        /// </summary>
        delegate void BatchJobLoadedHandler(object sender, SolmetorLoadCompletedEventArgs e);
        /// <summary>
        /// Runs on the UI thread for each loaded job. It records the job's outcome and updates the
        /// counters, advances only while RUNNING, and then lets DoLoadCurrentJob choose what
        /// happens next.
        /// </summary>
        void ValidateCurrentJob(object sender, SolmetorLoadCompletedEventArgs e)
        {
            // Race
            if (mState == BatchRunState.CLOSED)
            {
                return;
            }

            if (mState == BatchRunState.PAUSING)
            {
                // A pause or stop requested during the load is recorded on the job, and the job is
                // not validated.
                this.UpdateJobState(mCurrentJobIndex, BatchJobState.PAUSED);
            }
            else if (mState == BatchRunState.STOPPING)
            {
                this.UpdateJobState(mCurrentJobIndex, BatchJobState.STOPPED);
            }
            else if (e.Succeeded && e.JobLoaded)
            {
                // A disabled RunFromDialog command is taken to mean the loaded job has no
                // validation configuration, which counts as a failure.
                if (mValControl.RunFromDialog.Enabled)
                {
                    this.UpdateJobState(mCurrentJobIndex, BatchJobState.VALIDATING);
                    // The state is checked again after Execute, because pause, stop or close may
                    // have been requested while validation ran.
                    mValControl.RunFromDialog.Execute();

                    // Race
                    if (mState == BatchRunState.CLOSED)
                    {
                        return;
                    }

                    if (mState == BatchRunState.STOPPING)
                    {
                        this.UpdateJobState(mCurrentJobIndex, BatchJobState.STOPPED);
                    }
                    else if (mState == BatchRunState.PAUSING)
                    {
                        // A job interrupted by a pause goes back to READY. DoLoadCurrentJob then
                        // marks it PAUSED, and on resume it is validated again.
                        this.UpdateJobState(mCurrentJobIndex, BatchJobState.READY);
                    }
                    else if (mValControl.ValidationResult == TelvarenValidationStatus.Pass)
                    {
                        this.UpdateJobState(mCurrentJobIndex, BatchJobState.PASSED);
                        mNumPass++;
                    }
                    else
                    {
                        this.UpdateJobState(mCurrentJobIndex, BatchJobState.FAILED);
                        mNumFail++;
                    }
                }
                else
                {
                    this.UpdateJobState(mCurrentJobIndex, BatchJobState.NO_VALIDATION_CONFIGURATION);
                    mNumFail++;
                }
            }
            else
            {
                this.UpdateJobState(mCurrentJobIndex, BatchJobState.NOT_LOADED);
                mNumFail++;
            }

            // Handle progress display state...

            BatchRunState state = mState;
            // The index advances only in RUNNING. For a pause or stop it stays on this job, so
            // DoLoadCurrentJob marks the right job and resume restarts it.
            if (state == BatchRunState.RUNNING)
            {
                mCurrentJobIndex++;
            }
            this.DoLoadCurrentJob();
        }

        void UpdateBatchRunStatus(string msg)
        {
            string status;
            int percent;

            int numTotal = mJobList.Count;
            // Stopped and reported runs show 0 percent. Otherwise the percent is rounded up. With
            // 4 jobs and index 1, (100 + 4) / 4 = 26. At index 4, (400 + 4) / 4 = 101, capped to
            // 100. With 0 jobs the divisor becomes 1 and the result is 0.
            if (mState == BatchRunState.STOPPED || mState == BatchRunState.REPORTED)
            {
                percent = 0;
            }
            else
            {
                percent = Math.Min(100, (this.mCurrentJobIndex * 100 + numTotal) / Math.Max(1, numTotal));
            }
            // Format arguments in order: message, jobs processed so far, total jobs, passed,
            // failed, skipped.
            status = string.Format(Resources.Validation.OfJobsProcessedPassedFailedSkipped, msg, mCurrentJobIndex, numTotal, mNumPass, mNumFail, mNumSkipped);

            // The first argument is false only in READY, before any run has started.
            mView.UpdateStatus(mState != BatchRunState.READY, percent, status);
        }

        /// <summary>
        /// If report in progress, finishes writing it
        /// </summary>
        /// <returns>Report(s) created, if any</returns>
        string CompleteReport()
        {
            // No report in progress means there is nothing to finish, so a second call after the
            // report is written returns null.
            if (mReport != null)
            {
                mReport.SetFinishTime();

                return this.GenerateReport();
            }
            return null;
        }

        /// <summary>
        /// If report in memory or in temporary file on disk, write it to destination
        /// as requested by user.
        /// </summary>
        /// <returns>Report path</returns>
        string GenerateReport()
        {
            // If report has not yet been saved...
            if (mReport != null)
            {
                // The result is the path cached when the run started. The report is written in one
                // pass: open, one item per job, close.
                string result = mReportFullPath;
                try
                {
                    mReport.OpenReport(this.InSight.Sensor.HostName, mReportFullPath);
                    foreach (var job in mJobList)
                    {
                        // The user-facing display path is preferred, and the raw path is used when
                        // no display path is set.
                        var path = string.IsNullOrEmpty(job.DisplayPath) ? job.Path : job.DisplayPath;
                        mReport.AddItemToReport(path, job.Result);
                    }
                    mReport.CloseReport();
                    mReport.Dispose();
                    mReport = null;
                }
                catch
                {
                    // Resource: Unable to Create Report File, Error
                    SolmetorMessageBox.Show(Resources.Validation.UnableToCreateReportFile, Resources.Validation.Error,
                        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                    if (mReport != null)
                    {
                        mReport.Dispose();
                        mReport = null;
                    }
                    result = null;
                }

                // The cached path is cleared on both success and failure, which ties it to a
                // single run.
                mReportFullPath = null;
                return result;
            }
            return null;
        }

        /// <summary>
        /// Checks the primary credential set and then the secondary set. A hit with the secondary
        /// set swaps the sets, so later lookups try the working set first.
        /// </summary>
        bool FileExists(BatchJobDefinition job)
        {
            var path = job.Path;
            using (var file = new TelvarenMappedFile(path, this.PrimaryCredentials(job)))
            {
                if (file.Exists)
                {
                    return true;
                }
            }

            using (var file = new TelvarenMappedFile(path, this.SecondaryCredentials(path)))
            {
                if (file.Exists)
                {
                    this.SwapCredentials();
                    return true;
                }
            }
            return false;
        }

        bool FolderExists(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }
            if (folderPath.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase) &&
                folderPath.IndexOf('/', "ftp://".Length) < 0)
            {
                // FTP site with no dir is not good
                return false;
            }
            // Same primary-then-secondary lookup, with the same swap on success, as FileExists.
            using (var reportFolder = new TelvarenMappedFolder(folderPath, this.PrimaryCredentials(folderPath)))
            {
                if (reportFolder.Exists)
                {
                    return true;
                }
            }

            using (var reportFolder = new TelvarenMappedFolder(folderPath, this.SecondaryCredentials(folderPath)))
            {
                if (reportFolder.Exists)
                {
                    this.SwapCredentials();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns matching file paths converted to unmapped form, or an empty array if the folder
        /// cannot be reached. The secondary set is tried only when checkSecondary is true.
        /// </summary>
        string[] GetFiles(string folderPath, string pattern, bool checkSecondary)
        {
            using (var folder = new TelvarenMappedFolder(folderPath, this.PrimaryCredentials(folderPath)))
            {
                if (folder.Exists)
                {
                    return ConvertToUnmappedPaths(folder, folder.GetFiles(string.Empty, pattern));
                }
            }

            if (checkSecondary)
            { 
                using (var folder2 = new TelvarenMappedFolder(folderPath, this.SecondaryCredentials(folderPath)))
                {
                    if (folder2.Exists)
                    {
                        this.SwapCredentials();
                        return ConvertToUnmappedPaths(folder2, folder2.GetFiles(string.Empty, pattern));
                    }
                }
            }
            return new string[0];
        }

        /// <summary>
        /// Subfolder counterpart of GetFiles, with the same credential order, the same swap and the
        /// same empty-array fallback.
        /// </summary>
        string[] GetSubfolders(string folderPath, bool checkSecondary)
        {
            using (var folder = new TelvarenMappedFolder(folderPath, this.PrimaryCredentials(folderPath)))
            {
                if (folder.Exists)
                {
                    return ConvertToUnmappedPaths(folder, folder.GetFolders());
                }
            }
            
            if (checkSecondary)
            {
                using (var folder2 = new TelvarenMappedFolder(folderPath, this.SecondaryCredentials(folderPath)))
                {
                    if (folder2.Exists)
                    {
                        this.SwapCredentials();
                        return ConvertToUnmappedPaths(folder2, folder2.GetFolders());
                    }
                }
            }
            return new string[0];
        }

        /// <summary>
        /// Rewrites mapped paths into the folder's unmapped form, in place in the given array,
        /// which is also returned. For example, with mapped M:\jobs, unmapped \\srv\jobs and entry
        /// M:\jobs\a.job, it skips 7 + 1 characters and combines a.job with \\srv\jobs. Entries
        /// without the mapped prefix are left unchanged.
        /// </summary>
        static string[] ConvertToUnmappedPaths(TelvarenMappedFolder folder, string[] names)
        {
            var unmappedFolderPath = folder.UnmappedPath;
            var mappedFolderPath = folder.MappedPath;
            if (!mappedFolderPath.Equals(unmappedFolderPath, StringComparison.InvariantCultureIgnoreCase))
            {
                // The extra 1 skips the separator that follows the mapped folder prefix.
                int mappedFolderPathLength = mappedFolderPath.Length + 1;
                for (int i = 0; i < names.Length; i++)
                {
                    var name = names[i];
                    if (name.StartsWith(mappedFolderPath))
                    {
                        names[i] = TelvarenMappedFolder.Combine(unmappedFolderPath, name.Substring(mappedFolderPathLength));
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// Because this can be called in the context of an async callback.
        /// </summary>
        /// <param name="index">job index under consideration</param>
        /// <param name="state">new job state</param>
        void UpdateJobState(int index, BatchJobState state)
        {
            try
            {
                // Need to do this nutty get/update/set thing, because
                // job is a struct (value type).
                var job = mJobList[index];
                job.Result = state;
                mJobList[index] = job;
                mView.UpdateJobState(index, state);
            }
            catch
            {
                // Indeterminate timing window
            }
        }

        TelvarenUserCredentials InSightCredentials
        {
            get
            {
                // The sensor's own credentials, using its FTP port. If the settings cannot be
                // read, the standard FTP port 21 is used.
                int port;
                try
                {
                    port = this.InSight.Sensor.GetSettings().NetworkSettings.FtpSettings.LocalPort;
                }
                catch
                {
                    port = 21;
                }
                return new TelvarenUserCredentials(this.InSight.Username, this.InSight.Password, string.Empty, port);
            }
        }

        TelvarenUserCredentials JobServerCredentials
        {
            get
            {
                // The job server's credentials and port come from the sensor settings. If they
                // cannot be read, the sensor's own credentials are used instead.
                try
                {
                    var js = this.InSight.Sensor.GetSettings().JobServerSettings;
                    return new TelvarenUserCredentials(js.Username, js.Password, string.Empty, js.Port);
                }
                catch
                {
                    // Use instead
                    return this.InSightCredentials;
                }
            }
        }

        TelvarenUserCredentials DefaultCredentials(string path)
        {
            return path.StartsWith("ftp://", StringComparison.InvariantCultureIgnoreCase) ? InSightCredentials : new TelvarenUserCredentials();
        }

        TelvarenUserCredentials PrimaryCredentials(BatchJobDefinition job)
        {
            // Job server entries always use the job server credentials, whatever the primary or
            // secondary order is.
            return job.JobServer ? JobServerCredentials : this.PrimaryCredentials(job.Path);
        }

        TelvarenUserCredentials PrimaryCredentials(string path)
        {
            // Primary and secondary are always opposite sets. With mUseAlternateCredentials false,
            // primary is DefaultCredentials and secondary is the user's alternate credentials, and
            // the reverse when it is true.
            return mUseAlternateCredentials ? mAlternateUserCredentials : this.DefaultCredentials(path);
        }

        TelvarenUserCredentials SecondaryCredentials(string path)
        {
            return mUseAlternateCredentials ? this.DefaultCredentials(path) : mAlternateUserCredentials;
        }

        void SwapCredentials()
        {
            // Called after a lookup succeeds with the secondary set, so every later primary lookup
            // starts with the set that just worked.
            mUseAlternateCredentials = !mUseAlternateCredentials;
        }
    }
}
