using System;
using System.ComponentModel;
using Cognex.InSight.Controls.Filmstrip;
using Cognex.InSight.Internal;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// This class defines a filmstrip display that shows image results.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ISolmetorFilmstripEvents), typeof(ISolmetorInSightDisplayEvents))]
    [ComVisible(true)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "This naming convention needs to be compatible with VB5 folks.")]
    [Guid("11771845-694F-4C60-A2EC-66D4665016C3")]
    [DesignerCategory("")]
    [ToolboxItem(false)]
    [ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN | System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FRESTRICTED)]
    public sealed class SolmetorSensorFilmstripDisplay : SolmetorFilmstripDisplayControl, ISolmetorSensorFilmstripDisplayInternal
    {
        // The Film queue.
        private SolmetorFilmstripResultsQueue mResultsQueue;

        #region life cycle
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SolmetorSensorFilmstripDisplay()
        {
            // Subscribing in the constructor means every successful connect rebinds the queue,
            // including reconnects after a failed attempt.
            ConnectCompleted += new SolmetorConnectCompletedEventHandler(SolmetorSensorFilmstripDisplay_ConnectCompleted);
        }

        /// <summary>
        /// Initializes a new results film queue and passes it as an ISolmetorFilmQueue to the filmstrip. 
        /// </summary>
        [ComVisible(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InitializeFilmQueue()
        {
            // The base class reads mFilmQueue, so it must refer to the same results queue object.
            mResultsQueue = new SolmetorFilmstripResultsQueue(Filmstrip);
            mFilmQueue = mResultsQueue;      
            SetupFilmQueue();
        }

        /// <summary>
        /// This is called again on each Connect because InSightDisplay.InSightInternal may be a
        /// different sensor object after a reconnect.
        /// </summary>
        private void SetupFilmQueue()
        {
            mResultsQueue.InSight = InSightDisplay.InSightInternal;
            mResultsQueue.Filmstrip = Filmstrip;
            Filmstrip.FilmQueue = mResultsQueue;
        }
        #endregion

        #region event handling

        private void SolmetorSensorFilmstripDisplay_ConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e)
        {
            // A nonzero ErrorNumber means the connect failed. In that case the queue stays bound
            // to its previous sensor and is not connected.
            if (e.ErrorNumber == 0)
            {
                Connect();
            }
        }
        #endregion

        #region Events 
        /// <summary>
        /// Occurs when the film queue has changed.
        /// </summary>
        public event EventHandler FilmQueueChanged
        {
            add
            {
                mResultsQueue.Filmstrip.FilmQueueChanged += value;
            }

            remove
            {
                mResultsQueue.Filmstrip.FilmQueueChanged -= value;
            }
        }

        #endregion

        #region public properties
        /// <summary>
        /// Gets a value that determines whether the queue is frozen.
        /// </summary>
        /// <value>Flag indicating whether the ResultsQueue is Frozen.</value>
        [Browsable(false)]
        public bool IsFrozen
        {
            get
            {
                return mResultsQueue.IsFrozen;
            }
        }

        /// <summary>
        /// Gets or sets desired cropscale mode.
        /// </summary>
        public SolmetorInSightDisplayCropScaleMode PreferredCropScaleMode
        {
            get
            {
                return InSightDisplay.PreferredCropScaleMode;
            }
            set
            {
                InSightDisplay.PreferredCropScaleMode = value;
            }
        }

        /// <summary>
        /// Gets actual cropscale mode after the desired cropscale mode is resolved.
        /// </summary>
        public SolmetorInSightDisplayCropScaleMode ActualCropScaleMode
        {
            get
            {
                return InSightDisplay.ActualCropScaleMode;
            }
        }

        /// <summary>
        /// Gets or sets the options that control the number of saved results.
        /// </summary>
        public SolmetorFilmstripResultsQueueOptions Options
        {
            get
            {
                return mResultsQueue.Options;
            }
            set
            {
                mResultsQueue.Options = value;
            }
        }


        /// <summary>
        /// Gets the action for toggling the freeze state.
        /// </summary>
        [SolmetorShortcut(Keys.Control | Keys.F)]
        public SolmetorActionToggle FreezeQueue
        {
            get
            {
                // The Ctrl+F shortcut is declared on this property, and ProcessShortcutKeys routes
                // that key to the queue.
                return mResultsQueue.FreezeQueue;
            }
        }

        /// <summary>
        /// Gets the settings that control how results are queued.
        /// </summary>
        public SolmetorFilmstripResultsQueueSettings Settings
        {
            get
            {
                return mResultsQueue.Settings;
            }
        }

        /// <summary>
        /// Gets an action for toggling the display of passing results.
        /// </summary>
        public SolmetorActionToggle ShowPass
        {
            get
            {
                return mResultsQueue.ShowPass;
            }
        }

        /// <summary>
        /// Gets an action for toggling the display of failing results.
        /// </summary>
        public SolmetorActionToggle ShowFail
        {
            get
            {
                return mResultsQueue.ShowFail;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Connects to InSight events.
        /// </summary>
        public new void Connect()
        {
            // The order matters: the queue must point at the current sensor and filmstrip before
            // it subscribes to sensor events.
            SetupFilmQueue();
            mResultsQueue.Connect();
        }

        /// <summary>
        /// Check if a key is a shortcut key and process the command.
        /// </summary>
        /// <param name="e">Describes the key that was pressed.</param>
        public void ProcessShortcutKeys(KeyEventArgs e)
        {
            mResultsQueue.ProcessShortcutKeys(e);
        }

        /// <summary>
        /// Because there are issues with setting focus to a control that is in a
        /// dockable window when other dockable windows are brought to the front,
        /// we have to do our own special SafeSetFocus which will call Focus
        /// on the active control inside this control.
        /// </summary>
        public void SafeSetFocus()
        {
            InSightDisplay.SafeSetFocus();
        }

        #endregion

        #region ISolmetorSensorFilmstripDisplayInternal Members

        //! @cond show_internal_members

        bool ISolmetorSensorFilmstripDisplayInternal.Enabled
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

        System.Drawing.Size ISolmetorSensorFilmstripDisplayInternal.Size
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

        //! @endcond
        #endregion
    }
}
