using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Cognex.InSight.Controls.Filmstrip;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System.Xml.Serialization;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// This class defines a filmstrip display that shows recorded images.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ISolmetorFilmstripEvents), typeof(ISolmetorInSightDisplayEvents))]
    [Guid("839730D3-6FA2-4EC3-AD06-17BBCAF76F21")]
    [ComVisible(true)]
    [DesignerCategory("")]
    [ToolboxItem(false)]
    [ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN | System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FRESTRICTED)]
    public sealed class SolmetorPlaybackFilmstripDisplay : SolmetorFilmstripDisplayControl, ISolmetorPlaybackFilmstripDisplayInternal
    {
        /// <summary>
        /// Set only by InitializeFilmQueue. Every member below dereferences it, so none of them may
        /// be used before the base class has created the film queue.
        /// </summary>
        [NonSerialized]
        private SolmetorFilmstripPlayback mPlayback;

        #region life cycle
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SolmetorPlaybackFilmstripDisplay()
        {
        }

        /// <summary>
        /// Initializes the mFilmQueue member with a playback queue.
        /// </summary>
        protected override void InitializeFilmQueue()
        {
            // Create a new playback queue.
            mPlayback = new SolmetorFilmstripPlayback(Filmstrip);
            // The base class works through mFilmQueue. Pointing it at the same playback object
            // keeps the base class and this class on one queue.
            mFilmQueue = mPlayback;

            // share the recorder so the recorder's current folder is updated based on the files
            // that appear and disappear as they are deleted and saved.
            mPlayback.Recorder = InSightDisplay.Recorder;

            // Provide the playback queue with the filmstrip control implementation and then have the
            // filmstrip control implementation use our playback queue.

            mPlayback.Filmstrip = Filmstrip;

            // This completes the two-way link: the queue knows the filmstrip and the filmstrip
            // knows the queue. Both links must be set before either side raises events.
            Filmstrip.FilmQueue = mPlayback;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Gets the action for toggling playback.
        /// </summary>
        public SolmetorActionToggle Play
        {
            get
            {
                // This reaches through the shared recorder, so the toggle is the same action that
                // the recorder's own edit menu uses.
                return mPlayback.Recorder.RecorderDisplay.Edit.Play;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Connects to the events of the InSight.
        /// </summary>
        public new void Connect()
        {
            // This hides the base Connect rather than overriding it. It runs only when called
            // through this type, and it connects only the playback queue.
            mPlayback.Connect();
        }

        /// <summary>
        /// Checks if a key is a shortcut key and process the command.
        /// </summary>
        /// <param name="e">The object that describes the key that was pressed.</param>
        public void ProcessShortcutKeys(KeyEventArgs e)
        {
            mPlayback.ProcessShortcutKeys(e);
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when the film queue has changed.
        /// </summary>
        public event EventHandler FilmQueueChanged
        {
            // Handlers attach to the filmstrip's own event, so detaching must go through this same
            // property to reach the same invocation list.
            add
            {
                mPlayback.Filmstrip.FilmQueueChanged += value;
            }

            remove
            {
                mPlayback.Filmstrip.FilmQueueChanged -= value;
            }
        }

        /// <summary>
        /// Occurs when the playback folder has changed.
        /// </summary>
        public event EventHandler PlaybackFolderChanged
        {
            // The recorder is shared with InSightDisplay, so handlers added here also fire for
            // folder changes made through the display.
            add
            {
                mPlayback.Recorder.PlaybackFolderChanged += value;
            }
            remove
            {
                mPlayback.Recorder.PlaybackFolderChanged -= value;
            }
        }

        /// <summary>
        /// Occurs when the active playback index has changed.
        /// </summary>
        public event EventHandler PlaybackIndexChanged
        {
            add
            {
                mPlayback.Recorder.PlaybackIndexChanged += value;
            }
            remove
            {
                mPlayback.Recorder.PlaybackIndexChanged -= value;
            }
        }

        /// <summary>
        /// Occurs when a playback folder has changed.
        /// </summary>
        public event EventHandler PlaybackFolderSizeChanged
        {
            // This adds and removes handlers on the recorder's PlaybackFolderChanged event.
            add
            {
                mPlayback.Recorder.PlaybackFolderChanged += value;
            }
            remove
            {
                mPlayback.Recorder.PlaybackFolderChanged -= value;
            }
        }

        /// <summary>
        /// Occurs when the record folder changes.
        /// </summary>
        public event EventHandler RecordFolderChanged
        {
            add
            {
                mPlayback.Recorder.RecordFolderChanged += value;
            }
            remove
            {
                mPlayback.Recorder.RecordFolderChanged -= value;
            }
        }

        #endregion

        #region Recorder Proxy properties and methods

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>Flags to specify how the file name is configured when creating a recored file.</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public SolmetorInSightDisplayRecorderOptions Options
        {
            // Every recorder proxy below forwards straight to the shared recorder. Values set here
            // are therefore seen by any other user of InSightDisplay.Recorder.
            get
            {
                return mPlayback.Recorder.Options;
            }
            set
            {
                mPlayback.Recorder.Options = value;
            }
        }

        /// <summary>
        /// Gets or sets the value that determines if the options button is always visible..
        /// </summary>
        /// <value>The flag that determines if the options button is always visible.</value>
        public bool AlwaysShowOptions
        {
            get
            {
                return mPlayback.Recorder.AlwaysShowOptions;
            }
            set
            {
                mPlayback.Recorder.AlwaysShowOptions = value;
            }
        }

        /// <summary>
        /// Get or sets the desired cropscale mode.
        /// </summary>
        /// <value>The actual cropscale mode must be one of the modes supported
        /// by the camera for the image display.
        /// </value>
        public SolmetorInSightDisplayCropScaleMode PreferredCropScaleMode
        {
            get
            {
                return mPlayback.Recorder.RecorderDisplay.PreferredCropScaleMode;
            }
            set
            {
                mPlayback.Recorder.RecorderDisplay.PreferredCropScaleMode = value;
            }
        }

        /// <summary>
        /// Gets the current cropscale mode that is being used.
        /// </summary>
        /// <value>The actual cropscale mode is one of the modes supported
        /// by the camera for the image display.
        /// </value>
        public SolmetorInSightDisplayCropScaleMode ActualCropScaleMode
        {
            get
            {
                return mPlayback.Recorder.RecorderDisplay.ActualCropScaleMode;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether record is active or not.
        /// </summary>
        /// <value>A flag that determines whether record is active or not.</value>
        public bool RecordActive
        {
            get
            {
                return mPlayback.Recorder.RecordActive;
            }
            set
            {
                mPlayback.Recorder.RecordActive = value;
            }
        }

        /// <summary>
        /// Gets the current record filename.
        /// </summary>
        /// <value>The current record filename is the name of last file that was
        /// recored.
        /// </value>
        public string RecordFilename
        {
            get
            {
                return mPlayback.Recorder.RecordFilename;
            }
        }

        /// <summary>
        /// Gets or sets the default filename pattern.
        /// </summary>
        /// <value>The filename pattern is string that is used to construct file names.</value>
        public string RecordFilenameFormat
        {
            get
            {
                return mPlayback.Recorder.RecordFilenameFormat;
            }
            set
            {
                mPlayback.Recorder.RecordFilenameFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the current record folder.
        /// </summary>
        /// <value>The record folder is the folder where images saved to when recording.</value>
        public string RecordFolder
        {
            get
            {
                return mPlayback.Recorder.RecordFolder;
            }
            set
            {
                mPlayback.Recorder.RecordFolder = value;
            }
        }

        /// <summary>
        /// Gets the number of images in the record folder.
        /// </summary>
        /// <value>The number of records in the record folder.</value>
        public int RecordImageCount
        {
            get
            {
                return mPlayback.Recorder.RecordImageCount;
            }
        }

        /// <summary>
        /// Gets or sets the current record index.
        /// </summary>
        /// <value>The record index is the counter that used when generating file names.</value>
        [XmlIgnore]
        public int RecordIndex
        {
            get
            {
                return mPlayback.Recorder.RecordIndex;
            }
            set
            {
                mPlayback.Recorder.RecordIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of record files.
        /// </summary>
        /// <value>The record maximum is the largest number of saved images allowed in the record folder.</value>
        public int RecordMax
        {
            get
            {
                return mPlayback.Recorder.RecordMax;
            }
            set
            {
                mPlayback.Recorder.RecordMax = value;
            }
        }

        /// <summary>
        /// Gets an integer that describes the largest number of images that can be saved in a record folder.
        /// </summary>
        public int RecordMaxLimit
        {
            get
            {
                return mPlayback.Recorder.RecordMaxLimit;
            }
        }

        /// <summary>
        /// Gets or sets the recording mode.
        /// </summary>
        /// <value>
        /// The recording mode determines if a numbered file sequence is saved below the maximum number
        /// and the names of the recored files when the recording limit is reached.
        /// </value>
        public SolmetorRecordMode RecordMode
        {
            get
            {
                return mPlayback.Recorder.RecordMode;
            }
            set
            {
                mPlayback.Recorder.RecordMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the image resolution that is used when saving an image.
        /// </summary>
        /// <value>
        /// The recording resolution determines the size of the image that is saved to file.
        /// </value>
        public SolmetorImageResolution RecordResolution
        {
            get
            {
                return mPlayback.Recorder.RecordResolution;
            }
            set
            {
                mPlayback.Recorder.RecordResolution = value;
            }
        }


        /// <summary>
        /// Gets or sets the bit dept that is used when saving an image.
        /// </summary>
        /// <value>
        /// The recording bit depth determines the bit depth of the image that is saved to file.
        /// </value>
        public SolmetorColorBitDepth RecordBitDepth
        {
            get
            {
                return mPlayback.Recorder.RecordBitDepth;
            }
            set
            {
                mPlayback.Recorder.RecordBitDepth = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the watch cell.
        /// </summary>
        /// <value>
        /// The cell's name that is being watched while recording.
        /// </value>
        public string RecordWatchCell
        {
            get
            {
                return mPlayback.Recorder.RecordWatchCell;
            }
            set
            {
                mPlayback.Recorder.RecordWatchCell = value;
            }
        }

        /// <summary>
        /// Supplies the recorder's default watch cell name on demand. The value is a delegate, so
        /// it is evaluated each time it is read, not copied once.
        /// </summary>
        public Func<string> GetDefaultRecordWatchCell
        {
            get
            {
                return mPlayback.Recorder.GetDefaultRecordWatchCell;
            }
            set
            {
                mPlayback.Recorder.GetDefaultRecordWatchCell = value;
            }
        }

        /// <summary>
        /// Gets a flag to determine if playback is allowed.
        /// </summary>
        /// <value>
        /// The flag that determines if playback is allowed.
        /// </value>
        public bool PlaybackAllowed
        {
            get
            {
                return mPlayback.Recorder.PlaybackAllowed;
            }
        }

        /// <summary>
        /// Gets or sets a flag that determines if playback is active.
        /// </summary>
        /// <value>
        /// The flag that determines if playback is active.
        /// </value>
        public bool PlayActive
        {
            get
            {
                return mPlayback.Recorder.PlayActive;
            }
            set
            {
                mPlayback.Recorder.PlayActive = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether playback is continuous once it reaches the end of the film strip.
        /// </summary>
        /// <value>
        /// The value that determines whether playback is continuous.
        /// </value>
        public bool PlaybackContinuous
        {
            get
            {
                return mPlayback.Recorder.PlaybackContinuous;
            }
            set
            {
                mPlayback.Recorder.PlaybackContinuous = value;
            }
        }

        /// <summary>
        /// Gets or Sets the time delay in seconds during playback to force the updating of the playback results table
        /// </summary>
        public double PlaybackDelay
        {
            get { return mPlayback.Recorder.PlaybackDelay; }
            set { mPlayback.Recorder.PlaybackDelay = value; }
        }

        /// <summary>
        /// Gets or sets the name of the currently selected playback file (not including the folder)
        /// </summary>
        /// <returns>The file name</returns>
        [XmlIgnore]
        public string PlaybackFilename
        {
            get {  return mPlayback.Recorder.PlaybackFilename;  }
            set { mPlayback.Recorder.PlaybackFilename = value; }
        }

        /// <summary>
        /// Gets or sets the full path and name of the folder for playback files.
        /// </summary>
        /// <returns>The folder name.</returns>
        public string PlaybackFolder
        {
            get
            {
                return mPlayback.Recorder.PlaybackFolder;
            }
            set
            {
                mPlayback.Recorder.PlaybackFolder = value;
            }
        }

        /// <summary>
        /// Gets the number of playback files.
        /// </summary>
        /// <value>
        /// The current number of playback images in the playback folder.
        /// </value>
        public int PlaybackImageCount
        {
            get
            {
                return mPlayback.Recorder.PlaybackImageCount;
            }
        }

        /// <summary>
        /// Gets or sets the delayed index that identifies the currently displayed playback file.
        /// </summary>
        [XmlIgnore]
        public int PlaybackIndex
        {
            // Not serialized. The index depends on the folder contents at run time, so a stored
            // value could point past the end of the list.
            get
            {
                return mPlayback.Recorder.PlaybackIndex;
            }
            set
            {
                mPlayback.Recorder.PlaybackIndex = value;
            }
        }

        /// <summary>
        /// Returns an object that temporarily disables image-loading in response to WBG or
        /// Playback folder changes.
        /// </summary>
        /// <remarks>This is used during startup to avoid repeatedly loading the images in the
        /// current Playback folder before it's saved by the user.</remarks>
        public IDisposable DeferImageLoading
        {
            // Each read returns a new scope from the recorder. Wrap it in a using block so loading
            // resumes when it is disposed.
            get { return mPlayback.Recorder.DeferImageLoading; }
        }
        #endregion

        #region Recorder Proxy methods

        /// <summary>
        /// Gets a array of folders that have been opened using the dialog.
        /// </summary>
        /// <returns>The array of folders.</returns>
        public string [] RecentPlaybackFolders
        {
            get
            {
                return mPlayback.Recorder.RecentPlaybackFolders;
            }
        }

        /// <summary>
        /// Adds the specified folder to the recent playback folders list.
        /// </summary>
        /// <param name="folder">The full path of the folder.</param>
        public void AddRecentPlaybackFolder(string folder)
        {
            mPlayback.Recorder.AddRecentPlaybackFolder(folder);
        }

        /// <summary>
        /// Returns an array of file names (not including path) in the current playback folder
        /// </summary>
        public string [] GetPlaybackFiles()
        {
            return mPlayback.Recorder.GetPlaybackFiles();
        }

        /// <summary>
        /// Selects the first playback file.
        /// </summary>
        public void PlayFirst()
        {
            mPlayback.Recorder.PlayFirst();
        }

        /// <summary>
        /// Selects the previous playback file.
        /// </summary>
        public void PlayPrevious()
        {
            mPlayback.Recorder.PlayPrevious();
        }
    
        /// <summary>
        /// Selects the next playback file.
        /// </summary>
        public void PlayNext()
        {
            mPlayback.Recorder.PlayNext();
        }

        /// <summary>
        /// Selects the last playback file.
        /// </summary>
        public void PlayLast()
        {
            mPlayback.Recorder.PlayLast();
        }

        /// <summary>
        /// Because there are issues with setting focus to a control that is in a dockable window when
        /// other dockable windows are brought to the front, we have to do our own special SafeSetFocus
        /// which will call Focus on the active control inside this control.
        /// </summary>
        public void SafeSetFocus()
        {
            mPlayback.Recorder.RecorderDisplay.SafeSetFocus();
        }

        #region ISolmetorPlaybackFilmstripDisplayInternal Members

        /// <summary>
        /// These are explicit interface members, so internal callers can set Enabled and Size
        /// without a cast to the control type.
        /// </summary>
        bool ISolmetorPlaybackFilmstripDisplayInternal.Enabled
        {
            get
            {
                return Enabled;
            }
            set
            {
                Enabled = value;
            }
        }

        System.Drawing.Size ISolmetorPlaybackFilmstripDisplayInternal.Size
        {
            get
            {
                return Size;
            }
            set
            {
                Size = value;
            }
        }
        #endregion

        #endregion
    }
}
