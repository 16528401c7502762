/*
 * Saves images from connected vision systems to an FTP server, a USB folder or a local or network
 * folder, and runs one save at a time on a single BackgroundWorker. Manual saves start in
 * ManualSaveClick, which asks through dialogs whether to save all frozen results or only the
 * current one and for a file name. Auto saves enter through QueueImageForAutoSaving. Both put
 * ImageSaveAction objects on their ImageSaveSystemConnection and call SaveQueuedImages, which
 * picks the next action round-robin and hands it to DoWork. SaveActionComplete moves each action
 * through InitializeConnection, ReadingSensorFolder and SavingImageToStorage, and ProcessException
 * turns failures into dialogs shown one at a time. A timer disconnects storage after an idle
 * period, and _backgroundReady lets CloseConnections wait for a running step.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.VisionView.Common.Properties;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Collections.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Data;

namespace Cognex.VisionView.Common
{
    /// <summary>
    /// Owns the storage controller, the disconnect timer and the background worker, and releases
    /// all three in Dispose.
    /// </summary>
    public class ImageSavePresenter : ISaveImagePresenter, System.IDisposable
    {
        /// <summary>
        /// Raised by ManualSaveClick after the user confirms a name and the actions are queued,
        /// just before the first save is started.
        /// </summary>
        public event System.EventHandler SaveStarting;
        /// <summary>
        /// Raised from SaveQueuedImages whenever no further action is found, including when nothing
        /// was saved at all.
        /// </summary>
        public event System.EventHandler SaveEnded;

        /// <summary>
        /// The constructor adds an empty handler, so raising this event needs no null check.
        /// </summary>
        public event SaveConnectionEvent SaveConnectionStateChanged;

        /// <summary>
        /// SaveQueuedImages starts a new action only while fewer connections than this are in
        /// _currentImagesInSaveProcess. With 1, only one action uses the worker at a time.
        /// </summary>
        private const int MaximumConcurrentSaves = 1;
        /// <summary>
        /// Parent for every message box and source of the edit service used for the file-name
        /// prompt. Dispose sets it to null.
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenScreen _ownerScreen;
        //Save images
        private ImageSaveFileSystemAccessController _saveImageStreamService;
        /// <summary>
        /// Non-null only when saving to FTP. ProcessConnectionsException checks this to choose the
        /// FTP wording for connection errors.
        /// </summary>
        private Cognex.Telvaren.Net.Implementation.TelvarenFtpSettings _ftpSettings;
        /// <summary>
        /// Starts signalled, so CloseConnections does not block when no save has run yet. It is
        /// reset before each RunWorkerAsync and set again whenever DoWork returns or throws.
        /// </summary>
        private ManualResetEvent _backgroundReady = new ManualResetEvent(true);
        /// <summary>
        /// The one worker for all saves. Each step is started only from SaveQueuedImages or from
        /// SaveActionComplete after the previous run finished, because RunWorkerAsync throws while
        /// the worker is busy.
        /// </summary>
        private BackgroundWorker _backgroundWorker;

        /// <summary>
        /// Folder target used when not saving to FTP. It describes either a USB folder or a local
        /// or UNC folder with optional credentials.
        /// </summary>
        private TelvarenNetworkLocation _networkSettings;

        /// <summary>
        /// Carries the action that failed together with the real error, so SaveActionComplete and
        /// ProcessException can tell which step and file went wrong.
        /// </summary>
        internal class ImageSaveActionException : System.IO.IOException
        {
            public ImageSaveActionException(ImageSaveAction action, System.Exception innerException)
                : base(string.Empty, innerException)
            {
                _action = action;
            }
            ImageSaveAction _action;
            public ImageSaveAction Action
            {
                get { return _action; }
                set { _action = value; }
            }
        }
        /// <summary>
        /// Has no inner exception of its own. ProcessException looks for it as the inner exception
        /// of an ImageSaveActionException to offer the overwrite dialogs.
        /// </summary>
        internal class FileAlreadyExistsException : ImageSaveActionException
        {
            public FileAlreadyExistsException(ImageSaveAction action)
                : base(action, null)
            {
            }
        }
        
        /// <summary>
        /// Anchor for the round-robin in GetNextSaveAction. It is set to the connection of each
        /// started action and cleared when no action is left.
        /// </summary>
        private ImageSaveSystemConnection _lastConnectionBeingSaved;
        /// <summary>
        /// Locked in UpdateConnections, CloseConnections and ConnectionTimeout, because the timer
        /// callback runs on a thread-pool thread.
        /// </summary>
        private List<ImageSaveSystemConnection> _connectionList = new List<ImageSaveSystemConnection>();

        /// <summary>
        /// Manual-save failures waiting to be shown. ManualSaveClick refuses to start while this
        /// list or the overwrite list is not empty.
        /// </summary>
        private List<ImageSaveAction> _pendingErrorActions = new List<ImageSaveAction>();
        /// <summary>
        /// Auto-save failures waiting to be shown, with at most one entry per system BrowseName.
        /// </summary>
        private List<ImageSaveAction> _pendingAutoSaveErrorActions = new List<ImageSaveAction>();
        /// <summary>
        /// Actions whose target file already exists, waiting for an overwrite answer from the user.
        /// </summary>
        private List<ImageSaveAction> _pendingOverwriteActions = new List<ImageSaveAction>();

        /// <summary>
        /// Connections with an action currently in the worker pipeline. An entry is removed by
        /// NextSavedImage, by an overwrite retry or by ClearCurrentSaveImageActions.
        /// </summary>
        private List<ImageSaveSystemConnection> _currentImagesInSaveProcess = new List<ImageSaveSystemConnection>();

        /// <summary>
        /// Fires once after the idle period to disconnect the storage location. BumpDisconnectTimer
        /// arms and disarms it.
        /// </summary>
        private System.Threading.Timer _closeConnectionTimer;

        public static bool ResetImageSequence = false;

        /// <summary>
        /// Builds the storage controller for exactly one target, chosen from the current settings:
        /// FTP, otherwise USB, otherwise a folder path.
        /// </summary>
        public ImageSavePresenter(Cognex.Telvaren.Controls.TelvarenScreen owner)
        {
            _ownerScreen = owner;
                   
            SaveConnectionStateChanged += delegate(SaveImageActions action, TelvarenSystemConnection connection) { };
            CurrentSavingConnectionChanged += delegate(object sender, System.EventArgs e) { };

            if (TelvarenVisionViewSettings.CurrentSettings.SaveImagesToFtp)
            {
                _ftpSettings = new Cognex.Telvaren.Net.Implementation.TelvarenFtpSettings();
                try
                {
                    Uri ftpUri = new System.Uri(TelvarenVisionViewSettings.CurrentSettings.SaveImageNetworkLocation);
                    _ftpSettings.FtpRootFolder = ftpUri.PathAndQuery.TrimStart('\\', '/');
                }
                catch
                {
                    _ftpSettings.FtpRootFolder = String.Empty;
                }
                
                string address;
                int port;
                // Throws InvalidOperationException out of the constructor if the location does not
                // start with "ftp:".
                GetSaveImageFtpAddressAndPort(out address, out port);
                _ftpSettings.FtpAddress = address;
                _ftpSettings.FtpPort = port;
                _ftpSettings.UserName = TelvarenVisionViewSettings.CurrentSettings.SaveImageUserName;
                _ftpSettings.PasswordInternal = TelvarenVisionViewSettings.CurrentSettings.SaveImagePassword;
                _saveImageStreamService = new ImageSaveFileSystemAccessController(_ftpSettings);
            }
            else
            {
                _networkSettings = new TelvarenNetworkLocation();
                if (TelvarenVisionViewSettings.CurrentSettings.SaveImagesToUsb)
                {
                    _networkSettings.LocalFolder = true;
                    _networkSettings.Folder = TelvarenVisionViewSettings.CurrentSettings.SaveImageUsbLocation;
                    _networkSettings.SaveOnUSB = true;
                }
                else
                {
                    _networkSettings.SaveOnUSB = false;
                    string networkPath = TelvarenVisionViewSettings.CurrentSettings.SaveImageNetworkLocation;
                    // The folder is treated as local unless its full path is a UNC path and a user
                    // name is set. For example "\\server\share" with a user name gives LocalFolder
                    // false and the credentials below. "D:\images", or a UNC path with no user
                    // name, gives true.
                    _networkSettings.LocalFolder = !Path.GetFullPath(networkPath).StartsWith(@"\\") || String.IsNullOrEmpty(TelvarenVisionViewSettings.CurrentSettings.SaveImageUserName);
                    _networkSettings.Folder = networkPath;
                    if (!_networkSettings.LocalFolder)
                    {
                        _networkSettings.UserName = TelvarenVisionViewSettings.CurrentSettings.SaveImageUserName;
                        _networkSettings.Password = TelvarenVisionViewSettings.CurrentSettings.SaveImagePassword;
                        _networkSettings.Domain = TelvarenVisionViewSettings.CurrentSettings.SaveImageDomain;

                    }
                }
                _saveImageStreamService = new ImageSaveFileSystemAccessController(_networkSettings);
            }

            // A due time of -1 ms means infinite, so the timer is created stopped. A zero period
            // makes each arming fire only once.
            _closeConnectionTimer = new System.Threading.Timer(new System.Threading.TimerCallback(ConnectionTimeout),
                null, System.TimeSpan.FromMilliseconds(-1), System.TimeSpan.Zero);
            _backgroundWorker = new System.ComponentModel.BackgroundWorker();
            _backgroundWorker.WorkerSupportsCancellation = true;
            // The completion handler runs on the thread that called RunWorkerAsync when that
            // thread has a synchronization context, which is what lets it show message boxes.
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SaveActionComplete);
            // DoWork does the slow storage and image work on a pool thread, one step per run.
            _backgroundWorker.DoWork += new DoWorkEventHandler(DoWork);
        }

        /// <summary>
        /// The finalizer only marks the object disposed and touches no managed resources.
        /// </summary>
        ~ImageSavePresenter()
        {
            Disposing(false);
        }

        public void Dispose()
        {
            Disposing(true);
        }


        /// <summary>
        /// The order matters. The timer and worker stop first so no callback starts a new step,
        /// then pending dialog actions are completed and connections closed, and the storage
        /// controller is disposed last. _disposed is set only at the end because CleanupSaveActions
        /// and CloseConnections call ThrowIfDisposed.
        /// </summary>
        private void Disposing(bool dispose)
        {
            if (dispose)
            {
                _closeConnectionTimer.Dispose();
                _backgroundWorker.Dispose();
                _ownerScreen = null;
                CleanupSaveActions();
                CloseConnections();
                _saveImageStreamService.Dispose();
            }
            _disposed = true;
        }

        private bool _disposed = false;

        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new System.ObjectDisposedException("TelvarenImageSavePresenter");
            }
        }

        /// <summary>
        /// Completes every action still waiting on an overwrite, manual-error or auto-save-error
        /// dialog, so the storage controller and each connection release it, then empties the three
        /// lists.
        /// </summary>
        private void CleanupSaveActions()
        {
            ThrowIfDisposed();
            foreach (ImageSaveAction action in _pendingOverwriteActions)
            {
                CompleteAction(action);
            }
            _pendingOverwriteActions.Clear();

            foreach (ImageSaveAction action in _pendingErrorActions)
            {
                CompleteAction(action);
            }
            _pendingErrorActions.Clear();

            foreach (ImageSaveAction action in _pendingAutoSaveErrorActions)
            {
                CompleteAction(action);
            }
            _pendingAutoSaveErrorActions.Clear();
        }

        #region ISaveImagePresenter
        /// <summary>
        /// Backed directly by the shared settings object, so setting it changes the stored setting
        /// rather than a field of this presenter.
        /// </summary>
        public bool AutoSaveEnabled
        {
            get { return TelvarenVisionViewSettings.CurrentSettings.AutomaticallySaveRejectedImages; }
            set { TelvarenVisionViewSettings.CurrentSettings.AutomaticallySaveRejectedImages = value; }
        }

        /// <summary>
        /// True only when both the DisableAutoSaveWarnings bit is set in OperatorControls and
        /// ShowUserAutoSaveFailures is true. The setter writes only ShowUserAutoSaveFailures.
        /// </summary>
        public bool DisplayAutoSaveFailure
        {
            get 
            {
                return ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.DisableAutoSaveWarnings) != 0) &&
                 TelvarenVisionViewSettings.CurrentSettings.ShowUserAutoSaveFailures; 
            }
            set { TelvarenVisionViewSettings.CurrentSettings.ShowUserAutoSaveFailures = value; }
        }

        /// <summary>
        /// Length of the auto-save file-name loop. DoWork passes it to AllocatedAutoSaveFileNames
        /// when an action draws its name from the pool.
        /// </summary>
        public int AutoSaveNumber
        {
            get { return TelvarenVisionViewSettings.CurrentSettings.AutoSaveLoopLength; }
        }

        public event System.EventHandler CurrentSavingConnectionChanged;
        /// <summary>
        /// Builds a new array on each call from the connections currently in the save pipeline, so
        /// callers get a snapshot rather than the live list.
        /// </summary>
        public TelvarenSystemConnection[] CurrentSavingConnections
        {
            get 
            {
                List<TelvarenSystemConnection> systems = new List<TelvarenSystemConnection>();
                foreach (ImageSaveSystemConnection image in _currentImagesInSaveProcess)
                {
                    systems.Add(image.System);
                }
                return systems.ToArray(); 
            }
        }

        /// <summary>
        /// An empty array tears everything down: pending dialog actions are completed and all
        /// connections closed. Otherwise one wrapper is appended per system, without removing
        /// existing entries or checking for duplicates.
        /// </summary>
        public void UpdateConnections(TelvarenSystemConnection[] systems)
        {

            if (systems.Length == 0)
            {
                CleanupSaveActions();
                CloseConnections();
            }
            else
            {
                ThrowIfDisposed();
                lock (_connectionList)
                {
                    foreach (TelvarenSystemConnection sys in systems)
                    {
                        _connectionList.Add(new ImageSaveSystemConnection(this, sys));
                    }
                }
            }
        }

       /// <summary>
       /// Expects the system to be registered through UpdateConnections, because Find returns null
       /// otherwise. The connection is disabled at once. If it has an action in progress, it stays
       /// disabled only when WaitForSaveToComplete returns true. The result is true when saves on
       /// the connection end up disabled.
       /// </summary>
       public bool DisableSavesOnConnection(TelvarenSystemConnection system, Control screen)
        {
            ImageSaveSystemConnection connection = _connectionList.Find(delegate(ImageSaveSystemConnection c)
            {
                return ((c.System != null) && (c.System == system));
            });

            connection.Enabled = false;

            if (_currentImagesInSaveProcess.Contains(connection))
            {
                connection.Enabled = !connection.WaitForSaveToComplete(_ownerScreen);
            }
            return (!connection.Enabled);
        }

       /// <summary>
       /// Re-enables the connection and kicks the queue, so actions that piled up while it was
       /// disabled start saving.
       /// </summary>
       public void EnabledSavesOnConnection(TelvarenSystemConnection system)
       {
           ImageSaveSystemConnection connection = _connectionList.Find(delegate(ImageSaveSystemConnection c)
            {
                return ((c.System != null) && (c.System == system));
            });

            connection.Enabled = true;
            SaveQueuedImages();
       }
        
        /// <summary>
        /// CancelAsync only sets a flag that DoWork checks. WaitOne then blocks until a running
        /// DoWork sets _backgroundReady, so connections are disposed only after the current step
        /// has stopped touching them.
        /// </summary>
        public void CloseConnections()
        {
            ThrowIfDisposed();
            _backgroundWorker.CancelAsync();
            _backgroundReady.WaitOne();
            CleanupSaveActions();
            lock (_connectionList)
            {
                foreach (ImageSaveSystemConnection sys in _connectionList)
                {
                    sys.Dispose();
                }
                _connectionList.Clear();
            }
            _saveImageStreamService.DisconnectStorageLocation();
        }
        
        /// <summary>
        /// Runs on a thread-pool thread after the idle period. It disconnects storage, stops the
        /// timer and marks every connection for reinitialization, so the next save reconnects and
        /// reads its folder again.
        /// </summary>
        private void ConnectionTimeout(object state)
        {
            _saveImageStreamService.DisconnectStorageLocation();
            _closeConnectionTimer.Change(-1, -1);
            lock (_connectionList)
            {
                foreach (ImageSaveSystemConnection sys in _connectionList)
                {
                    sys.RequireInitialization();
                }
            }
        }

        /// <summary>
        /// Returns silently unless all of these hold: a connected registered system matches by
        /// name, its results queue is frozen, and no error or overwrite dialog is pending.
        /// </summary>
        public void ManualSaveClick(TelvarenSystemConnection system)
        {
            ThrowIfDisposed();
            // Don't allow the save image command if we're not connected.
            // They can get here by pushing the save images button either from the app server or a PC.
            if (system == null) return;
            // Matches by BrowseName without regard to case, and only among connections whose
            // system is currently connected.
            ImageSaveSystemConnection savingSystem = _connectionList.Find(delegate(ImageSaveSystemConnection s)
                { 
                    return 
                        ((s.System != null) && 
                        (s.System.ConnectedSystem != null) &&
                        (s.System.ConnectedSystem.Connected) &&
                        (String.Compare(s.System.ConnectedSystem.BrowseName, system.ConnectedSystem.BrowseName, true) == 0)); 
                });

            if (savingSystem == null) return;
            if ((savingSystem.System.ConnectedSystem == null) || (savingSystem.System.ConnectedSystem.Connected == false))
            {
                return;
            }

            // Saving from the filmstrip is allowed only while the results queue is frozen, so the
            // set of results cannot change under the save.
            ITelvarenResultsQueueService queueService = system.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService))
                as ITelvarenResultsQueueService;
            if ((queueService == null) || (queueService.IsFrozen == false))
            {
                return;
            }

            if (_pendingErrorActions.Count > 0 || _pendingOverwriteActions.Count > 0)
            {
                // Do not allow manual saving if the user has a dialog pending.
                return;
            }
            try
            {
                TelvarenScreen normalScreen = _ownerScreen;
            
                // The user picks between two options. Option1 is handled below as saving every
                // result and Option2 as saving only the current result. Any other answer does
                // nothing.
                TelvarenMessageBox.Show(normalScreen,
                    Strings.SaveAllImagesInFilmstrip,
                    Strings.AllImages,
                    Strings.CurrentImage,
                    delegate(TelvarenDialogResult dlgResult)
                    {

                        if ((dlgResult == TelvarenDialogResult.Option1) || 
                            (dlgResult ==  TelvarenDialogResult.Option2))
                        {
                            #region get extension
                            // Get the first set of image save file names.
                            string saveImageNameScreenTitle;
                            string imageName;

                            saveImageNameScreenTitle = Strings.EnterANameForTheImage;
                            // Falls back to the default prefix when the connection has no root
                            // name yet.
                            imageName = string.IsNullOrEmpty(savingSystem.DefaultSaveRootName) ? Strings.DefaultSaveImagePrefix : savingSystem.DefaultSaveRootName;
                            try
                            {
                                // Connects to storage and arms the idle timer before initializing
                                // the connection, so that GetNextFileNameInSequence can propose
                                // the next free name. Only its Key, the proposed name, is used.
                                _saveImageStreamService.ConnectToStorageLocation();
                                BumpDisconnectTimer(false);
                                _saveImageStreamService.InitializeConnection(savingSystem);

                                KeyValuePair<string, int> baseFileName = _saveImageStreamService.GetNextFileNameInSequence(savingSystem, imageName);

                                if (dlgResult == TelvarenDialogResult.Option1)
                                {
                                    saveImageNameScreenTitle = Strings.FirstImageFileNameInTheSequence;
                                    imageName = baseFileName.Key;
                                }
                                else
                                {
                                    imageName = baseFileName.Key;
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Connection failures are shown as a readable message, and the
                                // prompt ends without opening the name editor.
                                TelvarenMessageBox.Show(_ownerScreen, ProcessConnectionsException(ex), null,
                                    MessageBoxButtons.OK, null);
                                return;
                            }
                            #endregion

                            #region get edit Save Image name box
                            
                            // The name editor allows at most 255 characters and checks input with
                            // EnterImageNameScreen_Validator before it is accepted.
                            ITelvarenEditService editService = 
                                (ITelvarenEditService)(_ownerScreen.ScreenContainer as ITelvarenServiceProvider).GetService(typeof(ITelvarenEditService));
                            TelvarenEditableString inputFileName = 
                                new Cognex.Telvaren.Data.Implementation.TelvarenEditableString(null, imageName, 
                                    imageName, saveImageNameScreenTitle, 255);
                            inputFileName.StringValidator = new EditableStringValidator(EnterImageNameScreen_Validator);
                            editService.BeginEdit(inputFileName, TelvarenDialogResult.OkCancel, null, 
                                delegate(TelvarenDialogResult saveNameResults)
                                {
                                    // The value is read on every answer, but only Ok queues any
                                    // save.
                                    string newImageName = inputFileName.Value;
                                    if (saveNameResults == TelvarenDialogResult.Ok)
                                    {
                                        // Marks the results queue as being saved. The catch below
                                        // also clears this flag when opening the first dialog
                                        // throws.
                                        queueService.IsSaving = true;
                                        string queuedName;
                                        bool autoSave = false;
                                        bool useDefaultFileName = false;
                                        #region save All images
                                        if (dlgResult == TelvarenDialogResult.Option1)
                                        {
                                            bool useNextFileInSequence = false;
                                            int frameIndex = 0;
                                            
                                            // When the entered name equals the default root name,
                                            // ignoring case, it is an auto-save-style name if auto
                                            // save is enabled and supported. Otherwise the default
                                            // file naming is used, so the root name shown on the
                                            // sensor screen stays in step.
                                            if (String.Compare(savingSystem.DefaultSaveRootName, newImageName, true) == 0)
                                            {
                                                queuedName = savingSystem.DefaultSaveRootName;
                                                autoSave = this.AutoSaveEnabled && savingSystem.SupportsAutoSave;
                                                //SaveRootNames in ImageSaveSystemConnection need to match what the GetNextSaveActionFileName method 
                                                //will generate. The SensorScreen checks the connection for the latest SaveRootName to display.
                                                useDefaultFileName = !autoSave;
                                            }
                                            else
                                            {
                                                queuedName = newImageName;
                                                // Scans back over trailing digits to split the name
                                                // into base and starting number. "part0042" stops at
                                                // 't', giving base "part" and frame 42, so files
                                                // become "part42", "part43" and so on, without the
                                                // leading zeros. "12345" gives base "" and frame
                                                // 12345. "part" has no digits and is used as
                                                // entered. A digit run beyond int range makes
                                                // int.Parse throw OverflowException.
                                                int numStart = newImageName.Length - 1;
                                                // Marks the connection to be initialized again
                                                // before its next save, as ConnectionTimeout does,
                                                // because a custom name is being used.
                                                savingSystem.RequireInitialization();
                                                for (; numStart >= 0; numStart--)
                                                {
                                                    if (Char.IsDigit(newImageName[numStart]) == false)
                                                        break;
                                                }
                                                if (numStart == ((newImageName.Length) - 1))
                                                {
                                                    queuedName = newImageName;
                                                    autoSave = false;
                                                    useDefaultFileName = true;
                                                }
                                                else if (numStart == -1) // name is all numbers
                                                {
                                                    useDefaultFileName = false;
                                                    useNextFileInSequence = true;
                                                    queuedName = string.Empty;
                                                    frameIndex = int.Parse(newImageName.Substring(numStart + 1));
                                                }
                                                else
                                                {
                                                    useDefaultFileName = false;
                                                    useNextFileInSequence = true;
                                                    queuedName = newImageName.Substring(0, numStart + 1);
                                                    frameIndex = int.Parse(newImageName.Substring(numStart + 1));
                                                }

                                            }
                                            // The index counts only results with a nonzero
                                            // SequenceNumber. For example, results with sequence
                                            // numbers 5, 0 and 7 produce actions with indexes 0
                                            // and 1.
                                            ITelvarenTaskResult[] results = queueService.GetStatus();
                                            int index = 0;
                                            string baseName = queuedName;
                                            foreach (ITelvarenTaskResult result in results)
                                            {
                                                // Only save the task results for the complete images, not the caches.
                                                if (result.SequenceNumber != 0)
                                                {
                                                    if (useNextFileInSequence)
                                                    {
                                                        queuedName = baseName + (frameIndex++).ToString();
                                                    }
                                                    // The last argument is true only when
                                                    // GetQueuedImageCount reports nothing queued for
                                                    // this system at the moment this action is added.
                                                    AddNextSaveAction(new ImageSaveAction(
                                                        savingSystem, 
                                                        index, 
                                                        queuedName, 
                                                        false, 
                                                        autoSave,
                                                        false, 
                                                        useDefaultFileName, 
                                                        GetQueuedImageCount(savingSystem.System) == 0));
                                                    index++;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            #region save current image
                                            if (String.Compare(savingSystem.DefaultSaveRootName, newImageName, true) == 0)
                                            {
                                                queuedName = savingSystem.DefaultSaveRootName;
                                                autoSave = this.AutoSaveEnabled && savingSystem.SupportsAutoSave;
                                                useDefaultFileName = !autoSave;
                                            }
                                            else
                                            {
                                                savingSystem.RequireInitialization();
                                                queuedName = newImageName;
                                            }
                                            // Uses the currently selected result. When none is
                                            // selected it falls back to the last entry. With no
                                            // results at all, the method returns without queuing
                                            // anything or raising SaveStarting.
                                            int index = queueService.ResultsIndex;
                                            if (index < 0)
                                            {
                                                index = queueService.GetStatus().Length - 1;
                                            }
                                            if (index < 0)
                                            {
                                                return;
                                            }
                                            AddNextSaveAction(new ImageSaveAction(
                                                savingSystem, 
                                                index, 
                                                queuedName, 
                                                false, 
                                                autoSave,
                                                false, 
                                                useDefaultFileName, 
                                                GetQueuedImageCount(savingSystem.System) == 0));
                                            #endregion
                                        }
                                        #endregion
                                        if (SaveStarting != null)
                                        {
                                            SaveStarting(this, System.EventArgs.Empty);
                                        }
                                        SaveQueuedImages();
                                    }
                                });
                            #endregion
                        }
                    });
            }
            catch (System.Exception ex)
            {
                TelvarenApplication.LogCriticalException("resultsQueue_SaveImagesClicked", ex);
                queueService.IsSaving = false;
            }
        }

        /// <summary>
        /// A results index of -1 is logged as a critical exception and dropped. Otherwise the
        /// action takes the connection's default root name, is marked as an auto save, and the
        /// queue is kicked at once.
        /// </summary>
        public void QueueImageForAutoSaving(ImageSaveSystemConnection system, int resultsIndex)
        {
            ThrowIfDisposed();
            if (resultsIndex == -1)
            {
                TelvarenApplication.LogCriticalException("Queued AutoSave of index -1", new System.Exception());
                return;
            }
            AddNextSaveAction(new ImageSaveAction(
                system, resultsIndex, system.DefaultSaveRootName, true, true, true, false, GetQueuedImageCount(system.System) == 0));
            SaveQueuedImages();
        }

        #endregion

        /// <summary>
        /// Round-robin over connections, starting just after the one that saved last, so a busy
        /// system cannot starve the others. With three connections and the last at index 2, it
        /// checks 0, 1, 2. With no last connection it starts at index 1, or at 0 when there is only
        /// one. An empty list returns null. Disabled connections are skipped.
        /// </summary>
        private ImageSaveAction GetNextSaveAction()
        {
            ImageSaveAction actionToReturn = null;
            // Start with the next connection after the last one that saved.
            int startConnection = _lastConnectionBeingSaved != null ? _connectionList.IndexOf(_lastConnectionBeingSaved) : 0;
            int currentConnection = (startConnection + 1 == _connectionList.Count) ? 0 : startConnection + 1;
            
            for (int connectionsChecked = 0; connectionsChecked < _connectionList.Count; connectionsChecked++)
            {
                if (_connectionList[currentConnection].Enabled == true)
                {
                    actionToReturn = _connectionList[currentConnection].GetNextSaveAction();
                    if (actionToReturn != null)
                    {
                        break;
                    }
                }
                currentConnection = (currentConnection + 1 < _connectionList.Count) ? currentConnection + 1 : 0;
            }
            return actionToReturn;
        }

        /// <summary>
        /// Every action gets the same memory cap before it joins its connection's queue, whether it
        /// is new or an overwrite retry.
        /// </summary>
        private void AddNextSaveAction(ImageSaveAction action)
        {
            // Temporarily upped this to 5MB*9 because PC side now caches the formed strip, when we
            // start sending that to image viewer. When we change the PC IV to grab at result time
            // like Remote sensor, we can change this back
            action.MaxImageMemorySize = 45 * 1024 * 1000; 
            action.Connection.AddNextSaveAction(action);
        }
        /// <summary>
        /// Sums the queued image counts over all registered connections.
        /// </summary>
        private int GetQueuedImageCount()
        {
            int count = 0;
            foreach (ImageSaveSystemConnection connection in _connectionList)
            {
                count += connection.GetQueuedImageCount();
            }
            return count;
        }

        /// <summary>
        /// Returns 0 when the system has no registered connection.
        /// </summary>
        private int GetQueuedImageCount(TelvarenSystemConnection sys)
        {
            int count = 0;
            ImageSaveSystemConnection connection = _connectionList.Find(
                delegate(ImageSaveSystemConnection c) { return (c.System != null) && (c.System == sys); });

            if (connection != null)
            {
                count = connection.GetQueuedImageCount();
            }
            return count;
        }

        /// <summary>
        /// Does nothing while the pipeline is full. Otherwise it starts the next action's first
        /// step, or announces the end of saving when nothing is left.
        /// </summary>
        private void SaveQueuedImages()
        {
            if (_currentImagesInSaveProcess.Count < MaximumConcurrentSaves)
            {
                try
                {
                    ImageSaveAction nextAction = GetNextSaveAction();
                    if (nextAction != null)
                    {
                        _lastConnectionBeingSaved = nextAction.Connection;
                        TelvarenTrace.TraceVerbose("Start image save " + nextAction.FileName + " " + 
                        nextAction.Connection.System.BrowseName);
                        // With MaximumConcurrentSaves of 1 the in-process list is empty here, so
                        // systemChanged is true for every started action.
                        bool systemChanged =
                            (_currentImagesInSaveProcess.Count == 0 || _currentImagesInSaveProcess[_currentImagesInSaveProcess.Count - 1] != _lastConnectionBeingSaved);
                        _currentImagesInSaveProcess.Add(nextAction.Connection);
                        // Every action enters the worker at InitializeConnection.
                        // SaveActionComplete moves it through the later steps.
                        nextAction.CurrentSaveStep = ImageSaveAction.SaveActionStep.InitializeConnection;
                        nextAction.StartSaveOnConnection();
                        if (systemChanged)
                        {
                            try
                            {
                                // A throwing subscriber is only logged, so one faulty listener
                                // cannot stop the save that has already been set up.
                                CurrentSavingConnectionChanged(this, System.EventArgs.Empty);
                            }
                            catch (System.Exception ex)
                            {
                                TelvarenApplication.LogCriticalException("SaveQueuedImages", ex);
                            }
                        }
                        // Reset before RunWorkerAsync so that CloseConnections waits until this
                        // run's DoWork signals.
                        _backgroundReady.Reset();
                        _backgroundWorker.RunWorkerAsync(nextAction);
                    }
                    else
                    {
                        _lastConnectionBeingSaved = null;
                        CurrentSavingConnectionChanged(this, System.EventArgs.Empty);
                        if (SaveEnded != null)
                        {
                            // call even if no image was saved so the pending special save actions get cleared.
                            SaveEnded(this, System.EventArgs.Empty);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // On any scheduling failure, every in-process action is marked cancelled, the
                    // list is cleared, and scheduling is tried again from the start.
                    TelvarenApplication.LogCriticalException("TelvarenImageSavePresenter.SaveQueuedImages", ex);
                    ClearCurrentSaveImageActions();
                    SaveQueuedImages();
                }
            }
        }

        /// <summary>
        /// Runs after each DoWork pass and acts as the state machine. It picks the next step, runs
        /// the worker again, or finishes the action and moves on. It does nothing once disposed or
        /// when the run was cancelled.
        /// </summary>
        private void SaveActionComplete(object sc, RunWorkerCompletedEventArgs connectResults)
        {
            try
            {
                if (_disposed)
                {
                    return;
                }
                if (connectResults.Cancelled)
                {
                    return;
                }
                // DoWork wraps every exception thrown inside its try in an
                // ImageSaveActionException, so the cast yields the failing action and its step.
                if (connectResults.Error != null)
                {
                ImageSaveActionException imageException = connectResults.Error as ImageSaveActionException;
                TelvarenTrace.WriteLine("ImageSave Main Exception " + imageException.Action.FileName + " State: "
                + imageException.Action.CurrentSaveStep + " Exception: " + imageException.Message);
                // If there is an error, process it and exit.
                ProcessException(imageException);
                }
                else
                {
                    ImageSaveAction result = connectResults.Result as ImageSaveAction;
                    if (result.Cancelled)
                    {
                        TelvarenTrace.TraceInformation("ImageSave Main Action Cancelled");
                        NextSavedImage(result);
                    }
                    else
                    {
                        // Stops the idle timer while a step chain is running, so ConnectionTimeout
                        // cannot disconnect storage mid-save.
                        BumpDisconnectTimer(true);
                        TelvarenTrace.TraceVerbose("ImageSave Main Start Action " + result.FileName + " State " + result.CurrentSaveStep
                            + " " + System.DateTime.UtcNow.ToString("hh:mm:ss.ffff"));
                        // InitializeConnection leads to ReadingSensorFolder, which leads to
                        // SavingImageToStorage. That last step repeats while ImageComplete is
                        // false.
                        if (result.CurrentSaveStep == ImageSaveAction.SaveActionStep.InitializeConnection)
                        {
                            result.CurrentSaveStep = ImageSaveAction.SaveActionStep.ReadingSensorFolder;
                            _backgroundReady.Reset();
                            _backgroundWorker.RunWorkerAsync(result);
                        }
                        else if (result.CurrentSaveStep == ImageSaveAction.SaveActionStep.ReadingSensorFolder)
                        {
                            // Now get the next image to load after we have successfully loaded the folder file.
                            try
                            {
                                // These run on the completion thread rather than in DoWork, so
                                // their failures are wrapped here by hand to reach the same
                                // ProcessException path.
                                result.Initialize();
                                result.GetNextImage();
                            }
                            catch (System.Exception ex)
                            {
                                ProcessException(new ImageSaveActionException(result, ex));
                                return;
                            }
                            result.CurrentSaveStep = ImageSaveAction.SaveActionStep.SavingImageToStorage;
                            _backgroundReady.Reset();
                            _backgroundWorker.RunWorkerAsync(result);
                        }
                        else if (result.ImageComplete == false)
                        {
                            try
                            {
                                result.GetNextImage();
                            }
                            catch (System.Exception ex)
                            {
                                ProcessException(new ImageSaveActionException(result, ex));
                                return;
                            }
                            _backgroundReady.Reset();
                            _backgroundWorker.RunWorkerAsync(result);
                        }
                        else
                        {
                            // When the image is done, the idle timer is armed again and the next
                            // queued action is started.
                            BumpDisconnectTimer(false);
                            NextSavedImage(result);
                        }
                    }
                    TelvarenTrace.TraceVerbose("ImageSave Main End Action " + result.FileName
                        + " State " + result.CurrentSaveStep + " " +
                        System.DateTime.UtcNow.ToString("hh:mm:ss.ffff"));
                }
            }
            catch (System.Exception ex)
            {
                // An unexpected failure in the state machine abandons all pending dialog actions
                // and closes every connection.
                TelvarenApplication.LogCriticalException("TelvarenImageSavePresenter.SaveQueuedImages", ex);
                CleanupSaveActions();
                CloseConnections();
            }
        }

        /// <summary>
        /// Runs on the worker thread and performs exactly one step of the given action. Every
        /// return path, and the catch, sets _backgroundReady.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            ImageSaveAction action = (ImageSaveAction)e.Argument;
            try
            {
                // Set first so the completion handler receives the action on every normal return.
                e.Result = action;
                if (_backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    _backgroundReady.Set();
                    TelvarenTrace.TraceInformation("ImageSave Background thread Action Cancelled");
                    return;
                }
                // A disconnected system is reported through the catch below as an
                // ImageSaveActionException holding a TelvarenNotConnectedException.
                if ((action.Connection.System.ConnectedSystem == null) ||
                    (action.Connection.System.ConnectedSystem.Connected == false))
                {
                    _backgroundReady.Set();
                    throw new TelvarenNotConnectedException();
                }
                TelvarenTrace.TraceVerbose("ImageSave Background Start Action " + action.FileName + " State " 
                    + action.CurrentSaveStep + " " + System.DateTime.UtcNow.ToString("hh:mm:ss.ffff"));
                switch (action.CurrentSaveStep)
                {
                    // Waits 50 ms for auto saves and 10 ms otherwise before connecting, then
                    // checks again for a cancellation request that arrived during the wait.
                    case Cognex.VisionView.Common.ImageSaveAction.SaveActionStep.InitializeConnection:
                        // If we are doing autosaving, slow this down a little to give the rest
                        // of the app a chance to work.
                        if (action.AutoSave)
                            System.Threading.Thread.Sleep(50);
                        else
                            System.Threading.Thread.Sleep(10);
                        if (_backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            _backgroundReady.Set();
                            return;
                        }
                        _saveImageStreamService.ConnectToStorageLocation();
                        break;
                    // An action cancelled by ClearCurrentSaveImageActions is dropped before
                    // storage is touched.
                    case Cognex.VisionView.Common.ImageSaveAction.SaveActionStep.ReadingSensorFolder:
                        if (action.Cancelled)
                        {
                            e.Cancel = true;
                            _backgroundReady.Set();
                            return;
                        }
                        // Holds the connection's monitor while initializing it and choosing the
                        // file name. Auto-save actions take a name from the pool of AutoSaveNumber
                        // names. Sequence actions ask storage for the next free name built from
                        // the current name without its extension.
                        lock (action.Connection)
                        {
                            _saveImageStreamService.InitializeConnection(action.Connection);
                            if (action.AllocFromPool)
                            {
                                action.Connection.AllocatedAutoSaveFileNames(action, AutoSaveNumber);
                            }
                            else if (action.UseNextFileNameInSequence)
                            {
                                action.FileName = _saveImageStreamService.GetNextFileNameInSequence(action.Connection,
                                    Path.GetFileNameWithoutExtension(action.FileName)).Key;
                            }
                        }
                        _saveImageStreamService.StartSaveAction(action);
                        break;
                    case Cognex.VisionView.Common.ImageSaveAction.SaveActionStep.SavingImageToStorage:
                        if (action.Cancelled)
                        {
                            e.Cancel = true;
                            _backgroundReady.Set();
                            return;
                        }
                        // Writes the current part of the image. The save action is completed on
                        // the storage side only once the whole image is written.
                        action.SaveImage();
                        if (action.ImageComplete)
                        {
                            _saveImageStreamService.CompleteSaveAction(action);
                        }
                        break;
                }
                TelvarenTrace.TraceVerbose("ImageSave Background End Action " + action.FileName
                    + " State " + action.CurrentSaveStep + " " + System.DateTime.UtcNow.ToString("hh:mm:ss.ffff"));
            }
            catch (System.Exception ex)
            {
                // Signals before rethrowing, so a waiting CloseConnections is released even when
                // the step fails.
                _backgroundReady.Set();
                throw new ImageSaveActionException(action, ex);
            }
            _backgroundReady.Set();
        }

        /// <summary>
        /// Sets Cancelled on the current action of every in-process connection, which DoWork checks
        /// in its later steps, then empties the list.
        /// </summary>
        private void ClearCurrentSaveImageActions()
        {
            foreach (ImageSaveSystemConnection system in _currentImagesInSaveProcess)
            {
                system.CurrentSaveAction.Cancelled = true;
            }
            _currentImagesInSaveProcess.Clear();
        }

        /// <summary>
        /// Sorts a failure by the step it happened in. Connection failures become a connection
        /// message. Existing files start the overwrite dialogs. Other failures during reading or
        /// saving become a message by error type. Unless an overwrite dialog is pending, the
        /// connection is reset and the next action starts.
        /// </summary>
        private void ProcessException(ImageSaveActionException ex)
        {
            bool dialogPending = false;
            ImageSaveAction action = ex.Action;
            
            switch (action.CurrentSaveStep)
            {
                case ImageSaveAction.SaveActionStep.InitializeConnection:
                    action.FailureReason = ProcessConnectionsException(ex.InnerException);
                    break;
            case ImageSaveAction.SaveActionStep.ReadingSensorFolder:
            case ImageSaveAction.SaveActionStep.SavingImageToStorage:
                BumpDisconnectTimer(false);
                // The first pending entry is taken out of the list before its Yes/No dialog is
                // shown.
                if (ex.InnerException is FileAlreadyExistsException)
                {
                    dialogPending = true;
                    _pendingOverwriteActions.Add(action);
                    if (_pendingOverwriteActions.Count == 1)
                    {
                        // This is the first one.
                        // Loop thru our list.
                        ImageSaveAction actionToProcess = _pendingOverwriteActions[0];
                        _pendingOverwriteActions.Remove(actionToProcess);
                        TelvarenMessageBox.Show(_ownerScreen,
                            string.Format(Strings.SaveImageOverwriteImageFile, actionToProcess.FileName),
                            Strings.SaveImageOverwrite,
                            MessageBoxButtons.YesNo, delegate(TelvarenDialogResult indResult)
                            {
                                if (indResult == TelvarenDialogResult.Yes)
                                {
                                    // Yes retries the same action with overwrite on. The
                                    // connection leaves the in-process list first, so
                                    // SaveQueuedImages has a free slot.
                                    actionToProcess.Overwrite = true;
                                    _currentImagesInSaveProcess.Remove(actionToProcess.Connection);
                                    AddNextSaveAction(actionToProcess);
                                    SaveQueuedImages();
                                }
                                else
                                {
                                    // No completes the action without writing and continues with
                                    // the next queued one.
                                    NextSavedImage(actionToProcess);
                                }
                            });
                    }
                    // If there is more than one dialog required to resolve, make it simpler for the user and
                    // provide an Overwrite All option and a Don't Overwrite All option.
                    else if (_pendingOverwriteActions.Count > 1)
                    {
                        // This dialog gives three choices. Yes overwrites all pending files, No
                        // asks about each file in turn, and Cancel skips them all.
                        TelvarenMessageBox.Show(_ownerScreen,
                            Strings.SaveImageImageFilesAlreadyExists,
                            Strings.SaveImageOverwriteAllImages, MessageBoxButtons.YesNoCancel, delegate(TelvarenDialogResult result)
                            {
                                if (result == TelvarenDialogResult.Yes)
                                {
                                    foreach (ImageSaveAction actionToProcess in _pendingOverwriteActions)
                                    {
                                        actionToProcess.Overwrite = true;
                                        _currentImagesInSaveProcess.Remove(actionToProcess.Connection);
                                        AddNextSaveAction(actionToProcess);
                                        SaveQueuedImages();
                                    }
                                    _pendingOverwriteActions.Clear();
                                }
                                else if (result == TelvarenDialogResult.No)
                                {
                                    while (_pendingOverwriteActions.Count > 0)
                                    {
                                        ImageSaveAction actionToProcess = _pendingOverwriteActions[0];
                                        _pendingOverwriteActions.Remove(actionToProcess);
                                        TelvarenMessageBox.Show(_ownerScreen,
                                            string.Format(Strings.SaveImageOverwriteImageFile, actionToProcess.FileName),
                                            Strings.SaveImageOverwrite,
                                            MessageBoxButtons.YesNo, delegate(TelvarenDialogResult indResult)
                                            {
                                                if (indResult == TelvarenDialogResult.Yes)
                                                {
                                                    actionToProcess.Overwrite = true;
                                                    _currentImagesInSaveProcess.Remove(actionToProcess.Connection);
                                                    AddNextSaveAction(actionToProcess);
                                                    SaveQueuedImages();
                                                }
                                                else
                                                {
                                                    NextSavedImage(actionToProcess);
                                                }
                                            });
                                    }
                                }
                                else
                                {
                                    foreach (ImageSaveAction actionToProcess in _pendingOverwriteActions)
                                    {
                                        NextSavedImage(actionToProcess);
                                    }
                                    _pendingOverwriteActions.Clear();
                                }
                            });
                    }
                }
                else if (ex.InnerException is TelvarenNotConnectedException ||
                    ex.InnerException is TelvarenCommunicationException)
                {
                    // Lost or failed communication with the sensor gets its own message. Any other
                    // IOException is reported as a device-full error, and everything else gets a
                    // generic message.
                    action.FailureReason = Strings.SaveImageAProblemOccurredCommunicatingToTheSensor;
                }
                else if (ex.InnerException is System.IO.IOException)
                {
                    action.FailureReason = Strings.ErrorWritingImagesFullDevice;
                }
                else
                {
                    action.FailureReason = Strings.ErrorSavingImage;
                }
                    break;
                }
                if (!dialogPending)
                {
                    // If there was a problem, close this connection so it can initialize
                    // and then retry.
                    action.Connection.RequireInitialization();
                    // Save this as a message to display to the user.
                    if (action.AutoSave)
                    {
                        if (DisplayAutoSaveFailure)
                        {
                            // Only one auto-save failure per system BrowseName is kept. The dialog
                            // is shown only when this entry is the first in the list, and later
                            // entries are shown from its callback.
                            bool addedAction = true;
                            foreach (ImageSaveAction pendingAction in _pendingAutoSaveErrorActions)
                            {
                                if (pendingAction.Connection.System.BrowseName == action.Connection.System.BrowseName)
                                {
                                    addedAction = false;
                                    break;
                                }
                            }
                            if (addedAction)
                            {
                                _pendingAutoSaveErrorActions.Add(action);
                            }
                            if (addedAction && _pendingAutoSaveErrorActions.Count == 1)
                            {
                                ShowAutoSaveFailure(_pendingAutoSaveErrorActions[0]);
                            }
                        }
                        else
                        {
                            // When auto-save failures are not shown, the failure is recorded as a
                            // system event on the sensor instead.
                            LogFailedToSaveAlert(action);
                        }
                    }
                    else
                    {
                        // Manual failures are shown one at a time. Only the first entry opens a
                        // dialog here, and later ones are shown after it is dismissed.
                        _pendingErrorActions.Add(action);
                        if (_pendingErrorActions.Count == 1)
                        {
                            ShowManualSaveFailure(_pendingErrorActions[0]);
                        }
                    }
                    // Now start the next one.
                    NextSavedImage(action);
                }
        }

        /// <summary>
        /// Maps a connection failure to a user message. Credential errors and address or IO errors
        /// have fixed messages. Anything else is formatted with the exception text, FTP or folder
        /// wording, and trailing spaces and colons are trimmed when that text is empty.
        /// </summary>
        private string ProcessConnectionsException(System.Exception ex)
        {
            if (ex is UnauthorizedAccessException || ex is TelvarenInvalidLogonException)
            {
                return Strings.SaveImageInvalidUsernameOrPassword;
            }
            else if (ex is TelvarenInvalidAddressException || ex is System.IO.IOException)
            {
                return Strings.SaveImageUnableToFindStorageLocation;
            }
            else 
            {
                string errorMessage;

                if (_ftpSettings != null)
                {
                    errorMessage = String.Format(Strings.FtpConnectFailed, ex.Message);
                }
                else
                {
                    errorMessage = (string.Format(Strings.SaveImageCantConnectToStorageLocation, ex.Message));
                }

                if (string.IsNullOrEmpty(ex.Message))
                {
                    // If the format puts separator text such as ": " before the message, an empty
                    // message would leave it dangling, so it is removed.
                    while (errorMessage.EndsWith(" ") || errorMessage.EndsWith(":"))
                        errorMessage = errorMessage.Substring(0, errorMessage.Length - 1);
                }
                return errorMessage;
            }
        }

        /// <summary>
        /// Answering No logs every pending auto-save failure as a system event, clears the list and
        /// turns the display setting off. Answering Yes removes this entry and shows the next one,
        /// if any.
        /// </summary>
        private void ShowAutoSaveFailure(ImageSaveAction action)
        {
            string sensorName = (action.Connection != null) && 
                (action.Connection.System != null) && 
                (action.Connection.System.ConnectedSystem != null) ? action.Connection.System.ConnectedSystem.DisplayName
                : Strings.SaveImageUnknownSystem;
            TelvarenMessageBox.Show(_ownerScreen, string.Format(Strings.ImageSaveFailedToAutosaveImageToFileForSensorBecauseOfError,
                    action.FileName, sensorName, action.FailureReason),
                Strings.SaveImageContinueShowingAutomaticSaveFailures,
                MessageBoxButtons.YesNo,
                delegate(TelvarenDialogResult r)
                {
                    if (r == TelvarenDialogResult.No)
                    {
                        foreach (ImageSaveAction betterAction in _pendingAutoSaveErrorActions)
                        {
                            LogFailedToSaveAlert(betterAction);
                        }
                        _pendingAutoSaveErrorActions.Clear();
                        DisplayAutoSaveFailure = false;
                    }
                    else
                    {
                        _pendingAutoSaveErrorActions.Remove(action);
                        if (_pendingAutoSaveErrorActions.Count > 0)
                        {
                            ShowAutoSaveFailure(_pendingAutoSaveErrorActions[0]);
                        }
                    }
                });
        }

        /// <summary>
        /// After OK, all manual save actions of that connection are cleared, every pending failure
        /// from the same system BrowseName is dropped, and the next remaining failure is shown.
        /// </summary>
        private void ShowManualSaveFailure(ImageSaveAction action)
        {
            string sensorName = (action.Connection != null) &&
                                (action.Connection.System != null) &&
                                (action.Connection.System.ConnectedSystem != null)
                                    ? action.Connection.System.ConnectedSystem.DisplayName
                                    : Strings.SaveImageUnknownSystem;
            TelvarenMessageBox.Show(_ownerScreen,
                               string.Format(Strings.SaveImageFailedToSaveImageToFileForSensorBecauseOfError,
                                             action.FileName, sensorName, action.FailureReason),
                               null, MessageBoxButtons.OK, delegate {
                                   action.Connection.ClearManualSaveActions();
                                   _pendingErrorActions.RemoveAll(a => a.Connection.System.BrowseName ==
                                                                       action.Connection.System.BrowseName);
                                   if (_pendingErrorActions.Count > 0)
                                   {
                                       ShowManualSaveFailure(_pendingErrorActions[0]);
                                   }
                               });
        }

        /// <summary>
        /// Records an Error event on the sensor's notification service. It does nothing when the
        /// system, its connection or the service is missing.
        /// </summary>
        private void LogFailedToSaveAlert(ImageSaveAction action)
        {
            if ((action.Connection.System != null) && (action.Connection.System.ConnectedSystem != null))
            {
                ITelvarenSystemEventNotificationService sysEvents =
                    action.Connection.System.ConnectedSystem.GetService(typeof(ITelvarenSystemEventNotificationService))
                    as ITelvarenSystemEventNotificationService;
                if (sysEvents != null)
                {
                    TelvarenSystemEvent evt = new TelvarenSystemEvent(TelvarenSystemEventTypes.Error, "Image save failed");
                    sysEvents.AddEvent(evt);
                }

            }

        }
        /// <summary>
        /// Finishes the action on both the storage and the connection side, frees its slot, and
        /// tries to start the next one. A null action only restarts scheduling.
        /// </summary>
        private void NextSavedImage(ImageSaveAction action)
        {
            if (action != null)
            {
                CompleteAction(action);
                _currentImagesInSaveProcess.Remove(action.Connection);
            }
            SaveQueuedImages();
        }

        /// <summary>
        /// The storage controller completes the action before the connection does.
        /// </summary>
        private void CompleteAction(ImageSaveAction action)
        {
            if (action.AutoSave)
            {
                TelvarenTrace.TraceInformation(
                    "End AutoSave on " + action.Connection.System.BrowseName + " " +
                    System.DateTime.UtcNow.ToString("hh::mm::ss.fff"));
            }

            _saveImageStreamService.CompleteSaveAction(action);
            action.Connection.CompleteAction(action);
        }

        /// <summary>
        /// While saving, -1 disables the timer. When idle, it fires once after 30 s if auto save is
        /// enabled and after 5 s otherwise.
        /// </summary>
        private void BumpDisconnectTimer(bool saveInProgress)
        {
            int disconnectTime = saveInProgress ? -1 : (AutoSaveEnabled ? 30000 : 
                5000);
            _closeConnectionTimer.Change(disconnectTime, -1);
        }

        /// <summary>
        /// Returns null for an acceptable name and a message otherwise. Any "..", even inside a
        /// name such as "a..b", is rejected before the character check.
        /// </summary>
        private string EnterImageNameScreen_Validator(string imageName)
        {
            if (imageName.IndexOf("..") != -1)
            {
                return Strings.ImageNameReferencesParentFolder;
            }
            else
            {
                char[] invalidCharacters = PathExt.GetInvalidPathChars();

                foreach (char invalidChar in invalidCharacters)
                {
                    if (imageName.IndexOf(invalidChar) != -1)
                    {
                        return Strings.ImageNameContainsInvalidChars;
                    }
                }
                return null;
            }
        }
        private void GetSaveImageFtpAddressAndPort(out string address, out int port)
        {
            if (!IsSaveImageNetworkLocationFtp)
            {
                throw new InvalidOperationException("SaveImageNetworkLocation does not begin with 'ftp:'.");
            }

            const int defaultFtpPort = 21;
            port = defaultFtpPort;

            address = TelvarenVisionViewSettings.CurrentSettings.SaveImageNetworkLocation.Remove(0, "ftp:".Length);
            int lastColonIndex = address.LastIndexOf(':');
            if (lastColonIndex >= 0)
            {
                string portString = address.Substring(lastColonIndex + 1, address.Length - lastColonIndex - 1);
                try
                {
                    port = System.Convert.ToInt32(portString);
                }
                catch (System.Exception)
                {
                    port = 21;  // Default FTP port value.
                }
                address = address.Substring(0, lastColonIndex);
            }
            // Strips whitespace, then the leading "//" left after the scheme, then any trailing
            // separators.
            address = address.Trim();
            address = address.TrimStart('/', '\\');
            address = address.TrimEnd('/', '\\');
        }
        /// <summary>
        /// Compares in lower case, so "FTP:" and "ftp:" both count as FTP.
        /// </summary>
        private bool IsSaveImageNetworkLocationFtp
        {
            get
            {
                const string ftpPrefix = "ftp:";
                if (TelvarenVisionViewSettings.CurrentSettings.SaveImageNetworkLocation.ToLower().StartsWith(ftpPrefix))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
