using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.UIA;
using Cognex.Explorer.InSight;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// The In-Sight spreadsheet and image display: a control over a <see cref="SolmetorInSightDisplayController"/>,
    /// which keeps the display's state and does its work. The control hosts the scroll bars, passes the
    /// window's input and painting to the controller and raises the display's events.
    /// </summary>
    [ToolboxItem(true)]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ISolmetorInSightDisplayEvents))]
    public class SolmetorInSightDisplay : UserControl, ISolmetorInSightDisplayInternal, IJobViewDisplay
    {
        #region Nested types

        /// <summary>
        /// How the text of the cells scales with the grid zoom; the values are those of the cell
        /// format's own text scale modes.
        /// </summary>
        public enum TextScaleModeType
        {
            Default = 0,
            Proportional = 1,
            TextScaleModeScaleWithZoom = 1,
            TextScaleModeShringWithZoom = 2,
            TextScaleModeFixedSize = 3
        }

        /// <summary>
        /// Raised when the default text scale mode changes; index is the new mode.
        /// </summary>
        public delegate void SolmetorTextScaleModeEventHandler(int index);

        /// <summary>
        /// Returns true for a symbolic tag that the display hides from its tag lists.
        /// </summary>
        public delegate bool SymbolicTagFilterHandler(SolmetorSymbolicTag tag);

        #endregion

        #region Event keys

        internal static readonly object EditCellExpressionCompletedEvent = new object();
        internal static readonly object EditGraphicsCompletedEvent = new object();
        internal static readonly object ConnectCompletedEvent = new object();
        internal static readonly object CellClickEvent = new object();
        private static readonly object ConnectedChangedEvent = new object();
        private static readonly object CurrentCellChangedEvent = new object();
        private static readonly object CurrentCellExpressionChangedEvent = new object();
        private static readonly object GridOffsetChangedEvent = new object();
        private static readonly object GridOpacityChangedEvent = new object();
        private static readonly object GridScaleChangedEvent = new object();
        private static readonly object ImageOffsetChangedEvent = new object();
        private static readonly object ImageScaleChangedEvent = new object();
        private static readonly object ImageOrientationChangedEvent = new object();
        private static readonly object InSightChangedEvent = new object();
        private static readonly object RepeatingTriggerChangedEvent = new object();
        private static readonly object SelectedPageChangedEvent = new object();
        private static readonly object ResultsChangedEvent = new object();
        private static readonly object ScrollModeChangedEvent = new object();
        private static readonly object SelectedRangeChangedEvent = new object();
        private static readonly object HighlightRangesChangedEvent = new object();
        private static readonly object ReferenceRangesChangedEvent = new object();
        private static readonly object StateChangedEvent = new object();
        private static readonly object UserDialogStateChangedEvent = new object();
        private static readonly object StatusInformationChangedEvent = new object();
        private static readonly object RecordActiveChangedEvent = new object();
        private static readonly object PlayActiveChangedEvent = new object();
        private static readonly object ReadOnlyChangedEvent = new object();
        private static readonly object ShowGridChangedEvent = new object();
        private static readonly object ShowCustomViewChangedEvent = new object();
        private static readonly object VisibleRangeChangedEvent = new object();
        private static readonly object DependencyDrawingChangedEvent = new object();
        private static readonly object RunModeChangedEvent = new object();
        private static readonly object BeginLoadEvent = new object();
        private static readonly object EndLoadEvent = new object();
        private static readonly object PaintGraphicsEvent = new object();
        private static readonly object FocusGraphicChangedEvent = new object();
        private static readonly object TextScaleModeChangedEvent = new object();

        #endregion

        internal RadHScrollBar hScrollBar;
        internal RadVScrollBar vScrollBar;

        private readonly SolmetorInSightDisplay mParentDisplay;
        private readonly SolmetorInSightDisplayController mController;
        private readonly SolmetorInSightDisplayInteractiveGraphics mInteractiveGraphics;
        private readonly Dictionary<string, System.Func<DragEventArgs, bool, string, DragDropEffects>> mFileDropHandlers = new Dictionary<string, System.Func<DragEventArgs, bool, string, DragDropEffects>>();
        private readonly ManualResetEvent mImageUpdateComplete = new ManualResetEvent(false);
        private SolmetorInSightDisplayRecorder mRecorder;
        private TextScaleModeType mDefaultTextScaleMode = TextScaleModeType.Default;
        private SolmetorEasyBuilderConnectionMode mEasyBuilderConnectionMode;
        private EasyBuilderSystem mCurrentEasyBuilderSystem;
        private SymbolicTagFilterHandler mSymbolicTagFilter;
        private Type mRecordPlaybackSelectFormatBufferViewType;
        private SolmetorDisplayState mUserDialogState = SolmetorDisplayState.Normal;
        private string mAction;
        private string mSnippetPath;
        private string mDisplayableHostName;
        private int mFtpPort = 21;
        private bool mConfirmOnlineTransitions;
        private bool mShiftPartialImage;
        private bool mRunMode;
        private bool mDisableUserInput;
        private Icon mDialogIcon;
        private SolmetorInSightDisplayProvider mProvider;
        private SolmetorGraphic[] mApplicationGraphics = new SolmetorGraphic[0];
        private SolmetorGraphic[] mPreApplicationGraphics = new SolmetorGraphic[0];

        private const int GWL_HWNDPARENT = -8;

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong32(IntPtr hWnd, int index, IntPtr newLong);

        static SolmetorInSightDisplay() { PropertySheetEditDialogs.Register(); }

        public SolmetorInSightDisplay()
            : this(null)
        {
        }

        /// <summary>
        /// A display with a parent is a sub-display of a dialog (a user dialog's grid); it takes its
        /// parent's parser settings, access level and dependency settings.
        /// </summary>
        internal SolmetorInSightDisplay(SolmetorInSightDisplay parentDisplay)
        {
            mParentDisplay = parentDisplay;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);

            // The scroll bars must exist before the controller: it hands them to its scroll selector.
            hScrollBar = new RadHScrollBar();
            vScrollBar = new RadVScrollBar();
            hScrollBar.Visible = false;
            vScrollBar.Visible = false;
            Controls.Add(hScrollBar);
            Controls.Add(vScrollBar);

            mController = new SolmetorInSightDisplayController(this, parentDisplay);
            mInteractiveGraphics = new SolmetorInSightDisplayInteractiveGraphics(this);
            HookControllerEvents();
        }

        #region Controller

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorInSightDisplayController Controller
        {
            get { return mController; }
        }

        /// <summary>Whether playback can play, go to the first, previous, next or last image (the play
        /// states the recorder keeps from its position).</summary>
        [Browsable(false)]
        public bool CanPlay => mController.mCanPlay.Value;

        [Browsable(false)]
        public bool CanPlayFirst => mController.mCanPlayFirst.Value;

        [Browsable(false)]
        public bool CanPlayPrevious => mController.mCanPlayPrevious.Value;

        [Browsable(false)]
        public bool CanPlayNext => mController.mCanPlayNext.Value;

        [Browsable(false)]
        public bool CanPlayLast => mController.mCanPlayLast.Value;

        /// <summary>The crop/scale mode the display asks the sensor for; the image is configured again at once.</summary>
        [Browsable(false)]
        public Internal.SolmetorInSightDisplayCropScaleMode PreferredCropScaleMode {
            get { return mController.PreferredCropScaleMode; }
            set {
                mController.PreferredCropScaleMode = value;
                mController.UpdateImageConfiguration(SolmetorInSightDisplayController.ForceCropScale.NoForce);
            }
        }

        /// <summary>The crop/scale mode in force: the preferred one while connected, else none.</summary>
        [Browsable(false)]
        public Internal.SolmetorInSightDisplayCropScaleMode ActualCropScaleMode => mController.ActualCropScaleMode;

        [Browsable(false)]
        internal SolmetorInSightDisplay ParentDisplay
        {
            get { return mParentDisplay; }
        }

        [Browsable(false)]
        internal ExpressionParser Parser
        {
            get { return mController.Parser; }
        }

        /// <summary>
        /// The controller's dynamic values raise the display's public events.
        /// </summary>
        private void HookControllerEvents()
        {
            mController.mConnected.Changed += (s, e) => OnEvent(ConnectedChangedEvent, EventArgs.Empty);
            mController.mCurrentCell.Changed += (s, e) => OnEvent(CurrentCellChangedEvent, EventArgs.Empty);
            mController.mCurrentCellExpression.Changed += (s, e) => OnEvent(CurrentCellExpressionChangedEvent, EventArgs.Empty);
            mController.mScrollPosition.Changed += (s, e) => OnEvent(GridOffsetChangedEvent, EventArgs.Empty);
            mController.mGridOpacity.Changed += (s, e) => OnEvent(GridOpacityChangedEvent, EventArgs.Empty);
            mController.mGridScale.Changed += (s, e) => OnEvent(GridScaleChangedEvent, EventArgs.Empty);
            mController.mImageOffset.Changed += (s, e) => OnEvent(ImageOffsetChangedEvent, EventArgs.Empty);
            mController.mImageScale.Changed += (s, e) => OnEvent(ImageScaleChangedEvent, EventArgs.Empty);
            mController.mImageOrientation.Changed += (s, e) => OnEvent(ImageOrientationChangedEvent, EventArgs.Empty);
            mController.mInSight.Changed += (s, e) => OnEvent(InSightChangedEvent, EventArgs.Empty);
            mController.mRepeatingTriggerActive.Changed += (s, e) => OnEvent(RepeatingTriggerChangedEvent, EventArgs.Empty);
            mController.mSheetIndex.Changed += (s, e) => OnEvent(SelectedPageChangedEvent, EventArgs.Empty);
            mController.mActiveResultSet.Changed += (s, e) => OnEvent(ResultsChangedEvent, EventArgs.Empty);
            mController.mScrollBarVisibility.ScrollModeChanged += (s, e) => OnEvent(ScrollModeChangedEvent, EventArgs.Empty);
            mController.mSelectedRange.Changed += (s, e) => OnEvent(SelectedRangeChangedEvent, EventArgs.Empty);
            mController.mHighlightRanges.Changed += (s, e) => OnEvent(HighlightRangesChangedEvent, EventArgs.Empty);
            mController.mReferenceRanges.Changed += (s, e) => OnEvent(ReferenceRangesChangedEvent, EventArgs.Empty);
            mController.mRecordActive.Changed += (s, e) => OnEvent(RecordActiveChangedEvent, EventArgs.Empty);
            mController.mPlayActive.Changed += (s, e) => OnEvent(PlayActiveChangedEvent, EventArgs.Empty);
            mController.mReadOnly.Changed += (s, e) => OnEvent(ReadOnlyChangedEvent, EventArgs.Empty);
            mController.mShowGrid.Changed += (s, e) => OnEvent(ShowGridChangedEvent, EventArgs.Empty);
            mController.mShowCustomView.Changed += (s, e) => OnEvent(ShowCustomViewChangedEvent, EventArgs.Empty);
            mController.mVisibleRange.Changed += (s, e) => OnEvent(VisibleRangeChangedEvent, EventArgs.Empty);
            mController.mStateStack.Pushed += (s, e) => OnStateChanged(e);
            mController.mStateStack.Popped += (s, e) => OnStateChanged(e);
            mController.mImage.Changed += (s, e) => mImageUpdateComplete.Set();
        }

        private void OnStateChanged(SolmetorDisplayStateChangedEventArgs e)
        {
            SolmetorDisplayStateChangedEventHandler handler = (SolmetorDisplayStateChangedEventHandler)Events[StateChangedEvent];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the event stored under key with e; the handler list holds delegates of the
        /// event's own type, so they are invoked dynamically.
        /// </summary>
        internal void OnEvent(object key, EventArgs e)
        {
            Delegate handler = Events[key];
            if (handler == null)
                return;
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(handler, this, e);
                return;
            }
            handler.DynamicInvoke(this, e);
        }

        internal bool HasEventHandler(object key)
        {
            return Events[key] != null;
        }

        #endregion

        #region Events

        public new event EventHandler ConnectedChanged { add { Events.AddHandler(ConnectedChangedEvent, value); } remove { Events.RemoveHandler(ConnectedChangedEvent, value); } }
        public event SolmetorConnectCompletedEventHandler ConnectCompleted { add { Events.AddHandler(ConnectCompletedEvent, value); } remove { Events.RemoveHandler(ConnectCompletedEvent, value); } }
        public event EventHandler CurrentCellChanged { add { Events.AddHandler(CurrentCellChangedEvent, value); } remove { Events.RemoveHandler(CurrentCellChangedEvent, value); } }
        public event EventHandler CurrentCellExpressionChanged { add { Events.AddHandler(CurrentCellExpressionChangedEvent, value); } remove { Events.RemoveHandler(CurrentCellExpressionChangedEvent, value); } }
        public event EventHandler GridOffsetChanged { add { Events.AddHandler(GridOffsetChangedEvent, value); } remove { Events.RemoveHandler(GridOffsetChangedEvent, value); } }
        public event EventHandler GridOpacityChanged { add { Events.AddHandler(GridOpacityChangedEvent, value); } remove { Events.RemoveHandler(GridOpacityChangedEvent, value); } }
        public event EventHandler GridScaleChanged { add { Events.AddHandler(GridScaleChangedEvent, value); } remove { Events.RemoveHandler(GridScaleChangedEvent, value); } }
        public event EventHandler ImageOffsetChanged { add { Events.AddHandler(ImageOffsetChangedEvent, value); } remove { Events.RemoveHandler(ImageOffsetChangedEvent, value); } }
        public event EventHandler ImageScaleChanged { add { Events.AddHandler(ImageScaleChangedEvent, value); } remove { Events.RemoveHandler(ImageScaleChangedEvent, value); } }
        public event EventHandler ImageOrientationChanged { add { Events.AddHandler(ImageOrientationChangedEvent, value); } remove { Events.RemoveHandler(ImageOrientationChangedEvent, value); } }
        public event EventHandler InSightChanged { add { Events.AddHandler(InSightChangedEvent, value); } remove { Events.RemoveHandler(InSightChangedEvent, value); } }
        public event EventHandler RepeatingTriggerChanged { add { Events.AddHandler(RepeatingTriggerChangedEvent, value); } remove { Events.RemoveHandler(RepeatingTriggerChangedEvent, value); } }
        public event EventHandler SelectedPageChanged { add { Events.AddHandler(SelectedPageChangedEvent, value); } remove { Events.RemoveHandler(SelectedPageChangedEvent, value); } }
        public event EventHandler ResultsChanged { add { Events.AddHandler(ResultsChangedEvent, value); } remove { Events.RemoveHandler(ResultsChangedEvent, value); } }
        public event EventHandler ScrollModeChanged { add { Events.AddHandler(ScrollModeChangedEvent, value); } remove { Events.RemoveHandler(ScrollModeChangedEvent, value); } }
        public event EventHandler SelectedRangeChanged { add { Events.AddHandler(SelectedRangeChangedEvent, value); } remove { Events.RemoveHandler(SelectedRangeChangedEvent, value); } }
        public event EventHandler HighlightRangesChanged { add { Events.AddHandler(HighlightRangesChangedEvent, value); } remove { Events.RemoveHandler(HighlightRangesChangedEvent, value); } }
        public event EventHandler ReferenceRangesChanged { add { Events.AddHandler(ReferenceRangesChangedEvent, value); } remove { Events.RemoveHandler(ReferenceRangesChangedEvent, value); } }
        public event SolmetorDisplayStateChangedEventHandler StateChanged { add { Events.AddHandler(StateChangedEvent, value); } remove { Events.RemoveHandler(StateChangedEvent, value); } }
        public event EventHandler UserDialogStateChanged { add { Events.AddHandler(UserDialogStateChangedEvent, value); } remove { Events.RemoveHandler(UserDialogStateChangedEvent, value); } }
        public event EventHandler StatusInformationChanged { add { Events.AddHandler(StatusInformationChangedEvent, value); } remove { Events.RemoveHandler(StatusInformationChangedEvent, value); } }
        public event EventHandler RecordActiveChanged { add { Events.AddHandler(RecordActiveChangedEvent, value); } remove { Events.RemoveHandler(RecordActiveChangedEvent, value); } }
        public event EventHandler PlayActiveChanged { add { Events.AddHandler(PlayActiveChangedEvent, value); } remove { Events.RemoveHandler(PlayActiveChangedEvent, value); } }
        public event EventHandler ReadOnlyChanged { add { Events.AddHandler(ReadOnlyChangedEvent, value); } remove { Events.RemoveHandler(ReadOnlyChangedEvent, value); } }
        public event EventHandler ShowGridChanged { add { Events.AddHandler(ShowGridChangedEvent, value); } remove { Events.RemoveHandler(ShowGridChangedEvent, value); } }
        public event EventHandler ShowCustomViewChanged { add { Events.AddHandler(ShowCustomViewChangedEvent, value); } remove { Events.RemoveHandler(ShowCustomViewChangedEvent, value); } }
        public event EventHandler VisibleRangeChanged { add { Events.AddHandler(VisibleRangeChangedEvent, value); } remove { Events.RemoveHandler(VisibleRangeChangedEvent, value); } }
        public event EventHandler DependencyDrawingChanged { add { Events.AddHandler(DependencyDrawingChangedEvent, value); } remove { Events.RemoveHandler(DependencyDrawingChangedEvent, value); } }
        public event EventHandler RunModeChanged { add { Events.AddHandler(RunModeChangedEvent, value); } remove { Events.RemoveHandler(RunModeChangedEvent, value); } }
        public event EventHandler BeginLoad { add { Events.AddHandler(BeginLoadEvent, value); } remove { Events.RemoveHandler(BeginLoadEvent, value); } }
        public event EventHandler EndLoad { add { Events.AddHandler(EndLoadEvent, value); } remove { Events.RemoveHandler(EndLoadEvent, value); } }
        public event SolmetorEditEventHandler EditGraphicsCompleted { add { Events.AddHandler(EditGraphicsCompletedEvent, value); } remove { Events.RemoveHandler(EditGraphicsCompletedEvent, value); } }
        public event SolmetorEditEventHandler EditCellExpressionCompleted { add { Events.AddHandler(EditCellExpressionCompletedEvent, value); } remove { Events.RemoveHandler(EditCellExpressionCompletedEvent, value); } }
        public event SolmetorEditEventHandler FocusGraphicChanged { add { Events.AddHandler(FocusGraphicChangedEvent, value); } remove { Events.RemoveHandler(FocusGraphicChangedEvent, value); } }
        public event SolmetorCellClickEventHandler CellClick { add { Events.AddHandler(CellClickEvent, value); } remove { Events.RemoveHandler(CellClickEvent, value); } }
        public event PaintEventHandler PaintGraphics { add { Events.AddHandler(PaintGraphicsEvent, value); } remove { Events.RemoveHandler(PaintGraphicsEvent, value); } }
        public event SolmetorTextScaleModeEventHandler TextScaleModeChanged { add { Events.AddHandler(TextScaleModeChangedEvent, value); } remove { Events.RemoveHandler(TextScaleModeChangedEvent, value); } }

        internal void OnBeginLoad()
        {
            OnEvent(BeginLoadEvent, EventArgs.Empty);
        }

        internal void OnEndLoad()
        {
            OnEvent(EndLoadEvent, EventArgs.Empty);
        }

        internal void OnFocusGraphicChanged(SolmetorEditEventArgs e)
        {
            OnEvent(FocusGraphicChangedEvent, e);
        }

        internal void OnDependencyDrawingChanged()
        {
            OnEvent(DependencyDrawingChangedEvent, EventArgs.Empty);
        }

        internal void OnStatusInformationChanged()
        {
            OnEvent(StatusInformationChangedEvent, EventArgs.Empty);
        }

        #endregion

        #region Connection

        public string Action
        {
            get { return mAction; }
            set { mAction = value; }
        }

        public string AutoConnectString
        {
            get { return mController.AutoConnectString; }
            set { mController.AutoConnectString = value; }
        }

        public bool AutoReconnect
        {
            get { return mController.AutoReconnect; }
            set { mController.AutoReconnect = value; }
        }

        /// <summary>
        /// When true the user is asked before the display takes the sensor online or offline.
        /// </summary>
        public bool ConfirmOnlineTransitions
        {
            get { return mConfirmOnlineTransitions; }
            set { mConfirmOnlineTransitions = value; }
        }

        public void Connect(string hostName, string userName, string password, bool forceConnect)
        {
            mController.Connect(hostName, userName, password, forceConnect);
        }

        public void Connect(string hostName, string userName, string password, SolmetorInSightSensor sensor, bool forceConnect)
        {
            mController.Connect(hostName, userName, password, sensor, forceConnect);
        }

        [Browsable(false)]
        public bool Connected
        {
            get { return mController.Connected; }
        }

        public void Disconnect()
        {
            mController.Disconnect();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        /// <summary>
        /// The InSight the display works on, for the library's own callers (the public property
        /// is the one hosts set).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal SolmetorInSight InSightInternal
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorEasyBuilderConnectionMode EasyBuilderConnectionMode
        {
            get { return mEasyBuilderConnectionMode; }
            set { mEasyBuilderConnectionMode = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal EasyBuilderSystem CurrentEasyBuilderSystem
        {
            get { return mCurrentEasyBuilderSystem; }
            set { mCurrentEasyBuilderSystem = value; }
        }

        /// <summary>
        /// The host name shown to the user in place of the address connected to.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayableHostName
        {
            get { return mDisplayableHostName ?? mController.CurrentHostNameString(); }
            set { mDisplayableHostName = value; }
        }

        public int FtpPort
        {
            get { return mFtpPort; }
            set { mFtpPort = value; }
        }

        public bool SoftOnline
        {
            get { return mController.mSoftOnLine.Value; }
            set
            {
                SolmetorInSight inSight = InSight;
                if (inSight != null && Connected)
                    inSight.SoftOnline = value;
            }
        }

        [Browsable(false)]
        public SolmetorInSightSecurityAccess MaxUserAccess
        {
            get { return mController.mPresentationLevel.Value; }
            set { mController.PresentationLevel = value; }
        }

        [Browsable(false)]
        public bool JobIsProtected
        {
            get { return mController.mJobProtection.IsProtected; }
        }

        #endregion

        #region Results and state

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorResultSet Results
        {
            get { return mController.Results; }
            set { mController.Results = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal SolmetorResultSet ResultsInternal
        {
            get { return mController.Results; }
            set { mController.Results = value; }
        }

        [Browsable(false)]
        public SolmetorDisplayState State
        {
            get { return mController.State; }
        }

        internal bool StateStackContains(SolmetorDisplayState state)
        {
            return mController.mStateStack.Contains(state);
        }

        internal void ResetToNormalState(bool acceptChanges)
        {
            mController.ResetToNormalState(acceptChanges, true);
        }

        /// <summary>
        /// The state of the user dialog this display shows in (Normal when none).
        /// </summary>
        [Browsable(false)]
        public SolmetorDisplayState UserDialogState
        {
            get { return mUserDialogState; }
        }

        /// <summary>
        /// Follows the state of a user dialog's display opened over this one.
        /// </summary>
        internal void UserDialogDisplay_StateChanged(object sender, EventArgs e)
        {
            // The sender is the user dialog's display, or the user dialog itself when its state is
            // first handed over.
            SolmetorInSightDisplay dialogDisplay = sender as SolmetorInSightDisplay ?? (sender as SolmetorUserDialog)?.Display;
            SolmetorDisplayState state = dialogDisplay != null ? dialogDisplay.State : SolmetorDisplayState.Normal;
            if (mUserDialogState != state)
            {
                mUserDialogState = state;
                OnEvent(UserDialogStateChangedEvent, EventArgs.Empty);
            }
        }

        [Browsable(false)]
        public string StatusInformation
        {
            get { return mController.StatusInformation; }
        }

        [Browsable(false)]
        public SolmetorStatusInformationState StatusInformationState
        {
            get { return mController.StatusInformationState; }
        }

        public void SetStatusInformation(string value, SolmetorStatusInformationState state)
        {
            mController.SetStatusInformation(value, state);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReadOnly
        {
            get { return mController.mReadOnly.Value; }
            set { mController.ReadOnly = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsPrinting
        {
            get { return mController.mIsPrinting.Value; }
            set { mController.mIsPrinting.Value = value; }
        }

        /// <summary>
        /// In run mode the designer's display is not edited: the sheet is only watched.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RunMode
        {
            get { return mRunMode; }
            set
            {
                if (mRunMode != value)
                {
                    mRunMode = value;
                    OnEvent(RunModeChangedEvent, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// While true, mouse and keyboard input to the display is ignored.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DisableUserInput
        {
            get { return mDisableUserInput; }
            set { mDisableUserInput = value; }
        }

        [Browsable(false)]
        public SolmetorInSightDisplayEdit Edit
        {
            get { return mController.mEdit; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorInSightDisplayInteractiveGraphics InteractiveGraphics
        {
            get { return mInteractiveGraphics; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplayRecorder Recorder
        {
            get { return mRecorder; }
            set { mRecorder = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type RecordPlaybackSelectFormatBufferViewType
        {
            get { return mRecordPlaybackSelectFormatBufferViewType; }
            set { mRecordPlaybackSelectFormatBufferViewType = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal SymbolicTagFilterHandler SymbolicTagFilter
        {
            get { return mSymbolicTagFilter; }
            set { mSymbolicTagFilter = value; }
        }

        public string SnippetPath
        {
            get { return mSnippetPath; }
            set { mSnippetPath = value; }
        }

        [Browsable(false)]
        public Icon DialogIcon
        {
            get { return mDialogIcon; }
            set { mDialogIcon = value; }
        }

        /// <summary>
        /// Handlers for files dropped on the display, by the file name ending they take; a handler
        /// gets the drag, whether it is the drop, and the file name, and returns the effect.
        /// </summary>
        [Browsable(false)]
        internal Dictionary<string, System.Func<DragEventArgs, bool, string, DragDropEffects>> FileDropHandlers
        {
            get { return mFileDropHandlers; }
        }

        public TextScaleModeType DefaultTextScaleMode
        {
            get { return mDefaultTextScaleMode; }
            set
            {
                if (mDefaultTextScaleMode != value)
                {
                    mDefaultTextScaleMode = value;
                    mController.InvalidateGridBufferContents();
                    Invalidate();
                    SolmetorTextScaleModeEventHandler handler = (SolmetorTextScaleModeEventHandler)Events[TextScaleModeChangedEvent];
                    if (handler != null)
                        handler((int)value);
                }
            }
        }

        #endregion

        #region Cells and ranges

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorCellLocation CurrentCell
        {
            get { return mController.CurrentCell; }
            set { mController.CurrentCell = value; }
        }

        [Browsable(false)]
        [ComVisible(false)]
        public SolmetorCellLocation CurrentCellNow
        {
            get { return mController.mCurrentCellNow.Value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CurrentCellExpression
        {
            get { return mController.CurrentCellExpression; }
            set { mController.CurrentCellExpression = value; }
        }

        public void SetCurrentCell(int row, int column)
        {
            CurrentCell = new SolmetorCellLocation(row, column);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorCellRange SelectedRange
        {
            get { return mController.mSelectedRange.Value; }
            set { mController.mSelectedRange.Value = value; }
        }

        public void SetSelectedRange(int row, int column, int rows, int columns)
        {
            SelectedRange = new SolmetorCellRange(row, column, rows, columns);
        }

        [Browsable(false)]
        internal SolmetorCellTagCollection SelectionTags
        {
            get { return mController.mSelectionTags.Value; }
        }

        [Browsable(false)]
        public SolmetorCellRange ActiveRange
        {
            get { return mController.mActiveRange.Value; }
        }

        [Browsable(false)]
        public SolmetorCellRange VisibleRange
        {
            get { return mController.mVisibleRange.Value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal SolmetorCellRange DialogRange
        {
            get { return mController.mDialogRange.Value; }
            set { mController.mDialogRange.Value = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorCellLocation GridOffset
        {
            get { return mController.GridOffset; }
            set { mController.GridOffset = value; }
        }

        public void SetGridOffset(int row, int column)
        {
            GridOffset = new SolmetorCellLocation(row, column);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorReferenceRange[] HighlightRanges
        {
            get { return mController.mHighlightRanges.Value; }
            set { mController.mHighlightRanges.Value = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorReferenceRange[] ReferenceRanges
        {
            get { return mController.ReferenceRanges; }
            set { mController.ReferenceRanges = value; }
        }

        [Browsable(false)]
        internal DisplayGridControls GridControls
        {
            get { return mController.mGridControls; }
        }

        [Browsable(false)]
        internal SolmetorSheetContext SheetContext
        {
            get { return mController.mSheetInfo.SheetContext; }
        }

        SolmetorSheetContext IJobViewDisplay.SheetContext => SheetContext;

        SolmetorInSight IJobViewDisplay.InSightInternal => InSightInternal;

        ISolmetorInSightDisplayEdit IJobViewDisplay.Edit => Edit;

        /// <summary>The definition of the sheet the display shows.</summary>
        [Browsable(false)]
        public SolmetorSheetDefinition SelectedSheet
        {
            get { return (mController.mSheetInfo.Value as SolmetorSheetInfo)?.SheetDefinition ?? default(SolmetorSheetDefinition); }
        }

        /// <summary>True while the repeating trigger runs.</summary>
        [Browsable(false)]
        public bool RepeatingTriggerActive
        {
            get { return mController.mRepeatingTriggerActive.Value; }
        }

        public bool InActiveRange(SolmetorCellLocation cell)
        {
            return mController.mActiveRange.Value.Contains(cell);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int SheetIndex
        {
            get { return mController.mSheetIndex.Value; }
            set { mController.mSheetIndex.Value = value; }
        }

        [Browsable(false)]
        internal DisplayTemporaryGraphics TemporaryGraphics
        {
            get { return mController.mTemporaryGraphics; }
        }

        public void EnsureCellIsVisible(SolmetorCellLocation location)
        {
            mController.EnsureCellIsVisible(location);
        }

        public void EnsureCellIsVisible(int row, int column)
        {
            EnsureCellIsVisible(new SolmetorCellLocation(row, column));
        }

        /// <summary>
        /// Makes the cell current and scrolls it into view.
        /// </summary>
        public void GotoCell(SolmetorCellLocation location)
        {
            CurrentCell = location;
            EnsureCellIsVisible(location);
        }

        public Rectangle GetCellBounds(SolmetorCellRange cellRange)
        {
            return mController.GetCellBounds(cellRange);
        }

        public Rectangle GetCellBounds(int row, int column, int rows, int columns)
        {
            return GetCellBounds(new SolmetorCellRange(row, column, rows, columns));
        }

        public SolmetorCellLocation GetCellAtPoint(int x, int y)
        {
            return mController.GetCellAtPoint(new Point(x, y));
        }

        /// <summary>
        /// The cell under a point given in screen coordinates.
        /// </summary>
        public SolmetorCellLocation CellLocationFromScreenPoint(int x, int y)
        {
            Point client = PointToClient(new Point(x, y));
            return GetCellAtPoint(client.X, client.Y);
        }

        internal SolmetorCellTag GetCellTag(SolmetorCellLocation location)
        {
            return mController.mActiveCellTags.GetCellTag(location);
        }

        internal Size GetUnscaledCellSize(SolmetorCellLocation location)
        {
            return mController.GetUnscaledCellSize(location);
        }

        [Browsable(false)]
        public Rectangle CellsClientRectangle
        {
            get { return mController.CellsRectangle; }
        }

        /// <summary>
        /// The size the control needs to show the range whole at the current grid scale.
        /// </summary>
        internal Size GetDesiredSize(SolmetorCellRange range)
        {
            return mController.GetDesiredSize(range);
        }

        internal void SizeToRange(SolmetorCellRange range)
        {
            Size = GetDesiredSize(range);
        }

        internal void SizeCustomViewToFit()
        {
            mController.SizeCustomViewToFit();
        }

        #endregion

        #region View settings

        public double GridOpacity
        {
            get { return mController.mGridOpacity.Value; }
            set { mController.mGridOpacity.Value = value; }
        }

        public double GridScale
        {
            get { return mController.GridScale; }
            set { mController.GridScale = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PointF ImageOffset
        {
            get { return mController.ImageOffset; }
            set { mController.ImageOffset = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ImageScale
        {
            get { return mController.ImageScale; }
            set { mController.ImageScale = value; }
        }

        public void SetImageScaleAndOffset(double scale, float x, float y)
        {
            mController.SetImageScaleAndOffset(scale, new PointF(x, y));
        }

        public SolmetorDisplayZoom ImageZoomMode
        {
            get { return mController.mImageZoomMode.Value; }
            set { mController.mImageZoomMode.Value = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorImageOrientation ImageOrientation
        {
            get { return mController.ImageOrientation; }
            set { mController.ImageOrientation = value; }
        }

        [Browsable(false)]
        public SolmetorDisplayScrollMode ScrollMode
        {
            get { return mController.mScrollBarVisibility.ScrollMode; }
            set { mController.mScrollBarVisibility.ScrollMode = value; }
        }

        public bool ShiftPartialImage
        {
            get { return mShiftPartialImage; }
            set
            {
                mShiftPartialImage = value;
                Invalidate();
            }
        }

        public bool ShowCustomView
        {
            get { return mController.mShowCustomView.Value; }
            set { mController.mShowCustomView.Value = value; }
        }

        public bool ShowDependencyErrorsOnly
        {
            get { return mController.mDependencyDrawing.ShowDependencyErrorsOnly; }
            set
            {
                mController.mDependencyDrawing.ShowDependencyErrorsOnly = value;
                OnDependencyDrawingChanged();
                Invalidate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ShowDependencyLevels
        {
            get { return mController.mDependencyDrawing.ShowDependencyLevels; }
            set
            {
                mController.mDependencyDrawing.ShowDependencyLevels = value;
                OnDependencyDrawingChanged();
                Invalidate();
            }
        }

        public bool ShowEntireSheet
        {
            get { return mController.mShowEntireSheet.Value; }
            set { mController.mShowEntireSheet.Value = value; }
        }

        public bool ShowGraphics
        {
            get { return mController.mShowGraphics.Value; }
            set { mController.mShowGraphics.Value = value; }
        }

        public bool ShowGrid
        {
            get { return mController.mShowGrid.Value; }
            set { mController.mShowGrid.Value = value; }
        }

        public bool ShowGridLines
        {
            get { return mController.mShowGridLines.Value; }
            set { mController.mShowGridLines.Value = value; }
        }

        public bool ShowImage
        {
            get { return mController.mShowImage.Value; }
            set { mController.mShowImage.Value = value; }
        }

        public bool ShowImageSaturation
        {
            get { return mController.mShowImageSaturation.Value; }
            set { mController.mShowImageSaturation.Value = value; }
        }

        public bool ShowScrollBars
        {
            get { return mController.mShowScrollBars.Value; }
            set { mController.mShowScrollBars.Value = value; }
        }

        [Browsable(false)]
        public Matrix SensorToClientTransform
        {
            get { return mController.mSensorClientMap.SensorToClientTransform; }
        }

        [Browsable(false)]
        public Matrix ClientToSensorTransform
        {
            get { return mController.mSensorClientMap.ClientToSensorTransform; }
        }

        private ToolTip mToolTip;
        private Cursor mCursorBeforeWait;

        /// <summary>Shows the wait cursor over the display while set (a job save runs).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowWaitCursor
        {
            get { return mCursorBeforeWait != null; }
            set
            {
                if (value == (mCursorBeforeWait != null))
                    return;
                if (value)
                {
                    mCursorBeforeWait = mController.Cursor;
                    mController.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    mController.Cursor = mCursorBeforeWait;
                    mCursorBeforeWait = null;
                }
            }
        }

        /// <summary>A formula text box for hosting in a tool bar (the user dialog's formula bar).</summary>
        internal static Control CreateFTB()
        {
            return new SolmetorFormulaTextBox();
        }

        /// <summary>
        /// Shows the text as the display's tool tip (the controller sets the cell, control and
        /// graphic hints as the mouse moves); null or empty hides it.
        /// </summary>
        internal void SetToolTip(string text)
        {
            if (mToolTip == null)
            {
                if (string.IsNullOrEmpty(text))
                    return;
                mToolTip = new ToolTip();
            }
            if (mToolTip.GetToolTip(this) != (text ?? string.Empty))
                mToolTip.SetToolTip(this, text ?? string.Empty);
        }

        /// <summary>
        /// The sensor location under the mouse pointer.
        /// </summary>
        [Browsable(false)]
        internal Point? CursorSensorPoint
        {
            get { return mController.CursorSensorPoint; }
        }

        internal void SetMouseBrush(SolmetorDisplayMouseBrush brush)
        {
            mController.SetMouseBrush(brush);
        }

        internal void UpdateCursor()
        {
            mController.UpdateCursorFeedback();
        }

        /// <summary>
        /// Puts the display's standard colors and font back.
        /// </summary>
        public void LoadStandardTheme()
        {
            BackColor = SystemColors.Control;
            ForeColor = SystemColors.ControlText;
            Font = Control.DefaultFont;
            mController.InvalidateGridBufferContents();
            Invalidate();
        }

        #endregion

        #region Editing

        public void EditCellReferences(SolmetorReferenceRange[] ranges, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted, SolmetorCellRange destination)
        {
            mController.EditCellReferences(ranges, onChanged, onCompleted, destination);
        }

        public void EditCellGraphic(SolmetorCellLocation location)
        {
            mController.EditCellGraphic(location, null, null);
        }

        public void EditCellGraphic(int row, int column)
        {
            EditCellGraphic(new SolmetorCellLocation(row, column));
        }

        public void EditGraphics(ISolmetorEditableGraphic graphic)
        {
            EditGraphics(new ISolmetorEditableGraphic[] { graphic });
        }

        public void EditGraphics(ISolmetorEditableGraphic[] graphics)
        {
            EditGraphics(graphics, mController.mSelectedColor, mController.mUnselectedColor);
        }

        public void EditGraphics(ISolmetorEditableGraphic[] graphics, Color selectedColor, Color unselectedColor)
        {
            mController.EditGraphics(new List<ISolmetorEditableGraphic>(graphics), selectedColor, unselectedColor);
        }

        [Obsolete("Evaluate change of API")]
        public void EditInternalGraphics(SolmetorEditableDisplayGraphic[] graphics, SolmetorEditableDisplayGraphic focusGraphic,
            SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            mController.EditInternalGraphics(new List<SolmetorEditableDisplayGraphic>(graphics), focusGraphic, onChanged, onCompleted);
        }

        public void EditInternalGraphics(List<SolmetorEditableDisplayGraphic> graphics, SolmetorEditableDisplayGraphic focusGraphic,
            SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            mController.EditInternalGraphics(graphics, focusGraphic, onChanged, onCompleted);
        }

        /// <summary>
        /// Edits the graphics with no notice of each change, only of the end of the edit (the
        /// training dialogs' regions and segments).
        /// </summary>
        public void EditInternalGraphics(SolmetorEditableDisplayGraphic[] graphics, SolmetorEditableDisplayGraphic focusGraphic,
            SolmetorEditEventHandler onCompleted)
        {
            mController.EditInternalGraphics(new List<SolmetorEditableDisplayGraphic>(graphics), focusGraphic, null, onCompleted);
        }

        internal SolmetorEditableDisplayGraphic GetEditableGraphic(ISolmetorEditableGraphic graphic)
        {
            return mInteractiveGraphics.GetEditableGraphic(graphic as SolmetorGraphic, null);
        }

        internal RectangleF GetGraphicsEditBounds(SolmetorCellLocation location)
        {
            return mController.GetGraphicsEditBounds(location);
        }

        internal void HighlightPropertySheetGraphic(int index)
        {
            mController.mPropertySheetHighlightGraphicID.Value = index;
            Invalidate();
        }

        /// <summary>
        /// Lets the user pick colors from the image with the graphics given; onCompleted gets the
        /// picked colors.
        /// </summary>
        internal void PickColor(List<SolmetorEditableDisplayGraphic> graphics, SolmetorEditableDisplayGraphic focusGraphic,
            SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            mController.EditInternalGraphics(graphics, focusGraphic, onChanged, onCompleted);
        }

        public void InsertFunction(SolmetorCellLocation location, string expression)
        {
            mController.InsertFunction(location, expression);
        }

        public void InsertSnippet(SolmetorCellLocation location, string path)
        {
            mController.InsertSnippet(location, path);
        }

        public void OpenPropertySheet(SolmetorCellLocation location, string expression)
        {
            mController.OpenPropertySheet(location, expression);
        }

        public void OpenPropertySheet(int row, int column, string expression)
        {
            OpenPropertySheet(new SolmetorCellLocation(row, column), expression);
        }

        public void ClickSpreadsheetControl(SolmetorCellLocation location)
        {
            mController.ClickSpreadsheetControl(location);
        }

        public void ClickSpreadsheetControl(int row, int column)
        {
            ClickSpreadsheetControl(new SolmetorCellLocation(row, column));
        }

        public void OpenDialog(Form dialog, bool exclusive, bool wait)
        {
            mController.OpenDialog(dialog, exclusive, wait);
        }

        public void OpenDialog(Form dialog, bool exclusive)
        {
            OpenDialog(dialog, exclusive, false);
        }

        public void OpenDialog(Form dialog)
        {
            OpenDialog(dialog, true, false);
        }

        /// <summary>
        /// Graphics the host draws over the results (and, for the pre- variant, under the results'
        /// own graphics).
        /// </summary>
        public void DisplayApplicationGraphics(SolmetorGraphic[] graphics)
        {
            mApplicationGraphics = graphics ?? new SolmetorGraphic[0];
            Invalidate();
        }

        public void DisplayPreApplicationGraphics(SolmetorGraphic[] graphics)
        {
            mPreApplicationGraphics = graphics ?? new SolmetorGraphic[0];
            Invalidate();
        }

        /// <summary>
        /// The host's graphics drawn over the results' graphics.
        /// </summary>
        internal SolmetorGraphic[] ApplicationGraphics
        {
            get { return mApplicationGraphics; }
        }

        /// <summary>
        /// The host's graphics drawn under the results' graphics.
        /// </summary>
        internal SolmetorGraphic[] PreApplicationGraphics
        {
            get { return mPreApplicationGraphics; }
        }

        #endregion

        #region Image updates

        /// <summary>
        /// Forgets the last image update, so WaitForImageUpdateComplete waits for the next one.
        /// </summary>
        public void ResetImageUpdateComplete()
        {
            mImageUpdateComplete.Reset();
        }

        /// <summary>
        /// Waits up to timeout milliseconds for the display to take a new image; returns false on
        /// time-out. Called on the display's own thread it pumps messages while it waits.
        /// </summary>
        public bool WaitForImageUpdateComplete(int timeout)
        {
            if (!InvokeRequired)
            {
                DateTime end = DateTime.Now.AddMilliseconds(timeout);
                while (!mImageUpdateComplete.WaitOne(10))
                {
                    Application.DoEvents();
                    if (DateTime.Now >= end)
                        return mImageUpdateComplete.WaitOne(0);
                }
                return true;
            }
            return mImageUpdateComplete.WaitOne(timeout);
        }

        #endregion

        #region Pictures

        public Bitmap GetBitmap()
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                mController.Draw(g, new Rectangle(Point.Empty, bitmap.Size));
            }
            return bitmap;
        }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        public object GetPicture()
        {
            using (Bitmap bitmap = GetBitmap())
            {
                return SolmetorImageBuffer.FromBitmap(bitmap, SolmetorPixelFormat.Format24bppRgb).ToPicture();
            }
        }

        public void SaveBitmap(string fileName)
        {
            using (Bitmap bitmap = GetBitmap())
            {
                bitmap.Save(fileName);
            }
        }

        void ISolmetorInSightDisplayInternal.DrawTo(IntPtr hdc)
        {
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                mController.Draw(g, ClientRectangle);
            }
        }

        IntPtr ISolmetorInSightDisplayInternal.AttachToWindow(IntPtr parentHandle)
        {
            if (!IsHandleCreated)
                CreateControl();
            SetWindowLong32(Handle, GWL_HWNDPARENT, parentHandle);
            return Handle;
        }

        bool ISolmetorInSightDisplayInternal.PreProcessMessage(IntPtr msg)
        {
            Message message = (Message)Marshal.PtrToStructure(msg, typeof(Message));
            return PreProcessMessage(ref message);
        }

        object ISolmetorInSightDisplayInternal.GetFont()
        {
            return Font;
        }

        void ISolmetorInSightDisplayInternal.SetFont(object font)
        {
            Font f = font as Font;
            if (f != null)
                Font = f;
        }

        void ISolmetorInSightDisplayInternal.Dispose()
        {
            Dispose();
        }

        void ISolmetorInSightDisplayInternal.Refresh()
        {
            Refresh();
        }

        bool ISolmetorInSightDisplayInternal.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        Size ISolmetorInSightDisplayInternal.Size
        {
            get { return Size; }
            set { Size = value; }
        }

        Color ISolmetorInSightDisplayInternal.BackColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        /// <summary>
        /// The display's UI Automation root, made on first use.
        /// </summary>
        internal SolmetorInSightDisplayProvider GetDisplayElementProvider()
        {
            if (mProvider == null)
                mProvider = new SolmetorInSightDisplayProvider(this);
            return mProvider;
        }

        #endregion

        #region Focus

        /// <summary>
        /// Takes the focus unless the display is not shown or a child control of it holds it.
        /// </summary>
        internal void SafeSetFocus()
        {
            if (IsHandleCreated && Visible && CanFocus && !ContainsFocus)
                Focus();
        }

        #endregion

        #region Control overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            mController.Draw(e.Graphics, e.ClipRectangle);
            PaintEventHandler handler = (PaintEventHandler)Events[PaintGraphicsEvent];
            if (handler != null)
                handler(this, e);
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The controller paints the whole client area.
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            mController.ControlSize = Size;
            base.OnSizeChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            mController.mFocused.Value = true;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            mController.mFocused.Value = false;
            base.OnLostFocus(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!mDisableUserInput)
                mController.OnMouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!mDisableUserInput)
                mController.OnMouseMove(e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!mDisableUserInput)
                mController.OnMouseUp(e);
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!mDisableUserInput)
                mController.OnMouseWheel(e);
            base.OnMouseWheel(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            mController.OnMouseEnter();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mController.OnMouseLeave();
            base.OnMouseLeave(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            mController.OnDragOver(e);
            base.OnDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            mController.OnDragDrop(e);
            base.OnDragDrop(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!mDisableUserInput && mController.ProcessCmdKey(keyData))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mController.Dispose();
                mImageUpdateComplete.Close();
                mToolTip?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
