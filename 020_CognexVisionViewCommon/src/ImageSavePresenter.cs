/*
 * Queues image saves from connected sensors and runs them one at a time through a single
 * BackgroundWorker, writing to an FTP server, a USB folder or a network share chosen from the
 * current settings. Manual saves start in ManualSaveClick, which asks whether to save the whole
 * frozen filmstrip or only the current image, and then asks for a file name. Auto saves arrive
 * through QueueImageForAutoSaving. SaveQueuedImages picks each action round-robin across enabled
 * connections and moves it through three steps: connecting, reading the sensor folder and saving
 * image data. DoWork does the blocking work for each step, while SaveActionComplete advances the
 * step and re-arms the worker until the image is complete. Failures go to ProcessException, which
 * queues overwrite prompts and error dialogs so only one is on screen at a time, and a one-shot
 * timer disconnects the storage location after an idle period.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.ComponentModel;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Net.Implementation;
using Cognex.VisionView.Common.Properties;
using Cognex.VisionView.Platform;

namespace Cognex.VisionView.Common
{
    // Imported here so that Strings names this class, not the global namespace's Strings of part 120.
    using Cognex.VisionView.Common.Properties;
    /// <summary>
    /// Class that works with a save image button to queue up save operations
    /// </summary>
    public class ImageSavePresenter : ISaveImagePresenter, IDisposable
    {
        /// <summary>
        /// Raised just before SaveQueuedImages is called for a confirmed manual save; auto saves
        /// queued through QueueImageForAutoSaving do not raise it.
        /// </summary>
        public event EventHandler SaveStarting;

        /// <summary>
        /// Raised by SaveQueuedImages when it finds no further action on any enabled connection,
        /// that is, when the queue has drained.
        /// </summary>
        public event EventHandler SaveEnded;

        /// <summary>
        /// The constructor attaches an empty handler, so this field is not null after construction.
        /// </summary>
        public event SaveConnectionEvent SaveConnectionStateChanged;

        private const int MaximumConcurrentSaves = 1;

        /// <summary>
        /// Manual-reset signal, initially set. It is reset right before every RunWorkerAsync and
        /// set again on each exit from DoWork, including cancellation and failure, so
        /// CloseConnections can wait on it before disposing connections a worker step may still
        /// use.
        /// </summary>
        private System.Threading.ManualResetEvent _backgroundReady = new ManualResetEvent(true);

        /// <summary>
        /// One save wrapper per sensor added by UpdateConnections; GetNextSaveAction rotates
        /// through this list in index order. It is locked when modified and when walked from the
        /// timer thread.
        /// </summary>
        private List<ImageSaveSystemConnection> _connectionList = new List<ImageSaveSystemConnection>();
        /// <summary>
        /// Manual-save failures waiting for their error dialog. Only the first is shown, and
        /// ShowManualSaveFailure shows the next after the user closes it; while the list is
        /// non-empty, ManualSaveClick ignores new clicks.
        /// </summary>
        private List<ImageSaveAction> _pendingErrorActions = new List<ImageSaveAction>();

        /// <summary>
        /// Auto-save failures waiting for a dialog, with at most one entry per sensor BrowseName,
        /// so a sensor that keeps failing does not stack prompts.
        /// </summary>
        private List<ImageSaveAction> _pendingAutoSaveErrorActions = new List<ImageSaveAction>();
        /// <summary>
        /// Actions whose target file already exists and that await the user's overwrite decision;
        /// while non-empty, new manual saves are also refused.
        /// </summary>
        private List<ImageSaveAction> _pendingOverwriteActions = new List<ImageSaveAction>();

        /// <summary>
        /// Connections with a save in flight. SaveQueuedImages starts work only when this list is
        /// empty, so an entry left here stalls the whole queue until NextSavedImage or an overwrite
        /// answer removes it.
        /// </summary>
        private List<ImageSaveSystemConnection> _currentImagesInSaveProcess = new List<ImageSaveSystemConnection>();

        private TelvarenScreen _ownerScreen = null;

        private ImageSaveFileSystemAccessController _saveImageStreamService;
        private TelvarenFtpSettings _ftpSettings = null;
        private BackgroundWorker _backgroundWorker = null;
        private TelvarenNetworkLocation _networkSettings;

        /// <summary>
        /// Connection that started the most recent save; GetNextSaveAction begins its search at the
        /// entry after it, so sensors take turns.
        /// </summary>
        private ImageSaveSystemConnection _lastConnectionBeingSaved;

        /// <summary>
        /// One-shot timer that disconnects the storage location when it fires. It starts disabled
        /// and is armed or stopped only through BumpDisconnectTimer.
        /// </summary>
        private System.Threading.Timer _closeConnectionTimer;
        public static bool ResetImageSequence = false;

        private bool _disposed = false;

        public event EventHandler CurrentSavingConnectionChanged;

        /// <summary>
        /// Reads and writes the global setting directly, so a change here affects every presenter
        /// and also the idle timeout chosen in BumpDisconnectTimer.
        /// </summary>
        public bool AutoSaveEnabled
        {
            get
            {
                return TelvarenVisionViewSettings.CurrentSettings.AutomaticallySaveRejectedImages;
            }
            set
            {
                TelvarenVisionViewSettings.CurrentSettings.AutomaticallySaveRejectedImages = value;
            }
        }

        /// <summary>
        /// True only when the DisableAutoSaveWarnings bit is set in OperatorControls and
        /// ShowUserAutoSaveFailures is true. The setter writes only the second setting, which is
        /// how answering No in ShowAutoSaveFailure turns the prompts off.
        /// </summary>
        public bool DisplayAutoSaveFailure
        {
            get
            {
                return (TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.DisableAutoSaveWarnings) != 0 &&
                    TelvarenVisionViewSettings.CurrentSettings.ShowUserAutoSaveFailures;
            }
            set
            {
                TelvarenVisionViewSettings.CurrentSettings.ShowUserAutoSaveFailures = value;
            }
        }

        /// <summary>
        /// Loop length for pooled auto-save names, passed to AllocatedAutoSaveFileNames in DoWork.
        /// </summary>
        public int AutoSaveNumber
        {
            get
            {
                return TelvarenVisionViewSettings.CurrentSettings.AutoSaveLoopLength;
            }
        }

        /// <summary>
        /// Builds a fresh array from the in-flight list on each read, so callers get a snapshot
        /// that later saves do not change; it is empty when nothing is saving.
        /// </summary>
        public TelvarenSystemConnection[] CurrentSavingConnections
        {
            get
            {
                List<TelvarenSystemConnection> systems = new List<TelvarenSystemConnection>();
                foreach (ImageSaveSystemConnection conn in _currentImagesInSaveProcess)
                {
                    systems.Add(conn.System);
                }
                return systems.ToArray();
            }
        }

        /// <summary>
        /// Picks one storage backend from the current settings at construction: FTP when
        /// SaveImagesToFtp is set, otherwise a USB folder or a network share. Settings changed
        /// later are not picked up by this instance.
        /// </summary>
        public ImageSavePresenter( TelvarenScreen owner )
        {
            _ownerScreen = owner;

            // we want to tell only interested listeners about this event,
            // so don't allow null delegates
            SaveConnectionStateChanged += delegate(SaveImageActions action, TelvarenSystemConnection connection) { };
            CurrentSavingConnectionChanged += delegate(object sender, EventArgs e) { };

            // In this branch the network location must begin with "ftp:" in any case; otherwise
            // GetSaveImageFtpAddressAndPort throws InvalidOperationException out of the
            // constructor.
            if (TelvarenVisionViewSettings.CurrentSettings.SaveImagesToFtp)
            {
                // Initialize the save image settings.

                _ftpSettings = new TelvarenFtpSettings();

                try
                {
                    Uri uri = new Uri(TelvarenVisionViewSettings.CurrentSettings.SaveImageNetworkLocation);
                    _ftpSettings.FtpRootFolder = uri.PathAndQuery.TrimStart('\\','/');
                }
                catch
                {
                    _ftpSettings.FtpRootFolder = String.Empty;
                }

                string saveImageFtpAddress;
                int saveImageFtpPort;
                GetSaveImageFtpAddressAndPort(out saveImageFtpAddress, out saveImageFtpPort);

                _ftpSettings.FtpAddress = saveImageFtpAddress;
                _ftpSettings.FtpPort = saveImageFtpPort;

                _ftpSettings.UserName = TelvarenVisionViewSettings.CurrentSettings.SaveImageUserName;
                _ftpSettings.PasswordInternal = TelvarenVisionViewSettings.CurrentSettings.SaveImagePassword;

                _saveImageStreamService = new ImageSaveFileSystemAccessController(_ftpSettings);
            }
            else
            {
                // For USB the folder is local and no credentials are set. For a network share, the
                // user name, password and domain come from the same save-image settings the FTP
                // branch uses.
                _networkSettings = new TelvarenNetworkLocation();
                if (TelvarenVisionViewSettings.CurrentSettings.SaveImagesToUsb)
                {
                    _networkSettings.LocalFolder = true;
                    _networkSettings.Folder =
                        TelvarenVisionViewSettings.CurrentSettings.SaveImageUsbLocation;
                    _networkSettings.SaveOnUSB = true;
                }
                else
                {
                    _networkSettings.SaveOnUSB = false;
                    string saveNetwork = TelvarenVisionViewSettings.CurrentSettings.SaveImageNetworkLocation;
                    _networkSettings.LocalFolder = false;
                    _networkSettings.Folder = saveNetwork;
                    if (!_networkSettings.LocalFolder)
                    {
                        _networkSettings.UserName =
                            TelvarenVisionViewSettings.CurrentSettings.SaveImageUserName;
                        _networkSettings.Password =
                            TelvarenVisionViewSettings.CurrentSettings.SaveImagePassword;
                        _networkSettings.Domain =
                            TelvarenVisionViewSettings.CurrentSettings.SaveImageDomain;
                    }
                }

                _saveImageStreamService = new ImageSaveFileSystemAccessController(_networkSettings);
            }

            // A due time of -1 ms keeps the timer idle until BumpDisconnectTimer arms it. Arming
            // replaces the zero period with -1, so each arming fires once.
            _closeConnectionTimer = new System.Threading.Timer(new TimerCallback(ConnectionTimeout), null, TimeSpan.FromMilliseconds(-1), TimeSpan.Zero);
            // One worker carries every step of every save, and it supports cancellation so
            // CloseConnections can stop a pending step. RunWorkerCompleted is raised on the
            // synchronization context that called RunWorkerAsync, which is where
            // SaveActionComplete shows dialogs and changes state.
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerSupportsCancellation = true;

            _backgroundWorker.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(SaveActionComplete);
            _backgroundWorker.DoWork += new DoWorkEventHandler(DoWork);       
        }

        /// <summary>
        /// The finalizer only marks the instance disposed; managed resources are released only by
        /// Dispose.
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
        /// The disposed flag is set last, so CleanupSaveActions and CloseConnections, which call
        /// ThrowIfDisposed, still run during Dispose. After that, methods that check the flag throw
        /// ObjectDisposedException.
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

        /// <summary>
        /// Called at the start of the public entry points and of cleanup, so calls made after
        /// Dispose fail at once instead of touching released objects.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if(_disposed)
            {
                throw new ObjectDisposedException("TelvarenImageSavePresenter");
            }
        }

        /// <summary>
        /// Completes every action still waiting on an overwrite or error prompt, so its connection
        /// and the storage service can release it, then empties the three lists. The in-flight list
        /// is left unchanged.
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

        /// <summary>
        /// A non-empty array appends a new wrapper for each system without removing existing
        /// entries, so passing a system that is already present adds a second wrapper. An empty
        /// array completes pending actions and closes everything, and a null array throws at the
        /// Length check.
        /// </summary>
        public void UpdateConnections( TelvarenSystemConnection[] systems )
        {
            if (systems.Length == 0)
            {
                CleanupSaveActions();
                CloseConnections();                
            }
            else
            {
                ThrowIfDisposed();
                // Locked because ConnectionTimeout walks this list from a timer thread.
                lock (_connectionList)
                {
                    foreach (TelvarenSystemConnection system in systems)
                    {
                        _connectionList.Add(new ImageSaveSystemConnection(this,
                            system));
                    }
                }
            }
        }
       
        // Needed so it can be called from the image stream system
        public bool DisableSavesOnConnection( TelvarenSystemConnection system, System.Windows.Forms.Control screen )
        {
            // The system must already have a wrapper from UpdateConnections, since Find returns
            // null otherwise. Returns true unless a save was in flight and WaitForSaveToComplete
            // returned false, in which case the connection stays enabled.
            ImageSaveSystemConnection conn;
            conn = _connectionList.Find(delegate(ImageSaveSystemConnection c) { return(c.System != null && c.System == system); });
            conn.Enabled = false;
            if( _currentImagesInSaveProcess.Contains(conn))
            {
                conn.Enabled = !conn.WaitForSaveToComplete(_ownerScreen);
            }

            return( !conn.Enabled );
        }

        /// <summary>
        /// Uses the same lookup as DisableSavesOnConnection. Re-enabling calls SaveQueuedImages, so
        /// actions queued while the connection was disabled start right away.
        /// </summary>
        public void EnabledSavesOnConnection( TelvarenSystemConnection system )
        {
            ImageSaveSystemConnection conn;
            conn = _connectionList.Find(delegate(ImageSaveSystemConnection c) { return( c.System != null && c.System == system ); });
            conn.Enabled = true;
            SaveQueuedImages();
        }

        /// <summary>
        /// Close the streams once all the sensors are disconnected and dispose of
        /// all the connections.
        /// </summary>
        public void CloseConnections()
        {
            ThrowIfDisposed();

            // Make sure the background thread has had its cancellation flag set in
            // the event that it missed the backgroundReady event from cleanuppsaveactions
            _backgroundWorker.CancelAsync();            
            // Blocks the caller until the current worker step has signalled from DoWork. If no
            // step is running, the event is already set and the wait returns at once.
            _backgroundReady.WaitOne();

            CleanupSaveActions();

            // Each wrapper is disposed and the list emptied, so a later UpdateConnections starts
            // from an empty rotation.
            lock (_connectionList)
            {
                foreach (ImageSaveSystemConnection conn in _connectionList)
                {
                    conn.Dispose();
                }
                _connectionList.Clear();
            }

            _saveImageStreamService.DisconnectStorageLocation();            
        }

        /// <summary>
        /// Runs on a thread-pool thread when the idle period set by BumpDisconnectTimer elapses.
        /// After disconnecting, it disables the timer and marks every connection for
        /// re-initialization, so the next save checks the storage location again before writing.
        /// </summary>
        private void ConnectionTimeout(object state)
        {
            _saveImageStreamService.DisconnectStorageLocation();
            _closeConnectionTimer.Change(-1, -1);
            lock (_connectionList)
            {
                foreach (ImageSaveSystemConnection conn in _connectionList)
                {
                    conn.RequireInitialization();
                }
            }
        }

        /// <summary>
        /// This method should be hooked up to the buttonSaveImage.Click event
        /// </summary>
        /// <param name="system">The connected system that will be saving images</param>
        public void ManualSaveClick( TelvarenSystemConnection system )
        {
            // Works only when the sensor is connected, its results queue is frozen and no
            // overwrite or error prompt is pending. In every other case the click is ignored
            // without a message.
            ThrowIfDisposed();

            if (system == null)
            {
                return;
            }

            // Find the first matching ImageSaveSystemConnection
            ImageSaveSystemConnection savingSystem = _connectionList.Find(delegate(ImageSaveSystemConnection s)
            {
                return(s.System != null && s.System.ConnectedSystem != null &&
                    s.System.ConnectedSystem.Connected && 
                       String.Compare(s.System.ConnectedSystem.BrowseName, system.ConnectedSystem.BrowseName, true) == 0 );
            });

            // Matching is by BrowseName, case-insensitive, and only among connected systems, so a
            // wrapper for a disconnected sensor is never picked.
            if (savingSystem == null || savingSystem.System.ConnectedSystem == null || !savingSystem.System.ConnectedSystem.Connected)
            {
                return;
            }

            ITelvarenResultsQueueService queueService = system.ConnectedSystem.GetService(
                typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;

            if (queueService == null || !queueService.IsFrozen)
            {
                return;
            }

            if (_pendingErrorActions.Count > 0 || _pendingOverwriteActions.Count > 0)
            {
                return;
            }

            try
            {
                String SaveMessage = Strings.SaveAllImagesInFilmstrip;//"Save all images in the filmstrip?";
                String SaveQuestHead = Strings.AllImages;//"All images";
                String SaveQuestCaption = Strings.CurrentImage;//"Current Image";

                // As the branches below show, FirstButton saves every filmstrip image and
                // SecondButton saves only the current one; any other answer does nothing.
                TelvarenMessageBox.Show(_ownerScreen, SaveMessage, SaveQuestHead, SaveQuestCaption, delegate(TelvarenDialogResult dlgResult)
                {
                    if (dlgResult == TelvarenDialogResult.FirstButton ||
                           dlgResult == TelvarenDialogResult.SecondButton)
                    {
                        String InputSaveMessage = Strings.EnterANameForTheImage;
                        // The default root is the connection's DefaultSaveRootName, or the
                        // DefaultSaveImagePrefix string when that is null or empty.
                        String SaveDefaultName = String.IsNullOrEmpty(savingSystem.DefaultSaveRootName) ?
                            Strings.DefaultSaveImagePrefix : savingSystem.DefaultSaveRootName;

                        // See if we can connect to the save
                        try
                        {
                            // Connecting here, before the name prompt, means a bad location or bad
                            // credentials fail early with a message from
                            // ProcessConnectionsException and no name dialog. It also arms the
                            // idle timer, so the connection is dropped if the prompt is left open.
                            _saveImageStreamService.ConnectToStorageLocation();
                            BumpDisconnectTimer(false);

                            _saveImageStreamService.InitializeConnection(savingSystem);
                            // The Key of the returned pair, the next free name in the sequence for
                            // that root, becomes the suggested name for both choices; only the
                            // prompt text differs.
                            KeyValuePair<string, int> nameAndNumber = _saveImageStreamService.GetNextFileNameInSequence(savingSystem, SaveDefaultName);

                            // Use the same name for both kinds of saves.  
                            if (dlgResult == TelvarenDialogResult.FirstButton)
                            {
                                InputSaveMessage = Strings.FirstImageFileNameInTheSequence;
                                SaveDefaultName = nameAndNumber.Key;
                            }
                            else
                            {
                                SaveDefaultName = nameAndNumber.Key;
                            }
                        }
                        catch (Exception ex)
                        {
                            TelvarenMessageBox.Show(_ownerScreen, ProcessConnectionsException(ex), null, MessageBoxButtons.OK, null);
                            return;
                        }

                        // Name the file.
                        ITelvarenEditService viewService = (ITelvarenEditService)_ownerScreen.ScreenContainer.GetService(typeof(ITelvarenEditService));
                        // The name is limited to 255 characters and checked by
                        // EnterImageNameScreen_Validator before the dialog accepts it.
                        TelvarenEditableString defaultSaveFile = new TelvarenEditableString(null, SaveDefaultName, SaveDefaultName, InputSaveMessage, 255);
                        defaultSaveFile.StringValidator = EnterImageNameScreen_Validator;
                        viewService.BeginEdit(defaultSaveFile, TelvarenDialogResult.BothButtons, null, delegate(TelvarenDialogResult saveNameResults)
                        {
                            string saveName = defaultSaveFile.Value;

                            // Any result other than OK discards the save and queues nothing.
                            if (saveNameResults == TelvarenDialogResult.OK)
                            {

                                // Set only after the user confirms a name, so cancelling either
                                // dialog leaves the queue's saving flag unchanged.
                                queueService.IsSaving = true;

                                string newDefaultSaveRootName;
                                bool autoSave = false;
                                bool sameName = false;

                                if (dlgResult == TelvarenDialogResult.FirstButton)
                                {
                                    // Only single save needs to check for a trailing number
                                    bool trailingNumber = false;
                                    int trailingNumberSequence = 0;
                                    // If the user keeps the default root (compared
                                    // case-insensitively), auto-save numbering is used when auto
                                    // save is enabled and the connection supports it; otherwise
                                    // the save is marked as reusing the same name.
                                    if (String.Compare(savingSystem.DefaultSaveRootName, saveName, true) == 0)
                                    {
                                        newDefaultSaveRootName = savingSystem.DefaultSaveRootName;
                                        autoSave = AutoSaveEnabled && savingSystem.SupportsAutoSave;
                                        sameName = !(autoSave);
                                    }
                                    else
                                    {
                                        newDefaultSaveRootName = saveName;
                                        // Scans back from the last character until it meets a
                                        // non-digit; i ends at the index of the last non-digit, or
                                        // at -1 when every character is a digit.
                                        int i = saveName.Length - 1;

                                        // ImageSaveFileSystemAccessController._autoSaveNumberingState cache can get out of date 
                                        // if an fs item was enumerated during save BEFORE another application saved another
                                        // file pattern into the folder.  This can result in many filname collisions.
                                        // Therefore, this forces the cached folder state to be refreshed
                                        savingSystem.RequireInitialization();

                                        // peel off digits at the end place them in tailling number
                                        for (; i >= 0; i--)
                                        {
                                            if (!Char.IsDigit(saveName[i])) break;
                                        }
                                        // For example, "part" leaves i at 3, equal to Length-1, so
                                        // there are no trailing digits and the name is used as
                                        // typed. An empty name gives i = -1 = Length-1 and takes
                                        // this branch too.
                                        if (i == saveName.Length - 1)
                                        {
                                            // no trailing digits
                                            newDefaultSaveRootName = saveName;
                                            autoSave = false;
                                            sameName = true;
                                        }
                                        else if (i == -1)
                                        {
                                            // file name is all digits, use the whole name as the sequence number
                                            sameName = false;
                                            trailingNumber = true;
                                            newDefaultSaveRootName = String.Empty;
                                            // For example, "123" gives i = -1, an empty root and a
                                            // starting sequence of 123, so the images are named
                                            // 123, 124, 125 and so on.
                                            trailingNumberSequence = int.Parse(saveName.Substring(i + 1));
                                        }
                                        else
                                        {
                                            // trailing digits
                                            sameName = false;
                                            trailingNumber = true;
                                            newDefaultSaveRootName = saveName.Substring(0, i + 1);
                                            // For example, "part007" stops at 't' (i = 3), giving
                                            // root "part" and sequence 7. The first image is then
                                            // named "part7", because ToString drops the leading
                                            // zeros.
                                            trailingNumberSequence = int.Parse(saveName.Substring(i + 1));
                                        }
                                    }

                                    // if no trailing numnber is provided, then the current settings will be used.
                                    // else, it will be sequenced.
                                    ITelvarenTaskResult[] statusArray = queueService.GetStatus();
                                    // imageCount is the index given to each action and counts only
                                    // queued results, so it matches the position in statusArray
                                    // only while no result with a zero sequence number has been
                                    // skipped.
                                    int imageCount = 0;
                                    string savePrefix = newDefaultSaveRootName;
                                    foreach (ITelvarenTaskResult result in statusArray)
                                    {
                                        // Results with a sequence number of 0 are skipped and get
                                        // no save action.
                                        if (result.SequenceNumber != 0)
                                        {
                                            if (trailingNumber)
                                            {
                                                // The post-increment gives each image its own
                                                // number: with prefix "part" and sequence 7, three
                                                // images become part7, part8 and part9.
                                                newDefaultSaveRootName = savePrefix + (trailingNumberSequence++).ToString();
                                            }

                                            // The final argument is computed from this
                                            // connection's queue count before the new action is
                                            // added to it.
                                            AddNextSaveAction(
                                                new ImageSaveAction(
                                                    savingSystem,
                                                    imageCount,
                                                    newDefaultSaveRootName,
                                                    false,
                                                    autoSave,
                                                    false,
                                                    sameName,
                                                    (GetQueuedImageCount(savingSystem.System) == 0)) );
                                            imageCount++;
                                        }
                                    }
                                }
                                else
                                {
                                    if (String.Compare(savingSystem.DefaultSaveRootName, saveName, true) == 0)
                                    {
                                        newDefaultSaveRootName = savingSystem.DefaultSaveRootName;
                                        autoSave = AutoSaveEnabled && savingSystem.SupportsAutoSave;
                                        sameName = !(autoSave);
                                    }
                                    else
                                    {
                                        // ImageSaveFileSystemAccessController._autoSaveNumberingState cache can get out of date 
                                        // if an fs item was enumerated during save BEFORE another application saved another
                                        // file pattern into the folder.  This can result in many filname collisions.
                                        // Therefore, this forces the cached folder state to be refreshed
                                        savingSystem.RequireInitialization();

                                        newDefaultSaveRootName = saveName;
                                    }

                                    // ResultsIndex selects the displayed image, and a negative
                                    // index falls back to the last result. When the queue holds no
                                    // results, nothing is queued.
                                    int imageNum = queueService.ResultsIndex;
                                    if (imageNum < 0)
                                    {
                                        imageNum = queueService.GetStatus().Length - 1;
                                    }
                                    if (imageNum < 0)
                                    {
                                        return;
                                    }

                                    AddNextSaveAction(
                                            new ImageSaveAction(
                                                savingSystem,
                                                imageNum,
                                                newDefaultSaveRootName,
                                                false,
                                                autoSave,
                                                false,
                                                sameName,
                                            (GetQueuedImageCount(savingSystem.System) == 0)));
                                }

                                // Raised after the actions are queued but before processing
                                // starts.
                                if( SaveStarting != null )
                                {
                                    SaveStarting(this,EventArgs.Empty);
                                }

                                SaveQueuedImages();
                            }
                        });                       
                    }
                });
            }
            catch (Exception ex)
            {
                // Logs the failure and clears IsSaving for exceptions raised while this handler
                // runs.
                TelvarenApplication.LogCriticalException("resultsQueue_SaveImagesClicked", ex);
                queueService.IsSaving = false;
            }
        }

        /// <summary>
        /// Adds the current image to the image queue.
        /// </summary>
        public void QueueImageForAutoSaving(ImageSaveSystemConnection system, int resultsIndex)
        {
            // An index of -1 is logged as a critical exception and the save is dropped. Any other
            // index is queued with the connection's current default root name, and processing
            // starts at once.
            ThrowIfDisposed();

            if (resultsIndex == -1)
            {
                TelvarenApplication.LogCriticalException("Queued AutoSave of index -1", new Exception());
                return;
            }

            AddNextSaveAction(new ImageSaveAction(system,
                resultsIndex,
                system.DefaultSaveRootName,
                true,
                true,
                true,
                false,
                (GetQueuedImageCount(system.System) == 0)));
            SaveQueuedImages();
        }

        /// <summary>
        /// This returns the the next image to save from the image queue, starting with
        /// the connection after the one that was saved last.
        /// </summary>
        private ImageSaveAction GetNextSaveAction()
        {
            // Round-robin search. With three connections and index 2 saved last, it starts at 0
            // and then tries 1 and 2; with index 0 saved last, it tries 1, 2 and 0. Disabled
            // connections are skipped, and null is returned when none has a queued action.
            ImageSaveAction action = null;

            int startConnection = 0;
            if (_lastConnectionBeingSaved != null)
            {
                // When the last connection is no longer in the list, IndexOf returns -1, so the
                // search starts at index 0.
                startConnection = _connectionList.IndexOf(_lastConnectionBeingSaved);
            }
            // With an empty list the loop below runs zero times and null is returned.
            int currentConnection = (startConnection + 1 == _connectionList.Count) ? 0 : startConnection + 1;
            for (int i = 0; i < _connectionList.Count; i++)
            {
                if (_connectionList[currentConnection].Enabled)
                {
                    action = _connectionList[currentConnection].GetNextSaveAction();
                    if (action != null) break;
                }
                currentConnection = (currentConnection + 1 < _connectionList.Count) ? currentConnection + 1 : 0;
            }

            return action;
        }

        /// <summary>
        /// Call through to the connection itself
        /// </summary>
        /// <param name="action"></param>
        private void AddNextSaveAction( ImageSaveAction action )
        {
            // Actions are queued on their own connection; the presenter keeps no queue of its own.
            action.Connection.AddNextSaveAction(action);
        }

        /// <summary>
        /// Used to determin the progress when saving multiple images
        /// </summary>
        private int GetQueuedImageCount()
        {
            // Sums GetQueuedImageCount over every connection without locking the list.
            int totalCount = 0;
            foreach( ImageSaveSystemConnection conn in _connectionList )
            {
                totalCount += conn.GetQueuedImageCount();
            }
            return( totalCount );
        }

        /// <summary>
        /// Returns the number of queued image for a specific sensor
        /// </summary>
        private int GetQueuedImageCount(TelvarenSystemConnection sys)
        {
            int totalCount = 0;
            ImageSaveSystemConnection saveConnection;
            // Returns 0 when the system has no wrapper, which the callers above treat as an empty
            // queue.
            saveConnection = _connectionList.Find(delegate(ImageSaveSystemConnection c) { return (c.System != null && c.System == sys); });
            if (saveConnection != null)
            {
                totalCount = saveConnection.GetQueuedImageCount();
            }
            return (totalCount);
        }

        /// <summary>
        /// save the images for all the sensors that are either turned streaming to disk on,
        /// or have images queued (manually saved images can be queue when streaming to disk is off)
        /// 
        /// pick the first images queud and do that
        /// </summary>
        private void SaveQueuedImages()
        {
            // Only one save runs at a time. If a connection is still in the in-flight list this
            // call does nothing, and the next action starts when NextSavedImage empties the list.
            if (_currentImagesInSaveProcess.Count < 1)
            {
                // Save the selected images
                try
                {
                    ImageSaveAction action = GetNextSaveAction();
                    if (action != null)
                    {
                        _lastConnectionBeingSaved = action.Connection;
                        TelvarenTrace.TraceVerbose("Start image save " + action.FileName + " " + action.Connection.System.BrowseName);

                        // The in-flight list is empty at this point, so this evaluates to true and
                        // CurrentSavingConnectionChanged is raised for every save that starts.
                        bool connectionChange = (_currentImagesInSaveProcess.Count == 0 ||
                            _currentImagesInSaveProcess[_currentImagesInSaveProcess.Count - 1] == _lastConnectionBeingSaved);

                        // Registered before the worker starts, so SaveQueuedImages calls made from
                        // other events wait until this action finishes.
                        _currentImagesInSaveProcess.Add(action.Connection);
                        action.CurrentSaveStep = ImageSaveAction.SaveActionStep.InitializeConnection;
                        // Every action begins at the connection step; SaveActionComplete advances
                        // it from there.
                        action.StartSaveOnConnection();

                        // make sure the save image screen knows about the state change.
                        if (connectionChange)
                        {
                            try
                            {
                                CurrentSavingConnectionChanged(this, EventArgs.Empty);
                            }
                            catch (Exception backgroundEx)
                            {
                                TelvarenApplication.LogCriticalException("SaveQueuedImages", backgroundEx);
                                // continue to save..., eat the exception
                            }
                        }
                        // Reset before RunWorkerAsync, so CloseConnections cannot pass its wait in
                        // the gap between this call and DoWork's first Set.
                        _backgroundReady.Reset();
                        _backgroundWorker.RunWorkerAsync(action);                        
                    }
                    else
                    {                        
                        // With no work left, the rotation anchor is cleared so the next search
                        // starts at index 0, listeners are told nothing is saving, and SaveEnded
                        // fires.
                        _lastConnectionBeingSaved = null;
                        CurrentSavingConnectionChanged(this, EventArgs.Empty);

                        if (SaveEnded != null)
                        {
                            SaveEnded(this,EventArgs.Empty);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On an unexpected error, every in-flight action is flagged cancelled and the
                    // in-flight list is emptied; the method then calls itself to move on to the
                    // next queued action.
                    TelvarenApplication.LogCriticalException("TelvarenImageSavePresenter.SaveQueuedImages", ex);
                    ClearCurrentSaveImageActions();
                    SaveQueuedImages();
                }
            }
        }

        /// <summary>
        /// Runs after each worker step and decides the next one. InitializeConnection moves to
        /// ReadingSensorFolder. ReadingSensorFolder initializes the action, fetches the first image
        /// and moves to SavingImageToStorage. SavingImageToStorage repeats with the next image
        /// until ImageComplete, then the action is completed and the queue continues.
        /// </summary>
        private void SaveActionComplete(Object sc, RunWorkerCompletedEventArgs connectResults)
        {
            try
            {
                // Returns before reading Result, because RunWorkerCompletedEventArgs throws on
                // Result when the step was cancelled. A cancelled step leaves its connection in
                // the in-flight list.
                if (_disposed || connectResults.Cancelled)
                {
                    return;
                }
                // DoWork wraps exceptions from its try block in ImageSaveActionException, so Error
                // has that type and carries the failed action and its step.
                if (connectResults.Error != null)
                {
                    ImageSaveActionException ex = connectResults.Error as ImageSaveActionException;
                    TelvarenTrace.WriteLine("ImageSave Main Exception " + ex.Action.FileName + " State: " + ex.Action.CurrentSaveStep + " Exception: " + ex.Message);

                    ProcessException(ex as ImageSaveActionException);
                }
                else
                {
                    ImageSaveAction action = connectResults.Result as ImageSaveAction;
                    // The action was flagged cancelled, for example by
                    // ClearCurrentSaveImageActions, while its step completed normally; it is
                    // completed and the next action is started.
                    if (action.Cancelled)
                    {
                        TelvarenTrace.TraceInformation("ImageSave Main Action Cancelled");
                        NextSavedImage(action);
                    }
                    else
                    {
                        // Passing true stops the idle timer, so the storage connection is not
                        // dropped between the steps of a save in progress.
                        BumpDisconnectTimer(true);

                        TelvarenTrace.TraceVerbose("ImageSave Main Start Action " +
                            action.FileName + " State " + action.CurrentSaveStep + " " + DateTime.UtcNow.ToString("hh:mm:ss.ffff"));
                        if (action.CurrentSaveStep == ImageSaveAction.SaveActionStep.InitializeConnection)
                        {
                            // Already tested the connection, so move on.
                            action.CurrentSaveStep = ImageSaveAction.SaveActionStep.ReadingSensorFolder;
                            _backgroundReady.Reset();
                            _backgroundWorker.RunWorkerAsync(action);
                        }
                        else if (action.CurrentSaveStep == ImageSaveAction.SaveActionStep.ReadingSensorFolder)
                        {
                            try
                            {
                                // Initialize and the first GetNextImage run on this thread. A
                                // failure here is reported as a ReadingSensorFolder failure,
                                // because CurrentSaveStep has not been advanced yet.
                                action.Initialize();
                                action.GetNextImage();
                            }
                            catch (Exception ex)
                            {
                                ProcessException(new ImageSaveActionException(action, ex));
                                return;
                            }

                            action.CurrentSaveStep = ImageSaveAction.SaveActionStep.SavingImageToStorage;
                            _backgroundReady.Reset();
                            _backgroundWorker.RunWorkerAsync(action);
                        }
                        else if (!action.ImageComplete)
                        {
                            // Save the next image...
                            try
                            {
                                // Failures here are reported with the SavingImageToStorage step,
                                // so ProcessException maps them by exception type.
                                action.GetNextImage();
                            }
                            catch (Exception ex)
                            {
                                ProcessException(new ImageSaveActionException(action, ex));
                                return;
                            }
                            _backgroundReady.Reset();
                            _backgroundWorker.RunWorkerAsync(action);
                        }
                        else
                        {
                            // All images are saved, close the file and move on.
                            BumpDisconnectTimer(false);
                            // Once ImageComplete is true, the idle countdown restarts (5 s, or 30
                            // s with auto save) and the action is completed, which frees the
                            // connection for the next save.
                            NextSavedImage(action);
                        }
                    }

                    TelvarenTrace.TraceVerbose("ImageSave Main End Action " +
                        action.FileName + " State " + action.CurrentSaveStep + " " + DateTime.UtcNow.ToString("hh:mm:ss.ffff"));
                }
            }
            catch (Exception ex)
            {                
                // Any unexpected error in step handling completes all prompted actions and closes
                // every connection, which also waits until the worker has signalled
                // _backgroundReady.
                TelvarenApplication.LogCriticalException("TelvarenImageSavePresenter.SaveQueuedImages", ex);
                CleanupSaveActions();
                CloseConnections();
            }
        }

        /// <summary>
        /// Runs on a worker thread and does only the blocking I/O for the action's current step; it
        /// never changes CurrentSaveStep. Result is set to the action first, so the completion
        /// handler can read it when the step succeeds.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            ImageSaveAction action = (ImageSaveAction)e.Argument;
            try
            {
                e.Result = action;
                // A cancellation requested by CloseConnections is honoured before any I/O, and
                // e.Cancel makes the completion handler return early.
                if (_backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    _backgroundReady.Set();
                    TelvarenTrace.TraceInformation("ImageSave Background thread Action Cancelled");
                    return;
                }

                // A sensor that has disconnected fails the step with
                // TelvarenNotConnectedException. The catch below wraps it, and ProcessException
                // reports it as a communication problem, or through ProcessConnectionsException
                // during the connect step.
                if (action.Connection.System.ConnectedSystem == null ||
                    !action.Connection.System.ConnectedSystem.Connected)
                {
                    _backgroundReady.Set();
                    throw new TelvarenNotConnectedException();
                }

                TelvarenTrace.TraceVerbose("ImageSave Background Start Action " +
                    action.FileName + " State " + action.CurrentSaveStep + " " + DateTime.UtcNow.ToString("hh:mm:ss.ffff"));

                // longer delay for autosaves as they are slower and more aggrssively timed out
                switch (action.CurrentSaveStep)
                {
                    case ImageSaveAction.SaveActionStep.InitializeConnection:

                        // sleep for a bit to let the sensor power up/finish a snapshot
                        if (action.AutoSave)
                        {
                            // Delays: 400 ms for an auto save, 10 ms for the first image in a
                            // series and 50 ms for later ones.
                            Thread.Sleep(400);
                        }
                        else
                        {
                            Thread.Sleep(action.FirstInSeries ? 10 : 50);
                        }

                        // Checked again after the sleep, so a close requested during the delay
                        // skips opening the storage connection.
                        if (_backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            _backgroundReady.Set();
                            return;
                        }

                        _saveImageStreamService.ConnectToStorageLocation();
                        break;
                    case ImageSaveAction.SaveActionStep.ReadingSensorFolder:
                        // Checks the action's own cancel flag, which ClearCurrentSaveImageActions
                        // sets.
                        if (action.Cancelled)
                        {
                            e.Cancel = true;
                            _backgroundReady.Set();
                            return;
                        }


                        // sync other connections to this mutex
                        bool lockTaken = false;
                        // Monitor.Enter with a lockTaken flag means Exit runs only when the lock
                        // was actually acquired. Any other code that locks the same connection
                        // object waits while the folder is read and file names are assigned.
                        ImageSaveSystemConnection lockConnection = action.Connection;
                        try
                        {
                            // Try to take the lock
                            Monitor.Enter(lockConnection, ref lockTaken);

                            // happens on the background thread, but screen waits for it to complete
                            _saveImageStreamService.InitializeConnection(action.Connection);

                            if (action.AllocFromPool)
                            {
                                // Pool allocation are shared across all connections, so total numbber of images
                                // saved will always match the autosave length
                                action.Connection.AllocatedAutoSaveFileNames(action,
                                    AutoSaveNumber);
                            }
                            else if (action.UseNextFileNameInSequence)
                            {
                                // Replaces the action's file name with the next free name in the
                                // sequence for its base name. The extension is removed first, so
                                // "part.bmp" is looked up as "part".
                                action.FileName = _saveImageStreamService.GetNextFileNameInSequence(action.Connection,
                                    Path.GetFileNameWithoutExtension(action.FileName)).Key;
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(lockConnection);
                            }
                        }

                        // Called after the lock is released, once the file name is fixed.
                        _saveImageStreamService.StartSaveAction(action);
                        break;
                    case ImageSaveAction.SaveActionStep.SavingImageToStorage:
                        if (action.Cancelled)
                        {
                            e.Cancel = true;
                            _backgroundReady.Set();
                            return;
                        }
                        // SaveImage is called once per worker run; SaveActionComplete calls
                        // GetNextImage and reruns this step until ImageComplete is true, and then
                        // the service is told the save is complete.
                        action.SaveImage();
                        if (action.ImageComplete)
                        {
                            _saveImageStreamService.CompleteSaveAction(action);
                        }
                        break;
                }
                TelvarenTrace.TraceVerbose("ImageSave Background End Action " +
                    action.FileName + " State " + action.CurrentSaveStep + " " + DateTime.UtcNow.ToString("hh:mm:ss.ffff"));
            }
            catch( Exception ex )
            {
                // The signal is set before rethrowing, so a waiting CloseConnections is released
                // even when the step fails. The wrapper carries the action, so the completion
                // handler knows which save and which step failed.
                _backgroundReady.Set();
                throw new ImageSaveActionException(action, ex);
            }

            // Normal exit path; the early returns above set the signal themselves.
            _backgroundReady.Set();
        }

        /// <summary>
        /// Marks the current action of each in-flight connection as cancelled and clears the list,
        /// so SaveQueuedImages can start the next action. A worker step that is still running sees
        /// the flag at its next step check.
        /// </summary>
        private void ClearCurrentSaveImageActions()
        {
            foreach( ImageSaveSystemConnection conn in _currentImagesInSaveProcess )
            {
                conn.CurrentSaveAction.Cancelled = true;
            }
            _currentImagesInSaveProcess.Clear();
        }

        /// <summary>
        /// Sets a user-facing FailureReason from the step and the exception type. It then either
        /// parks the action for an overwrite prompt, or reports the failure and completes the
        /// action so the queue continues. Connection-step failures use ProcessConnectionsException;
        /// folder and data-step failures are mapped by type.
        /// </summary>
        private void ProcessException( ImageSaveActionException ex )
        {
            bool exitEarly = false;
            ImageSaveAction action = ex.Action;
            switch( action.CurrentSaveStep )
            {
                case ImageSaveAction.SaveActionStep.InitializeConnection:
                    action.FailureReason = ProcessConnectionsException(ex.InnerException);
                    break;
                case ImageSaveAction.SaveActionStep.ReadingSensorFolder:
                case ImageSaveAction.SaveActionStep.SavingImageToStorage:

                    // Restarts the idle countdown, since this save has stopped writing.
                    BumpDisconnectTimer(false);
                    if (ex.InnerException is FileAlreadyExistsException)
                    {                        
                        // The overwrite path skips reporting and NextSavedImage, so the connection
                        // stays in the in-flight list and no other save starts until the user
                        // answers.
                        exitEarly = true;
                        _pendingOverwriteActions.Add(action);
                        // The first conflict is taken back out of the list at once and asked about
                        // on its own. Yes marks it for overwrite and requeues it; No completes it
                        // without writing.
                        if (_pendingOverwriteActions.Count == 1)
                        {
                            ImageSaveAction overwriteImageFile = _pendingOverwriteActions[0];
                            _pendingOverwriteActions.Remove(overwriteImageFile);

                            TelvarenMessageBox.Show(_ownerScreen,
                                    String.Format(Strings.SaveImageOverwriteImageFile, overwriteImageFile.FileName),
                                    Strings.SaveImageOverwrite,
                                    MessageBoxButtons.YesNo,
                                 delegate(TelvarenDialogResult indResult )
                                {                                   
                                    if( indResult == TelvarenDialogResult.FirstButton )
                                    {
                                        overwriteImageFile.Overwrite = true;
                                        // The connection is removed from the in-flight list before
                                        // requeuing; otherwise SaveQueuedImages would see a save
                                        // in progress and do nothing.
                                        _currentImagesInSaveProcess.Remove(overwriteImageFile.Connection);
                                        AddNextSaveAction(overwriteImageFile);
                                        SaveQueuedImages();
                                    }
                                    else
                                    {
                                        NextSavedImage(overwriteImageFile);
                                    }
                                });
                        }
                        else if (_pendingOverwriteActions.Count > 1)
                        {
                            // With several conflicts pending, the first button overwrites all of
                            // them, the second asks file by file, and any other answer completes
                            // them all without writing.
                            TelvarenMessageBox.Show(_ownerScreen,
                                    Strings.SaveImageImageFilesAlreadyExists,
                                    Strings.SaveImageOverwriteAllImages, MessageBoxButtons.YesNoCancel,
                                delegate(TelvarenDialogResult result)
                                {
                                    if( result == TelvarenDialogResult.FirstButton )
                                    {   
                                        foreach( ImageSaveAction over in _pendingOverwriteActions )                                        
                                        {
                                            over.Overwrite = true;
                                            _currentImagesInSaveProcess.Remove(over.Connection);
                                            AddNextSaveAction(over);
                                            SaveQueuedImages();
                                        }
                                        _pendingOverwriteActions.Clear();
                                    }
                                    else if (result == TelvarenDialogResult.SecondButton)
                                    {
                                        while (_pendingOverwriteActions.Count > 0)
                                        {
                                            ImageSaveAction overwriteImageFile = _pendingOverwriteActions[0];
                                            _pendingOverwriteActions.Remove(overwriteImageFile);

                                            TelvarenMessageBox.Show(_ownerScreen,
                                                    String.Format(Strings.SaveImageOverwriteImageFile, overwriteImageFile.FileName),
                                                    Strings.SaveImageOverwrite,
                                                    MessageBoxButtons.YesNo,
                                                 delegate(TelvarenDialogResult indResult)
                                                 {
                                                     if (indResult == TelvarenDialogResult.FirstButton)
                                                     {

                                                         overwriteImageFile.Overwrite = true;
                                                         _currentImagesInSaveProcess.Remove(overwriteImageFile.Connection);
                                                         AddNextSaveAction(overwriteImageFile);
                                                         SaveQueuedImages();
                                                     }
                                                     else
                                                     {
                                                         NextSavedImage(overwriteImageFile);
                                                     }
                                                 });
                                        }
                                    }
                                    else
                                    {
                                        foreach( ImageSaveAction skip in _pendingOverwriteActions )
                                        {
                                            NextSavedImage(skip);
                                        }
                                        _pendingOverwriteActions.Clear();
                                    }
                                });
                        }
                    }
                    else if (ex.InnerException is TelvarenNotConnectedException || ex.InnerException is TelvarenCommunicationException)
                    {
                        // Sensor disconnection and communication failures share one message.
                        action.FailureReason = Strings.SaveImageAProblemOccurredCommunicatingToTheSensor;
                    }
                    else if (ex.InnerException is IOException)
                    {
                        // This test comes after the FileAlreadyExistsException test, and that
                        // class derives from IOException through ImageSaveActionException, so an
                        // existing file is not reported as a full device.
                        action.FailureReason = Strings.ErrorWritingImagesFullDevice;
                    }
                    else
                    {
                        action.FailureReason = Strings.ErrorSavingImage;
                    }

                    break;           
            }

            // Forcing re-initialization makes the next save on this connection check the save
            // location again.
            if (!exitEarly)
            {
                // Force a check for the save location next time.
                action.Connection.RequireInitialization();

                if (action.AutoSave)
                {
                    if (DisplayAutoSaveFailure)
                    {
                        // The failure is added only when no pending entry has the same sensor
                        // BrowseName, and a dialog opens only when this entry is the first,
                        // because ShowAutoSaveFailure chains to the rest itself.
                        bool addError = true;
                        foreach (ImageSaveAction errAction in _pendingAutoSaveErrorActions)
                        {
                            if (errAction.Connection.System.BrowseName == action.Connection.System.BrowseName)
                            {
                                addError = false;
                                break;
                            }
                        }
                        if (addError)
                        {
                            _pendingAutoSaveErrorActions.Add(action);
                        }
                        
                        if (addError && _pendingAutoSaveErrorActions.Count == 1)
                        {
                            ShowAutoSaveFailure(_pendingAutoSaveErrorActions[0]);
                        }
                    }
                    else
                    {
                        // With prompts turned off, the failure is recorded as an Alert event on
                        // the sensor instead.
                        LogFailedToSaveAlert(action);
                    }
                }
                else
                {

                    // Manual failures are always queued for a dialog; the first one starts the
                    // chain and ShowManualSaveFailure shows the rest.
                    _pendingErrorActions.Add(action);
                    if (_pendingErrorActions.Count == 1)
                    {
                        ShowManualSaveFailure(_pendingErrorActions[0]);
                    }
                }
                // Completes the failed action and removes its connection from the in-flight list,
                // so the next queued save can start.
                NextSavedImage(action);
            }
        }

        /// <summary>
        /// Maps a connection-step exception to a user message: bad credentials, an unreachable
        /// location (including any IOException), or a generic connect-failure text that includes
        /// the exception message. The generic text uses the FTP wording when FTP settings exist.
        /// </summary>
        private string ProcessConnectionsException( Exception ex )
        {
            if( ex is UnauthorizedAccessException || ex is TelvarenInvalidLogonException )
            {
                return Strings.SaveImageInvalidUsernameOrPassword;
            }
            else if( ex is TelvarenInvalidAddressException || ex is IOException )
            {
                return Strings.SaveImageUnableToFindStorageLocation;
            }
            else
            {
                string errorString = ( _ftpSettings != null ) 
                    ? string.Format(Strings.FtpConnectFailed, ex.Message) 
                    : string.Format(Strings.SaveImageCantConnectToStorageLocation, ex.Message);

                // remove any trailing ':' and ' ' s.
                if (String.IsNullOrEmpty(ex.Message))
                {
                    // When the message is empty, trailing spaces and colons left by the format
                    // string are stripped one character at a time.
                    while (errorString.EndsWith(" ") || errorString.EndsWith(":"))
                    {
                        errorString = errorString.Substring(0, errorString.Length - 1);
                    }
                }

                return errorString;
            }
        }

        /// <summary>
        /// Shows one auto-save failure. Yes removes only this entry and shows the next pending one;
        /// No logs every pending failure as an alert, empties the list and turns off
        /// DisplayAutoSaveFailure.
        /// </summary>
        private void ShowAutoSaveFailure(ImageSaveAction action)
        {
            string sensor = (action.Connection != null && action.Connection.System != null &&
                action.Connection.System.ConnectedSystem != null) ? action.Connection.System.ConnectedSystem.DisplayName : Strings.SaveImageUnknownSystem;

            TelvarenMessageBox.Show(_ownerScreen, 
                String.Format(Strings.ImageSaveFailedToAutosaveImageToFileForSensorBecauseOfError, action.FileName, sensor, action.FailureReason),
                Strings.SaveImageContinueShowingAutomaticSaveFailures, MessageBoxButtons.YesNo,
                delegate(TelvarenDialogResult r)
                {
                    if (r == TelvarenDialogResult.SecondButton)
                    {
                        foreach (ImageSaveAction logAction in _pendingAutoSaveErrorActions)
                        {
                            LogFailedToSaveAlert(logAction);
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
                }
            ); 
        }

        /// <summary>
        /// After the user closes the dialog, all manual actions queued on that connection are
        /// cleared and every pending error for the same sensor BrowseName is dropped, so each
        /// sensor reports one failure per batch. The next remaining error is then shown.
        /// </summary>
        private void ShowManualSaveFailure(ImageSaveAction action)
        {
            string sensor = (action.Connection != null && action.Connection.System != null &&
                action.Connection.System.ConnectedSystem != null) ? action.Connection.System.ConnectedSystem.DisplayName : Strings.SaveImageUnknownSystem;

            TelvarenMessageBox.Show(_ownerScreen,                
                    String.Format(Strings.SaveImageFailedToSaveImageToFileForSensorBecauseOfError, action.FileName, sensor, action.FailureReason),
                    null,
                    MessageBoxButtons.OK,
                delegate(TelvarenDialogResult r)
                {
                    // The code removes all pending save image events, but we could just remove
                    // based on filename only as well, and continue saving.  The UI would
                    // still cause all other save calls to fail though...
                    action.Connection.ClearManualSaveActions();
                    _pendingErrorActions.RemoveAll(delegate(ImageSaveAction a)
                    {
                        return a.Connection.System.BrowseName == action.Connection.System.BrowseName;
                    });
                    if (_pendingErrorActions.Count > 0)
                    {
                        ShowManualSaveFailure(_pendingErrorActions[0]);
                    }  
                }
            );
        }

        /// <summary>
        /// Does nothing when the connection has no connected system or the sensor offers no event
        /// notification service.
        /// </summary>
        private void LogFailedToSaveAlert(ImageSaveAction action)
        {
            // Add an event for the failure
            if (action.Connection.System != null && action.Connection.System.ConnectedSystem != null)
            {
                ITelvarenSystemEventNotificationService notifyService =
                    (action.Connection.System.ConnectedSystem.GetService(
                    typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService);
                if (notifyService != null)
                {
                    TelvarenSystemEvent evt = new TelvarenSystemEvent(TelvarenSystemEventTypes.Alert,
                        "Image save failed");
                    notifyService.AddEvent(evt);
                }
            }
        }

        /// <summary>
        /// called when a single saved finished.  Adjust flags so that the next image and 
        /// connection can be chosen in SaveQueuedImages
        /// </summary>
        /// <param name="action"></param>
        private void NextSavedImage( ImageSaveAction action )
        {
            // A null action only restarts queue processing.
            if( action != null )
            {                
                CompleteAction(action);
                _currentImagesInSaveProcess.Remove(action.Connection);
            }
            SaveQueuedImages();
        }

        /// <summary>
        /// Tells both the storage service and the owning connection that the action is finished;
        /// this is used alike for successful, skipped, failed and discarded actions.
        /// </summary>
        private void CompleteAction(ImageSaveAction action)
        {
            if (action.AutoSave)
            {
                TelvarenTrace.TraceInformation("End AutoSave on " + action.Connection.System.BrowseName + " " + 
                    DateTime.UtcNow.ToString("hh::mm::ss.fff"));
            }
            _saveImageStreamService.CompleteSaveAction(action);
            action.Connection.CompleteAction(action);
        }

        /// <summary>
        /// True gives -1, which stops the timer. False gives 30000 ms when auto save is enabled and
        /// 5000 ms otherwise, and the -1 period makes each arming fire once.
        /// </summary>
        private void BumpDisconnectTimer( bool saveInProgress )
        {
            int ms = (saveInProgress) ? -1 : ((AutoSaveEnabled) ? 30000 : 5000);
            _closeConnectionTimer.Change(ms, -1);
        }

        /// <summary>
        /// Returns null when the name is acceptable and otherwise the message to show. Names that
        /// contain ".." or any character from PathExt.GetInvalidPathChars() are rejected.
        /// </summary>
        private string EnterImageNameScreen_Validator(string imageName)
        {
            if (imageName.IndexOf("..") != -1)
            {
                return Strings.ImageNameReferencesParentFolder;
            }
            foreach (Char s in PathExt.GetInvalidPathChars())
            {
                if (imageName.IndexOf(s) != -1)
                {
                    return Strings.ImageNameContainsInvalidChars;
                }
            }
            return null;
        }

        private void GetSaveImageFtpAddressAndPort(out string address, out int port)
        {
            if (!IsSaveImageNetworkLocationFtp)
            {
                throw new InvalidOperationException("SaveImageNetworkLocation does not begin with 'ftp:'.");
            }

            port = 21;
            address = TelvarenVisionViewSettings.CurrentSettings.SaveImageNetworkLocation.Remove(0, "ftp:".Length);

            // LastIndexOf finds the final colon, so the text after it is treated as the port.
            int colon = address.LastIndexOf(':');

            if (colon >= 0)
            {
                string portString = address.Substring(colon + 1, address.Length - colon - 1);

                try
                {
                    // A port text that Convert.ToInt32 rejects, such as "2121/", falls back to 21,
                    // while the host part is still cut at the colon.
                    port = Convert.ToInt32(portString);
                }

                catch (Exception)
                {
                    port = 21;
                }



                address = address.Substring(0, colon);
            }




            // Removes surrounding whitespace and the slashes left over from the "//" after "ftp:".
            address = address.Trim();
            address = address.TrimStart('/', '\\');
            address = address.TrimEnd('/', '\\');
        }

        /// <summary>
        /// The test is case-insensitive because the setting is lowered before the prefix check; the
        /// parser then removes the first four characters whatever their case.
        /// </summary>
        private bool IsSaveImageNetworkLocationFtp
        {
            get
            {
                if (TelvarenVisionViewSettings.CurrentSettings.SaveImageNetworkLocation.ToLower().StartsWith("ftp:"))
                {
                    return true;
                }

                return false;
            }
        }

        #region Nested Types: ImageSaveActionException FileAlreadyExistsException

        ////////////////////////////////////////////////////////////////////////////
        // Nested Type: ImageSaveActionException

        internal class ImageSaveActionException : IOException
        {
            #region Private Data

            private ImageSaveAction _action;

            #endregion Private Data

            #region Public

            public ImageSaveAction Action
            {
                get
                {
                    return _action;
                }
                set
                {
                    _action = value;
                }
            }

            /// <summary>
            /// Wrapper that DoWork throws for any step failure. Its message is empty, and the real
            /// cause is the inner exception, which ProcessException inspects along with the
            /// action's current step.
            /// </summary>
            public ImageSaveActionException(ImageSaveAction action, Exception innerException)
                : base(string.Empty, innerException)
            {
                _action = action;
            }

            #endregion Public
        }

        /// <summary>
        /// Has no inner exception. ProcessException recognises it only as the inner exception of an
        /// ImageSaveActionException, and because it derives from IOException it is tested before
        /// the IOException case.
        /// </summary>
        internal class FileAlreadyExistsException : ImageSaveActionException
        {
            public FileAlreadyExistsException(ImageSaveAction action)
                : base(action, null)
            {
            }
        }

        #endregion
    }
}
