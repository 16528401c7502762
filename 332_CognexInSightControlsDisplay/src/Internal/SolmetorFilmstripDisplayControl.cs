using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.Explorer.InSight;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.UIA;
using Cognex.InSight.Controls.Filmstrip;
using Cognex.InSight.Controls.UI.Properties;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Explorer.ScriptCmds;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// This class implements a combined In-Sight image display control and filmstrip control.  This class can be used within
    /// to create an instance of the display within your application.
    /// </summary>
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public abstract class SolmetorFilmstripDisplayControl : UserControl, ISolmetorInSightDisplayInternal, ISolmetorFilmstripInternal, ISolmetorFilmQueue
    {
        /// <summary>
        /// The actual interface used to coordinate between this display control and the
        /// <i>Image History Queue</i>
        /// provider which manages this control's data source.
        /// </summary>
        protected ISolmetorFilmQueue mFilmQueue;

        /// <summary>
        /// This handle indicates the location of the next clipboard viewer
        /// in the clipboard viewer chain.  The clipboard viewer chain is the
        /// list of windows that want to be notified when the clipboard changes.
        /// </summary>
        protected IntPtr mNextClipboardViewer;

        /// <summary>
        /// This flag indicates whether this control finished initialization
        /// standard host application should be notified of the changes to the clipboard.
        /// </summary>
        protected bool mClipboardInitialized;

        /// <summary>
        /// This is the designer component container. It is disposed only when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The upper panel holds the image display and the lower panel holds the filmstrip. Panel2
        /// is fixed, so resizing the control changes only the display's height.
        /// </summary>
        private SplitContainer mSplitContainer;

        /// <summary>
        /// This display is created in InitializeComponent, and every display member of this control
        /// forwards to it.
        /// </summary>
        private SolmetorInSightDisplay mInSightDisplay;
        /// <summary>
        /// The filmstrip's size changes drive ResizeFilmstrip.
        /// </summary>
        private SolmetorFilmstrip mFilmstrip;

        /// <summary>
        /// Subclasses must override this method to initialize and assign the
        /// <b>FilmQueue</b> property to an instance of the dervived class of
        /// <see cref="ISolmetorFilmQueue"/> that will coordinate between this display control and the
        /// <i>Image History Queue</i>
        /// provider.
        /// </summary>
        protected abstract void InitializeFilmQueue();

        /// <summary>
        /// Returns the embedded display control for this user control.
        /// </summary>
        protected SolmetorInSightDisplay InSightDisplay
        {
            // This never returns null after construction, because InitializeComponent creates the
            // display before InitializeFilmQueue runs.
            get { return mInSightDisplay; }
        }

        /// <summary>
        /// This is true only once AttachToWindow has been called.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsActiveX { get; private set; }

        /// <summary>
        /// Constructor that calls the subclass initialization method.
        /// </summary>
        protected SolmetorFilmstripDisplayControl()
        {
            // The child controls must exist before InitializeFilmQueue runs, because the subclass
            // override may use the filmstrip or the embedded display.
            InitializeComponent();

            // This is a virtual call made from the base constructor. It runs before the body of
            // the derived constructor, so the override cannot depend on fields that the derived
            // constructor sets.
            InitializeFilmQueue();

            // The clipboard flag stays false until the window handle exists; it is set only in
            // OnHandleCreated.
            mClipboardInitialized = false;

            IsActiveX = false;
        }

        //<summary>
        //Gets or sets the height of the splitter bar.
        //</summary>
        public int SplitterHeight
        {
            // The splitter is horizontal, so SplitterWidth is the thickness of the bar measured
            // vertically. This property therefore exposes it as a height.
            get { return mSplitContainer.SplitterWidth; }
            set { mSplitContainer.SplitterWidth = value; }
        }

        //<summary>
        //Gets or sets the height of the filmstrip.
        //</summary>
        public int FilmstripHeight
        {
            // This reads the actual height of the lower panel, so after a set it returns the value
            // SplitContainer allowed, which may differ from the value requested.
            get { return mSplitContainer.Panel2.Height; }
            // SplitterDistance is measured from the top, so the splitter is placed at the total
            // height minus the splitter bar and the requested filmstrip height. For example, with
            // a height of 430, the default splitter width of 4 and a value of 54, the result is
            // 430 - (4 + 54) = 372, which matches the designer layout. A value larger than the
            // available height makes the distance negative, and SplitContainer rejects that.
            set { mSplitContainer.SplitterDistance = mSplitContainer.Height - (mSplitContainer.SplitterWidth + value); }
        }

        //<summary>
        //Gets or sets a value indicating wheter the splitter bar is fixed.
        //</summary>
        public bool IsSplitterFixed
        {
            get { return mSplitContainer.IsSplitterFixed; }
            set { mSplitContainer.IsSplitterFixed = value; }
        }

        //<summary>
        //Attach to parent window for ActiveX usage"
        //</summary>
        //<param name="parentHandle">The parent window handle.</param>
        //<returns>The window handle for the display control.</returns>
        public IntPtr AttachToWindow(IntPtr parentHandle)
        {
            // The flag is set before the handle is created, so any code that runs during handle
            // creation already sees the control as hosted through ActiveX.
            IsActiveX = true;

            // A window handle is needed before the window's parent can be changed, so the handle
            // is forced into existence here if it is missing.
            if (IsHandleCreated == false)
            {
                CreateControl();
            }

            // This changes the native parent window through the window long value only. The
            // WinForms Parent property is left untouched.
            NativeMethods.SetWindowLong(Handle, NativeMethods.GWL_HWNDPARENT, parentHandle);

            // The host receives the native handle of the whole composite control, not the handle
            // of the embedded display.
            return Handle;
        }

        /// <summary>
        /// This entry point takes a raw pointer to a native MSG structure, for hosts that pump
        /// their own message loop. The pointer must be valid for reading while this call runs.
        /// </summary>
        public bool PreProcessMessage(IntPtr intMsg)
        {
            Message message = (Message)Marshal.PtrToStructure(intMsg, typeof(Message));

            // A message aimed at a child window is handed to the child control that owns that
            // window, so the child's own key handling runs before the default handling.
            if (message.HWnd != Handle)
            {
                var possibleChildControl = Control.FromChildHandle(message.HWnd);
                // Contains limits this routing to descendants of this control. A window that
                // belongs to any other control falls through to the default handling.
                if (possibleChildControl != null && Contains(possibleChildControl))
                {
                    return possibleChildControl.PreProcessMessage(ref message);
                }
            }

            return base.PreProcessMessage(ref message);
        }

        //<summary>
        //Process events for the window handle
        //</summary>
        //<param name="e">event args.</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // This adds the control to the system clipboard viewer chain. The returned handle is
            // the next viewer, and clipboard messages must be forwarded to it. Windows sends
            // WM_DRAWCLIPBOARD as part of this registration call.
            mNextClipboardViewer = NativeMethods.SetClipboardViewer(Handle);

            base.OnHandleCreated(e);

            // The flag is raised only after registration. Because of that, the WM_DRAWCLIPBOARD
            // sent during SetClipboardViewer is forwarded along the chain but does not reach the
            // display controller.
            mClipboardInitialized = true;
        }

        //<summary>
        //Release the window handle when destroying
        //</summary>
        //<param name="e">event args</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The control must be removed from the clipboard chain while its handle is still
            // valid. Otherwise the chain would keep pointing at a destroyed window, and clipboard
            // messages meant for later viewers would be lost.
            if (IsHandleCreated)
            {
                NativeMethods.ChangeClipboardChain(Handle, mNextClipboardViewer);
            }

            base.OnHandleDestroyed(e);
        }

        //<summary>
        //Processes Windows messages.
        //</summary>
        //<remarks>
        //Called in response to a window message.
        //</remarks>
        //<param name="m">The Windows message id that needs to be processed.</param>
        protected override void WndProc(ref Message m)
        {
            switch ((NativeMethods.WM)m.Msg)
            {
                // A left-button press is turned into a managed MouseDown event. The return
                // statement skips base.WndProc, so no default processing of the native message
                // takes place.
                case NativeMethods.WM.WM_LBUTTONDOWN:
                    // A disabled control swallows the click: no event is raised and the message is
                    // not passed on.
                    if (Enabled)
                    {
                        // The low word of lParam holds x and the high bits hold y. The cast to
                        // short sign-extends x, so a click position left of the client origin (for
                        // example, on another monitor) stays negative.
                        OnMouseDown(new MouseEventArgs(
                            System.Windows.Forms.MouseButtons.Left,
                            1,
                            (int) (short)(m.LParam.ToInt64() & 0xFFFF),
                            (int) (m.LParam.ToInt64() >> 16),
                            0));
                    }
                    return;

                case NativeMethods.WM.WM_DRAWCLIPBOARD:
                    {
                        // The notification is ignored until registration has finished; see
                        // OnHandleCreated.
                        if (mClipboardInitialized)
                        {
                            InSightDisplay.Controller.OnClipBoardChanged();
                        }

                        // Pass the message to the next viewer in the chain.
                        NativeMethods.SendMessage(mNextClipboardViewer, (NativeMethods.WM)m.Msg, m.WParam, m.LParam);
                        // After forwarding along the chain, the message still goes on to
                        // base.WndProc.
                        break;
                    }

                // Windows sends this message to every viewer when one viewer leaves the chain.
                // WParam is the window that is leaving, and LParam is the window that follows it.
                case NativeMethods.WM.WM_CHANGECBCHAIN:
                    {
                        // If the viewer leaving is the one this control forwards to, its successor
                        // becomes the new forwarding target, and the message stops here.
                        if (m.WParam == mNextClipboardViewer)
                        {
                            mNextClipboardViewer = m.LParam;
                        }
                        else
                        {
                            // Any other removal is passed down the chain so that the viewer which
                            // actually links to the leaving window can update its own link.
                            NativeMethods.SendMessage(mNextClipboardViewer, (NativeMethods.WM)m.Msg, m.WParam, m.LParam);
                        }
                        break;
                    }

                // This is the UI Automation request for this window's provider. The embedded
                // display's element provider is returned, so automation clients see the display
                // content rather than an empty user control.
                case NativeMethods.WM.WM_GETOBJECT:
                    {
                        //Lazily obtain the display provider at the time of the request, as the display
                        //will certainly be initialized by then.
                        var provider = InSightDisplay?.GetDisplayElementProvider();
                        // With no provider, the message falls through to base.WndProc and gets the
                        // default automation handling.
                        if (provider != null)
                        {
                            m.Result = AutomationInteropProvider.ReturnRawElementProvider(m.HWnd, m.WParam, m.LParam,
                                provider);
                            return;
                        }
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        #region SolmetorFilmstrip methods

        //<summary>Gets or sets the first visible thumbnail image index.</summary>
        [Browsable(false)]
        public int FirstThumbnailIndex
        {
            get { return Filmstrip.FirstThumbnailIndex; }
            set { Filmstrip.FirstThumbnailIndex = value; }
        }

        //<summary>Updates the summary result status.</summary>
        public void UpdateStatus()
        {
            Filmstrip.UpdateStatus();
        }

        //<summary>Gets or sets the image queue.</summary>
        [Browsable(false)]
        public ISolmetorFilmQueue FilmQueue
        {
            // The getter reads the queue the filmstrip holds, not mFilmQueue. The setter discards
            // any value assigned to it.
            get { return mFilmstrip.FilmQueue; }
            set { }
        }

        //<summary>Gets or sets the style of summary result status icons.</summary>
        [Browsable(false)]
        public SolmetorStatusLevelStyle StatusLevelStyle
        {
            get { return (SolmetorStatusLevelStyle)mFilmstrip.StatusLevelStyle; }
            set { mFilmstrip.StatusLevelStyle = (Cognex.InSight.Controls.Filmstrip.SolmetorStatusLevelStyle)value; }
        }

        //<summary>Gets or sets a value indicting whether to show thumbnail image.</summary>
        [Browsable(false)]
        public bool ShowThumbnailImage
        {
            get { return mFilmstrip.ShowThumbnailImage; }
            set { mFilmstrip.ShowThumbnailImage = value; }
        }

        //<summary>Gets or sets the size of hight scale of thumbnail image.</summary>
        [Browsable(false)]
        public SolmetorFilmstripScale HeightScale
        {
            get { return mFilmstrip.HeightScale; }
            set { mFilmstrip.HeightScale = value; }
        }

        //<summary>Gets the number of filmstrip images that will fit between filmstrip edges.</summary>
        [Browsable(false)]
        public int MaxThumbnailsDisplayed
        {
            get { return mFilmstrip.MaxThumbnailsDisplayed; }
        }

        //<summary>Gets the number of images actually displayed.</summary>
        [Browsable(false)]
        public int ThumbnailsDisplayed
        {
            get { return mFilmstrip.ThumbnailsDisplayed; }
        }

        //<summary>Gets or sets whether or not to show the filmstrip summary pane.</summary>
        [Browsable(false)]
        public bool ShowSummary
        {
            get { return mFilmstrip.ShowSummary; }
            set { mFilmstrip.ShowSummary = value; }
        }

        #endregion

        #region SolmetorInSightDisplay methods

        /// <summary>
        /// This event occurs when the value of the <see cref="Connected"/> property changes.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public new event EventHandler ConnectedChanged
        {
            // The handler is attached directly to the embedded display's event, so it is raised by
            // the display, and removing it must go through this same property. All of the
            // forwarding events below follow the same pattern.
            add { InSightDisplay.ConnectedChanged += value; }
            remove { InSightDisplay.ConnectedChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="CurrentCell"/> property changes.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public event EventHandler CurrentCellChanged
        {
            add { InSightDisplay.CurrentCellChanged += value; }
            remove { InSightDisplay.CurrentCellChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="CurrentCellExpression"/> property changes.
        /// </summary>
        public event EventHandler CurrentCellExpressionChanged
        {
            add { InSightDisplay.CurrentCellExpressionChanged += value; }
            remove { InSightDisplay.CurrentCellExpressionChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="GridOpacity"/> property changes.
        /// </summary>
        public event EventHandler GridOpacityChanged
        {
            add { InSightDisplay.GridOpacityChanged += value; }
            remove { InSightDisplay.GridOpacityChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="ImageOffset"/> property changes.
        /// </summary>
        public event EventHandler ImageOffsetChanged
        {
            add { InSightDisplay.ImageOffsetChanged += value; }
            remove { InSightDisplay.ImageOffsetChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="ImageScale"/> property changes.
        /// </summary>
        public event EventHandler ImageScaleChanged
        {
            add { InSightDisplay.ImageScaleChanged += value; }
            remove { InSightDisplay.ImageScaleChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="InSight"/> property changes.
        /// </summary>
        public event EventHandler InSightChanged
        {
            add { InSightDisplay.InSightChanged += value; }
            remove { InSightDisplay.InSightChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="Results"/> property changes.
        /// </summary>
        public event EventHandler ResultsChanged
        {
            add { InSightDisplay.ResultsChanged += value; }
            remove { InSightDisplay.ResultsChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="SelectedRange"/> property changes.
        /// </summary>
        public event EventHandler SelectedRangeChanged
        {
            add { InSightDisplay.SelectedRangeChanged += value; }
            remove { InSightDisplay.SelectedRangeChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="HighlightRanges"/> property changes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public event EventHandler HighlightRangesChanged
        {
            add { InSightDisplay.HighlightRangesChanged += value; }
            remove { InSightDisplay.HighlightRangesChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="State"/> property changes.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public event SolmetorDisplayStateChangedEventHandler StateChanged
        {
            add { InSightDisplay.StateChanged += value; }
            remove { InSightDisplay.StateChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="UserDialogState"/> property changes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler UserDialogStateChanged
        {
            add { InSightDisplay.UserDialogStateChanged += value; }
            remove { InSightDisplay.UserDialogStateChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="GridOffset"/> property changes.
        /// </summary>
        public event EventHandler GridOffsetChanged
        {
            add { InSightDisplay.GridOffsetChanged += value; }
            remove { InSightDisplay.GridOffsetChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="GridScale"/> property changes.
        /// </summary>
        public event EventHandler GridScaleChanged
        {
            add { InSightDisplay.GridScaleChanged += value; }
            remove { InSightDisplay.GridScaleChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="ImageOrientation"/> property changes.
        /// </summary>
        public event EventHandler ImageOrientationChanged
        {
            add { InSightDisplay.ImageOrientationChanged += value; }
            remove { InSightDisplay.ImageOrientationChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="Recorder.Active"/> property changes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler RecordActiveChanged
        {
            add { InSightDisplay.RecordActiveChanged += value; }
            remove { InSightDisplay.RecordActiveChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="Recorder.PlaybackActive"/> property changes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler PlayActiveChanged
        {
            add { InSightDisplay.PlayActiveChanged += value; }
            remove { InSightDisplay.PlayActiveChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="ScrollMode"/> property changes.
        /// </summary>
        public event EventHandler ScrollModeChanged
        {
            add { InSightDisplay.ScrollModeChanged += value; }
            remove { InSightDisplay.ScrollModeChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the spreadsheet operations are beginning.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public event EventHandler BeginLoad
        {
            add { InSightDisplay.BeginLoad += value; }
            remove { InSightDisplay.BeginLoad -= value; }
        }

        /// <summary>
        /// This event occurs when the spreadsheet operations are completed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public event EventHandler EndLoad
        {
            add { InSightDisplay.EndLoad += value; }
            remove { InSightDisplay.EndLoad -= value; }
        }

        /// <summary>
        /// This event occurs when the spreadsheet is becoming Read Only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public event EventHandler ReadOnlyChanged
        {
            add { InSightDisplay.ReadOnlyChanged += value; }
            remove { InSightDisplay.ReadOnlyChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="StatusInformation"/> property changes.
        /// </summary>
        public event EventHandler StatusInformationChanged
        {
            add { InSightDisplay.StatusInformationChanged += value; }
            remove { InSightDisplay.StatusInformationChanged -= value; }
        }

        /// <summary>
        /// This event is sent when a call to the <see cref="Connect(string,string,string,bool)"/> method
        /// completes.
        /// </summary>
        /// <remarks>
        /// If the connection is not successful, this event will be raised with the
        /// <see cref="SolmetorConnectCompletedEventArgs.CompletedConnection"/> property set to <b>null</b>.
        /// Then it is the responsibility of the Host to initiate another attempt to connect, if desired.
        /// </remarks>
        public event SolmetorConnectCompletedEventHandler ConnectCompleted
        {
            add { InSightDisplay.ConnectCompleted += value; }
            remove { InSightDisplay.ConnectCompleted -= value; }
        }

        /// <summary>
        /// This event is sent when a call to the <see cref="EditGraphics"/> method completes.
        /// </summary>
        public new event SolmetorEditEventHandler EditGraphicsCompleted
        {
            add { InSightDisplay.EditGraphicsCompleted += value; }
            remove { InSightDisplay.EditGraphicsCompleted -= value; }
        }

        /// <summary>
        /// This event is sent when a call to the <see cref="EditCellExpression"/> method completes.
        /// </summary>
        public event SolmetorEditEventHandler EditCellExpressionCompleted
        {
            add { InSightDisplay.EditCellExpressionCompleted += value; }
            remove { InSightDisplay.EditCellExpressionCompleted -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="ShowGrid"/> property changes.
        /// </summary>
        public event EventHandler ShowGridChanged
        {
            add { InSightDisplay.ShowGridChanged += value; }
            remove { InSightDisplay.ShowGridChanged -= value; }
        }

        /// <summary>
        /// This event is sent when the control paints its graphic overlay.
        /// </summary>
        public new event PaintEventHandler PaintGraphics
        {
            add { InSightDisplay.PaintGraphics += value; }
            remove { InSightDisplay.PaintGraphics -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="SolmetorInSightDisplay.TextScaleModeType"/> value changes.
        /// </summary>
        public event SolmetorInSightDisplay.SolmetorTextScaleModeEventHandler TextScaleModeChanged
        {
            add { InSightDisplay.TextScaleModeChanged += value; }
            remove { InSightDisplay.TextScaleModeChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the focus graphic changes.
        /// </summary>
        public event SolmetorEditEventHandler FocusGraphicChanged
        {
            add { InSightDisplay.FocusGraphicChanged += value; }
            remove { InSightDisplay.FocusGraphicChanged -= value; }
        }

        /// <summary>
        /// This event occurs when the value of the <see cref="VisibleRange"/> property changes.
        /// </summary>
        public event EventHandler VisibleRangeChanged
        {
            add { InSightDisplay.VisibleRangeChanged += value; }
            remove { InSightDisplay.VisibleRangeChanged -= value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorInSightDisplayInteractiveGraphics InteractiveGraphics
        {
            get
            {
                return InSightDisplay.InteractiveGraphics;
            }
        }

        /// <summary>
        /// This property defines the default text scaling mode.
        /// </summary>
        public SolmetorInSightDisplay.TextScaleModeType DefaultTextScaleMode
        {
            get { return InSightDisplay.DefaultTextScaleMode; }
            set { InSightDisplay.DefaultTextScaleMode = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="SolmetorInSight"/> object that represents the In-Sight sensor to be displayed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorInSight InSight
        {
            // The public InSight property goes through InSightInternal, while the explicit
            // interface property further down uses the display's InSight member. These are
            // separate members of the display.
            get { return InSightDisplay.InSightInternal; }
            set { InSightDisplay.InSightInternal = value; }
        }

        /// <summary>
        /// Gets the current user interface state of the control.
        /// </summary>
        [ComVisible(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorDisplayState UserDialogState
        {
            get { return InSightDisplay.UserDialogState; }
        }

        /// <summary>
        /// An array of uniquely colored <see cref="SolmetorReferenceRange"/> objects.
        /// </summary>
        [ComVisible(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorReferenceRange[] ReferenceRanges
        {
            get { return InSightDisplay.ReferenceRanges; }
            set { InSightDisplay.ReferenceRanges = value; }
        }

        /// <summary>
        /// Indicates whether the control is in a Read Only state, which prevents any changes to the spreadsheet.
        /// </summary>
        [ComVisible(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ReadOnly
        {
            get { return InSightDisplay.ReadOnly; }
            set { InSightDisplay.ReadOnly = value; }
        }

        /// <summary>
        /// Gets the <see cref="SolmetorCellRange"/> object that represents the portion of the spreadsheet
        /// that is visible in the display.
        /// </summary>
        public SolmetorCellRange VisibleRange
        {
            get { return InSightDisplay.VisibleRange; }
        }

        /// <summary>
        /// Indicates whether the display control should try to show the entire spreadsheet.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowEntireSheet
        {
            get { return InSightDisplay.ShowEntireSheet; }
            set { InSightDisplay.ShowEntireSheet = value; }
        }

        /// <summary>
        /// An array of uniquely colored <see cref="SolmetorReferenceRange"/> objects to display on the matching spreadsheet cells.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorReferenceRange[] HighlightRanges
        {
            get { return InSightDisplay.HighlightRanges; }
            set { InSightDisplay.HighlightRanges = value; }
        }

        /// <summary>
        /// The function arguments cell range.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorCellRange ActiveRange
        {
            get { return InSightDisplay.ActiveRange; }
        }

        /// <summary>
        /// Gets a <see cref="System.Drawing.Rectangle"/> that specifies the dimensions
        /// of the control's client area that is used to display the In-Sight image.
        /// </summary>
        [Browsable(false)]
        #pragma warning disable 809
        public new Rectangle CellsClientRectangle
        {
            get { return InSightDisplay.CellsClientRectangle; }
        }
        #pragma warning restore 809

        /// <summary>
        /// Gets the <see cref="Matrix"/> object that provides the translation of points from
        /// from the sensor's image coordinate system to the <see cref="CellsClientRectangle"/>
        /// coordinate system.
        /// </summary>
        /// <remarks>
        /// You can use this matrix to translate points into the client coordinate system for
        /// purposes of graphics editing or drawing.  Similarly, it can be inverted to translate
        /// client coordinates into sensor's image coordinate system.
        /// </remarks>
        [Browsable(false)]
        public Matrix SensorToClientTransform
        {
            get { return InSightDisplay.SensorToClientTransform; }
        }

        /// <summary>
        /// Gets the <see cref="Matrix"/> object that provides the translation of points from
        /// from the <see cref="CellsClientRectangle"/> coordinate system to the sensor's image
        /// coordinate system.
        /// </summary>
        /// <remarks>
        /// You can use this matrix to translate points from the client coordinate system for
        /// purposes of graphics editing or drawing.  Similarly, it can be inverted to translate
        /// sensor image coordinates into the client coordinate system.
        /// </remarks>
        [Browsable(false)]
        public Matrix ClientToSensorTransform
        {
            get { return InSightDisplay.ClientToSensorTransform; }
        }

        /// <summary>
        /// Gets or sets the image to be displayed to the left of each message displayed by the message box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Icon DialogIcon
        {
            get { return InSightDisplay.DialogIcon; }
            set { InSightDisplay.DialogIcon = value; }
        }

        /// <summary>
        /// Gets and sets the Easy Builder mode
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorEasyBuilderConnectionMode EasyBuilderMode
        {
            get { return InSightDisplay.EasyBuilderConnectionMode; }
            set { InSightDisplay.EasyBuilderConnectionMode = value; }
        }

        /// <summary>
        /// Gets or sets the type of the <see cref="SolmetorVideoBufferView"/> object used to display buffers
        /// from In-Sight Explorer's <i>Select Format Buffer</i> dialog when in playback mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Type RecordPlaybackSelectFormatBufferViewType
        {
            get { return InSightDisplay.RecordPlaybackSelectFormatBufferViewType; }
            set { InSightDisplay.RecordPlaybackSelectFormatBufferViewType = value; }
        }

        /// <summary>
        /// Edits cell references externally by Host.
        /// </summary>
        /// <param name="ranges">Input cell reference ranges.</param>
        /// <param name="onChanged">Handler for editing cell reference event </param>
        /// <param name="onCompleted">Handler for edited cell reference event</param>
        /// <param name="destination">Destination cell.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void EditCellReferences(SolmetorReferenceRange[] ranges,
          SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted,
          SolmetorCellRange destination)
        {
            InSightDisplay.EditCellReferences(ranges, onChanged, onCompleted, destination);
        }

        /// <summary>
        /// Inserts a function within the cell.
        /// </summary>
        /// <param name="location">Cell to review.</param>
        /// <param name="expression">Formula in cell.</param>
        /// <seealso cref="SolmetorCellLocation"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InsertFunction(SolmetorCellLocation location, string expression)
        {
            InSightDisplay.InsertFunction(location, expression);
        }

        /// <summary>
        /// Insert a snippet into a cell
        /// </summary>
        /// <param name="location">The cell into which to inserts the snippet.</param>
        /// <param name="path">The path to the snippet.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InsertSnippet(SolmetorCellLocation location, string path)
        {
            InSightDisplay.InsertSnippet(location, path);
        }

        /// <summary>
        /// Opens property sheet at specific cell type.
        /// </summary>
        /// <param name="location">cell to review.</param>
        /// <param name="expression">Expression to process or select.</param>
        /// <seealso cref="SolmetorCellLocation"/>
        /// <seealso cref="SolmetorSpreadsheetControlType.BooleanList"/>
        /// <seealso cref="SolmetorSpreadsheetControlType.GroupEdit"/>
        public void OpenPropertySheet(SolmetorCellLocation location, string expression)
        {
            InSightDisplay.OpenPropertySheet(location, expression);
        }

        /// <summary>
        /// Opens property sheet at specific cell type.
        /// </summary>
        /// <param name="row">Row to review.</param>
        /// <param name="column">Column to review.</param>
        /// <param name="expression">Expression to process or select.</param>
        public void OpenPropertySheet(int row, int column, string expression)
        {
            InSightDisplay.OpenPropertySheet(row, column, expression);
        }

        /// <summary>
        /// Clicks sprequencesheet cell if it is a control
        /// </summary>
        /// <param name="location">cell to click the spreadsheet control.</param>
        /// <seealso cref="SolmetorCellLocation"/>
        /// <seealso cref="SolmetorSpreadsheetControlType.Button"/>
        /// <seealso cref="SolmetorSpreadsheetControlType.CheckBox"/>
        public void ClickSpreadsheetControl(SolmetorCellLocation location)
        {
            InSightDisplay.ClickSpreadsheetControl(location);
        }

        /// <summary>
        /// Clicks sprequencesheet cell if it is a control.
        /// </summary>
        /// <param name="row">Row to click the spreadsheet control</param>
        /// <param name="column">Column to click the spreadsheet control.</param>
        public void ClickSpreadsheetControl(int row, int column)
        {
            InSightDisplay.ClickSpreadsheetControl(row, column);
        }

        /// <summary>
        /// Edits graphics overlay interactively.
        /// </summary>
        /// <param name="graphics">Array of graphics to edit.</param>
        /// <param name="focusGraphic">Index of graphic within the <paramref name="graphics"/> array to move the scroll view to.</param>
        /// <param name="onChanged">Handler for notification when the graphics are changed.</param>
        /// <param name="onCompleted">Handler for notification when the graphics editing completes.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Evaluate change of API")]
        public void EditInternalGraphics(SolmetorEditableDisplayGraphic[] graphics, SolmetorEditableDisplayGraphic focusGraphic,
          SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            InSightDisplay.EditInternalGraphics(graphics, focusGraphic, onChanged, onCompleted);
        }

        /// <summary>
        /// Edits graphics overlay interactively.
        /// </summary>
        /// <param name="graphics">Array of graphics to edit.</param>
        /// <param name="focusGraphic">Index of graphic within the <paramref name="graphics"/> array to move the scroll view to.</param>
        /// <param name="onChanged">Handler for notification when the graphics are changed.</param>
        /// <param name="onCompleted">Handler for notification when the graphics editing completes.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void EditInternalGraphics(List<SolmetorEditableDisplayGraphic> graphics, SolmetorEditableDisplayGraphic focusGraphic,
            SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            InSightDisplay.EditInternalGraphics(graphics, focusGraphic, onChanged, onCompleted);
        }

        /// <summary>
        /// Edits graphics overlay interactively.
        /// </summary>
        /// <param name="graphic">Graphic to edit.</param>
        public void EditGraphics(ISolmetorEditableGraphic graphic)
        {
            InSightDisplay.EditGraphics(graphic);
        }

        /// <summary>
        /// Edits graphics overlay interactively.
        /// </summary>
        /// <param name="graphics">Array of graphics to edit.</param>
        public void EditGraphics(ISolmetorEditableGraphic[] graphics)
        {
            InSightDisplay.EditGraphics(graphics);
        }

        /// <summary>
        /// Edits graphics overlay interactively.
        /// </summary>
        /// <param name="graphics">Array of graphics to edit.</param>
        /// <param name="selectedColor">Color of selected graphic.</param>
        /// <param name="unselectedColor">Color of unselected graphic.</param>
        /// <remarks>Use #EditGraphics() to edit user graphics. </remarks>
        public void EditGraphics(ISolmetorEditableGraphic[] graphics, System.Drawing.Color selectedColor, System.Drawing.Color unselectedColor)
        {
            InSightDisplay.EditGraphics(graphics, selectedColor, unselectedColor);
        }

        /// <summary>
        /// Edits the graphic of a cell.
        /// </summary>
        /// <param name="location"><see cref="SolmetorCellLocation"/> of the graphic.</param>
        /// <remarks>
        /// Location argument takes an existing row and column within the In-Sight control
        /// to specify a reference object.  This is used to conveniently find a particular
        /// graphic cell in the overlay.
        /// </remarks>
        public void EditCellGraphic(SolmetorCellLocation location)
        {
            InSightDisplay.EditCellGraphic(location);
        }

        /// <summary>
        /// Opens a dialog in a display control by Host.
        /// </summary>
        /// <param name="dialog">Dialog to Open.</param>
        /// <param name="exclusive">Is the dialog opened exclusively? </param>
        /// <param name="wait">Do we need to wait for a while?</param>
        /// <remarks>
        /// When the user opens a dialog in an ActiveX Display Control, it needs to know whether its open
        /// so it can pass this state information to In-Sight Explorer.  The control has an overload that
        /// takes a System.Windows.Forms.Form object that represents your dialog, and this
        /// method will open it and pay attention to its state.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OpenDialog(Form dialog, bool exclusive, bool wait)
        {
            InSightDisplay.OpenDialog(dialog, exclusive, wait);
        }

        /// <summary>
        /// Opens a dialog in a display control and does not wait for following operations
        /// </summary>
        /// <param name="dialog">Dialog to Open.</param>
        /// <param name="exclusive">Is the dialog opened exclusively? </param>
        /// <remarks>
        /// When the user opens a dialog in an ActiveX Display Control, it needs to know whether its open
        /// so it can pass this state information to In-Sight Explorer.  The control has an overload that
        /// takes a System.Windows.Forms.Form object that represents your dialog, and this
        /// method will open it and pay attention to its state.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OpenDialog(Form dialog, bool exclusive)
        {
            InSightDisplay.OpenDialog(dialog, exclusive);
        }

        /// <summary>
        /// Sets status by Host.
        /// </summary>
        /// <param name="value">string to set</param>
        /// <param name="state">state to set</param>
        public void SetStatusInformation(string value, SolmetorStatusInformationState state)
        {
            InSightDisplay.SetStatusInformation(value, state);
        }

        /// <summary>
        /// Makes a cell visible, if possible.
        /// </summary>
        /// <param name="location">The cell which to make visible.</param>
        public void EnsureCellIsVisible(SolmetorCellLocation location)
        {
            InSightDisplay.EnsureCellIsVisible(location);
        }

        /// <summary>
        /// Retrieves the <see cref="Rectangle"/> that represents the pixel location of the given
        /// spreadsheet cell range.
        /// </summary>
        /// <param name="cellRange"></param>
        /// <returns></returns>
        public Rectangle GetCellBounds(SolmetorCellRange cellRange)
        {
            return InSightDisplay.GetCellBounds(cellRange);
        }

        /// <summary>
        /// Retrieves the <see cref="SolmetorCellLocation"/> that represents the spreadsheet cell
        /// location corresponding to the given point within the <see cref="CellsClientRectangle"/>.
        /// </summary>
        /// <param name="x">The x-coordinate within the Display control's <see cref="CellsClientRectangle"/> client area.</param>
        /// <param name="y">The y-coordinate within the Display control's <see cref="CellsClientRectangle"/> client area.</param>
        /// <returns></returns>
        public SolmetorCellLocation GetCellAtPoint(int x, int y)
        {
            return InSightDisplay.GetCellAtPoint(x, y);
        }

        /// <summary>
        /// Get the current display as a bitmap.
        /// </summary>
        /// <returns>A standard Windows <see cref="System.Drawing.Bitmap"/> object.</returns>
        public Bitmap GetBitmap()
        {
            return InSightDisplay.GetBitmap();
        }

        /// <summary>
        /// Displays graphics generated by an application on top of the image.  This is useful for viewing application data for debugging purposes.
        /// </summary>
        /// <param name="graphics"></param>
        /// <remarks>The graphics will be drawn on top of the graphics defined by the sensor result.</remarks>
        public void DisplayApplicationGraphics(SolmetorGraphic[] graphics)
        {
            InSightDisplay.DisplayApplicationGraphics(graphics);
        }

        /// <summary>
        /// Displays graphics generated by an application on top of the image.  This is useful for viewing application data for debugging purposes.
        /// </summary>
        /// <param name="graphics"></param>
        /// <remarks>The graphics will be drawn below the graphics defined by the sensor result.</remarks>
        public void DisplayPreApplicationGraphics(SolmetorGraphic[] graphics)
        {
            InSightDisplay.DisplayPreApplicationGraphics(graphics);
        }

        /// <summary>
        /// Loads the standard color, gridline width and gridline transparency default values.
        /// </summary>
        /// <remarks>
        /// This sets the following properties to default values.
        /// <list type="bullet">
        /// <item><see cref="ForeColor"/> to Black</item>
        /// <item><see cref="BackColor"/> to White</item>
        /// <item><see cref="GridLineWidth"/> to Normal</item>
        /// <item><see cref="GridOpacity"/> to Standard(127)</item>
        /// </list>
        /// </remarks>
        public void LoadStandardTheme()
        {
            InSightDisplay.LoadStandardTheme();
        }

        /// <summary>
        /// The explicit interface implementation forwards to the embedded display's own InSight
        /// property rather than to InSightInternal.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        SolmetorInSight ISolmetorInSightDisplayInternal.InSight
        {
            get { return mInSightDisplay.InSight; }
            set { mInSightDisplay.InSight = value; }
        }

        /// <summary>
        /// The return value is marshalled to COM as IUnknown, so ActiveX hosts receive a font
        /// object they can use directly.
        /// </summary>
        [return:
          MarshalAs(UnmanagedType.IUnknown)]
        public object GetFont()
        {
            // The cast is needed to reach the display's explicit interface implementation. The
            // font object is passed through as a COM IUnknown.
            return ((ISolmetorInSightDisplayInternal)mInSightDisplay).GetFont();
        }

        /// <summary>
        /// The object passed in goes to the display unchanged, and its type is not checked here.
        /// </summary>
        public void SetFont(object font)
        {
            ((ISolmetorInSightDisplayInternal)mInSightDisplay).SetFont(font);
        }

        /// <summary>
        /// This property is hidden from the designer and is not serialized; it forwards to the
        /// display.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Action
        {
            get { return mInSightDisplay.Action; }
            set { mInSightDisplay.Action = value; }
        }

        /// <summary>
        /// Gets or sets an auto-connection string in the format:
        /// <pre>HostName, UserName[, Password[, ForceConnect]]]</pre>
        /// </summary>
        /// <remarks>
        /// The setting of this property, also initiates a connect attempt at design-time to the specified
        /// sensor.  For more information, see help topic In-Sight Control At Design-Time.
        /// </remarks>
        [DefaultValue(null)]
        [Category("Behavior")]
        [Description("An auto-connection string in the format: HostName, UserName[, Password[, ForceConnect]]].")]
        public string AutoConnectString
        {
            get { return mInSightDisplay.AutoConnectString; }
            set { mInSightDisplay.AutoConnectString = value; }
        }

        /// <summary>
        /// Gets or sets whether the display will automatically reconnect to a sensor if there
        /// is a communications disruption or if the display's connection is forcibly closed by
        /// a connection from another program.
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("If true, causes the display to automatically attempt to reconnect to the In-Sight sensor when connection is lost due to a network problem or because the display's connection was forcibly broken by another connection.")]
        public bool AutoReconnect
        {
            get { return mInSightDisplay.AutoReconnect; }
            set { mInSightDisplay.AutoReconnect = value; }
        }

        /// <summary>
        /// Gets or sets whether to confirm attempts to transition the sensor to and from online mode.
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("If true, a confirmation of transitions to and from online mode will be requested via a message box. If false, no confirmation will be necessary.")]
        public bool ConfirmOnlineTransitions
        {
            get { return mInSightDisplay.ConfirmOnlineTransitions; }
            set { mInSightDisplay.ConfirmOnlineTransitions = value; }
        }

        /// <summary>
        /// Connects the display to an In-Sight sensor.
        /// </summary>
        /// <param name="hostName">Host name used for the connection.</param>
        /// <param name="userName">User name used for the connection. </param>
        /// <param name="password">Password used for the connection.</param>
        /// <param name="forceConnect">Whether or not attempt a forceful connection. </param>
        /// <remarks>
        /// All of the parameters can be empty strings if you want to use the default connection
        /// parameters.  The method is analogous to calling Connect() on the underlying
        /// explorer object, <see cref="SolmetorInSight"/>.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public void Connect(string hostName, string userName, string password, bool forceConnect)
        {
            // Passing a null sensor leaves the display to connect using only the host name and
            // user credentials.
            Connect(hostName, userName, password, null, forceConnect);
        }

        /// <summary>
        /// Connects the display to an In-Sight sensor.
        /// </summary>
        /// <param name="hostName">Host name used for the connection.</param>
        /// <param name="userName">User name used for the connection. </param>
        /// <param name="password">Password used for the connection.</param>
        /// <param name="sensor">In-Sight Sensor to connect. </param>
        /// <param name="forceConnect">Whether or not attempt a forceful connection. </param>
        /// <remarks>
        /// All of the parameters can be empty strings if you want to use the default connection
        /// parameters.  The method is analogous to calling Connect() on the underlying
        /// explorer object, <see cref="SolmetorInSight"/>.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public void Connect(string hostName, string userName, string password, SolmetorInSightSensor sensor, bool forceConnect)
        {
            // Assigning the display to an interface variable gives access to the explicitly
            // implemented five-argument Connect.
            ISolmetorInSightDisplayInternal ixDisplay = mInSightDisplay;
            ixDisplay.Connect(hostName, userName, password, sensor, forceConnect);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a connection has been established between the display control and a sensor.
        /// </summary>
        [Browsable(false)]
        public bool Connected
        {
            get { return mInSightDisplay.Connected; }
        }

        /// <summary>
        /// Disconnects the display from the In-Sight sensor.
        /// </summary>
        /// <remarks>Equivalent to setting the underlying connection object to null.</remarks>
        public void Disconnect()
        {
            mInSightDisplay.Disconnect();
        }

        /// <summary>
        /// Gets or sets the current spreadsheet cell being edited.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorCellLocation CurrentCell
        {
            get { return mInSightDisplay.CurrentCell; }
            set { mInSightDisplay.CurrentCell = value; }
        }

        /// <summary>
        /// Gets the current spreadsheet cell being edited.
        /// </summary>
        /// <remarks>
        /// <para>Unlike the <see cref="CurrentCell"/> property, the <see cref="CurrentCellNow"/> property
        /// will synchronously read the <i>sld</i> value from the sensor.</para>
        /// <para>Syntax error messages can appear or disappear as the sensor state changes.</para>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorCellLocation CurrentCellNow
        {
            get { return mInSightDisplay.CurrentCellNow; }
        }

        /// <summary>
        /// Sets or gets the current spreadsheet expression.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string CurrentCellExpression
        {
            get { return mInSightDisplay.CurrentCellExpression; }
            set { mInSightDisplay.CurrentCellExpression = value; }
        }

        /// <summary>
        /// Sets the row and column of the cell being edited.
        /// </summary>
        /// <remarks>Equivalent to setting <see cref="CurrentCell"/>.</remarks>
        public void SetCurrentCell(
            int row,
            int column)
        {
            mInSightDisplay.SetCurrentCell(row, column);
        }

        /// <summary>
        /// The <see cref="SolmetorInSightDisplayEdit"/> interface object controls live display edit.
        /// </summary>
        [Browsable(false)]
        public SolmetorInSightDisplayEdit Edit
        {
            get { return mInSightDisplay.Edit; }
        }

        /// <summary>
        /// Gets or sets the FTP port use to open FTP connections to sensors.
        /// </summary>
        [DefaultValue(21)]
        [Category("Behavior")]
        [Description("The FTP port used to create FTP connections to sensors.")]
        public int FtpPort
        {
            get { return mInSightDisplay.FtpPort; }
            set { mInSightDisplay.FtpPort = value; }
        }

        /// <summary>
        /// Gets or sets a point representing the offset of the grid pattern.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorCellLocation GridOffset
        {
            get { return mInSightDisplay.GridOffset; }
            set { mInSightDisplay.GridOffset = value; }
        }

        /// <summary>
        /// Sets the row and column of the upper left corner of the visible cell range.
        /// </summary>
        /// <remarks>Equivalent to setting <see cref="GridOffset"/>.</remarks>
        public void SetGridOffset(
          int row,
          int column)
        {
            mInSightDisplay.SetGridOffset(row, column);
        }

        /// <summary>
        /// Gets or sets the opacity of the displayed grid background.
        /// </summary>
        [DefaultValue(0.75)]
        [Category("Appearance")]
        [Description("The opacity of the grid background. The valid range is 0.0 (transparent) to 1.0 (opaque).")]
        public double GridOpacity
        {
            get { return mInSightDisplay.GridOpacity; }
            set { mInSightDisplay.GridOpacity = value; }
        }

        /// <summary>
        /// Gets or sets the scale of the displayed image.
        /// <br/>Scale==1.0 implies 1:1 display of the raw sensor image.
        /// <br/>Scale &gt; 1.0 implies more screen pixels for each pixel of the image.
        /// <br/>Scale &lt; 1.0 implies fewer screen pixels for each pixel of the image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public double GridScale
        {
            get { return mInSightDisplay.GridScale; }
            set { mInSightDisplay.GridScale = value; }
        }

        /// <summary>
        /// Gets or sets a <see cref="System.Drawing.PointF"/> structure which represents the horizontal
        /// and vertical offset of the displayed image, in units of screen pixels.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public System.Drawing.PointF ImageOffset
        {
            get { return mInSightDisplay.ImageOffset; }
            set { mInSightDisplay.ImageOffset = value; }
        }

        /// <summary>
        /// Simultaneously sets the <see cref="ImageScale"/> and <see cref="ImageOffset"/> properties.
        /// </summary>
        /// <param name="scale"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public void SetImageScaleAndOffset(double scale, float x, float y)
        {
            mInSightDisplay.SetImageScaleAndOffset(scale, x, y);
        }

        /// <summary>
        /// Gets or sets the scale factor of the displayed image.
        /// </summary>
        [DefaultValue(1.0)]
        [Category("Appearance")]
        [Description("The scale factor of the displayed image.")]
        public double ImageScale
        {
            get { return mInSightDisplay.ImageScale; }
            set { mInSightDisplay.ImageScale = value; }
        }
  
        /// <summary>
        /// Gets or sets the mode for scaling the image automatically to fit the display, <see cref="SolmetorDisplayZoom"/>.
        /// </summary>
        [DefaultValue(SolmetorDisplayZoom.None)]
        [Category("Behavior")]
        [Description("The automatic zooming mode of the display, which determines whether the image scale factor is automatically adjusted when the display size changes.")]
        public SolmetorDisplayZoom ImageZoomMode
        {
            get { return mInSightDisplay.ImageZoomMode; }
            set { mInSightDisplay.ImageZoomMode = value; }
        }

        /// <summary>
        /// Gets or sets the display orientation.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorImageOrientation ImageOrientation
        {
            get { return mInSightDisplay.ImageOrientation; }
            set { mInSightDisplay.ImageOrientation = value; }
        }

        /// <summary>
        /// Edits the graphic of a cell.
        /// </summary>
        /// <remarks>
        /// row and column arguments take an existing row and column within the In-Sight control
        /// to specify a reference object.  This is used to conveniently find a particular
        /// graphic cell in the overlay.
        /// </remarks>
        public void EditCellGraphic(int row, int column)
        {
            mInSightDisplay.EditCellGraphic(row, column);
        }

        /// <summary>
        /// Makes a cell visible, if possible.
        /// </summary>
        /// <remarks>
        /// row and column arguments take specify a particular cell that is not
        /// currently visible within the In-Sight display showing the grid overlay.
        /// </remarks>
        public void EnsureCellIsVisible(int row, int column)
        {
            mInSightDisplay.EnsureCellIsVisible(row, column);
        }

        /// <summary>
        /// See record and playback related class <see cref="SolmetorInSightDisplayRecorder"/> .
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorInSightDisplayRecorder Recorder
        {
            get { return mInSightDisplay.Recorder; }
            // The setter does nothing, so assigned values are discarded. The getter always returns
            // the embedded display's recorder.
            set { /* for serialization only */ }
        }

        /// <summary>
        /// Gets or sets the value object for the results of the display's sensor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorResultSet Results
        {
            get { return mInSightDisplay.ResultsInternal; }
            set { mInSightDisplay.ResultsInternal = value; }
        }

        /// <summary>
        /// The scroll mode, <see cref="SolmetorDisplayScrollMode"/>, for the spreadsheet control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorDisplayScrollMode ScrollMode
        {
            get { return mInSightDisplay.ScrollMode; }
            set { mInSightDisplay.ScrollMode = value; }
        }

        /// <summary>
        /// Gets or sets a <see cref="SolmetorCellRange"/> object of cells currently selected by the user.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorCellRange SelectedRange
        {
            get { return mInSightDisplay.SelectedRange; }
            set { mInSightDisplay.SelectedRange = value; }
        }

        /// <summary>
        /// An alternate method for setting the <see cref="SelectedRange"/>.
        /// </summary>
        public void SetSelectedRange(
          int row,
          int column,
          int rows,
          int columns)
        {
            mInSightDisplay.SetSelectedRange(row, column, rows, columns);
        }

        /// <summary>
        /// Gets or sets whether the image is shifted horizontally as the visible rows are scrolled.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShiftPartialImage
        {
            get { return mInSightDisplay.ShiftPartialImage; }
            set { mInSightDisplay.ShiftPartialImage = value; }
        }

        /// <summary>
        /// Gets or set whether the Custom View Mode is displayed.
        /// </summary>
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Indicates whether the custom view is displayed.")]
        public bool ShowCustomView
        {
            get { return mInSightDisplay.ShowCustomView; }
            set { mInSightDisplay.ShowCustomView = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether dependency errors are shown
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowDependencyErrorsOnly
        {
            get { return mInSightDisplay.ShowDependencyErrorsOnly; }
            set { mInSightDisplay.ShowDependencyErrorsOnly = value; }
        }

        /// <summary>
        /// Gets or sets an indication of whether the In-Sight graphics will be displayed.
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance")]
        [Description("Indicates whether the In-Sight graphics will be displayed.")]
        public bool ShowGraphics
        {
            get { return mInSightDisplay.ShowGraphics; }
            set { mInSightDisplay.ShowGraphics = value; }
        }

        /// <summary>
        /// Gets or sets an indication of whether the grid overlay (cells) will be displayed.
        /// </summary>
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Indicates whether the grid overlay (cells) will be displayed.")]
        public bool ShowGrid
        {
            get { return mInSightDisplay.ShowGrid; }
            set { mInSightDisplay.ShowGrid = value; }
        }

        /// <summary>
        /// Gets or sets an indication of whether the image will be displayed.
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance")]
        [Description("Indicates whether the image will be displayed.")]
        public bool ShowImage
        {
            get { return mInSightDisplay.ShowImage; }
            set { mInSightDisplay.ShowImage = value; }
        }

        /// <summary>
        /// Gets or sets an indication of whether saturated areas of the image will be displayed in color.
        /// </summary>
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Indicates whether saturated areas of the image will be displayed in color.")]
        public bool ShowImageSaturation
        {
            get { return mInSightDisplay.ShowImageSaturation; }
            set { mInSightDisplay.ShowImageSaturation = value; }
        }

        /// <summary>
        /// Gets or sets an indication of whether the scroll bars will be displayed.
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance")]
        [Description("Indicates whether the scroll bars will be displayed.")]
        public bool ShowScrollBars
        {
            get { return mInSightDisplay.ShowScrollBars; }
            set { mInSightDisplay.ShowScrollBars = value; }
        }

        /// <summary>
        /// Gets or sets the path for snippets. This path will be the initial directory when cells are imported or exported.
        /// </summary>
        [DefaultValue("")]
        [Category("Behavior")]
        [Description("Gets and sets the path for snippets. This path will be the initial directory when cells are imported or exported.")]
        public string SnippetPath
        {
            get { return mInSightDisplay.SnippetPath; }
            set { mInSightDisplay.SnippetPath = value; }
        }

        /// <summary>
        /// Gets or sets whether or not the sensor should remain in "soft online" mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool SoftOnline
        {
            get { return mInSightDisplay.SoftOnline; }
            set { mInSightDisplay.SoftOnline = value; }
        }

        /// <summary>
        /// Gets the current user interface state of the object.
        /// </summary>
        [Browsable(false)]
        public SolmetorDisplayState State
        {
          get { return mInSightDisplay.State; }
        }

        /// <summary>
        /// Gets the current status.
        /// </summary>
        [Browsable(false)]
        public string StatusInformation
        {
          get { return mInSightDisplay.StatusInformation; }
        }

        /// <summary>
        /// Gets the current status state.
        /// </summary>
        [Browsable(false)]
        public SolmetorStatusInformationState StatusInformationState
        {
          get { return mInSightDisplay.StatusInformationState; }
        }

        /// <summary>
        /// Gets or sets the maximum allowed access level of the user.
        /// </summary>
        [DefaultValue(SolmetorInSightSecurityAccess.Full)]
        [Category("Behavior")]
        [Description("The maximum allowed access level of the user.")]
        public SolmetorInSightSecurityAccess MaxUserAccess
        {
          get { return mInSightDisplay.MaxUserAccess; }
          set { mInSightDisplay.MaxUserAccess = value; }
        }

        /// <summary>
        /// Retrieves the <see cref="Rectangle"/> that represents the pixel location of a range of
        /// spreadsheet cells.
        /// </summary>
        /// <param name="row">First spreadsheet row index.</param>
        /// <param name="column">First spreadsheet column index.</param>
        /// <param name="rows">Range of rows.</param>
        /// <param name="columns">Range of columns.</param>
        /// <returns></returns>
        public Rectangle GetCellBounds(int row, int column, int rows, int columns)
        {
            return mInSightDisplay.GetCellBounds(row, column, rows, columns);
        }

        /// <summary>
        /// Return an object that can be used when setting a VB 6.0 PictureBox control's
        /// Picture property.
        /// </summary>
        public object GetPicture()
        {
            return mInSightDisplay.GetPicture();
        }

        /// <summary>
        /// Takes bitmap of the display and saves it to a file.
        /// </summary>
        public void SaveBitmap(string fileName)
        {
            mInSightDisplay.SaveBitmap(fileName);
        }

        /// <summary>
        /// This draws the display onto a device context supplied by the caller. The caller owns the
        /// handle and must keep it valid for the duration of the call.
        /// </summary>
        public void DrawTo(IntPtr hdc)
        {
            ((ISolmetorInSightDisplayInternal)mInSightDisplay).DrawTo(hdc);
        }

        /// <summary>
        /// Enabled and Size on the display interface apply to this whole composite control, not to
        /// the embedded display alone. The same holds for the filmstrip and queue interface members
        /// below.
        /// </summary>
        bool ISolmetorInSightDisplayInternal.Enabled
        {
          get { return Enabled; }
          set { Enabled = value; }
        }

        System.Drawing.Size ISolmetorInSightDisplayInternal.Size
        {
            get { return Size; }
            set { Size = value; }
        }

        #endregion

        #region ISolmetorFilmstripInternal methods

        /// <summary>
        /// Disabling through the filmstrip interface disables the display as well, because both
        /// live inside this control.
        /// </summary>
        bool ISolmetorFilmstripInternal.Enabled
        {
          get { return Enabled; }
          set { Enabled = value; }
        }

        System.Drawing.Size ISolmetorFilmstripInternal.Size
        {
          get { return Size; }
          set { Size = value; }
        }


        #endregion

        #region ISolmetorFilmQueue methods

        /// <summary>Gets the number of images in the history buffer.</summary>
        public int QueueSize { get { return mFilmQueue.QueueSize; } }

        /// <summary>
        /// Gets or sets the index of the currently selected global <see cref="ISolmetorFilmstripImage"/>.  
        /// <para>Setting the <see cref="SelectedIndex"/> will trigger a corresponding update of the <see cref="InSight"/>
        /// property with the new selected image.</para>
        /// </summary>
        public int SelectedIndex
        {
            // All queue members are forwarded to mFilmQueue, so they can only be used after
            // InitializeFilmQueue has assigned it.
            get { return mFilmQueue.SelectedIndex; }
            set { mFilmQueue.SelectedIndex = value; }
        }

        /// <summary>
        /// Whether current queue enables editing image.
        /// </summary>
        public bool SupportsEdit { get { return mFilmQueue.SupportsEdit; } }
        /// <summary>
        /// The queue interface's Enabled property also maps to this control's own Enabled state.
        /// </summary>
        bool ISolmetorFilmQueue.Enabled
        {
          get { return Enabled; }
          set { Enabled = value; }
        }

        /// <summary>
        /// Gets one or more contiguous <see cref="ISolmetorFilmstripImage"/> objects.  This method is used to get status information
        /// about the images so it is called more frequently than <see cref="RequestThumbnailImagesUpdate"/>,
        /// which is used to fetch the actual bitmap data.
        /// </summary>
        /// <value>The <see cref="ISolmetorFilmstripImage"/> array.</value>
        public ISolmetorFilmstripImage[] ThumbnailImages { get { return mFilmQueue.ThumbnailImages; } }

        /// <summary>Returns an array of thumbnail status data.</summary>
        public ISolmetorFilmstripResultStatus[] ResultsStatus { get { return mFilmQueue.ResultsStatus; } }

        #endregion

        #region Public Properties


        /// <summary>
        /// Gets or sets the filmstrip control associated with the display.
        /// </summary>
        public SolmetorFilmstrip Filmstrip
        {
            get { return mFilmstrip; }

            // Any assigned value is discarded; the getter always returns the filmstrip created in
            // InitializeComponent.
            set { }
        }
        #endregion

        #region Filmstrip short cuts

        /// <summary>Setup select first.</summary>
        [SolmetorShortcut(Keys.Home)]
        [SolmetorShortcut(Keys.H | Keys.Control)]
        public SolmetorAction SelectFirst { get { return mFilmQueue.SelectFirst; } }

        /// <summary>Setup select last.</summary>
        [SolmetorShortcut(Keys.End)]
        [SolmetorShortcut(Keys.E | Keys.Control)]
        public SolmetorAction SelectLast { get { return mFilmQueue.SelectLast; } }

        /// <summary>Setup select next.</summary>
        [SolmetorShortcut(Keys.Next)]
        [SolmetorShortcut(Keys.N | Keys.Control)]
        public SolmetorAction SelectNext { get { return mFilmQueue.SelectNext; } }

        /// <summary>Setup select previous.</summary>
        [SolmetorShortcut(Keys.Back)]
        [SolmetorShortcut(Keys.B | Keys.Control)]
        public SolmetorAction SelectPrevious { get { return mFilmQueue.SelectPrevious; } }

        /// <summary>Setup select next page.</summary>
        [SolmetorShortcut(Keys.Next)]
        public SolmetorAction SelectNextPage { get { return mFilmQueue.SelectNextPage; } }

        /// <summary>Setup select prev page.</summary>
        [SolmetorShortcut(Keys.Prior)]
        public SolmetorAction SelectPrevPage { get { return mFilmQueue.SelectPrevPage; } }

        /// <summary>Setup clear thumbnails.</summary>
        [SolmetorShortcut(Keys.Clear)]
        [SolmetorShortcut(Keys.C | Keys.Control)]
        public SolmetorAction ClearQueue { get { return mFilmQueue.ClearQueue; } }

        /// <summary>Setup save new image.</summary>
        [SolmetorShortcut(Keys.S | Keys.Control)]
        public SolmetorAction SaveQueue { get { return mFilmQueue.SaveQueue; } }

        /// <summary>Setup delete selected image.</summary>
        [SolmetorShortcut(Keys.Delete)]
        [SolmetorShortcut(Keys.D | Keys.Control)]
        public SolmetorAction DeleteSelectedItem { get { return mFilmQueue.DeleteSelectedItem; } }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets one or more contiguous <see cref="ISolmetorFilmstripImage"/> objects.  This method is used to get status information
        /// about the images so it is called more frequently than <see cref="RequestThumbnailImagesUpdate"/>,
        /// which is used to fetch the actual bitmap data.
        /// </summary>
        /// <value>The <see cref="ISolmetorFilmstripImage"/> array.</value>
        public void RequestThumbnailImagesUpdate(int index, int count, int imageIndex)
        {
            // The arguments are passed unchanged to the queue, and this control does no range
            // checking on them.
            mFilmQueue.RequestThumbnailImagesUpdate(index, count, imageIndex);
        }

        #endregion

        #region Implementation Methods

        /// <summary>
        /// Every size change of the filmstrip, including the changes made inside ResizeFilmstrip
        /// itself, comes back here. The guarded assignments in ResizeFilmstrip are what stop this
        /// from looping.
        /// </summary>
        private void mFilmstrip_SizeChanged(object sender, EventArgs e)
        {
            ResizeFilmstrip();
        }

        /// <summary>
        /// Chooses a thumbnail height scale from the height of the lower split panel, then sizes
        /// and centres the filmstrip inside it. With a padding of 15 and a base thumbnail height of
        /// 50, the bands are: 27 to 39 gives Quarter, 40 to 64 gives Half, 65 to 114 gives One, 115
        /// to 214 gives Two, and 215 or more gives Four. Below 27 no branch matches, so HeightScale
        /// keeps whatever value it had before.
        /// </summary>
        private void ResizeFilmstrip()
        {
            int heightPadding = 15;
            int thumbnailHeight = 50;

            // The summary pane is switched on at the start of every pass so that only the Quarter
            // branch can hide it. Without this reset, once the panel had been Quarter-sized,
            // growing it again would leave the summary hidden.
            mFilmstrip.ShowSummary = true;

            // Each band is half-open (lower bound inclusive, upper bound exclusive) so that every
            // height falls into at most one band. For example, a height of exactly 115 is Two, not
            // One.
            if ((mSplitContainer.Panel2.Height >= thumbnailHeight + heightPadding) &&
              (mSplitContainer.Panel2.Height < thumbnailHeight * 2 + heightPadding))
            {
                mFilmstrip.HeightScale = SolmetorFilmstripScale.One;
            }
            else if ((mSplitContainer.Panel2.Height >= thumbnailHeight * 2 + heightPadding) &&
              (mSplitContainer.Panel2.Height < thumbnailHeight * 4 + heightPadding))
            {
                mFilmstrip.HeightScale = SolmetorFilmstripScale.Two;
            }
            else if (mSplitContainer.Panel2.Height >= thumbnailHeight * 4 + heightPadding)
            {
                mFilmstrip.HeightScale = SolmetorFilmstripScale.Four;
            }
            else if ((mSplitContainer.Panel2.Height >= thumbnailHeight / 2 + heightPadding) &&
              (mSplitContainer.Panel2.Height < thumbnailHeight + heightPadding))
            {
                mFilmstrip.HeightScale = SolmetorFilmstripScale.Half;
            }
            else if ((mSplitContainer.Panel2.Height >= thumbnailHeight / 4 + heightPadding) &&
              (mSplitContainer.Panel2.Height < thumbnailHeight / 2 + heightPadding))
            {
                mFilmstrip.HeightScale = SolmetorFilmstripScale.Quarter;
                // At Quarter scale there is too little height for the summary pane, so only the
                // thumbnails are shown.
                mFilmstrip.ShowSummary = false;
            }

            // Integer division rounds the width down to a whole multiple of 50. For example, a
            // panel 584 pixels wide gives 584 / 50 * 50 = 550. A panel narrower than 50 gives 0.
            int fixedWidth = mSplitContainer.Panel2.Width / 50 * 50;

            // The width is assigned only when it differs. Setting Width raises SizeChanged, which
            // calls this method again, so unconditional assignment would cause repeated re-entry.
            if (mFilmstrip.Width != fixedWidth)
            {
                mFilmstrip.Width = fixedWidth;
            }

            // The vertical offset depends on the ShowSummary value decided above, so this step
            // must stay after the height-band checks.
            mFilmstrip.Top = 0;

            if (mFilmstrip.ShowSummary == false)
            {
                // With no summary pane, the strip is pushed down by half the padding (15 / 2 = 7
                // pixels) so that it sits roughly centred vertically.
                mFilmstrip.Top = heightPadding / 2;
            }

            // This centres the rounded-down strip horizontally. For example, (584 - 550) / 2 = 17
            // pixels on each side.
            mFilmstrip.Left = (mSplitContainer.Panel2.Width - mFilmstrip.Width) / 2;

            // This check is guarded for the same reason as the width check: assigning Height
            // raises SizeChanged and re-enters this method.
            if (mFilmstrip.Height != mSplitContainer.Panel2.Height)
            {
                mFilmstrip.Height = mSplitContainer.Panel2.Height;
            }

            mFilmstrip.Invalidate();

            // Passing true also invalidates the child controls, so the embedded display and the
            // splitter panels repaint after the layout change.
            Invalidate(true);
        }

        //<summary>
        //Clean up any resources being used.
        //</summary>
        //<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here. The child controls are
            // disposed through the Controls collection in the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call must always run, in both the disposing and finalizing paths, so the
            // window handle is released; that also triggers OnHandleDestroyed and the removal from
            // the clipboard chain.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        //<summary>
        //Required method for Designer support.
        //</summary>
        private void InitializeComponent()
        {
            this.mSplitContainer = new SplitContainer();
            this.mInSightDisplay = new SolmetorInSightDisplay();
            this.mFilmstrip = new SolmetorFilmstrip();
            this.mSplitContainer.Panel1.SuspendLayout();
            this.mSplitContainer.Panel2.SuspendLayout();
            this.mSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSplitContainer
            // 
            this.mSplitContainer.Dock = DockStyle.Fill;
            this.mSplitContainer.FixedPanel = FixedPanel.Panel2;
            this.mSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.mSplitContainer.Name = "mSplitContainer";
            this.mSplitContainer.Orientation = Orientation.Horizontal;
            // 
            // mSplitContainer.Panel1
            // 
            this.mSplitContainer.Panel1.Controls.Add(this.mInSightDisplay);
            // 
            // mSplitContainer.Panel2
            // 
            this.mSplitContainer.Panel2.Controls.Add(this.mFilmstrip);
            this.mSplitContainer.Size = new System.Drawing.Size(584, 430);
            this.mSplitContainer.SplitterDistance = 372;
            this.mSplitContainer.TabIndex = 1;
            // 
            // mInSightDisplay
            // 
            this.mInSightDisplay.DefaultTextScaleMode =
              SolmetorInSightDisplay.TextScaleModeType.Proportional;
            this.mInSightDisplay.DialogIcon = null;
            this.mInSightDisplay.Dock = DockStyle.Fill;
            this.mInSightDisplay.Location = new System.Drawing.Point(0, 0);
            this.mInSightDisplay.Name = "mInSightDisplay";
            this.mInSightDisplay.Size = new System.Drawing.Size(584, 372);
            this.mInSightDisplay.TabIndex = 1;
            // 
            // mFilmstrip
            // 
            this.mFilmstrip.BackColor = System.Drawing.Color.Transparent;
            this.mFilmstrip.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mFilmstrip.FilmQueue = null;
            this.mFilmstrip.FirstThumbnailIndex = 0;
            this.mFilmstrip.HeightScale = SolmetorFilmstripScale.One;
            this.mFilmstrip.Location = new System.Drawing.Point(0, 0);
            this.mFilmstrip.Name = "mFilmstrip";
            this.mFilmstrip.SelectedIndex = -1;
            this.mFilmstrip.ShowSummary = false;
            this.mFilmstrip.ShowThumbnailImage = true;
            this.mFilmstrip.Size = new System.Drawing.Size(584, 54);
            this.mFilmstrip.StatusLevelStyle = Cognex.InSight.Controls.Filmstrip.SolmetorStatusLevelStyle.Image;
            this.mFilmstrip.TabIndex = 1;
            this.mFilmstrip.SizeChanged +=
              new System.EventHandler(this.mFilmstrip_SizeChanged);
            // 
            // SolmetorFilmstripDisplayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mSplitContainer);
            this.Name = "SolmetorFilmstripDisplayControl";
            this.Size = new System.Drawing.Size(584, 430);
            this.mSplitContainer.Panel1.ResumeLayout(false);
            this.mSplitContainer.Panel2.ResumeLayout(false);
            this.mSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
