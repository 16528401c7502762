/*
 * Tracks image-save work for one connected system: a locked queue of save actions, the action
 * being processed, and the folder and file names the saves use. Callers queue work with
 * AddNextSaveAction, a worker takes one action at a time with GetNextSaveAction, and
 * CompleteAction finishes it and signals a wait event that WaitForSaveToComplete polls while
 * pumping UI messages. When the current action completes and the queue is empty, the image
 * configuration and results index recorded earlier are written back, and the results queue's
 * saving flag is cleared. Connection-state events subscribe to or drop the job-change and
 * auto-save services and rebuild folder names, which also marks the file indices as needing
 * initialization.
 */
using System.Collections.Generic;
using System.Threading;
using System;
using Cognex.Telvaren;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Controls;
using System.Windows.Forms;
using Cognex.VisionView.Common.Properties;
using System.ComponentModel;
using Cognex.VisionView.Common;

namespace Cognex.VisionView.Common
{
    // Imported here so that Strings names this class, not the global namespace's Strings of part 120.
    using Cognex.VisionView.Common.Properties;
    /// <summary>
    /// Disposal does its work only when called through Dispose(); the finalizer passes false, so it
    /// releases and unsubscribes nothing.
    /// </summary>
    public class ImageSaveSystemConnection : System.IDisposable
    {
        /// <summary>
        /// Passed as autoSaveNumber to AllocatedAutoSaveFileNames to mean that no older file is
        /// picked for deletion.
        /// </summary>
        private const int cNoAutoSaveImages = -1;
        public const char SeperatorCharacter = '_';
        private int _lastIndex = 1;
        /// <summary>
        /// Number appended to SaveRootName for the next allocated name; it grows by one per
        /// allocation and is reset by InitializeDestinationFolder.
        /// </summary>
        private int _currentIndex = 1;
        private bool _connected;
        /// <summary>
        /// Guards _saveImages and the CurrentSaveAction updates made inside those blocks;
        /// SetupFolderNames uses a different lock.
        /// </summary>
        private object _syncLock = new object();
        private ImageSavePresenter _parent;
        /// <summary>
        /// Auto-reset event: CompleteAction sets it when the current action finishes,
        /// GetNextSaveAction resets it, and WaitForSaveToComplete waits on it.
        /// </summary>
        private AutoResetEvent _saveComplete = new AutoResetEvent(false);
        private Queue<ImageSaveAction> _saveImages = new Queue<ImageSaveAction>();
        private ITelvarenResultsQueueAutoSaveService _autoSaveService;
        private ITelvarenChangeJobService _jobService;
        public bool Enabled = true;

        public TelvarenSystemConnection System;
        /// <summary>
        /// The action handed out by GetNextSaveAction; null while nothing is being processed.
        /// </summary>
        public ImageSaveAction CurrentSaveAction { get; private set; }
        public string DefaultSaveRootName;
        public string PreferredSubFolder;
        public string Folder;
        public string PrefixForCommonDirectory;

        private TelvarenImageConfiguration _orginalImageConfiguration;
        /// <summary>
        /// Captured by SaveOriginalView and by each auto-save request, and written back to the
        /// system when the queue drains, so a later capture overwrites an earlier one.
        /// </summary>
        public TelvarenImageConfiguration OrginalImageConfiguration
        {
            get { return _orginalImageConfiguration; }
            set { _orginalImageConfiguration = value; }
        }

        /// <summary>
        /// -1 means there is no results index to restore when the queue drains.
        /// </summary>
        private int _originalIndex = -1;
        public int OriginalIndex { get { return _originalIndex; } }
        public string LastSavedInSequence;

        public bool SupportsAutoSave
        {
            get { return _autoSaveService != null; }
        }

        /// <summary>
        /// True only when a connected system exposes a results queue service that reports its
        /// queued images can be fetched from any thread; false in every other case.
        /// </summary>
        public bool SupportsBackgroundSave
        {
            get
            {
                bool returnValue = false;
                if (System != null && System.ConnectedSystem != null)
                {
                    ITelvarenResultsQueueService queueService = System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
                    if (queueService != null)
                    {
                        returnValue = queueService.GetQueuedImageCallableFromAnyThread;
                    }
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Example: root "Job_", _currentIndex 12 and autoSaveNumber 5 give FileName "Job_12" and a
        /// file to delete of "Job_7", and the index becomes 13. With autoSaveNumber 20, 12 - 20 is
        /// not positive, so nothing is marked for deletion. With -1, ImageFileNameToDelete is left
        /// untouched.
        /// </summary>
        public void AllocatedAutoSaveFileNames(ImageSaveAction action, int autoSaveNumber)
        {
            action.FileName = this.SaveRootName + _currentIndex;
            if (autoSaveNumber != cNoAutoSaveImages)
            {
                // deal with large auto save numbers
                autoSaveNumber = Math.Min(999, autoSaveNumber);
                action.ImageFileNameToDelete = (_currentIndex - autoSaveNumber) > 0 ? this.SaveRootName + (_currentIndex - autoSaveNumber) : null;
            }
            _currentIndex++;
        }

        /// <summary>
        /// Does nothing when no auto-save service was found; a failure from the service is logged
        /// and not rethrown.
        /// </summary>
        public void AutoSaveComplete()
        {
            if (_autoSaveService != null)
            {
                try
                {
                    _autoSaveService.SaveComplete();
                }
                catch (System.Exception ex)
                {
                    TelvarenApplication.LogCriticalException("AutoSaveComplete", ex);
                }
            }
        }

        /// <summary>
        /// Example: prefix "Line1" and default root "Job_" give "Line1_Job_"; with no prefix the
        /// default root is returned unchanged.
        /// </summary>
        public string SaveRootName
        {
            get
            {
                if (!string.IsNullOrEmpty(PrefixForCommonDirectory))
                {
                    return PrefixForCommonDirectory + SeperatorCharacter + this.DefaultSaveRootName;
                }
                return this.DefaultSaveRootName;
            }
        }

        public bool Initialized { get; private set; }

        

        /// <summary>
        /// Services are not fetched here; that happens only when ConnectionStateChanged fires with
        /// a connected system. sys must not be null.
        /// </summary>
        public ImageSaveSystemConnection(ImageSavePresenter parent, TelvarenSystemConnection sys)
        {
            _parent = parent;
            this.System = sys;
            this.Initialized = false;
            this.System.ConnectionStateChanged += new EventHandler(OnConnectedSystemConnectionStateChanged);
        }

        ~ImageSaveSystemConnection()
        {
            Dispose(false);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        /// <summary>
        /// Clears and completes every pending action, drops the service subscriptions, clears the
        /// saving flag and closes the wait event. Removing a freshly created handler works because
        /// delegates with the same target and method compare equal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUpSystem();
                this.System.ConnectionStateChanged -= new EventHandler(OnConnectedSystemConnectionStateChanged);
                if (this.System.ConnectedSystem != null)
                {
                    ITelvarenResultsQueueService queueService = this.System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
                    if (queueService != null)
                    {
                        queueService.IsSaving = false;
                    }
                }
                _saveComplete.Close();
            }
        }

        /// <summary>
        /// Returns true at once when nothing is being processed. Otherwise it shows a message box
        /// whose callback records a Cancel, then waits in 50 ms steps and calls DoEvents between
        /// them so the dialog and the UI stay responsive. Returns false only when the user
        /// cancelled; a successful wait consumes the auto-reset signal.
        /// </summary>
        public bool WaitForSaveToComplete(Control ownerScreen)
        {
            bool cancelled = false;

            if (CurrentSaveAction != null)
            {
                TelvarenTrace.TraceVerbose("Waiting for ImageSave action to complete " + CurrentSaveAction.FileName);
                TelvarenMessageBox messageBox = TelvarenMessageBox.Show(ownerScreen, 
                    String.Format(Strings.JobSaveIsInProgress, Strings.SaveImageDefaultFileNamePrefix),
                    null, null, (TelvarenDialogResult result) =>
                    {
                        if (result == TelvarenDialogResult.Cancel)
                        {
                            cancelled = true;
                        }
                    });


                bool complete = false;
                while (!complete)
                {
                    if (_saveComplete.WaitOne(50, false))
                    {
                        messageBox.Close(TelvarenDialogResult.OK);
                        complete = true;
                    }
                    else if (cancelled)
                    {
                        complete = true;
                    }
                    else 
                    {
                        Application.DoEvents();
                    }
                }
            } 
            return !cancelled;
        }

        /// <summary>
        /// CurrentSaveAction is cleared first, so an empty queue yields null. The event is reset so
        /// a later wait reports only the completion of the action returned here.
        /// </summary>
        public ImageSaveAction GetNextSaveAction()
        {
            CurrentSaveAction = null;
            lock (_syncLock)
            {
                if(_saveImages.Count > 0)
                {
                    CurrentSaveAction = _saveImages.Dequeue();
                }
            }
            _saveComplete.Reset();
            return CurrentSaveAction;
        }

        /// <summary>
        /// Throws ArgumentNullException, with no parameter name, when no system is connected. Sets
        /// the queue's saving flag, which is cleared when the queue drains or on Dispose.
        /// </summary>
        public void AddNextSaveAction(ImageSaveAction action)
        {
            if (this.System == null || this.System.ConnectedSystem == null)
            {
                throw new ArgumentNullException();
            }

            ITelvarenResultsQueueService queueService = this.System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
            if (queueService != null)
            {
                queueService.IsSaving = true;
            }
            TelvarenTrace.TraceInformation("Queued Image Save on " + this.System.BrowseName + " " + DateTime.UtcNow.ToString("hh::mm::ss.fff"));
            lock (_syncLock)
            {
                // If the action is the one being processed, it stops being current and is treated
                // as pending again; the wait event is not signalled.
                if(CurrentSaveAction == action)
                {
                    CurrentSaveAction = null;
                }
                _saveImages.Enqueue(action);
            }
        }

        /// <summary>
        /// The current action is cancelled and completed; each queued action is completed and
        /// disposed. Queued actions are never current, so CompleteAction only calls their
        /// SaveCompleted.
        /// </summary>
        public void ClearAllSaveActions()
        {
            lock(_syncLock)
            {
                CancelCurrentAction();
                foreach (ImageSaveAction obj in _saveImages)
                {
                    CompleteAction(obj);
                    obj.Dispose();
                }
                _saveImages.Clear();
                CurrentSaveAction = null;

            }
        }

        /// <summary>
        /// Cancels the current action only if it is a manual one. Manual actions in the queue are
        /// completed and disposed, and auto-save actions are kept.
        /// </summary>
        public void ClearManualSaveActions()
        {
            //buffer autosave action
            List<ImageSaveAction> bufferActions;
            ImageSaveAction action;
            lock (_syncLock)
            {
                //Cancel the current action
                if (CurrentSaveAction != null && !CurrentSaveAction.AutoSave)
                {
                    CurrentSaveAction.Cancelled = true;
                    CompleteAction(CurrentSaveAction);
                }
                bufferActions = new List<ImageSaveAction>();
                while (_saveImages.Count > 0)
                {
                    action = _saveImages.Dequeue();
                    if (!action.AutoSave)
                    {
                        CompleteAction(action);
                        action.Dispose();
                    }
                    else
                    {
                        bufferActions.Add(action);
                    }
                }
                // The kept auto-save actions are queued again in the order they were dequeued.
                foreach (ImageSaveAction obj in bufferActions)
                {
                    _saveImages.Enqueue(obj);
                }
            }
        }

        /// <summary>
        /// Clearing, signalling and restoring happen only for the current action; SaveCompleted is
        /// called for any action passed in. When called while _syncLock is held, the nested lock in
        /// GetQueuedImageCount succeeds because the lock is re-entrant on the same thread.
        /// </summary>
        public void CompleteAction(ImageSaveAction action)
        {
            if (action == CurrentSaveAction)
            {
                CurrentSaveAction = null;
                _saveComplete.Set();

                if (GetQueuedImageCount() == 0)
                {
                    ConnectionActionsCompleted();
                }
            }
            action.SaveCompleted();
        }

        public int GetQueuedImageCount()
        {
            int result;
            lock (_syncLock)
            {
                result = _saveImages.Count;
            }
            return result;
        }

        /// <summary>
        /// Initialized stays true until RequireInitialization, a disconnect, a failed connect or
        /// any later SetupFolderNames call.
        /// </summary>
        public void InitializeDestinationFolder(int lastIndex, int currentIndex)
        {
            _lastIndex = lastIndex;
            _currentIndex = currentIndex;
            Initialized = true;
        }

        public void RequireInitialization()
        {
            Initialized = false;
        }

        /// <summary>
        /// Needs a connected system. The results index is recorded only for manual saves;
        /// auto-saves leave -1, so the results index is not moved back when the queue drains. The
        /// image configuration is captured in both cases.
        /// </summary>
        public void SaveOriginalView(ImageSaveAction action)
        {
            _originalIndex = -1;
            if (!action.AutoSave)
            {
                ITelvarenResultsQueueService queueService = this.System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
                if (queueService != null)
                {
                    _originalIndex = queueService.ResultsIndex;
                }
            }
            
            ITelvarenImageConfigureService imageService = this.System.ConnectedSystem.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
            if (imageService != null)
            {
                OrginalImageConfiguration = imageService.ImageConfiguration;
            }
        }

        public void CancelCurrentAction()
        {
            if (CurrentSaveAction != null)
            {
                CurrentSaveAction.Cancelled = true;
                CompleteAction(CurrentSaveAction);
            }
        }

        private void CleanUpSystem()
        {
            ClearAllSaveActions();
            if (_autoSaveService != null)
            {
                _autoSaveService.AutoSaveAvailable -= new CancelEventHandler(OnAutoSaveRequest);
                _autoSaveService = null;
            }
            if (_jobService != null)
            {
                _jobService.ActiveJobNameChanged -= new EventHandler(OnJobChanged);
                _jobService = null;
            }
        }

        /// <summary>
        /// _connected records the last state seen, so work happens only on a change. On connect,
        /// auto-save is subscribed only when the parent has auto-save on, but _autoSaveService is
        /// kept either way, so SupportsAutoSave can be true with no subscription. After any failure
        /// the state is marked disconnected, so a later event can try to connect again.
        /// </summary>
        private void OnConnectedSystemConnectionStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (_connected)
                {
                    if (this.System.ConnectedSystem == null || !this.System.ConnectedSystem.Connected)
                    {
                        CleanUpSystem();
                        _connected = false;
                        Initialized = false;
                    }
                }
                else
                {
                    if (this.System.ConnectedSystem != null && this.System.ConnectedSystem.Connected)
                    {
                        _jobService = this.System.ConnectedSystem.GetService(typeof(ITelvarenChangeJobService)) as ITelvarenChangeJobService;
                        if (_jobService != null)
                        {
                            _jobService.ActiveJobNameChanged += OnJobChanged;
                        }
                        _autoSaveService = this.System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueAutoSaveService)) as ITelvarenResultsQueueAutoSaveService;
                        if (_autoSaveService != null && _parent.AutoSaveEnabled)
                        {
                            // Only image-updated results are offered for auto-saving.
                            _autoSaveService.ResultTypesToAutoSave = TelvarenSystemEventTypes.ImageUpdated;
                            _autoSaveService.AutoSaveAvailable += new CancelEventHandler(OnAutoSaveRequest);
                        }
                        SetupFolderNames();
                        _connected = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                TelvarenApplication.LogCriticalException("OnConnectedSystemConnectionStateChanged", ex);
                try
                {
                    CleanUpSystem();
                    _connected = false;
                    Initialized = false;
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Records the current image configuration before asking the parent to queue an auto-save
        /// for the service's results index; the event's Cancel flag is left unchanged.
        /// </summary>
        private void OnAutoSaveRequest(object sender, CancelEventArgs e)
        {
            ITelvarenImageConfigureService imageService = (ITelvarenImageConfigureService)this.System.ConnectedSystem.GetService(typeof(ITelvarenImageConfigureService));
            if (imageService != null)
            {
                OrginalImageConfiguration = imageService.ImageConfiguration;
                _parent.QueueImageForAutoSaving(this, _autoSaveService.AutoSaveResultsIndex);
            }
        }

        private void OnJobChanged(object sender, EventArgs e)
        {
            try
            {
                SetupFolderNames();
            }
            catch (System.Exception ex)
            {
                TelvarenApplication.LogCriticalException("OnJobChanged", ex);
            }
        }

        /// <summary>
        /// LastSavedInSequence is cleared even when no system is connected. Each restore step has
        /// its own try block, so a failure in one does not skip the steps after it.
        /// </summary>
        private void ConnectionActionsCompleted()
        {
            // reset default
            LastSavedInSequence = null;
            
            if (this.System == null || this.System.ConnectedSystem == null || !this.System.ConnectedSystem.Connected)
            {
                return;
            }

            // reset original image configuration
            ITelvarenImageConfigureService imageService = this.System.ConnectedSystem.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
            if (imageService != null)
            {
                try
                {
                    imageService.ImageConfiguration = OrginalImageConfiguration;
                }
                catch { } // ignore all exception since nothing to do
            }

            // reset original results
            ITelvarenResultsQueueService queueService = this.System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
            if (queueService != null)
            {
                try
                {
                    // -1 means the drained actions were auto-saves or no results queue was found,
                    // so the displayed results are left where they are.
                    if(OriginalIndex != -1)
                    {
                        queueService.ResultsIndex = OriginalIndex;
                    }
                }
                catch (Exception exc)
                {
                    TelvarenApplication.LogCriticalException("ConnectionActionsCompleted", exc);
                }
                try
                {
                    queueService.IsSaving = false;
                }
                catch { } // ignore all exception since nothing to do
            }
        }

        /// <summary>
        /// Display name: each character from PathExt.GetInvalidPathChars and each slash becomes
        /// '_', and ".." becomes "._". For example, if neither '.' nor '1' is in that set,
        /// "Cam..1/A" becomes "Cam._1_A". Job name: the extension is stripped, invalid file-name
        /// characters become '_', ".." becomes "_.", and "_" is appended, so "Part..A.job" gives
        /// "Part_.A_".
        /// </summary>
        private void SetupFolderNames()
        {
            // Locks on the instance, not on _syncLock, so connect and job-change calls do not
            // rebuild names at the same time.
            lock(this)
            {
                try
                {
                    // set the device name
                    string deviceFolderName = this.System.ConnectedSystem.DisplayName;
                    foreach(char c in PathExt.GetInvalidPathChars())
                    {
                        deviceFolderName = deviceFolderName.Replace(c, '_');
                    }
                    deviceFolderName = deviceFolderName.Replace("..", "._");
                    deviceFolderName = deviceFolderName.Replace('\\','_');
                    deviceFolderName = deviceFolderName.Replace('/', '_');
                    
                    this.PreferredSubFolder = deviceFolderName;

                    // add the job file name
                    if (_jobService != null)
                    {
                        string jobFileName = global::System.IO.Path.GetFileNameWithoutExtension(_jobService.ActiveJobName);
                        if (!String.IsNullOrEmpty(jobFileName))
                        {
                            foreach (char c in PathExt.GetInvalidFileNameChars())
                            {
                                jobFileName = jobFileName.Replace(c, '_');
                            }
                            jobFileName = jobFileName.Replace("..", "_.");
                            jobFileName = jobFileName.Replace('\\', '_');
                            jobFileName = jobFileName.Replace('/', '_');
                            this.DefaultSaveRootName = jobFileName + "_";
                        }
                        else
                        {
                            this.DefaultSaveRootName = string.Empty;
                        }
                    }
                    else
                    {
                        this.DefaultSaveRootName = string.Empty;
                    }
                }
                catch(System.Exception ex)
                {
                    // On failure only the root name is reset; PreferredSubFolder may keep the
                    // value set before the failure.
                    this.DefaultSaveRootName = string.Empty;
                    TelvarenApplication.LogCriticalException("SetupFolderNames", ex);
                }
                // Set on every call, so after any connection or job change the indices must be set
                // again through InitializeDestinationFolder.
                Initialized = false;
            }
        }
    }
}
