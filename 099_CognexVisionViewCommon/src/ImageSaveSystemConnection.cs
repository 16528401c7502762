/*
 * Runs image saving for one system connection: a locked queue of ImageSaveAction objects, the
 * action now in progress, and an event that is set when that action completes. Connecting
 * subscribes to the device's job-change and auto-save services, builds cleaned folder and
 * file-root names, and passes auto-save requests to the parent presenter. Disconnecting or
 * disposing drops the queued actions and unsubscribes. When the current action completes with
 * nothing left queued, the image configuration and result index recorded at the start of the
 * series are written back, and the saving flag is cleared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Resources;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.VisionView.Common.Properties;

namespace Cognex.VisionView.Common
{
    public class ImageSaveSystemConnection : IDisposable
    {

        #region Private Members
        public TelvarenSystemConnection System;
        private bool _connected;

        private ImageSavePresenter _parent;

        private ITelvarenResultsQueueAutoSaveService _autoSaveService;
        private ITelvarenChangeJobService _jobService;

        private int _lastIndex = 1;
        /// <summary>
        /// Sequence number for the next auto-save file name. InitializeDestinationFolder sets it
        /// and AllocatedAutoSaveFileNames increments it.
        /// </summary>
        private int _currentIndex = 1;
        private object _syncLock = new object();
        /// <summary>
        /// CompleteAction sets it for the current action, GetNextSaveAction resets it, and
        /// WaitForSaveToComplete polls it.
        /// </summary>
        private AutoResetEvent _saveComplete = new AutoResetEvent(false);
        
        /// <summary>
        /// Pending actions, guarded by _syncLock; the action being worked on has already left the
        /// queue and sits in CurrentSaveAction.
        /// </summary>
        private Queue<ImageSaveAction> _saveImages = new Queue<ImageSaveAction>();
        #endregion

        #region Internal Members
        public ImageSaveAction CurrentSaveAction { get; private set; }
        public const char SeperatorCharacter = '_';
        public bool Enabled = true;
        public String DefaultSaveRootName;
        public String PreferredSubFolder;

        public String Folder;

        public String PrefixForCommonDirectory;

        public TelvarenImageConfiguration OrginalImageConfiguration
        {
            get
            {
                return _orginalImageConfiguration;
            }
            set
            {
                _orginalImageConfiguration = value;
            }
        }

        private TelvarenImageConfiguration _orginalImageConfiguration;

        private int _originalIndex = -1;//will be set to current value before changing
        public int OriginalIndex { get { return _originalIndex; } }
        public String LastSavedInSequence;

        public bool SupportsAutoSave
        {
            get { return _autoSaveService != null; }
        }

        /// <summary>
        /// True only when the queue service says GetQueuedImage may be called from any thread. It
        /// is false when disconnected or when the service is missing.
        /// </summary>
        public bool SupportsBackgroundSave
        {
            get
            {
                bool backgroundSaveSupported = false;
                if(System != null && System.ConnectedSystem != null)
                {
                    ITelvarenResultsQueueService queueService = System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
                    if(queueService != null)
                        backgroundSaveSupported = queueService.GetQueuedImageCallableFromAnyThread;
                }
                return backgroundSaveSupported;
            }
        }

        /// <summary>
        /// Example: with SaveRootName "Job1_" and _currentIndex 5, the action saves to
        /// "Job1_5.bmp"; with autoSaveNumber 3 it also names "Job1_2.bmp" for deletion. Passing -1
        /// leaves the delete name unchanged.
        /// </summary>
        public void AllocatedAutoSaveFileNames(ImageSaveAction action, int autoSaveNumber)
        {
            action.FileName = SaveRootName + _currentIndex;
            if(autoSaveNumber != -1)
                action.ImageFileNameToDelete = (_currentIndex - autoSaveNumber > 0)?SaveRootName + (_currentIndex - autoSaveNumber):null;
            _currentIndex++;
        }

        /// <summary>
        /// Failures are logged rather than thrown, so none reaches ImageSaveAction.Dispose or
        /// SaveCompleted.
        /// </summary>
        public void AutoSaveComplete()
        {
            if(_autoSaveService != null)
            {
                try
                {
                    _autoSaveService.SaveComplete();
                }
                catch(Exception exc)
                {
                    TelvarenApplication.LogCriticalException("AutoSaveComplete", exc);
                }
            }
        }

        /// <summary>
        /// Example: prefix "Line2" and root "Job1_" give "Line2_Job1_"; with no prefix the root is
        /// returned as it is.
        /// </summary>
        public string SaveRootName
        {
            get
            {
                if(!String.IsNullOrEmpty(PrefixForCommonDirectory))
                    return PrefixForCommonDirectory + SeperatorCharacter + DefaultSaveRootName;
                return DefaultSaveRootName;
            }
        }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Setup happens only in the state-change handler, so a system that is already connected
        /// here is not set up until its next state change.
        /// </summary>
        public ImageSaveSystemConnection(ImageSavePresenter parent, TelvarenSystemConnection sys)
        {
            _parent = parent;
            System = sys;
            Initialized = false;
            System.ConnectionStateChanged += new EventHandler(OnConnectedSystemConnectionStateChanged);
        }

        /// <summary>
        /// The finalizer passes false, which does nothing. Only an explicit Dispose clears actions,
        /// unsubscribes and closes the wait handle.
        /// </summary>
        ~ImageSaveSystemConnection()
        {
            Dispose(false);
        }

        #endregion

        //    Block Begin    ---    Item.Type: Operation    |    Item.Name: Dispose
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                CleanUpSystem();
                // Removing a new delegate instance works because delegate removal matches on
                // target and method.
                System.ConnectionStateChanged -= new EventHandler(OnConnectedSystemConnectionStateChanged);
                if(System.ConnectedSystem != null)
                {
                    ITelvarenResultsQueueService queueService = System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
                    if(queueService != null)
                        queueService.IsSaving = false;
                }
                _saveComplete.Close();
            }
        }
        #endregion
        //    Block End    ---    Item: Dispose

        #region Save Action

        public bool WaitForSaveToComplete(Control ownerScreen)
        {
            // Returns true when no action is running or the current one completes, and false if
            // the user cancels the message box. Cancelling only ends the wait; the action keeps
            // running. Polling every 50 ms with Application.DoEvents keeps the owner screen's
            // message loop running meanwhile.
            bool cancelled = false;
            if(CurrentSaveAction != null)
            {
                TelvarenTrace.TraceVerbose("Waiting for ImageSave action to complete " + CurrentSaveAction.FileName);
                //display screen
                TelvarenMessageBox messageScreen = TelvarenMessageBox.Show(ownerScreen, string.Format(Strings.JobSaveIsInProgress, Strings.SaveImageDefaultFileNamePrefix), null, null,
                    (result) => { if(result == TelvarenDialogResult.Cancel) cancelled = true; });

                bool complete = false;
                while(!complete)
                {
                    if(_saveComplete.WaitOne(50, false))
                    {
                        messageScreen.Close(TelvarenDialogResult.OK);
                        complete = true;
                    }
                    else if(cancelled)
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

        public ImageSaveAction GetNextSaveAction()
        {
            // Clears CurrentSaveAction, then takes the oldest queued action, or leaves null when
            // the queue is empty.
            CurrentSaveAction = null;
            lock(_syncLock)
            {
                if(_saveImages.Count > 0)
                {
                    CurrentSaveAction = _saveImages.Dequeue();
                }
            }
            // Discards any signal left by an earlier action, so a later wait blocks until this one
            // completes.
            _saveComplete.Reset();
            return CurrentSaveAction;
        }

        public void AddNextSaveAction(ImageSaveAction action)
        {
            // Throws ArgumentNullException when there is no connected system. Otherwise it marks
            // the device as saving before queueing.
            if(System == null || System.ConnectedSystem == null)
                throw new ArgumentNullException();
            ITelvarenResultsQueueService queueService = System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
            if(queueService != null)
                queueService.IsSaving = true;
            TelvarenTrace.TraceInformation("Queued Image Save on " + System.BrowseName + " " + DateTime.UtcNow.ToString("hh::mm::ss.fff"));
            lock(_syncLock)
            {
                // An action queued again while current stops being current, so it is not both
                // current and queued.
                if(action == CurrentSaveAction)
                    CurrentSaveAction = null;
                _saveImages.Enqueue(action);
            }
        }

        public void ClearAllSaveActions()
        {
            lock(_syncLock)
            {
                // The current action is cancelled and completed but not disposed here. The queued
                // actions are completed and disposed.
                CancelCurrentAction();
                foreach(ImageSaveAction action in _saveImages)
                {
                    CompleteAction(action);
                    action.Dispose();
                }
                _saveImages.Clear();
                CurrentSaveAction = null;
            }
        }

        public void ClearManualSaveActions()
        {
            lock(_syncLock)
            {
                if(CurrentSaveAction != null && !CurrentSaveAction.AutoSave)
                {
                    CurrentSaveAction.Cancelled = true;
                    CompleteAction(CurrentSaveAction);
                }

                // The queue is drained into this list of auto-saves and then refilled from it, so
                // auto-saves keep their order and manual saves are dropped and disposed.
                List<ImageSaveAction> autoSaves = new List<ImageSaveAction>();
                while(_saveImages.Count > 0)
                {
                    ImageSaveAction action = _saveImages.Dequeue();
                    if(!action.AutoSave)
                    {
                        CompleteAction(action);
                        action.Dispose();
                    }
                    else
                    {
                        autoSaves.Add(action);
                    }
                }
                foreach(ImageSaveAction action in autoSaves)
                    _saveImages.Enqueue(action);
            }
        }

        public void CompleteAction(ImageSaveAction action)
        {
            // Only the current action is cleared, releases waiters and, once the queue is empty,
            // restores the original view; every action gets SaveCompleted. GetQueuedImageCount
            // takes _syncLock again, which works because Monitor locks are reentrant on the same
            // thread.
            if(action == CurrentSaveAction)
            {
                CurrentSaveAction = null;
                _saveComplete.Set();
                if(GetQueuedImageCount() == 0)
                    ConnectionActionsCompleted();
            }
            action.SaveCompleted();
        }

        public int GetQueuedImageCount()
        {
            int count;
            lock(_syncLock)
            {
                count = _saveImages.Count;
            }
            return count;
        }
        #endregion
        #region Folder Information
        // Always Starts at 1 as the software logic generally uses 0 or -1 to mean the current result or image. Start with 1 rather than latest to make sure that we can configure all images
        public void InitializeDestinationFolder(int lastIndex, int currentIndex)
        {
            _lastIndex = lastIndex;
            _currentIndex = currentIndex;
            Initialized = true;
        }

        /// <summary>
        /// Cleared on disconnect, by RequireInitialization, and whenever the folder names are
        /// rebuilt.
        /// </summary>
        public bool Initialized { get; private set; }

        public void RequireInitialization()
        {
            Initialized = false;
        }

        public void SaveOriginalView(ImageSaveAction action)
        {
            // A manual save records the current result index; an auto-save leaves -1, which
            // ConnectionActionsCompleted treats as nothing to restore. The image configuration is
            // recorded in both cases.
            _originalIndex = -1;
            if(!action.AutoSave)
            {
                ITelvarenResultsQueueService queueService = System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
                if(queueService != null)
                    _originalIndex = queueService.ResultsIndex;
            }

            ITelvarenImageConfigureService svc = System.ConnectedSystem.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
            if(svc != null)
                OrginalImageConfiguration = svc.ImageConfiguration;
        }
        #endregion

        #region Connection/job handling
        public void CancelCurrentAction()
        {
            if(CurrentSaveAction != null)
            {
                CurrentSaveAction.Cancelled = true;
                CompleteAction(CurrentSaveAction);
            }
        }

        /// <summary>
        /// Used by Dispose, on disconnect and after a failed connect. Handlers are removed before
        /// the service references are dropped.
        /// </summary>
        private void CleanUpSystem()
        {
            ClearAllSaveActions();
            if(_autoSaveService != null)
            {
                _autoSaveService.AutoSaveAvailable -= new CancelEventHandler(OnAutoSaveRequest);
                _autoSaveService = null;
            }
            if(_jobService != null)
            {
                _jobService.ActiveJobNameChanged -= new EventHandler(OnJobChanged);
                _jobService = null;
            }
        }

        private void OnConnectedSystemConnectionStateChanged(object sender, EventArgs e)
        {
            try
            {
                // _connected holds the last handled state, so each notification is read as a
                // change away from it.
                if(_connected) //Disconnected
                {
                    if(System.ConnectedSystem == null || !System.ConnectedSystem.Connected)
                    {
                        CleanUpSystem();
                        _connected = false;
                        Initialized = false;
                    }
                }
                else  //Connected
                {
                    if(System.ConnectedSystem != null && System.ConnectedSystem.Connected)
                    {
                        _jobService = System.ConnectedSystem.GetService(typeof(ITelvarenChangeJobService)) as ITelvarenChangeJobService;
                        if(_jobService != null)
                            _jobService.ActiveJobNameChanged += new EventHandler(OnJobChanged);
                        // The auto-save service is kept even when the parent has auto-save off, so
                        // SupportsAutoSave reflects the device; only the event subscription
                        // depends on that setting.
                        _autoSaveService = System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueAutoSaveService)) as ITelvarenResultsQueueAutoSaveService;
                        if((_autoSaveService != null) && (_parent.AutoSaveEnabled))
                        {
                            _autoSaveService.ResultTypesToAutoSave = TelvarenSystemEventTypes.InsightResultsUpdated;
                            _autoSaveService.AutoSaveAvailable += new CancelEventHandler(OnAutoSaveRequest);
                        }
                        SetupFolderNames();

                        _connected = true;
                    }
                }
            }
            catch(Exception exc)
            {
                // Any setup failure tears everything down and marks the connection as
                // disconnected, so the next connect notification starts setup again from scratch.
                TelvarenApplication.LogCriticalException("OnConnectedSystemConnectionStateChanged", exc);
                try
                {
                    CleanUpSystem();
                    _connected = false;
                    Initialized = false;
                }
                catch(Exception ) { }

            }
        }


        private void OnAutoSaveRequest(object sender, CancelEventArgs e)
        {
            ITelvarenImageConfigureService imageConfig = (ITelvarenImageConfigureService)System.ConnectedSystem.GetService(typeof(ITelvarenImageConfigureService));
            if(imageConfig != null)
            {
                // Recorded before queuing, so ConnectionActionsCompleted can write it back after
                // the auto-save.
                OrginalImageConfiguration = imageConfig.ImageConfiguration;
                _parent.QueueImageForAutoSaving(this, _autoSaveService.AutoSaveResultsIndex);
            }
        }

        private void OnJobChanged(object sender, EventArgs e)
        {
            try
            {
                SetupFolderNames();
            }
            catch(Exception exc)
            {
                TelvarenApplication.LogCriticalException("OnJobChanged", exc);
            }
        }


        private void ConnectionActionsCompleted()
        {
            // Runs when the current action completes with an empty queue. Each restore step has
            // its own try, so a failing step still lets the later ones run, and the saving flag is
            // cleared last.
            LastSavedInSequence = null;
            if(System == null || System.ConnectedSystem == null || !System.ConnectedSystem.Connected)
                return;

            ITelvarenImageConfigureService svc = System.ConnectedSystem.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
            if(svc != null)
            {
                try
                {
                    svc.ImageConfiguration = OrginalImageConfiguration;
                }
                catch
                {
                }
            }

            ITelvarenResultsQueueService queueService = System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
            if(queueService != null)
            {
                try
                {
                    // -1 means the series began with an auto-save, so the index is left as it is.
                    if(OriginalIndex != -1)
                        queueService.ResultsIndex = OriginalIndex;
                }
                catch(Exception exc)
                {
                    TelvarenApplication.LogCriticalException("ConnectionActionsCompleted", exc);
                }
                try
                {
                    queueService.IsSaving = false;
                }
                catch
                {
                }
            }
        }

        private void SetupFolderNames()
        {
            lock(this)
            {
                try
                {
                    // Example: a job file "Part..A.job" gives "Part..A", which becomes "Part_.A"
                    // and the root "Part_.A_". An empty or missing job name gives an empty root.
                    // Path and file-name characters that are invalid, "..", and both slashes are
                    // replaced.
                    String preferredSubFolder = System.ConnectedSystem.DisplayName;
                    foreach(char invalidChar in PathExt.GetInvalidPathChars())
                        preferredSubFolder = preferredSubFolder.Replace(invalidChar, '_');
                    preferredSubFolder = preferredSubFolder.Replace(@"..", @"._");
                    preferredSubFolder = preferredSubFolder.Replace('\\', '_');
                    preferredSubFolder = preferredSubFolder.Replace('/', '_');
                    PreferredSubFolder = preferredSubFolder;
                    if(_jobService != null)
                    {
                        String jobName = Path.GetFileNameWithoutExtension(_jobService.ActiveJobName);
                        if(!String.IsNullOrEmpty(jobName))
                        {
                            foreach(char invalidChar in PathExt.GetInvalidFileNameChars())
                                jobName = jobName.Replace(invalidChar, '_');
                            jobName = jobName.Replace(@"..", @"_.");
                            jobName = jobName.Replace('\\', '_');
                            jobName = jobName.Replace('/', '_');
                            DefaultSaveRootName = jobName + '_';
                        }
                        else
                            DefaultSaveRootName = String.Empty;
                    }
                    else
                        DefaultSaveRootName = String.Empty;
                }
                catch(Exception exc)
                {
                    DefaultSaveRootName = String.Empty;
                    TelvarenApplication.LogCriticalException("SetupFolderNames", exc);
                }
                // Any rebuild of the names, whether or not it succeeded, means
                // InitializeDestinationFolder must run again before the next numbered save.
                Initialized = false;
            }
        }
        #endregion
    }
}
