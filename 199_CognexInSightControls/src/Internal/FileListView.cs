/*
 * Implements a file browser user control that binds a BindingList of FileListViewItem objects to a
 * list view. It passes user actions such as navigation, clipboard commands, rename, open and
 * cancel to a FileListViewController created in the constructor. The controller calls back through
 * the explicit IFileListView members to push list items, menu visibility, toolbar and shortcut
 * state, location entries and file filters into the UI. Several updates run through deferred
 * wrappers, so focus changes, view switches and binding resets happen later on the UI thread
 * rather than inside the caller. The control must be built on a thread that has a
 * SynchronizationContext. In FileBrowser mode the shortcut, browser and file-name panels are shown
 * and single selection is used; other modes hide these panels and allow multiple selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

using Cognex.Common;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Tools;
using Cognex.InSight.Controls.Resources;
using Cognex.InSight.Internal;
using Cognex.Extensions;
using Cognex.InSight.Controls.FileBrowsing;
using Cognex.InSight.Controls.Display;
using Cognex.Explorer;
using Cognex.Explorer.Diagnostics;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Cognex.Reflection;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Internal
{
    /// <summary>
    /// Acts as the view half of a view/controller pair. Items are identified to the controller by
    /// their index in mFileItems, not by their position in the sorted list view, and the
    /// GetFileItemIndex helpers do that translation.
    /// </summary>
    public class FileListView : UserControl, IFileListView
    {
        #region static members

        private static readonly string[] sVisibleColumns;

        /// <summary>
        /// Gets the names from expression lambdas rather than string literals, so renaming a
        /// property keeps this list correct. The names match the "Name", "Type", "Size" and
        /// "DateModified" strings that SetupListViewDeferred and UpdateColumnVisibility use to look
        /// columns up.
        /// </summary>
        static FileListView()
        {
            // the list of properties that should be displayed as a column in the tiles view
            var props = new[] { 
            PropertyHelper.GetPropertyInfo<FileListViewItem, string>(i => i.Name),
            PropertyHelper.GetPropertyInfo<FileListViewItem, string>(i => i.Type),
            PropertyHelper.GetPropertyInfo<FileListViewItem, string>(i => i.Size), 
            PropertyHelper.GetPropertyInfo<FileListViewItem, string>(i => i.DateModified)};

            sVisibleColumns = props.Select(p => p.Name).ToArray();
        }

        #endregion

        #region fields

        /// <summary>
        /// UI-thread context captured in the constructor. UpdateListViewImageIndex and
        /// ProcessSensorListChanged Post work through it when they are called from another thread,
        /// rather than calling Invoke.
        /// </summary>
        private readonly SynchronizationContext mSyncContext;
        /// <summary>
        /// Written only through the Mode property, which also forwards the value to the controller
        /// and schedules a column-visibility update.
        /// </summary>
        private FileListViewMode mMode;
        private FileListViewController mController;
        /// <summary>
        /// Defers the layout invalidation of a shortcut button whose checked state changed; created
        /// before InitializeToggleButtons runs.
        /// </summary>
        private DeferredAction<ToggleButton> mRepaintButton;
        /// <summary>
        /// Proxies that expose btnOpen and btnCancel as IButtonControl; Dispose releases their
        /// references.
        /// </summary>
        private ButtonProxy okButton;
        private ButtonProxy cancelButton;
        /// <summary>
        /// Caller-chosen text for the open button, kept separately so UpdateOpenText can switch to
        /// the folder-open text and back without losing it.
        /// </summary>
        private string mOkButtonText;
        /// <summary>
        /// Non-null only while ShowProgressDialog's modal dialog is open; ShowMessageBox uses it as
        /// the owner during that time.
        /// </summary>
        private ProgressDialog mCurrentProgressDlg;
        /// <summary>
        /// Paste flag that is stored instead of shown on the menu. In FileBrowser mode
        /// ListPasteMenuEnabled writes it; in other modes PasteMenuEnabled does, and
        /// InternalPasteEnabled reads it back only outside FileBrowser mode.
        /// </summary>
        private bool mPasteEnabled;
        /// <summary>
        /// Data source of listView. Its order is the order in which the controller added items, and
        /// that is the index space the controller uses.
        /// </summary>
        private BindingList<FileListViewItem> mFileItems;
        /// <summary>
        /// Applies a FileViewState later, so a view switch requested while a rename is being
        /// committed does not run inside the list view's own event handling.
        /// </summary>
        private DeferredAction<FileViewState> mUpdateViewState;
        /// <summary>
        /// Calls listView.Focus later; the false value is the result used when no call has been
        /// made.
        /// </summary>
        private DeferredFunc<bool> mListViewFocus;
        /// <summary>
        /// Recomputes column visibility later; both the Mode setter and SetupListViewDeferred
        /// trigger it.
        /// </summary>
        private DeferredAction mUpdateColumnVisibility;
        /// <summary>
        /// Forwards the selected location index to the controller after the combo box has finished
        /// its own selection handling.
        /// </summary>
        private DeferredAction<int> mFireOnLocationChanged;
        /// <summary>
        /// Delayed (100 ms) ResetBindings that SuspendListChangedEvents schedules when the
        /// outermost suspension ends, so several quick resets collapse into one.
        /// </summary>
        private DeferredAction mResetBindings;
        private ISolmetorDeviceEnumerator mDeviceEnumerator;
        /// <summary>
        /// Counter with FireNodeChanged as its callback. While it is suspended,
        /// IFileListView.OnNodeChanged does not raise NodeChanged; MoveToNode holds it during
        /// multi-step navigation.
        /// </summary>
        private readonly RefreshSuspensionCounter mNodeChangedEvent;
        /// <summary>
        /// Nesting depth of SuspendListChangedEvents scopes; list-change notifications are off
        /// whenever it is above zero.
        /// </summary>
        private int mSuspendListChangedEvents;
        /// <summary>
        /// Makes sure RegisterAdditionalMenuItem inserts the separator before the extra items only
        /// once.
        /// </summary>
        private bool mAreAnyExtraMenuItemsAdded;

        #endregion

        #region events

        /// <summary>
        /// Raised on the UI thread after the controller reports a new current node, except while
        /// mNodeChangedEvent is suspended.
        /// </summary>
        public event EventHandler NodeChanged;

        public event EventHandler MenusChanged;

        public event EventHandler FocusChanged;

        public event EventHandler ViewChanged;

        /// <summary>
        /// Raised when the controller calls IFileListView.Close; the host decides how to close with
        /// the given DialogResult.
        /// </summary>
        public event DialogResultEventHandler CloseRequested;

        public event EventHandler CreateReportClick;

        public event EventHandler BackupClick;

        public event EventHandler RestoreClick;


        /// <summary>
        /// Marshals to the UI thread with a blocking Invoke and then re-enters itself, so
        /// subscribers always run on the control's thread. Copying the event into a local before
        /// the null check keeps a concurrent unsubscribe from causing a null call.
        /// </summary>
        private void FireNodeChanged()
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action(FireNodeChanged));
                return;
            }

            var delegates = NodeChanged;
            if (delegates != null)
                delegates(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised from the Create Report menu item; the control itself does nothing else for this
        /// command.
        /// </summary>
        private void FireCreateReportClick()
        {
            var delegates = CreateReportClick;
            if (delegates != null)
                delegates(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised from the Backup menu item; the control itself does nothing else for this command.
        /// </summary>
        private void FireBackupClick()
        {
            var delegates = BackupClick;
            if (delegates != null)
                delegates(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised from the Restore menu item; the control itself does nothing else for this
        /// command.
        /// </summary>
        private void FireRestoreClick()
        {
            var delegates = RestoreClick;
            if (delegates != null)
                delegates(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised at the end of IFileListView.UpdateMenus, after the separators have been tidied,
        /// so subscribers read the final menu state.
        /// </summary>
        private void FireMenusChanged()
        {
            var delegates = MenusChanged;
            if (delegates != null)
                delegates(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised by UpdateViewState after the list view mode and all view check marks have been
        /// updated.
        /// </summary>
        private void FireViewChanged()
        {
            var delegate_ = ViewChanged;
            if (delegate_ != null)
                delegate_(this, EventArgs.Empty);
        }

        /// <summary>
        /// Wraps the result in DialogResultEventArgs for the CloseRequested subscribers.
        /// </summary>
        private void FireCloseRequested(DialogResult result)
        {
            var delegates = CloseRequested;
            if (delegates != null)
                delegates(this, new DialogResultEventArgs(result));
        }

        /// <summary>
        /// Raised on both GotFocus and LostFocus of the list view; subscribers have to query the
        /// focus state themselves.
        /// </summary>
        private void FireFocusChanged()
        {
            var delegates = FocusChanged;
            if (delegates != null)
                delegates(this, EventArgs.Empty);
        }
        #endregion

        public FileListView()
            : base()
        {
            // This readonly field must be assigned in the constructor. Creating it first means no
            // callback wired later can find it null.
            mNodeChangedEvent = new RefreshSuspensionCounter(FireNodeChanged);
            InitializeComponent();

            // At design time only the designer layout is built; the controller, handlers and
            // deferred actions are never created.
            if (DesignMode)
                return;

            // set up our special buttons for the ButtonProxies
            okButton = new ButtonProxy(btnOpen);
            // The proxies are what the public OpenButton and CancelButton properties return.
            cancelButton = new ButtonProxy(btnCancel);
            // Remembered before any UpdateOpenText call can change the button text.
            mOkButtonText = btnOpen.Text;

            cbarCommands.CommandBarElement.DrawBorder = false;
            cbarRow.DrawBorder = false;
            cbarStrip.DrawBorder = false;

            cboLocation.MoveImageAwayFromLeftEdge = true;
            // Turns off type-to-search in the location drop-down list.
            cboLocation.ListElement.KeyboardSearchEnabled = false;

            // hook up events
            // buttons / menu items
            cboLocation.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(cboLocation_SelectedIndexChanged);
            // Indents and sizes the location entries by their FileLocationItem.Indent.
            cboLocation.VisualListItemFormatting += new VisualListItemFormattingEventHandler(cboLocation_VisualListItemFormatting);
            tbbBack.Click += new EventHandler(mBrowser_BackClick);
            tbbUp.Click += new EventHandler(mBrowser_UpClick);
            tbbNewFolder.Click += new EventHandler(mBrowser_NewFolderClick);
            mnuViewDropDownThumbnails.Click += new EventHandler(mnuViewThumbnails_Click);
            mnuViewDropDownTiles.Click += new EventHandler(mnuViewTiles_Click);
            mnuViewDropDownList.Click += new EventHandler(mnuViewList_Click);
            mnuViewDropDownDetails.Click += new EventHandler(mnuViewDetails_Click);

            // Created before InitializeToggleButtons, because UpdateButtonPushed later uses it for
            // every shortcut button.
            mRepaintButton = new DeferredAction<ToggleButton>(RepaintButton);
            InitializeToggleButtons();
            btnDesktop.Click += new EventHandler(mShortcuts_DesktopClick);
            btnMyDocuments.Click += new EventHandler(mShortcuts_MyDocumentsClick);
            btnMyComputer.Click += new EventHandler(mShortcuts_MyComputerClick);
            btnMyNetworkPlaces.Click += new EventHandler(mShortcuts_MyNetworkPlacesClick);
            btnMyInSights.Click += new EventHandler(mShortcuts_MyInSightsClick);
            btnJobServer.Click += new EventHandler(mShortcuts_JobServerClick);

            // Fills the encryption list before its SelectedIndexChanged handler is attached, so
            // the initial adds cannot reach the controller.
            InitializeEncryptionDropDown();
            cboFileName.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(cboFileName_SelectedIndexChanged);
            cboFileName.GotFocus += new EventHandler(cboFileName_GotFocus);
            cboFileName.TextChanged += new EventHandler(cboFileName_TextChanged);
            cboFileTypes.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(cboFileTypes_SelectedIndexChanged);
            comboEncryption.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(comboEncryption_SelectedIndexChanged);
            btnOpen.Click += new EventHandler(mOpenCancelPanel_OpenClick);
            btnCancel.Click += new EventHandler(mOpenCancelPanel_CancelClick);

            // set the icons assigned to toolstrip items
            mnuCut.ImageIndex = 17;
            mnuCopy.ImageIndex = 15;
            mnuPaste.ImageIndex = 23;
            mnuDelete.ImageIndex = 187;
            mnuCreateReport.ImageIndex = 153;
            mnuBackup.ImageIndex = 145;
            mnuRestore.ImageIndex = 149;

            // The control has to be created on a thread with a SynchronizationContext (the UI
            // thread); in release builds a null context would only show up later, when Post is
            // called.
            Debug.Assert(SynchronizationContext.Current != null);
            this.mSyncContext = SynchronizationContext.Current;


            // Lets the context menu sync the right-clicked item and cancel itself when nothing is
            // visible.
            mnuListView.DropDownOpening += new System.ComponentModel.CancelEventHandler(mnuListView_DropDownOpening);
            // listview fires sensor list changed event to BeginInvoke -- invoking on UI thread can steal focus.
            // store the SynchronizationContext for the UI thread, and use Post invoke to not steal the focus.
            lblHeader.PreviewKeyDown += new PreviewKeyDownEventHandler(lbl_PreviewKeyDown);
            // Forwards keys pressed while the error-panel labels have focus to ProcessKeyDown, so
            // F5 and the other shortcuts still work while the list is hidden.
            lblMessage.PreviewKeyDown += new PreviewKeyDownEventHandler(lbl_PreviewKeyDown);
            listView.ItemsDragged += listView_ItemsDragged;
            listView.SelectedIndexChanged += listView_SelectedIndexChanged;
            listView.ItemMouseDoubleClick += listView_ItemMouseDoubleClick;
            listView.ItemDataBound += listView_ItemDataBound;
            listView.ItemValueChanging += listView_ItemValueChanging;
            listView.ColumnCreating += listView_ColumnCreating;
            listView.DragDrop += listView_DragDrop;
            listView.DragEnter += listView_DragEnter;
            listView.Enter += listView_Enter;
            listView.GotFocus += listView_GotFocus;
            listView.KeyDown += listView_KeyDown;
            listView.Leave += listView_Leave;
            listView.LostFocus += listView_LostFocus;
            // Created before the controller, so any IFileListView callback from the controller
            // already has a list to fill.
            mFileItems = new BindingList<FileListViewItem>();
            mFileItems.ListChanged += mFileItems_ListChanged;

            // The controller receives this control as its IFileListView and calls back into the
            // explicit interface members below.
            mController = new FileListViewController(this, 19);

            mUpdateViewState = new DeferredAction<FileViewState>(UpdateViewState);
            mListViewFocus = new DeferredFunc<bool>(listView.Focus, false);
            mUpdateColumnVisibility = new DeferredAction(UpdateColumnVisibility);
            // Needs mController, so it can only be built after the controller exists.
            mFireOnLocationChanged = new DeferredAction<int>(mController.OnLocationChanged);
            // The 100 ms delay batches the reset requested when several SuspendListChangedEvents
            // scopes end close together.
            mResetBindings = new DeferredAction(mFileItems.ResetBindings) { EnableTimeDelay = true, TimeDelay = TimeSpan.FromMilliseconds(100) };

            // Starts with the list visible and the error table hidden.
            HideErrorPanel();
            // Not awaited: this runs up to its first Task.Yield and finishes binding the list view
            // after the constructor has returned.
            SetupListViewDeferred();
        }

        /// <summary>
        /// Set in Dispose so that SetupListViewDeferred, which resumes after a yield, does not
        /// touch a control that was disposed in the meantime.
        /// </summary>
        bool mDisposeCalled = false;

        /// <summary>
        /// Disposes the deferred actions first, so no pending callback runs against controls that
        /// are being torn down. Then it frees the shortcut bitmaps this control created, unhooks
        /// and clears the items, shuts the controller down and detaches the button proxies.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mDisposeCalled = true;
                if (mUpdateViewState != null)
                {
                    mUpdateViewState.Dispose();  mUpdateViewState = null;
                }
                if (mListViewFocus != null)
                {
                    mListViewFocus.Dispose();  mListViewFocus = null;
                }
                if (mUpdateColumnVisibility != null)
                {
                    mUpdateColumnVisibility.Dispose();  mUpdateColumnVisibility = null;
                }
                if (mFireOnLocationChanged != null)
                {
                    mFireOnLocationChanged.Dispose();  mFireOnLocationChanged = null;
                }
                if (mResetBindings != null)
                {
                    mResetBindings.Dispose();  mResetBindings = null;
                }

                if (mRepaintButton != null)
                {
                    mRepaintButton.Dispose();  mRepaintButton = null;
                }

                // DisposeDynamicBitmap disposes only bitmaps recorded in mDynamicShortcutImages,
                // so static resource images on the buttons are left alone.
                foreach (var btn in tblShortcuts.Controls.OfType<ToggleButton>())
                    DisposeDynamicBitmap(btn);

                // Unhooked before Clear, so clearing does not run the image-refresh handler during
                // teardown.
                mFileItems.ListChanged -= mFileItems_ListChanged;
                mFileItems.Clear();

                // Shutdown is called once, and the reference is dropped so null-checking paths
                // such as RefreshFileList and OnClipboardChanged do nothing afterwards.
                if (mController != null)
                {
                    mController.Shutdown();
                    mController = null;
                }

                // After Release, the proxies no longer reference their buttons, so IButtonControl
                // calls on them must not be made after Dispose.
                okButton.Release();
                cancelButton.Release();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region public properties

        /// <summary>
        /// Returns the proxy rather than the button, so a host can assign it to a slot that expects
        /// IButtonControl.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IButtonControl CancelButton
        {
            get { return cancelButton; }
        }

        [Browsable(false)]
        public string CancelText
        {
            get { return btnCancel.Text; }
            set { btnCancel.Text = value; }
        }

        [Browsable(false)]
        public bool CancelEnabled
        {
            get { return btnCancel.Enabled; }
            set { btnCancel.Enabled = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IButtonControl OpenButton
        {
            get { return okButton; }
        }

        /// <summary>
        /// The getter returns the cached caller text, not the button's current text, which
        /// UpdateOpenText may have switched for a selected folder.
        /// </summary>
        [Browsable(false)]
        public string OpenText
        {
            get { return mOkButtonText; }
            set
            {
                btnOpen.Text = value;
                mOkButtonText = value;
            }
        }

        [Browsable(false)]
        public bool OpenEnabled
        {
            get { return btnOpen.Enabled; }
            set { btnOpen.Enabled = value; }
        }

        /// <summary>
        /// Reports the menu visibility that the controller sets through CutMenuEnabled, not the
        /// Enabled flag that focus enter and leave toggle.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CutEnabled
        {
            get { return mnuCut.GetVisible(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CopyEnabled
        {
            get { return mnuCopy.GetVisible(); }
        }

        /// <summary>
        /// Goes through InternalPasteEnabled, because the source of the paste flag depends on Mode.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PasteEnabled
        {
            get { return InternalPasteEnabled; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeleteEnabled
        {
            get { return mnuDelete.GetVisible(); }
        }

        /// <summary>
        /// The setter also sets the row height to 40 pixels for large icons and 20 otherwise,
        /// keeping the current item width; SetupListViewDeferred applies it again once the list is
        /// bound.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LargeIcons
        {
            get { return mController.LargeIcons; }
            set
            {
                mController.LargeIcons = value;
                int height = value ? 40 : 20;
                listView.ItemSize = new Size(listView.ItemSize.Width, height);
            }
        }

        /// <summary>
        /// Replacing the enumerator first unsubscribes from the old one; a fresh delegate instance
        /// still unsubscribes, because delegate equality compares target and method. A non-null
        /// value is wrapped in a DeviceEnumeratorFileNode for the controller, and null clears that
        /// node.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISolmetorDeviceEnumerator DeviceEnumerator
        {
            get { return mDeviceEnumerator; }
            set
            {
                if (mDeviceEnumerator != null)
                    mDeviceEnumerator.SensorListChanged -= new SensorListChangedEventHandler(mDeviceEnumerator_SensorListChanged);

                mDeviceEnumerator = value;

                if (mDeviceEnumerator != null)
                {
                    mDeviceEnumerator.SensorListChanged += new SensorListChangedEventHandler(mDeviceEnumerator_SensorListChanged);
                    mController.DeviceNetworkNode = new DeviceEnumeratorFileNode(mDeviceEnumerator);
                    return;
                }
                mController.DeviceNetworkNode = null;
            }
        }

        /// <summary>
        /// Setting this makes the controller navigate; MoveToNode relies on the controller raising
        /// UpdateComplete once the new listing is in place.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFileNode CurrentNode
        {
            get { return mController.CurrentNode; }
            set { mController.CurrentNode = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FileViewOption ViewOption
        {
            get { return mController.ViewOption; }
            set { mController.ViewOption = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Filter
        {
            get { return mController.Filter; }
            set { mController.Filter = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName
        {
            get { return mController.FileName; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InitialDirectory
        {
            get { return mController.InitialDirectory; }
            set { mController.InitialDirectory = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISolmetorExplorerFirmware ExplorerFirmware
        {
            get { return mController.ExplorerFirmware; }
            set { mController.ExplorerFirmware = value; }
        }

        public bool IsCurrentNodeOnJobServer
        {
            get { return mController.IsCurrentNodeOnJobServer; }
        }

        /// <summary>
        /// One path per selected list item, in SelectedItems order, taken from the IFileNode stored
        /// in each item's Tag.
        /// </summary>
        public string[] FileNames
        {
            get { return listView.SelectedItems.Select(GetFileNode).Select(n => n.TargetPath).ToArray(); }
        }

        /// <summary>
        /// Same selection and order as FileNames, but uses each node's TargetPathForDisplay.
        /// </summary>
        public string[] FileNamesForDisplay
        {
            get { return listView.SelectedItems.Select(GetFileNode).Select(n => n.TargetPathForDisplay).ToArray(); }
        }

        public IFileNode[] FileNodes
        {
            get { return listView.SelectedItems.Select(GetFileNode).ToArray(); }
        }

        public bool ShowJobEncryption
        {
            get { return mController.JobEncryptionVisible; }
            set { mController.JobEncryptionVisible = value; }
        }

        public SolmetorInSightJobEncryption JobEncryption
        {
            get { return mController.JobEncryption; }
            set { mController.JobEncryption = value; }
        }

        public bool IsEditing
        {
            get { return listView.IsEditing; }
        }

        #endregion

        #region UI methods

        /// <summary>
        /// The first call appends a named separator, and every item after it is appended in call
        /// order below the built-in items. The controller is told about each item too, so it can
        /// manage the item's state.
        /// </summary>
        public void RegisterAdditionalMenuItem(FileViewRightClickMenuItem fileViewMenuItem)
        {
            if (!mAreAnyExtraMenuItemsAdded)
            {
                mAreAnyExtraMenuItemsAdded = true;
                var menuItems = mnuListView.Items;
                var separator = new RadMenuSeparatorItem() { Name = "mnuExtraItemsSeparator" };
                menuItems.Add(separator);
            }
            this.mnuListView.Items.Add(fileViewMenuItem);

            this.mController.RegisterAdditionalMenuItem(fileViewMenuItem);
        }

        /// <summary>
        /// Layout is suspended while the three panels are shown or hidden, so the table lays out
        /// once at the end. Mode is set before the enumerator and Init, so the controller knows the
        /// mode when it builds its first listing.
        /// </summary>
        public void InitializeView(FileListViewInitializeParams value)
        {
            tblFileListView.SuspendLayout();
            var mode = value.Mode;
            tblShortcuts.Visible = mode == FileListViewMode.FileBrowser;
            tblBrowserBar.Visible = mode == FileListViewMode.FileBrowser;
            tblFileNames.Visible = mode == FileListViewMode.FileBrowser;
            Mode = mode;

            DeviceEnumerator = value.Sensors;

            // Only positive lengths override the controller's own limit; zero or a negative value
            // keeps the default.
            if (value.MaxFileNameLength > 0)
                mController.MaxFileNameLength = value.MaxFileNameLength;

            // Set before Init, so the start directory is known when the controller initialises
            // with the initial sensor.
            mController.JobServerStartDir = value.JobServerStartDir;
            mController.Init(value.InitialSensor);

            // Browser mode keeps a current item at all times and allows single selection only;
            // other modes allow multiple selection.
            if (Mode == FileListViewMode.FileBrowser)
            {
                this.listView.AlwaysHaveCurrentItem = true;
                listView.MultiSelect = false;
            }
            else
                listView.MultiSelect = true;

            // initialize clipboard-dependent menus to disabled
            SetCopyPasteCutEnabled(false);

            // ResumeLayout(false) applies no layout right away; the pending layout happens with
            // the next normal layout pass.
            tblFileListView.ResumeLayout(false);
        }


        /// <summary>
        /// The null-conditional call makes this do nothing after Dispose. F5 passes refresh true to
        /// force a reload.
        /// </summary>
        public void RefreshFileList(bool refresh = false)
        {
            mController?.UpdateList(refresh);
        }


        /// <summary>
        /// Gives the controller the focused and selected mFileItems indices, so it can re-evaluate
        /// paste and the other clipboard commands.
        /// </summary>
        public void OnClipboardChanged()
        {
            if (mController != null)
                mController.OnClipboardChanged(GetFocusedIndex(), GetSelectedIndices());
        }


        /// <summary>
        /// Indices are positions in mFileItems; a selected item that is not found there is passed
        /// as -1.
        /// </summary>
        public void Cut()
        {
            this.mController.OnCutClick(GetSelectedIndices());
        }


        public void Copy()
        {
            this.mController.OnCopyClick(GetSelectedIndices());
        }


        public void Paste()
        {
            mController.OnPasteClick();
        }

        public void Delete()
        {
            this.mController.OnDeleteClick(GetSelectedIndices());
        }

        /// <summary>
        /// Acts on the focused item only, even when several items are selected.
        /// </summary>
        public void Open()
        {
            this.mController.OnOpenClick(GetFocusedIndex());
        }

        public void Rename()
        {
            this.mController.OnRenameClick(GetFocusedIndex());
        }

        /// <summary>
        /// The error table replaces the list in the same panel; the single border keeps the panel
        /// outline visible while the list is hidden.
        /// </summary>
        public void ShowErrorPanel(string header, string message)
        {
            this.listView.Visible = false;
            lblHeader.Text = header;
            lblMessage.Text = message;
            tblError.Visible = true;
            pnlListView.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Restores the list and drops the border added by ShowErrorPanel.
        /// </summary>
        public void HideErrorPanel()
        {
            tblError.Visible = false;
            this.listView.Visible = true;
            pnlListView.BorderStyle = BorderStyle.None;
        }

        // Allows us to manually implement Accelerator Keys, since RadButton is missing this ability
        public bool ProcessCommandKey(Keys keyData)
        {
            // During in-place editing only Escape and Enter are taken, to cancel or commit the
            // edit. Outside editing, only FileBrowser mode handles keys: Escape needs an enabled
            // Cancel button and Enter needs an enabled Open button. Returning false lets the host
            // process the key normally, which is the case for every key in other modes.
            if (this.listView.IsEditing)
            {
                if (keyData == Keys.Escape)
                {
                    this.listView.CancelEdit();
                    return true;
                }
                else if (keyData == Keys.Enter)
                {
                    this.listView.EndEdit();
                    return true;
                }
            }
            else if (Mode == FileListViewMode.FileBrowser)
            {
                if (keyData == Keys.Escape && btnCancel.Enabled)
                {
                    PerformCancel();
                    return true;
                }
                else if (keyData == Keys.Enter)
                {
                    if (btnOpen.Enabled)
                    {
                        // Tells the controller whether the file-name box had focus, so typed text
                        // can be treated differently from the list selection.
                        mController.OnOpen(cboFileName.ContainsFocus);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Updates the controller and the list view together, so their selection modes agree.
        /// </summary>
        public void UpdateSelectionMode(bool multiselect, bool openFile)
        {
            mController.MultipleSelect = multiselect;
            mController.OpenFile = openFile;
            listView.MultiSelect = multiselect;
        }

        public void PerformCancel()
        {
            mController.OnCancel();
        }

        /// <summary>
        /// Only the outermost call turns off list-change notifications, and only the last disposal
        /// turns them back on and schedules the delayed reset. With two nested scopes the depth
        /// goes 1, 2; the inner disposal brings it to 1 and does nothing else; the outer disposal
        /// brings it to 0, re-enables events and queues ResetBindings.
        /// </summary>
        private IDisposable SuspendListChangedEvents()
        {
            if (mSuspendListChangedEvents == 0)
                mFileItems.RaiseListChangedEvents = false;

            mSuspendListChangedEvents++;
            return new UsingStatement(() =>
            {
                // Clamping at zero means an extra disposal cannot drive the counter negative.
                mSuspendListChangedEvents = Math.Max(0, mSuspendListChangedEvents - 1);
                if (mSuspendListChangedEvents == 0)
                {
                    mFileItems.RaiseListChangedEvents = true;
                    mResetBindings?.Invoke();
                }
            });
        }

        /// <summary>
        /// Walks down a path one level at a time: it shows the given node, waits for the
        /// controller's UpdateComplete, pops the next child name, finds it case-insensitively among
        /// mFileItems and recurses. The stack is consumed in the process. Each recursive call
        /// enters its own suspension scopes before the caller's scopes end, so list and
        /// node-changed notifications stay suspended for the whole walk. Any exception, including
        /// SingleOrDefault finding two names that differ only in case, is traced and stops the
        /// walk.
        /// </summary>
        public async void MoveToNode(IFileNode node, Stack<string> relativeChildPath)
        {
            try
            {
                using (SuspendListChangedEvents())
                using (mNodeChangedEvent.Suspend())
                {
                    // Completed by a one-shot handler that removes itself, so every level waits
                    // for exactly one UpdateComplete.
                    var tcs = new TaskCompletionSource<bool>();
                    UpdateCompleteHandler handler = null;
                    handler = (object o, ThreadCompleteArgs e) =>
                    {
                        mController.UpdateComplete -= handler;
                        tcs.TrySetResult(true);
                    };
                    // The handler is attached before CurrentNode is set, so an UpdateComplete
                    // raised while that setter runs is not missed. With a null or empty stack
                    // nothing waits, and the handler removes itself on the next update.
                    mController.UpdateComplete += handler;

                    //set to the "parent"
                    CurrentNode = node;

                    if (relativeChildPath?.Count > 0)
                    {
                        await tcs.Task;
                        var name = relativeChildPath.Pop();
                        // For example, with "Jobs" on top of the stack, an item named "JOBS"
                        // matches; the child node is taken from that item's Tag.
                        var item = mFileItems.SingleOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                        var child = item?.Tag as IFileNode;
                        if (child != null)
                            MoveToNode(child, relativeChildPath);
                    }
                }
            }
            catch (Exception ex)
            {
                SolmetorTrace.TraceException(ex, nameof(MoveToNode));
            }

        }

        #endregion

        #region private methods & props

        #region init

        /// <summary>
        /// The controller is updated only if it already exists, and column visibility is recomputed
        /// later, because the columns may not have been created yet.
        /// </summary>
        private FileListViewMode Mode
        {
            get { return mMode; }
            set
            {
                mMode = value;
                if (mController != null)
                    mController.Mode = mMode;
                mUpdateColumnVisibility.Invoke();
            }
        }

        /// <summary>
        /// In FileBrowser mode the paste state is the visibility of mnuPaste; in other modes it is
        /// the stored mPasteEnabled flag.
        /// </summary>
        private bool InternalPasteEnabled
        {
            get
            {
                if (Mode != FileListViewMode.FileBrowser)
                    return mPasteEnabled;
                return mnuPaste.GetVisible();
            }
        }

        /// <summary>
        /// Only FileBrowser mode toggles these Enabled flags on list focus; other modes leave them
        /// as they are.
        /// </summary>
        private void SetCopyPasteCutEnabled(bool enabled)
        {
            if (Mode == FileListViewMode.FileBrowser)
            {
                mnuCopy.Enabled = enabled;
                mnuPaste.Enabled = enabled;
                mnuCut.Enabled = enabled;
            }
        }

        /// <summary>
        /// Task.Yield posts the continuation back to the UI context, so the rest runs after the
        /// constructor, and normally after InitializeView, has returned. The empty catch means that
        /// a missing named column or any other binding failure leaves the list partly set up
        /// without any report.
        /// </summary>
        private async void SetupListViewDeferred()
        {
            // give InitializeView a chance to prepare the controller
            await Task.Yield();
            if (mDisposeCalled)
                return;

            try
            {
                // Detached while binding, sorting and clearing the selection, so those steps do
                // not send spurious selection changes to the controller.
                listView.SelectedIndexChanged -= listView_SelectedIndexChanged;
                listView.DataSource = mFileItems;

                if (!DesignMode) // this throws a TypeLoadException at design time
                    listView.ListViewElement.DataView.Comparer = new FileListViewCustomComparer(listView.ListViewElement);

                // Use the appropriate localized text for the column headers
                listView.Columns["Name"].HeaderText = EditControls.NameColumn;
                // Columns exist only after the DataSource assignment above has generated them from
                // FileListViewItem properties.
                listView.Columns["Type"].HeaderText = EditControls.TypeColumn;
                listView.Columns["Size"].HeaderText = EditControls.SizeColumn;
                listView.Columns["DateModified"].HeaderText = EditControls.DateModifiedColumn;
                // Initial sort: by name, ascending, using the custom comparer set above.
                listView.SortDescriptors.Add("Name", ListSortDirection.Ascending);

                listView.SelectedItems.Clear();
                listView.SelectedIndexChanged += listView_SelectedIndexChanged;

                // Runs the LargeIcons setter again with the controller's current value, so the row
                // height is applied to the freshly bound list.
                LargeIcons = LargeIcons;
                FocusFileList();
                mUpdateColumnVisibility.Invoke();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Makes the list selectable and focusable first, then focuses it later, so that focus
        /// requested by other controls during startup is not taken away at once.
        /// </summary>
        private void FocusFileList()
        {
            listView.SetSelectable(true);
            listView.TabStop = true;
            listView.Focusable = true;
            mListViewFocus.Invoke().Forget(); // deferred, give others a chance to set/contend focus
        }

        /// <summary>
        /// Does nothing before the columns exist; after binding, Size and DateModified are shown
        /// only in FileBrowser mode.
        /// </summary>
        private void UpdateColumnVisibility()
        {
            if (listView.Columns.Count > 0)
            {
                bool b = Mode == FileListViewMode.FileBrowser;
                listView.Columns["Size"].Visible = b;
                listView.Columns["DateModified"].Visible = b;
            }
        }
        #endregion

        #region list view

        /// <summary>
        /// Maps the controller's FileViewType to the list view's ViewMode. An unknown value leaves
        /// the view as it was but still updates the check marks and raises ViewChanged.
        /// FullRowSelect is cleared each time.
        /// </summary>
        private void UpdateViewState(FileViewState state)
        {
            switch (state.View)
            {
                case FileViewType.Details:
                    listView.View = ViewMode.Details;
                    break;
                case FileViewType.LargeIcon:
                    listView.View = ViewMode.LargeIcon;
                    break;
                case FileViewType.List:
                    listView.View = ViewMode.List;
                    // List mode lays items out in one text column, which is widened to fit the
                    // longest name.
                    UpdateListColumnWidth();
                    break;
                case FileViewType.SmallIcon:
                    listView.View = ViewMode.SmallIcon;
                    break;
                case FileViewType.Tile:
                    listView.View = ViewMode.Tile;
                    break;
                default:
                    break;
            }
            ReadBrowserBarViewTypeState(state);

            // Keeps the context-menu view items checked the same way as the toolbar drop-down; the
            // shared click handlers read these flags.
            mnuViewThumbnails.IsChecked = state.Thumbnails;
            mnuViewTiles.IsChecked = state.Tiles;
            mnuViewList.IsChecked = state.List;
            mnuViewDetails.IsChecked = state.Details;

            FireViewChanged();
            listView.FullRowSelect = false;
        }


        /// <summary>
        /// Widens the first column to the widest item text plus the small-icon width plus 10
        /// pixels, and never narrows it. Example: current width 120 and 16-pixel icons give an
        /// extra of 26; texts measuring 80 and 130 give 106 and 156, so the column becomes 156. Any
        /// exception, such as a missing small image list, is logged and the width is left
        /// unchanged.
        /// </summary>
        private void UpdateListColumnWidth()
        {
            if (this.listView.Columns.Count == 0)
                return;

            try
            {
                float maxWidth = this.listView.Columns[0].Width;
                float width = 0;
                var extra = this.listView.SmallImageList.ImageSize.Width + 10;

                using (Graphics g = this.listView.CreateGraphics())
                {
                    foreach (var item in this.listView.Items)
                    {
                        width = g.MeasureString(item.Text, this.listView.Font).Width + extra;
                        maxWidth = Math.Max(maxWidth, width);
                    }
                }

                this.listView.Columns[0].Width = maxWidth;
            }
            catch (Exception e)
            {
                ExceptionHelper.LogAndDebug(e);
            }
        }


        /// <summary>
        /// Expects a list item bound to a FileListViewItem whose Tag holds the node; a Tag that is
        /// not an IFileNode gives null.
        /// </summary>
        private IFileNode GetFileNode(ListViewDataItem item)
        {
            var listItem = item.DataBoundItem as FileListViewItem;
            return listItem.Tag as IFileNode;
        }


        /// <summary>
        /// Translates a visual list item into its index in mFileItems, which differs from its
        /// position in the sorted view; null or unbound items give -1.
        /// </summary>
        private int GetFileItemIndex(ListViewDataItem dataItem)
        {
            int index = -1;
            if (dataItem != null)
            {
                var item = dataItem.DataBoundItem as FileListViewItem;
                if (item != null)
                    index = mFileItems.IndexOf(item);
            }
            return index;
        }


        /// <summary>
        /// One index per selected item, in SelectedItems order, possibly including -1 entries.
        /// </summary>
        private int[] GetSelectedIndices()
        {
            return listView.SelectedItems.Select(GetFileItemIndex).ToArray();
        }


        /// <summary>
        /// SelectedIndex is a position in listView.Items; it is converted to an mFileItems index,
        /// and -1 means nothing is selected.
        /// </summary>
        private int GetFocusedIndex()
        {
            if (listView.SelectedIndex == -1)
                return -1;
            return GetFileItemIndex(listView.Items[listView.SelectedIndex]);
        }


        /// <summary>
        /// Ignores out-of-range indices, including the -1 that some list-change notifications
        /// carry.
        /// </summary>
        private void UpdateListViewImageIndex(int index)
        {
            if (0 <= index && index < mFileItems.Count)
                UpdateListViewImageIndex(mFileItems[index]);
        }


        /// <summary>
        /// Posts itself to the UI thread if called from elsewhere. It then finds the visual item
        /// bound to this data item and copies the image index only when that index is zero or more.
        /// </summary>
        private void UpdateListViewImageIndex(FileListViewItem item)
        {
            if (this.listView.InvokeRequired)
            {
                mSyncContext.Post(_ => UpdateListViewImageIndex(item), null);
                return;
            }

            var listItem = listView.Items.SingleOrDefault(l => l.DataBoundItem == item);
            if (listItem != null && item.ImageIndex > -1)
                listItem.ImageIndex = item.ImageIndex;
        }


        /// <summary>
        /// Each shortcut works only when the matching menu item is visible. Backspace, Enter,
        /// Delete and F2 need no Shift, Ctrl or Alt; X, C and V need Ctrl alone; F5 ignores
        /// modifiers. For example, Ctrl+Shift+C masks to Ctrl|Shift, which is not Ctrl alone, so it
        /// is not handled.
        /// </summary>
        private bool ProcessKeyDown(Keys keys, Keys modifiers)
        {
            bool handled = false;
            switch (keys)
            {
                case Keys.F5:
                    RefreshFileList(refresh: true);
                    handled = true;
                    break;
                case Keys.Back:     // go up a level on Backspace
                    // Also requires FileBrowser mode and an enabled Up button, matching what the
                    // toolbar allows.
                    if (Mode == FileListViewMode.FileBrowser && tbbUp.Enabled && ((modifiers & (Keys.Shift | Keys.Control | Keys.Alt)) == 0))
                    {
                        mController.OnUpClicked();
                        handled = true;
                    }
                    break;
                case Keys.Return:
                    if (mnuOpen.GetVisible() && ((modifiers & (Keys.Shift | Keys.Control | Keys.Alt)) == 0))
                    {
                        Open();
                        handled = true;
                    }
                    break;
                case Keys.Delete:
                    if (mnuDelete.GetVisible() && ((modifiers & (Keys.Shift | Keys.Control | Keys.Alt)) == 0))
                    {
                        Delete();
                        handled = true;
                    }
                    break;
                case Keys.F2:
                    if (mnuRename.GetVisible() && ((modifiers & (Keys.Shift | Keys.Control | Keys.Alt)) == 0))
                    {
                        Rename();
                        handled = true;
                    }
                    break;
                case Keys.X:
                    if (mnuCut.GetVisible() && ((modifiers & (Keys.Shift | Keys.Control | Keys.Alt)) == Keys.Control))
                    {
                        Cut();
                        handled = true;
                    }
                    break;
                case Keys.C:
                    if (mnuCopy.GetVisible() && ((modifiers & (Keys.Shift | Keys.Control | Keys.Alt)) == Keys.Control))
                    {
                        Copy();
                        handled = true;
                    }
                    break;
                case Keys.V:
                    if (InternalPasteEnabled && ((modifiers & (Keys.Shift | Keys.Control | Keys.Alt)) == Keys.Control))
                    {
                        Paste();
                        handled = true;
                    }
                    break;
            }

            return handled;
        }

        #endregion

        #region EventHandler Actions

        /// <summary>
        /// The object parameter lets this method serve directly as the SendOrPostCallback when it
        /// posts itself back to the UI thread.
        /// </summary>
        private void ProcessSensorListChanged(object state = null)
        {
            // we don't care about the sensor list on Browser View
            if (Mode == FileListViewMode.FileBrowser)
                return;

            if (this.InvokeRequired)
            {
                mSyncContext.Post(new SendOrPostCallback(ProcessSensorListChanged), state);
                return;
            }

            if (mController != null)
                mController.OnInSightListChanged();
        }

        /// <summary>
        /// Reads the current focus and selection from the list view and forwards them.
        /// </summary>
        private void ProcessSelectionChange()
        {
            ProcessSelectionChange(GetFocusedIndex(), GetSelectedIndices());
        }

        private void ProcessSelectionChange(int focusIndex, int[] selectedIndices)
        {
            // Measure is invalidated afterwards because the controller may show or hide menu items
            // in response, and the open popup must resize.
            mController.OnListItemChanged(focusIndex, selectedIndices);
            mnuListView.DropDown.PopupElement.InvalidateMeasure();
        }

        #endregion

        #region Quick View

        /// <summary>
        /// Setting the list also re-applies images to the location entries that are already loaded.
        /// </summary>
        private ImageList LocationImages
        {
            get
            {
                return this.cboLocation.ImageList;
            }

            set
            {
                this.cboLocation.ImageList = value;
                UpdateItemImages();
            }
        }

        /// <summary>
        /// The low bit of ImageIndex carries the enabled state: bit 0 is cleared, then set when
        /// enabled. For example, 181 stays 181 when enabled and becomes 180 when disabled. The
        /// image list is therefore treated as pairs of an even disabled index and the odd enabled
        /// index after it.
        /// </summary>
        private static void UpdateCommandBarButtonState(CommandBarButton button, bool enabled)
        {
            button.Enabled = enabled;
            button.ImageIndex =
                (button.ImageIndex & ~1) | (enabled ? 1 : 0);
        }

        private void ReadBrowserBarState(FileViewToolBarState state)
        {
            UpdateCommandBarButtonState(tbbBack, state.Back);
            UpdateCommandBarButtonState(tbbUp, state.Up);
            UpdateCommandBarButtonState(tbbNewFolder, state.NewFolder);
        }

        /// <summary>
        /// Syncs the toolbar drop-down check marks; UpdateViewState does the same for the context
        /// menu.
        /// </summary>
        private void ReadBrowserBarViewTypeState(FileViewState state)
        {
            mnuViewDropDownThumbnails.IsChecked = state.Thumbnails;
            mnuViewDropDownTiles.IsChecked = state.Tiles;
            mnuViewDropDownList.IsChecked = state.List;
            mnuViewDropDownDetails.IsChecked = state.Details;
        }

        /// <summary>
        /// The handler is detached while the entries are replaced and the selection is set, so
        /// repopulating does not navigate. Each entry keeps its FileLocationItem in Value, which
        /// the formatting handler and UpdateItemImages read back.
        /// </summary>
        private void SetLocationItems(FileLocationItem[] items, int selectedIndex)
        {
            this.cboLocation.SelectedIndexChanged -= cboLocation_SelectedIndexChanged;
            this.cboLocation.Items.SafeClear();
            // clear the image area since we will re-populate
            this.cboLocation.ShowImageInEditorArea = false;
            // Turning the editor-area image off and on again drops the image of the previous
            // selection before the new entries are added.
            this.cboLocation.ShowImageInEditorArea = true;
            foreach (var item in items)
            {
                var dataItem = new RadListDataItem(item.Text)
                {
                    TextImageRelation = TextImageRelation.ImageBeforeText,
                    Value = item
                };
                this.cboLocation.Items.Add(dataItem);
            }

            this.cboLocation.SelectedIndex = selectedIndex;
            this.cboLocation.SelectedIndexChanged += cboLocation_SelectedIndexChanged;
            UpdateItemImages();
        }

        /// <summary>
        /// Copies images from the combo's image list to each entry by its ImageIndex; entries whose
        /// index is out of range keep whatever image they had.
        /// </summary>
        private void UpdateItemImages()
        {
            // need the location items
            if (this.cboLocation == null)
                return;
            // need the image source
            if (this.cboLocation.ImageList == null)
                return;
            // need the list of images
            var imageCollection = this.cboLocation.ImageList.Images;
            if (imageCollection == null)
                return;

            // synchronize the images
            foreach (RadListDataItem dataitem in this.cboLocation.Items)
            {
                var item = dataitem.Value as FileLocationItem;
                if (item != null && 0 <= item.ImageIndex && item.ImageIndex < imageCollection.Count)
                    dataitem.Image = imageCollection[item.ImageIndex];
            }
        }

        #endregion

        #region Shortcut Bar
        /// <summary>
        /// With CheckOnClick off, a click only asks the controller to navigate; the checked state
        /// changes only through UpdateShortcuts.
        /// </summary>
        private void InitializeToggleButtons()
        {
            ToggleButton[] tables = { btnDesktop, btnMyComputer, btnMyDocuments, btnMyInSights, btnMyNetworkPlaces, btnJobServer };
            foreach (var btn in tables)
            {
                btn.CheckOnClick = false;
            }
        }

        /// <summary>
        /// Changes state only when it differs, and repaints later so layout is recalculated after
        /// the new check state is applied.
        /// </summary>
        private void UpdateButtonPushed(ToggleButton button, bool pushed)
        {
            if (button.IsChecked != pushed)
            {
                button.IsChecked = pushed;
                mRepaintButton.Invoke(button);
            }
        }

        /// <summary>
        /// Measure and arrange are invalidated recursively so the whole button element tree lays
        /// out again.
        /// </summary>
        private void RepaintButton(ToggleButton button)
        {
            button.ButtonElement.InvalidateMeasure(true);
            button.ButtonElement.InvalidateArrange(true);
        }

        /// <summary>
        /// Remove succeeds only for bitmaps this control created, so resource images assigned as
        /// fallbacks are never disposed here.
        /// </summary>
        private void DisposeDynamicBitmap(ToggleButton button)
        {
            var img = button.Image;
            if (img != null && mDynamicShortcutImages.Remove(img))
            {
                button.Image = null;
                img.Dispose();
            }
        }

        /// <summary>
        /// Owns the bitmaps drawn from icons in UpdateToggleButton, so each one can be disposed
        /// when it is replaced or the control is disposed.
        /// </summary>
        private List<Image> mDynamicShortcutImages = new List<Image>();

        /// <summary>
        /// Frees the previous generated bitmap first, then hides the button for a null node.
        /// Otherwise the node's large icon is used: an Image as is; an Icon drawn onto a new
        /// bitmap; anything else is replaced by the fallback image.
        /// </summary>
        private void UpdateToggleButton(ToggleButton button, IFileNode node, Image fallbackImage)
        {
            DisposeDynamicBitmap(button);

            if (node == null)
            {   // No node = not applicable -- hide the button
                button.Visible = false;
                return;
            }

            Image img = null;
            var o = node.GetIcon(large: true);
            img = o as Image;
            if (img == null)
            {
                var icon = o as Icon;
                if (icon != null)
                {
                    // Any INode that returns an Icon should return a 32x32 icon
                    var bmp = new Bitmap(32, 32, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    // The bitmap is 24-bit with no alpha channel, so the icon is drawn over the
                    // control's BackColor to blend its transparent parts.
                    ExplorerImageList.DrawIcon(bmp, icon, 0, 0, this.BackColor);
                    img = bmp; // dynamically-created bitmap
                    mDynamicShortcutImages.Add(bmp);
                }
                else
                    img = fallbackImage; // fall back on static bitmap
            }

            button.Text = node.Text;
            button.Image = img;
            button.Visible = true;
        }
        #endregion

        #region ListView

        /// <summary>
        /// A null item is ignored, and SetSelected is called only when the state actually changes.
        /// </summary>
        private void UpdateListItemSelectedState(ListViewDataItem listItem, bool select)
        {
            if (listItem != null)
            {
                if (listItem.Selected && (select == false))
                {
                    listItem.SetSelected(false);
                }
                else if (select && !listItem.Selected)
                    listItem.SetSelected(true);
            }
        }

        #endregion

        #region Open/Cancel Bar
        /// <summary>
        /// Index in the filter list; -1 when nothing is selected.
        /// </summary>
        private int FileTypeIndex { get { return this.cboFileTypes.SelectedIndex; } }
        private int EncryptionIndex
        {
            get { return this.comboEncryption.SelectedIndex; }
            set { this.comboEncryption.SelectedIndex = value; }
        }

        /// <summary>
        /// Attaches error text to btnOpen through the ErrorText property.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;

        /// <summary>
        /// The order of these entries defines the index exchanged with the controller through
        /// JobEncryptionIndex and OnJobEncryptionChanged.
        /// </summary>
        private void InitializeEncryptionDropDown()
        {
            this.comboEncryption.Items.Add(EditControls.EncryptionFast);
            this.comboEncryption.Items.Add(EditControls.EncryptionLegacy);
        }

        /// <summary>
        /// Setting the text raises TextChanged, which passes the name on to the controller.
        /// </summary>
        public void SetFileName(string name)
        {
            this.cboFileName.Text = name;
        }

        /// <summary>
        /// Without the detach, refilling the history list could fire a selection change and so an
        /// OnOpen; the finally reattaches the handler even if the add fails.
        /// </summary>
        private void SetFileNames(string[] items)
        {
            this.cboFileName.SelectedIndexChanged -= cboFileName_SelectedIndexChanged;
            try
            {
                this.cboFileName.Items.SafeClear();
                this.cboFileName.Items.AddRange(items);
            }
            finally
            {
                this.cboFileName.SelectedIndexChanged += cboFileName_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// The first filter is selected while the handler is detached, so the controller is not
        /// notified of that automatic choice; with no filters nothing is selected.
        /// </summary>
        private void SetFileTypes(FileFilter[] filters)
        {
            this.cboFileTypes.SelectedIndexChanged -= cboFileTypes_SelectedIndexChanged;
            try
            {
                this.cboFileTypes.Items.SafeClear();
                this.cboFileTypes.Items.AddRange(filters.Select(f => new RadListDataItem(f.ToString(), f)).ToArray());
                if (this.cboFileTypes.Items.Count > 0)
                    this.cboFileTypes.SelectedIndex = 0;
            }
            finally
            {
                this.cboFileTypes.SelectedIndexChanged += cboFileTypes_SelectedIndexChanged;
            }
        }
        #endregion
        #endregion

        #region event Handlers

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Visibility changes are forwarded only outside design mode, where the controller
            // exists.
            if (!DesignMode)
                mController.OnVisibleChanged(Visible);
        }

        private void mDeviceEnumerator_SensorListChanged(object sender, SensorListChangedEventArgs e)
        {
            // May arrive on the enumerator's thread; ProcessSensorListChanged handles the thread
            // switch.
            ProcessSensorListChanged();
        }

        #region Menu Handlers

        private void mBrowser_BackClick(object sender, EventArgs e)
        {
            this.mController.OnBackClicked();
        }

        private void mBrowser_UpClick(object sender, EventArgs e)
        {
            this.mController.OnUpClicked();
        }

        private void mBrowser_NewFolderClick(object sender, EventArgs e)
        {
            this.mController.OnNewFolderClicked();
        }

        private void mShortcuts_DesktopClick(object sender, EventArgs e)
        {
            this.mController.OnDesktopClicked();
        }

        private void mShortcuts_MyDocumentsClick(object sender, EventArgs e)
        {
            this.mController.OnMyDocumentsClicked();
        }

        private void mShortcuts_MyComputerClick(object sender, EventArgs e)
        {
            this.mController.OnMyComputerClicked();
        }

        private void mShortcuts_MyNetworkPlacesClick(object sender, EventArgs e)
        {
            this.mController.OnMyNetworkClicked();
        }

        private void mShortcuts_MyInSightsClick(object sender, EventArgs e)
        {
            this.mController.OnMyInSightsClicked();
        }

        private void mShortcuts_JobServerClick(object sender, EventArgs e)
        {
            this.mController.OnJobServerClicked();
        }

        private void mOpenCancelPanel_OpenClick(object sender, EventArgs e)
        {
            // false tells the controller the open came from the button, not from the file-name
            // box.
            this.mController.OnOpen(false);
        }

        private void mOpenCancelPanel_CancelClick(object sender, EventArgs e)
        {
            this.PerformCancel();
        }

        private void lbl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only routes the key; preview handlers have no Handled flag to set.
            ProcessKeyDown(e.KeyCode, e.Modifiers);
        }

        /// <summary>
        /// Makes the right-clicked item selected before the menu opens, so the controller can set
        /// the menu items for it. If the item was already selected, no SelectedIndexChanged
        /// follows, so the current selection is compared with the controller's last one by key and
        /// sent only if it differs. The menu is cancelled when no item is left visible.
        /// </summary>
        private void mnuListView_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var pt = listView.PointToClient(MousePosition);
                var item = listView.GetItemAt(pt.X, pt.Y);
                // Make the right-clicked item the selected item -- does not change
                // selection state of other items
                if (listView.SelectedItem != item)
                    // Only change the selection when the right-clicked item is different
                    // This keeps reselection from clearing other SelectedItems.
                    listView.SelectedItem = item;
                else
                {   // if we didn't process selection change, do so now.
                    int fi = GetFocusedIndex();
                    int[] si = GetSelectedIndices();
                    string newKey = GenerateKey(fi, si);
                    string currKey = GenerateKey(mController.CurrentListIndex, mController.CurrentListIndices);
                    if (!string.Equals(newKey, currKey))
                        ProcessSelectionChange(fi, si);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }

            // if all the items are hidden, don't show the context menu at all
            mnuListView.NormalizeItems(); // Convenience method for Telerik ContextMenus
            if (!mnuListView.Items.Any(i => i.GetVisible()))
                e.Cancel = true;
        }

        /// <summary>
        /// Builds a comparison key that ignores selection order: focus 2 with selected {5, 1} gives
        /// "2|[1,5]", and a null array gives "2|[]".
        /// </summary>
        private static string GenerateKey(int focusIndex, int[] selectedIndices)
        {
            return $"{focusIndex}|[{string.Join(",", (selectedIndices ?? new int[0]).OrderBy(i => i))}]";
        }

        /// <summary>
        /// Both the context menu and the toolbar drop-down item call this; it checks the context
        /// item's flag, which UpdateViewState keeps equal to the drop-down's, and skips a view that
        /// is already active.
        /// </summary>
        private void mnuViewThumbnails_Click(object sender, EventArgs e)
        {
            if (!mnuViewThumbnails.IsChecked)
                mController.ViewOption = FileViewOption.Thumbnails;
        }

        private void mnuViewTiles_Click(object sender, EventArgs e)
        {
            if (!mnuViewTiles.IsChecked)
                mController.ViewOption = FileViewOption.Tiles;
        }

        private void mnuViewList_Click(object sender, EventArgs e)
        {
            if (!mnuViewList.IsChecked)
                mController.ViewOption = FileViewOption.List;
        }

        private void mnuViewDetails_Click(object sender, EventArgs e)
        {
            if (!mnuViewDetails.IsChecked)
                mController.ViewOption = FileViewOption.Details;
        }

        private void mnuCreateReport_Click(object sender, EventArgs e)
        {
            FireCreateReportClick();
        }

        private void mnuBackup_Click(object sender, EventArgs e)
        {
            FireBackupClick();
        }

        private void mnuRestore_Click(object sender, EventArgs e)
        {
            FireRestoreClick();
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            Open();
        }

        private void mnuCut_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void mnuPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void mnuRename_Click(object sender, EventArgs e)
        {
            Rename();
        }

        #endregion

        #region ListView

        /// <summary>
        /// NewIndex is an index into mFileItems, which UpdateListViewImageIndex bounds-checks. No
        /// such events arrive while a SuspendListChangedEvents scope is open.
        /// </summary>
        void mFileItems_ListChanged(object sender, ListChangedEventArgs e)
        {
            // This works around an issue with Telerik ListView where in v2011.3.1417,
            // setting Image on an embedded ListViewDataItem does NOT cause a repaint.
            if (e.ListChangedType == ListChangedType.ItemChanged)
                UpdateListViewImageIndex(e.NewIndex);

        }

        // Drag from the list
        private void listView_ItemsDragged(object sender, EventArgs e)
        {
            // The list view is passed as the drag source, together with the mFileItems indices of
            // the dragged selection.
            mController.OnItemDrag(listView, GetSelectedIndices());
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProcessSelectionChange();
        }

        private void listView_ItemMouseDoubleClick(object sender, ListViewItemEventArgs e)
        {
            // Double-clicking an item that cannot be mapped gives the controller -1.
            int index = GetFileItemIndex(e.Item);
            mController.OnListDoubleClick(index);
        }

        private void listView_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // Copies the item's image index when a visual item is bound or rebound, because the
            // list view does not take it from the data automatically.
            var item = e.Item.DataBoundItem as FileListViewItem;
            if (item != null)
                e.Item.ImageIndex = item.ImageIndex;
        }

        private void listView_ItemValueChanging(object sender, ListViewItemValueChangingEventArgs e)
        {
            int index = GetFileItemIndex(e.Item);
            // The controller returns true to reject the new name, and the edit is cancelled.
            // Convert.ToString turns a null value into an empty string.
            e.Cancel = mController.OnAfterLabelEdit(index, Convert.ToString(e.NewValue));
        }

        private void listView_ColumnCreating(object sender, ListViewColumnCreatingEventArgs e)
        {
            e.Column.Visible = sVisibleColumns.Contains(e.Column.FieldName);
        }

        #endregion

        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            mController.OnDragDrop(e);
        }

        private void listView_DragEnter(object sender, DragEventArgs e)
        {
            mController.OnDragEnter(e);
        }

        private void listView_Enter(object sender, EventArgs e)
        {
            // Entering and leaving the list toggles the clipboard menu items' Enabled flags; this
            // matters only in FileBrowser mode.
            SetCopyPasteCutEnabled(true);
        }
        private void listView_GotFocus(object sender, EventArgs e)
        {
            FireFocusChanged();
        }

        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            // The result of ProcessKeyDown decides whether the list view's own handling of the key
            // is suppressed.
            e.Handled = ProcessKeyDown(e.KeyCode, e.Modifiers);
        }

        private void listView_Leave(object sender, EventArgs e)
        {
            SetCopyPasteCutEnabled(false);
        }

        private void listView_LostFocus(object sender, EventArgs e)
        {
            FireFocusChanged();
        }


        #endregion

        private void cboLocation_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Deferred, so navigation runs after the drop-down has finished its own selection
            // processing.
            mFireOnLocationChanged.Invoke(cboLocation.SelectedIndex);
        }

        // this looks very much like Telerik's CustomFormatting example, but it needs to also reset the Padding (or else the indent leaks across several images)
        private void cboLocation_VisualListItemFormatting(object sender, VisualItemFormattingEventArgs args)
        {
            // The left padding becomes the larger of Indent × 8 and the right padding, while the
            // other sides keep their values. For example, Indent 3 with right padding 2 gives 24;
            // Indent 0 gives 2. Resetting it on every formatting call keeps a recycled visual item
            // from keeping another entry's indent.
            var item = args.VisualItem;
            item.DrawText = true;

            var data = item.Data.Value as FileLocationItem;
            if (data == null)
                return;

            var origPadding = item.Padding;
            item.Padding = new Padding(Math.Max(data.Indent * 8, origPadding.Right), origPadding.Top, origPadding.Right, origPadding.Bottom);
        }

        private void cboFileName_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // for some reason the text doesn't auto-highlight on GotFocus when the user tab's to it.
                cboFileName.DropDownListElement.TextBox.Focus();
            }
            catch(Exception ex)
            {
                // A focus failure on the inner text box is logged and otherwise ignored.
                ExceptionHelper.LogAndDebug(ex);
            }
        }

        private void cboFileName_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Choosing a history entry opens it immediately.
            this.mController.OnOpen(false);
        }

        private void cboFileName_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke is passed on, so the controller can validate the name and update the
            // Open button.
            this.mController.OnFileNameChanged(this.cboFileName.Text);
        }

        private void cboFileTypes_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // A cleared selection (-1) is not sent on.
            if (FileTypeIndex > -1)
                this.mController.OnFileTypeChanged(FileTypeIndex);
        }

        private void comboEncryption_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Sent on even when the index is -1.
            this.mController.OnJobEncryptionChanged(this.EncryptionIndex);
        }

        #region Error Text
        /// <summary>
        /// Error text is shown through the ErrorProvider next to the open button; an empty string
        /// removes it.
        /// </summary>
        private string ErrorText
        {
            get { return this.errorProvider.GetError(this.btnOpen); }
            set { this.errorProvider.SetError(this.btnOpen, value); }
        }
        #endregion

        #region IFileListView
        void IFileListView.UpdateToolBar(FileViewToolBarState state)
        {
            // Sets the Back, Up and New Folder buttons' enabled state and their matching images.
            ReadBrowserBarState(state);
        }

        void IFileListView.SetDesktop(IFileNode desktop)
        {
            // The resource image is used only when the node's icon is neither an Image nor an
            // Icon.
            UpdateToggleButton(btnDesktop, desktop, IconResources.system_Emulator_32);
        }

        void IFileListView.SetMyDocuments(IFileNode myDocuments)
        {
            UpdateToggleButton(btnMyDocuments, myDocuments, IconResources.system_FolderClosed_32);
        }

        void IFileListView.SetMyComputer(IFileNode myComputer)
        {
            UpdateToggleButton(btnMyComputer, myComputer, IconResources.system_Emulator_32);
        }

        void IFileListView.SetMyNetwork(IFileNode myNetwork)
        {
            UpdateToggleButton(btnMyNetworkPlaces, myNetwork, IconResources.opc_xConnect_32);
        }

        void IFileListView.SetMyInSights(IFileNode myInSights)
        {
            UpdateToggleButton(btnMyInSights, myInSights, IconResources.system_ViewNetwork_32);
        }

        void IFileListView.SetJobServer(IFileNode jobServer)
        {
            UpdateToggleButton(btnJobServer, jobServer, IconResources.system_RemoteJobServer_32);
        }

        void IFileListView.UpdateShortcuts(FileViewShortcutState state)
        {
            // Each button is updated only if its state changes; a null button node from the Set
            // methods keeps it hidden anyway.
            UpdateButtonPushed(btnDesktop, state.Desktop);
            UpdateButtonPushed(btnMyDocuments, state.MyDocuments);
            UpdateButtonPushed(btnMyComputer, state.MyComputer);
            UpdateButtonPushed(btnMyNetworkPlaces, state.MyNetwork);
            UpdateButtonPushed(btnMyInSights, state.MyInSights);
            UpdateButtonPushed(btnJobServer, state.JobServer);
        }

        /// <summary>
        /// These "Enabled" members set menu visibility, which the Enabled getters and the keyboard
        /// shortcuts read back.
        /// </summary>
        bool IFileListView.ViewMenuEnabled
        {
            set { mnuView.SetVisible(value); }
        }

        bool IFileListView.OpenMenuEnabled
        {
            set { mnuOpen.SetVisible(value); }
        }

        bool IFileListView.CutMenuEnabled
        {
            set { mnuCut.SetVisible(value); }
        }

        bool IFileListView.CopyMenuEnabled
        {
            set { mnuCopy.SetVisible(value); }
        }

        /// <summary>
        /// Mirrors ListPasteMenuEnabled: in FileBrowser mode this value drives mnuPaste and the
        /// other goes to mPasteEnabled; in other modes the roles are swapped.
        /// </summary>
        bool IFileListView.PasteMenuEnabled
        {
            set
            {
                if (Mode == FileListViewMode.FileBrowser)
                {
                    mnuPaste.SetVisible(value);
                }
                else
                {
                    mPasteEnabled = value;
                }
            }
        }

        bool IFileListView.ListPasteMenuEnabled
        {
            set
            {
                if (Mode == FileListViewMode.FileBrowser)
                {
                    mPasteEnabled = value;
                }
                else
                {
                    mnuPaste.SetVisible(value);
                }
            }
        }

        bool IFileListView.DeleteMenuEnabled
        {
            set { mnuDelete.SetVisible(value); }
        }

        /// <summary>
        /// In-place editing is allowed exactly when Rename is shown, so F2 and click-to-edit agree.
        /// </summary>
        bool IFileListView.RenameMenuEnabled
        {
            set
            {
                this.mnuRename.SetVisible(value);
                listView.AllowEdit = value;
            }
        }

        /// <summary>
        /// Create Report, Backup and Restore are always shown or hidden together.
        /// </summary>
        bool IFileListView.HostMenuEnabled
        {
            set
            {
                mnuCreateReport.SetVisible(value);
                mnuBackup.SetVisible(value);
                mnuRestore.SetVisible(value);
            }
        }

        void IFileListView.UpdateMenus()
        {
            // need to suspend the mnuList's menus since the sub-menu controls use margins per item to layout and since we are hiding/showing items, the changes
            // aren't picked up by the layout.
            mnuListView.DropDown.SuspendLayout();
            // Hides separators made redundant by the items that were hidden just before.
            AutoHideMenuSeparators.UpdateSeparators(mnuListView);
            mnuListView.DropDown.ResumeLayout(performLayout: true);

            FireMenusChanged();
        }

        ImageList IFileListView.LargeImages
        {
            get { return this.listView.LargeImageList; }
            set { this.listView.LargeImageList = value; }
        }

        ImageList IFileListView.SmallImages
        {
            get { return this.listView.SmallImageList; }
            set { this.listView.SmallImageList = value; }
        }

        /// <summary>
        /// Replaces the whole list in one batch; mFileItems.AddRange is a helper from this
        /// program's extensions. List mode then widens the name column to fit the new names.
        /// </summary>
        void IFileListView.SetListItems(FileListViewItem[] items)
        {
            listView.BeginUpdate();
            mFileItems.Clear();
            mFileItems.AddRange(items);
            listView.EndUpdate();

            if (listView.View == ViewMode.List)
            {
                UpdateListColumnWidth();
            }
        }

        /// <summary>
        /// With select set, any previous selection is cleared and the new item is selected and
        /// scrolled into view; if no visual item is bound to it yet, the selection simply stays
        /// empty.
        /// </summary>
        void IFileListView.AddListItem(FileListViewItem item, bool select)
        {
            mFileItems.Add(item);

            if (listView.View == ViewMode.List)
            {
                UpdateListColumnWidth();
            }

            if (select)
            {
                var itemsToSelect = listView.Items.Where(i => i.DataBoundItem == item).ToArray();
                listView.SelectedItems.Clear();
                if (itemsToSelect.Length != 0)
                {
                    listView.Select(itemsToSelect);
                    listView.ListViewElement.EnsureItemVisible(itemsToSelect[0]);
                }
            }
        }

        void IFileListView.RemoveListItem(FileListViewItem item)
        {
            mFileItems.Remove(item);

            if (listView.View == ViewMode.List)
            {
                UpdateListColumnWidth();
            }
        }

        /// <summary>
        /// Looks the item up in the DataView, the sorted set of visual items, then makes it
        /// current, selects it, and scrolls to it and to the Name column before editing. Failures,
        /// such as the item not being in the view, are logged and no edit starts.
        /// </summary>
        void IFileListView.BeginEdit(FileListViewItem item)
        {
            try
            {
                var listItem = listView.ListViewElement.DataView.SingleOrDefault(i => i.DataBoundItem == item);
                listView.CurrentItem = listItem;
                listView.Select(new[] { listItem });
                listView.ListViewElement.EnsureItemVisible(listItem);

                var nameColumn = listView.Columns["Name"];
                listView.ListViewElement.EnsureColumnVisible(nameColumn);
                listView.CurrentColumn = nameColumn;
                listView.BeginEdit();

            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }
        }

        void IFileListView.UpdateItem(FileListViewItem item)
        {
            var idx = mFileItems.IndexOf(item);
            // ResetItem raises ItemChanged, so mFileItems_ListChanged then refreshes the visual
            // item's image.
            mFileItems.ResetItem(idx);
        }

        void IFileListView.ClearListItems()
        {
            this.mFileItems.Clear();
        }

        void IFileListView.ClearListSelection()
        {
            listView.SelectedItems.Clear();
        }

        void IFileListView.SelectItemInList(FileListViewItem item, bool select)
        {
            if (item != null)
            {
                var listItems = listView.Items.Where(i => i.DataBoundItem == item);
                foreach (var listItem in listItems)
                    UpdateListItemSelectedState(listItem, select);
            }
        }

        /// <summary>
        /// Resets at once, unlike the delayed reset used when list-change suspension ends.
        /// </summary>
        void IFileListView.RefreshList()
        {
            mFileItems.ResetBindings();
        }

        /// <summary>
        /// Outside FileBrowser mode the getter reports null, while the setter always stores the
        /// list.
        /// </summary>
        ImageList IFileListView.LocationImages
        {
            get
            {
                if (Mode == FileListViewMode.FileBrowser)
                {
                    return LocationImages;
                }
                return null;
            }
            set
            {
                LocationImages = value;
            }
        }

        void IFileListView.AddLocationItems(FileLocationItem[] items, int selectedIndex)
        {
            if (Mode == FileListViewMode.FileBrowser)
            {
                SetLocationItems(items, selectedIndex);
            }
        }

        /// <summary>
        /// Commits any rename in progress first, so the controller sees the edit before the view
        /// changes; the null-conditional call ignores requests after Dispose.
        /// </summary>
        void IFileListView.UpdateViews(FileViewState state)
        {
            listView.EndEdit();
            mUpdateViewState?.Invoke(state);
        }

        /// <summary>
        /// The getter reports false outside FileBrowser mode, whatever the button's actual state.
        /// </summary>
        bool IFileListView.OpenEnabled
        {
            get
            {
                if (Mode == FileListViewMode.FileBrowser)
                {
                    return this.btnOpen.Enabled;
                }
                return false;
            }
            set
            {
                this.btnOpen.Enabled = value;
            }
        }

        /// <summary>
        /// The getter reports an empty string outside FileBrowser mode.
        /// </summary>
        string IFileListView.OpenErrorInfo
        {
            get
            {
                if (Mode == FileListViewMode.FileBrowser)
                {
                    return ErrorText;
                }
                return String.Empty;
            }
            set
            {
                ErrorText = value;
            }
        }

        void IFileListView.UpdateOpenText(bool folderSelected)
        {
            // A selected folder shows the shared open caption; otherwise the caller's text from
            // OpenText comes back.
            btnOpen.Text = folderSelected ? EditControls.FileDialog_OpenButton : mOkButtonText;
        }

        /// <summary>
        /// Reads back an empty string outside FileBrowser mode, but always writes the box, which
        /// raises TextChanged.
        /// </summary>
        string IFileListView.FileNameText
        {
            get
            {
                if (Mode == FileListViewMode.FileBrowser)
                {
                    return this.cboFileName.Text;
                }
                return string.Empty;
            }
            set
            {
                this.cboFileName.Text = value;
            }
        }

        /// <summary>
        /// History goes to the file-name drop-down only in FileBrowser mode; otherwise it is
        /// dropped.
        /// </summary>
        string[] IFileListView.History
        {
            set
            {
                if (Mode == FileListViewMode.FileBrowser)
                {
                    SetFileNames(value);
                }
            }
        }

        /// <summary>
        /// Filters are ignored outside FileBrowser mode, where the file-type list is hidden.
        /// </summary>
        void IFileListView.AddFileFilters(FileFilter[] filters)
        {
            if (Mode == FileListViewMode.FileBrowser)
            {
                this.SetFileTypes(filters);
            }
        }

        void IFileListView.OnNodeChanged()
        {
            // MoveToNode holds this counter suspended, so intermediate nodes on a multi-level walk
            // do not raise NodeChanged.
            if (!mNodeChangedEvent.IsSuspended)
                FireNodeChanged();
        }

        SolmetorDialogResult IFileListView.ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon)
        {
            // The cast gives both sides of ?? a common type; while a progress dialog is open, it
            // owns the message box.
            return SolmetorMessageBox.Show((IWin32Window)mCurrentProgressDlg ?? this, text, caption, buttons, icon);
        }

        /// <summary>
        /// A null exception means there is no error and hides the panel; otherwise the error text
        /// becomes the header and the exception message the body.
        /// </summary>
        void IFileListView.ShowErrorPanel(string error, Exception ex)
        {
            if (ex != null)
            {
                this.ShowErrorPanel(error, ex.Message);
            }
            else
            {
                HideErrorPanel();
            }
        }


        /// <summary>
        /// Blocks in a modal dialog until the thread's dialog closes, disposes it, clears the owner
        /// reference and returns true regardless of outcome.
        /// </summary>
        bool IFileListView.ShowProgressDialog(ProgressThread thread)
        {
            using (var dialog = mCurrentProgressDlg = new ProgressDialog(thread))
                dialog.ShowDialog();
            mCurrentProgressDlg = null;
            return true;
        }

        void IFileListView.Close(DialogResult dialogResult)
        {
            this.FireCloseRequested(dialogResult);
        }

        /// <summary>
        /// The getter reports -1 outside FileBrowser mode; the setter always changes the selection,
        /// which raises OnJobEncryptionChanged.
        /// </summary>
        int IFileListView.JobEncryptionIndex
        {
            get
            {
                if (Mode == FileListViewMode.FileBrowser)
                {
                    return this.EncryptionIndex;
                }
                return -1;
            }
            set
            {
                this.EncryptionIndex = value;
            }
        }

        bool IFileListView.JobEncryptionVisible
        {
            set
            {
                // The label and the drop-down are shown or hidden together.
                comboEncryption.Visible = value;
                labelEncryption.Visible = value;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container for the non-visual components (image source, context menus, error provider),
        /// disposed by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.ListView listView;
        private System.Windows.Forms.TableLayoutPanel tblError;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblMessage;
        private Cognex.Explorer.ExplorerImageList mImageSource;
        private Cognex.InSight.Controls.UI.ContextMenuManager mnuManager;
        private Telerik.WinControls.UI.RadContextMenu mnuListView;
        private Telerik.WinControls.UI.RadMenuItem mnuView;
        private Telerik.WinControls.UI.RadMenuItem mnuViewThumbnails;
        private Telerik.WinControls.UI.RadMenuItem mnuViewTiles;
        private Telerik.WinControls.UI.RadMenuItem mnuViewList;
        private Telerik.WinControls.UI.RadMenuItem mnuViewDetails;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSeparator1;
        private Telerik.WinControls.UI.RadMenuItem mnuOpen;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSeparator2;
        private Telerik.WinControls.UI.RadMenuItem mnuCut;
        private Telerik.WinControls.UI.RadMenuItem mnuCopy;
        private Telerik.WinControls.UI.RadMenuItem mnuPaste;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSeparator3;
        private Telerik.WinControls.UI.RadMenuItem mnuDelete;
        private Telerik.WinControls.UI.RadMenuItem mnuRename;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSeparator4;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateReport;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSeparator5;
        private Telerik.WinControls.UI.RadMenuItem mnuBackup;
        private Telerik.WinControls.UI.RadMenuItem mnuRestore;
        private System.Windows.Forms.Panel pnlListView;
        private System.Windows.Forms.TableLayoutPanel tblFileListView;
        private System.Windows.Forms.TableLayoutPanel tblShortcuts;
        private Cognex.InSight.Controls.UI.ToggleButton btnDesktop;
        private Cognex.InSight.Controls.UI.ToggleButton btnMyDocuments;
        private Cognex.InSight.Controls.UI.ToggleButton btnMyComputer;
        private Cognex.InSight.Controls.UI.ToggleButton btnMyNetworkPlaces;
        private Cognex.InSight.Controls.UI.ToggleButton btnMyInSights;
        private Cognex.InSight.Controls.UI.ToggleButton btnJobServer;
        private System.Windows.Forms.TableLayoutPanel tblBrowserBar;
        private Cognex.InSight.Controls.UI.DropDownList cboLocation;
        private Cognex.InSight.Controls.UI.CommandBar cbarCommands;
        private Telerik.WinControls.UI.CommandBarRowElement cbarRow;
        private Telerik.WinControls.UI.CommandBarStripElement cbarStrip;
        private Telerik.WinControls.UI.CommandBarButton tbbBack;
        private Telerik.WinControls.UI.CommandBarButton tbbUp;
        private Telerik.WinControls.UI.CommandBarButton tbbNewFolder;
        private Telerik.WinControls.UI.CommandBarDropDownButton tbbView;
        private Telerik.WinControls.UI.RadMenuItem mnuViewDropDownThumbnails;
        private Telerik.WinControls.UI.RadMenuItem mnuViewDropDownTiles;
        private Telerik.WinControls.UI.RadMenuItem mnuViewDropDownList;
        private Telerik.WinControls.UI.RadMenuItem mnuViewDropDownDetails;
        private Cognex.Controls.Label lblLookIn;
        private System.Windows.Forms.TableLayoutPanel tblFileNames;
        private Cognex.Controls.Label lblFileName;
        private Cognex.Controls.Label lblFileTypes;
        private Cognex.Controls.Label labelEncryption;
        private Cognex.InSight.Controls.UI.DropDownList cboFileName;
        private Cognex.InSight.Controls.UI.DropDownList cboFileTypes;
        private Cognex.InSight.Controls.UI.DropDownList comboEncryption;
        private System.Windows.Forms.TableLayoutPanel tblOkCancel;
        private Cognex.InSight.Controls.UI.Button btnOpen;
        private Cognex.InSight.Controls.UI.Button btnCancel;

        /// <summary>
        /// Designer-built layout: most captions, sizes and positions come from the resource file.
        /// The context menu is attached to the list view through mnuManager, and the context-menu
        /// view items get their Click handlers here, while the toolbar drop-down items are wired in
        /// the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileListView));
            this.listView = new Cognex.InSight.Controls.UI.ListView();
            this.tblError = new System.Windows.Forms.TableLayoutPanel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.mImageSource = new Cognex.Explorer.ExplorerImageList(this.components);
            this.mnuListView = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuView = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewThumbnails = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewTiles = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewList = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewDetails = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuOpen = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSeparator2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuCut = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCopy = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPaste = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSeparator3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRename = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSeparator4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuCreateReport = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSeparator5 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuBackup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRestore = new Telerik.WinControls.UI.RadMenuItem();
            this.cbarCommands = new Cognex.InSight.Controls.UI.CommandBar();
            this.cbarRow = new Telerik.WinControls.UI.CommandBarRowElement();
            this.cbarStrip = new Telerik.WinControls.UI.CommandBarStripElement();
            this.tbbBack = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbUp = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbNewFolder = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbView = new Telerik.WinControls.UI.CommandBarDropDownButton();
            this.mnuViewDropDownThumbnails = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewDropDownTiles = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewDropDownList = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewDropDownDetails = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuManager = new Cognex.InSight.Controls.UI.ContextMenuManager(this.components);
            this.pnlListView = new System.Windows.Forms.Panel();
            this.tblFileListView = new System.Windows.Forms.TableLayoutPanel();
            this.tblBrowserBar = new System.Windows.Forms.TableLayoutPanel();
            this.cboLocation = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblLookIn = new Cognex.Controls.Label();
            this.tblShortcuts = new System.Windows.Forms.TableLayoutPanel();
            this.btnDesktop = new Cognex.InSight.Controls.UI.ToggleButton();
            this.btnMyDocuments = new Cognex.InSight.Controls.UI.ToggleButton();
            this.btnMyComputer = new Cognex.InSight.Controls.UI.ToggleButton();
            this.btnMyNetworkPlaces = new Cognex.InSight.Controls.UI.ToggleButton();
            this.btnMyInSights = new Cognex.InSight.Controls.UI.ToggleButton();
            this.btnJobServer = new Cognex.InSight.Controls.UI.ToggleButton();
            this.tblFileNames = new System.Windows.Forms.TableLayoutPanel();
            this.labelEncryption = new Cognex.Controls.Label();
            this.lblFileName = new Cognex.Controls.Label();
            this.lblFileTypes = new Cognex.Controls.Label();
            this.cboFileName = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboFileTypes = new Cognex.InSight.Controls.UI.DropDownList();
            this.comboEncryption = new Cognex.InSight.Controls.UI.DropDownList();
            this.tblOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.btnOpen = new Cognex.InSight.Controls.UI.Button();
            this.btnCancel = new Cognex.InSight.Controls.UI.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
            this.tblError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbarCommands)).BeginInit();
            this.pnlListView.SuspendLayout();
            this.tblFileListView.SuspendLayout();
            this.tblBrowserBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLocation)).BeginInit();
            this.tblShortcuts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesktop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMyDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMyComputer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMyNetworkPlaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMyInSights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJobServer)).BeginInit();
            this.tblFileNames.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEncryption)).BeginInit();
            this.tblOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.AllowDrop = true;
            this.listView.AllowRemove = false;
            this.listView.AlwaysHaveCurrentItem = false;
            resources.ApplyResources(this.listView, "listView");
            this.listView.EnableColumnSort = true;
            this.listView.EnableSorting = true;
            this.listView.FullRowSelect = false;
            this.listView.HeaderHeight = 24F;
            this.listView.ItemSize = new System.Drawing.Size(0, 21);
            this.listView.LargeImageList = null;
            this.listView.Name = "listView";
            this.mnuManager.SetRadContextMenu(this.listView, this.mnuListView);
            // 
            // tblError
            // 
            resources.ApplyResources(this.tblError, "tblError");
            this.tblError.Controls.Add(this.lblHeader, 0, 0);
            this.tblError.Controls.Add(this.lblMessage, 0, 2);
            this.tblError.Name = "tblError";
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // mnuListView
            // 
            this.mImageSource.SetImageSource(this.mnuListView, Cognex.Explorer.ImageListType.All_16x16);
            this.mnuListView.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuView,
            this.mnuSeparator1,
            this.mnuOpen,
            this.mnuSeparator2,
            this.mnuCut,
            this.mnuCopy,
            this.mnuPaste,
            this.mnuSeparator3,
            this.mnuDelete,
            this.mnuRename,
            this.mnuSeparator4,
            this.mnuCreateReport,
            this.mnuSeparator5,
            this.mnuBackup,
            this.mnuRestore});
            // 
            // mnuView
            // 
            resources.ApplyResources(this.mnuView, "mnuView");
            this.mnuView.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuViewThumbnails,
            this.mnuViewTiles,
            this.mnuViewList,
            this.mnuViewDetails});
            this.mnuView.Name = "mnuView";
            this.mnuView.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewThumbnails
            // 
            resources.ApplyResources(this.mnuViewThumbnails, "mnuViewThumbnails");
            this.mnuViewThumbnails.Name = "mnuViewThumbnails";
            this.mnuViewThumbnails.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuViewThumbnails.Click += new System.EventHandler(this.mnuViewThumbnails_Click);
            // 
            // mnuViewTiles
            // 
            resources.ApplyResources(this.mnuViewTiles, "mnuViewTiles");
            this.mnuViewTiles.Name = "mnuViewTiles";
            this.mnuViewTiles.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuViewTiles.Click += new System.EventHandler(this.mnuViewTiles_Click);
            // 
            // mnuViewList
            // 
            resources.ApplyResources(this.mnuViewList, "mnuViewList");
            this.mnuViewList.Name = "mnuViewList";
            this.mnuViewList.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuViewList.Click += new System.EventHandler(this.mnuViewList_Click);
            // 
            // mnuViewDetails
            // 
            resources.ApplyResources(this.mnuViewDetails, "mnuViewDetails");
            this.mnuViewDetails.Name = "mnuViewDetails";
            this.mnuViewDetails.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuViewDetails.Click += new System.EventHandler(this.mnuViewDetails_Click);
            // 
            // mnuSeparator1
            // 
            this.mnuSeparator1.Name = "mnuSeparator1";
            this.mnuSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuOpen
            // 
            resources.ApplyResources(this.mnuOpen, "mnuOpen");
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSeparator2
            // 
            this.mnuSeparator2.Name = "mnuSeparator2";
            this.mnuSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCut
            // 
            resources.ApplyResources(this.mnuCut, "mnuCut");
            this.mnuCut.Name = "mnuCut";
            this.mnuCut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
            // 
            // mnuCopy
            // 
            resources.ApplyResources(this.mnuCopy, "mnuCopy");
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuPaste
            // 
            resources.ApplyResources(this.mnuPaste, "mnuPaste");
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // mnuSeparator3
            // 
            this.mnuSeparator3.Name = "mnuSeparator3";
            this.mnuSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuDelete
            // 
            resources.ApplyResources(this.mnuDelete, "mnuDelete");
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuRename
            // 
            resources.ApplyResources(this.mnuRename, "mnuRename");
            this.mnuRename.Name = "mnuRename";
            this.mnuRename.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuRename.Click += new System.EventHandler(this.mnuRename_Click);
            // 
            // mnuSeparator4
            // 
            this.mnuSeparator4.Name = "mnuSeparator4";
            this.mnuSeparator4.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCreateReport
            // 
            resources.ApplyResources(this.mnuCreateReport, "mnuCreateReport");
            this.mnuCreateReport.Name = "mnuCreateReport";
            this.mnuCreateReport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuCreateReport.Click += new System.EventHandler(this.mnuCreateReport_Click);
            // 
            // mnuSeparator5
            // 
            this.mnuSeparator5.Name = "mnuSeparator5";
            this.mnuSeparator5.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuBackup
            // 
            resources.ApplyResources(this.mnuBackup, "mnuBackup");
            this.mnuBackup.Name = "mnuBackup";
            this.mnuBackup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuBackup.Click += new System.EventHandler(this.mnuBackup_Click);
            // 
            // mnuRestore
            // 
            resources.ApplyResources(this.mnuRestore, "mnuRestore");
            this.mnuRestore.Name = "mnuRestore";
            this.mnuRestore.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuRestore.Click += new System.EventHandler(this.mnuRestore_Click);
            // 
            // cbarCommands
            // 
            resources.ApplyResources(this.cbarCommands, "cbarCommands");
            this.mImageSource.SetImageSource(this.cbarCommands, Cognex.Explorer.ImageListType.All_16x16);
            this.cbarCommands.Name = "cbarCommands";
            this.cbarCommands.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.cbarRow});
            ((Telerik.WinControls.UI.RadCommandBarElement)(this.cbarCommands.GetChildAt(0))).BorderWidth = 1F;
            // 
            // cbarRow
            // 
            resources.ApplyResources(this.cbarRow, "cbarRow");
            this.cbarRow.BorderBoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
            this.cbarRow.MinSize = new System.Drawing.Size(25, 25);
            this.cbarRow.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.cbarStrip});
            // 
            // cbarStrip
            // 
            resources.ApplyResources(this.cbarStrip, "cbarStrip");
            this.cbarStrip.DrawBorder = false;
            this.cbarStrip.DrawFill = false;
            // 
            // 
            // 
            this.cbarStrip.Grip.AccessibleDescription = resources.GetString("resource.AccessibleDescription");
            this.cbarStrip.Grip.AccessibleName = resources.GetString("resource.AccessibleName");
            this.cbarStrip.Grip.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment")));
            this.cbarStrip.Grip.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform")));
            this.cbarStrip.Grip.FlipText = ((bool)(resources.GetObject("resource.FlipText")));
            this.cbarStrip.Grip.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin")));
            this.cbarStrip.Grip.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));
            this.cbarStrip.Grip.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft")));
            this.cbarStrip.Grip.Text = resources.GetString("resource.Text");
            this.cbarStrip.Grip.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation")));
            this.cbarStrip.Grip.TextWrap = ((bool)(resources.GetObject("resource.TextWrap")));
            this.cbarStrip.Grip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.cbarStrip.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.tbbBack,
            this.tbbUp,
            this.tbbNewFolder,
            this.tbbView});
            this.cbarStrip.Name = "commandBarStripElement1";
            // 
            // 
            // 
            this.cbarStrip.OverflowButton.AccessibleDescription = resources.GetString("resource.AccessibleDescription1");
            this.cbarStrip.OverflowButton.AccessibleName = resources.GetString("resource.AccessibleName1");
            this.cbarStrip.OverflowButton.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment1")));
            this.cbarStrip.OverflowButton.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform1")));
            this.cbarStrip.OverflowButton.FlipText = ((bool)(resources.GetObject("resource.FlipText1")));
            this.cbarStrip.OverflowButton.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin1")));
            this.cbarStrip.OverflowButton.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding1")));
            this.cbarStrip.OverflowButton.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft1")));
            this.cbarStrip.OverflowButton.Text = resources.GetString("resource.Text1");
            this.cbarStrip.OverflowButton.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation1")));
            this.cbarStrip.OverflowButton.TextWrap = ((bool)(resources.GetObject("resource.TextWrap1")));
            this.cbarStrip.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.cbarStrip.StretchHorizontally = true;
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.cbarStrip.GetChildAt(0))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.cbarStrip.GetChildAt(0))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.cbarStrip.GetChildAt(0))).FlipText = ((bool)(resources.GetObject("resource.FlipText")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.cbarStrip.GetChildAt(0))).Text = resources.GetString("resource.Text");
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.cbarStrip.GetChildAt(0))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.cbarStrip.GetChildAt(0))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.cbarStrip.GetChildAt(0))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.cbarStrip.GetChildAt(0))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.cbarStrip.GetChildAt(0))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.cbarStrip.GetChildAt(0))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbarStrip.GetChildAt(2))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbarStrip.GetChildAt(2))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbarStrip.GetChildAt(2))).FlipText = ((bool)(resources.GetObject("resource.FlipText1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbarStrip.GetChildAt(2))).Text = resources.GetString("resource.Text1");
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbarStrip.GetChildAt(2))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbarStrip.GetChildAt(2))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbarStrip.GetChildAt(2))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbarStrip.GetChildAt(2))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbarStrip.GetChildAt(2))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbarStrip.GetChildAt(2))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform1")));
            // 
            // tbbBack
            // 
            resources.ApplyResources(this.tbbBack, "tbbBack");
            this.tbbBack.DrawText = false;
            this.tbbBack.Image = ((System.Drawing.Image)(resources.GetObject("tbbBack.Image")));
            this.tbbBack.ImageIndex = 205;
            this.tbbBack.Name = "tbbBack";
            this.tbbBack.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbUp
            // 
            resources.ApplyResources(this.tbbUp, "tbbUp");
            this.tbbUp.DrawText = false;
            this.tbbUp.Image = ((System.Drawing.Image)(resources.GetObject("tbbUp.Image")));
            this.tbbUp.ImageIndex = 181;
            this.tbbUp.Name = "tbbUp";
            this.tbbUp.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbNewFolder
            // 
            resources.ApplyResources(this.tbbNewFolder, "tbbNewFolder");
            this.tbbNewFolder.DrawText = false;
            this.tbbNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("tbbNewFolder.Image")));
            this.tbbNewFolder.ImageIndex = 207;
            this.tbbNewFolder.Name = "tbbNewFolder";
            this.tbbNewFolder.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbView
            // 
            resources.ApplyResources(this.tbbView, "tbbView");
            this.tbbView.DrawText = false;
            this.tbbView.Image = ((System.Drawing.Image)(resources.GetObject("tbbView.Image")));
            this.tbbView.ImageIndex = 209;
            this.tbbView.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuViewDropDownThumbnails,
            this.mnuViewDropDownTiles,
            this.mnuViewDropDownList,
            this.mnuViewDropDownDetails});
            this.tbbView.Name = "tbbView";
            this.tbbView.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewDropDownThumbnails
            // 
            resources.ApplyResources(this.mnuViewDropDownThumbnails, "mnuViewDropDownThumbnails");
            this.mnuViewDropDownThumbnails.Name = "mnuViewDropDownThumbnails";
            this.mnuViewDropDownThumbnails.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewDropDownTiles
            // 
            resources.ApplyResources(this.mnuViewDropDownTiles, "mnuViewDropDownTiles");
            this.mnuViewDropDownTiles.Name = "mnuViewDropDownTiles";
            this.mnuViewDropDownTiles.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewDropDownList
            // 
            resources.ApplyResources(this.mnuViewDropDownList, "mnuViewDropDownList");
            this.mnuViewDropDownList.Name = "mnuViewDropDownList";
            this.mnuViewDropDownList.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewDropDownDetails
            // 
            resources.ApplyResources(this.mnuViewDropDownDetails, "mnuViewDropDownDetails");
            this.mnuViewDropDownDetails.Name = "mnuViewDropDownDetails";
            this.mnuViewDropDownDetails.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // pnlListView
            // 
            this.pnlListView.Controls.Add(this.listView);
            this.pnlListView.Controls.Add(this.tblError);
            resources.ApplyResources(this.pnlListView, "pnlListView");
            this.pnlListView.Name = "pnlListView";
            // 
            // tblFileListView
            // 
            resources.ApplyResources(this.tblFileListView, "tblFileListView");
            this.tblFileListView.Controls.Add(this.tblBrowserBar, 0, 0);
            this.tblFileListView.Controls.Add(this.tblShortcuts, 0, 1);
            this.tblFileListView.Controls.Add(this.pnlListView, 1, 1);
            this.tblFileListView.Controls.Add(this.tblFileNames, 1, 2);
            this.tblFileListView.Name = "tblFileListView";
            // 
            // tblBrowserBar
            // 
            resources.ApplyResources(this.tblBrowserBar, "tblBrowserBar");
            this.tblFileListView.SetColumnSpan(this.tblBrowserBar, 2);
            this.tblBrowserBar.Controls.Add(this.cboLocation, 1, 0);
            this.tblBrowserBar.Controls.Add(this.cbarCommands, 2, 0);
            this.tblBrowserBar.Controls.Add(this.lblLookIn, 0, 0);
            this.tblBrowserBar.Name = "tblBrowserBar";
            // 
            // cboLocation
            // 
            resources.ApplyResources(this.cboLocation, "cboLocation");
            this.cboLocation.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboLocation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboLocation.SelectedTextValue = null;
            this.cboLocation.SuspendSelectionEvents = false;
            // 
            // lblLookIn
            // 
            resources.ApplyResources(this.lblLookIn, "lblLookIn");
            this.lblLookIn.BackColor = System.Drawing.Color.Transparent;
            this.lblLookIn.Name = "lblLookIn";
            // 
            // tblShortcuts
            // 
            resources.ApplyResources(this.tblShortcuts, "tblShortcuts");
            this.tblShortcuts.Controls.Add(this.btnDesktop, 0, 0);
            this.tblShortcuts.Controls.Add(this.btnMyDocuments, 0, 1);
            this.tblShortcuts.Controls.Add(this.btnMyComputer, 0, 2);
            this.tblShortcuts.Controls.Add(this.btnMyNetworkPlaces, 0, 3);
            this.tblShortcuts.Controls.Add(this.btnMyInSights, 0, 4);
            this.tblShortcuts.Controls.Add(this.btnJobServer, 0, 5);
            this.tblShortcuts.Name = "tblShortcuts";
            this.tblFileListView.SetRowSpan(this.tblShortcuts, 2);
            // 
            // btnDesktop
            // 
            resources.ApplyResources(this.btnDesktop, "btnDesktop");
            this.btnDesktop.Name = "btnDesktop";
            // 
            // 
            // 
            this.btnDesktop.RootElement.AccessibleDescription = resources.GetString("btnDesktop.RootElement.AccessibleDescription");
            this.btnDesktop.RootElement.AccessibleName = resources.GetString("btnDesktop.RootElement.AccessibleName");
            this.btnDesktop.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDesktop.RootElement.Alignment")));
            this.btnDesktop.RootElement.AngleTransform = ((float)(resources.GetObject("btnDesktop.RootElement.AngleTransform")));
            this.btnDesktop.RootElement.FlipText = ((bool)(resources.GetObject("btnDesktop.RootElement.FlipText")));
            this.btnDesktop.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnDesktop.RootElement.Margin")));
            this.btnDesktop.RootElement.MinSize = new System.Drawing.Size(94, 58);
            this.btnDesktop.RootElement.Text = resources.GetString("btnDesktop.RootElement.Text");
            this.btnDesktop.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnDesktop.RootElement.TextOrientation")));
            // 
            // btnMyDocuments
            // 
            resources.ApplyResources(this.btnMyDocuments, "btnMyDocuments");
            this.btnMyDocuments.Name = "btnMyDocuments";
            // 
            // 
            // 
            this.btnMyDocuments.RootElement.AccessibleDescription = resources.GetString("btnMyDocuments.RootElement.AccessibleDescription");
            this.btnMyDocuments.RootElement.AccessibleName = resources.GetString("btnMyDocuments.RootElement.AccessibleName");
            this.btnMyDocuments.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnMyDocuments.RootElement.Alignment")));
            this.btnMyDocuments.RootElement.AngleTransform = ((float)(resources.GetObject("btnMyDocuments.RootElement.AngleTransform")));
            this.btnMyDocuments.RootElement.FlipText = ((bool)(resources.GetObject("btnMyDocuments.RootElement.FlipText")));
            this.btnMyDocuments.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnMyDocuments.RootElement.Margin")));
            this.btnMyDocuments.RootElement.MinSize = new System.Drawing.Size(94, 58);
            this.btnMyDocuments.RootElement.Text = resources.GetString("btnMyDocuments.RootElement.Text");
            this.btnMyDocuments.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnMyDocuments.RootElement.TextOrientation")));
            // 
            // btnMyComputer
            // 
            resources.ApplyResources(this.btnMyComputer, "btnMyComputer");
            this.btnMyComputer.Name = "btnMyComputer";
            // 
            // 
            // 
            this.btnMyComputer.RootElement.AccessibleDescription = resources.GetString("btnMyComputer.RootElement.AccessibleDescription");
            this.btnMyComputer.RootElement.AccessibleName = resources.GetString("btnMyComputer.RootElement.AccessibleName");
            this.btnMyComputer.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnMyComputer.RootElement.Alignment")));
            this.btnMyComputer.RootElement.AngleTransform = ((float)(resources.GetObject("btnMyComputer.RootElement.AngleTransform")));
            this.btnMyComputer.RootElement.FlipText = ((bool)(resources.GetObject("btnMyComputer.RootElement.FlipText")));
            this.btnMyComputer.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnMyComputer.RootElement.Margin")));
            this.btnMyComputer.RootElement.MinSize = new System.Drawing.Size(94, 58);
            this.btnMyComputer.RootElement.Text = resources.GetString("btnMyComputer.RootElement.Text");
            this.btnMyComputer.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnMyComputer.RootElement.TextOrientation")));
            // 
            // btnMyNetworkPlaces
            // 
            resources.ApplyResources(this.btnMyNetworkPlaces, "btnMyNetworkPlaces");
            this.btnMyNetworkPlaces.Name = "btnMyNetworkPlaces";
            // 
            // 
            // 
            this.btnMyNetworkPlaces.RootElement.AccessibleDescription = resources.GetString("btnMyNetworkPlaces.RootElement.AccessibleDescription");
            this.btnMyNetworkPlaces.RootElement.AccessibleName = resources.GetString("btnMyNetworkPlaces.RootElement.AccessibleName");
            this.btnMyNetworkPlaces.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnMyNetworkPlaces.RootElement.Alignment")));
            this.btnMyNetworkPlaces.RootElement.AngleTransform = ((float)(resources.GetObject("btnMyNetworkPlaces.RootElement.AngleTransform")));
            this.btnMyNetworkPlaces.RootElement.FlipText = ((bool)(resources.GetObject("btnMyNetworkPlaces.RootElement.FlipText")));
            this.btnMyNetworkPlaces.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnMyNetworkPlaces.RootElement.Margin")));
            this.btnMyNetworkPlaces.RootElement.MinSize = new System.Drawing.Size(94, 58);
            this.btnMyNetworkPlaces.RootElement.Text = resources.GetString("btnMyNetworkPlaces.RootElement.Text");
            this.btnMyNetworkPlaces.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnMyNetworkPlaces.RootElement.TextOrientation")));
            // 
            // btnMyInSights
            // 
            resources.ApplyResources(this.btnMyInSights, "btnMyInSights");
            this.btnMyInSights.Name = "btnMyInSights";
            // 
            // 
            // 
            this.btnMyInSights.RootElement.AccessibleDescription = resources.GetString("btnMyInSights.RootElement.AccessibleDescription");
            this.btnMyInSights.RootElement.AccessibleName = resources.GetString("btnMyInSights.RootElement.AccessibleName");
            this.btnMyInSights.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnMyInSights.RootElement.Alignment")));
            this.btnMyInSights.RootElement.AngleTransform = ((float)(resources.GetObject("btnMyInSights.RootElement.AngleTransform")));
            this.btnMyInSights.RootElement.FlipText = ((bool)(resources.GetObject("btnMyInSights.RootElement.FlipText")));
            this.btnMyInSights.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnMyInSights.RootElement.Margin")));
            this.btnMyInSights.RootElement.MinSize = new System.Drawing.Size(94, 58);
            this.btnMyInSights.RootElement.Text = resources.GetString("btnMyInSights.RootElement.Text");
            this.btnMyInSights.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnMyInSights.RootElement.TextOrientation")));
            // 
            // btnJobServer
            // 
            resources.ApplyResources(this.btnJobServer, "btnJobServer");
            this.btnJobServer.Name = "btnJobServer";
            // 
            // 
            // 
            this.btnJobServer.RootElement.AccessibleDescription = resources.GetString("btnJobServer.RootElement.AccessibleDescription");
            this.btnJobServer.RootElement.AccessibleName = resources.GetString("btnJobServer.RootElement.AccessibleName");
            this.btnJobServer.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnJobServer.RootElement.Alignment")));
            this.btnJobServer.RootElement.AngleTransform = ((float)(resources.GetObject("btnJobServer.RootElement.AngleTransform")));
            this.btnJobServer.RootElement.FlipText = ((bool)(resources.GetObject("btnJobServer.RootElement.FlipText")));
            this.btnJobServer.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnJobServer.RootElement.Margin")));
            this.btnJobServer.RootElement.MinSize = new System.Drawing.Size(94, 58);
            this.btnJobServer.RootElement.Text = resources.GetString("btnJobServer.RootElement.Text");
            this.btnJobServer.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnJobServer.RootElement.TextOrientation")));
            // 
            // tblFileNames
            // 
            resources.ApplyResources(this.tblFileNames, "tblFileNames");
            this.tblFileNames.Controls.Add(this.labelEncryption, 0, 2);
            this.tblFileNames.Controls.Add(this.lblFileName, 0, 0);
            this.tblFileNames.Controls.Add(this.lblFileTypes, 0, 1);
            this.tblFileNames.Controls.Add(this.cboFileName, 1, 0);
            this.tblFileNames.Controls.Add(this.cboFileTypes, 1, 1);
            this.tblFileNames.Controls.Add(this.comboEncryption, 1, 2);
            this.tblFileNames.Controls.Add(this.tblOkCancel, 2, 0);
            this.tblFileNames.Name = "tblFileNames";
            // 
            // labelEncryption
            // 
            resources.ApplyResources(this.labelEncryption, "labelEncryption");
            this.labelEncryption.BackColor = System.Drawing.Color.Transparent;
            this.labelEncryption.Name = "labelEncryption";
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.BackColor = System.Drawing.Color.Transparent;
            this.lblFileName.Name = "lblFileName";
            // 
            // lblFileTypes
            // 
            resources.ApplyResources(this.lblFileTypes, "lblFileTypes");
            this.lblFileTypes.BackColor = System.Drawing.Color.Transparent;
            this.lblFileTypes.Name = "lblFileTypes";
            // 
            // cboFileName
            // 
            resources.ApplyResources(this.cboFileName, "cboFileName");
            this.cboFileName.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboFileName.Name = "cboFileName";
            this.cboFileName.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboFileName.SelectedTextValue = null;
            this.cboFileName.SuspendSelectionEvents = false;
            this.cboFileName.TabStop = false;
            // 
            // cboFileTypes
            // 
            resources.ApplyResources(this.cboFileTypes, "cboFileTypes");
            this.cboFileTypes.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboFileTypes.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboFileTypes.Name = "cboFileTypes";
            this.cboFileTypes.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboFileTypes.SelectedTextValue = null;
            this.cboFileTypes.SuspendSelectionEvents = false;
            // 
            // comboEncryption
            // 
            resources.ApplyResources(this.comboEncryption, "comboEncryption");
            this.comboEncryption.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.comboEncryption.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.comboEncryption.Name = "comboEncryption";
            this.comboEncryption.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.comboEncryption.SelectedTextValue = null;
            this.comboEncryption.SuspendSelectionEvents = false;
            // 
            // tblOkCancel
            // 
            resources.ApplyResources(this.tblOkCancel, "tblOkCancel");
            this.tblOkCancel.Controls.Add(this.btnOpen, 0, 1);
            this.tblOkCancel.Controls.Add(this.btnCancel, 0, 2);
            this.tblOkCancel.Name = "tblOkCancel";
            this.tblFileNames.SetRowSpan(this.tblOkCancel, 3);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            // 
            // 
            // 
            this.btnOpen.RootElement.AccessibleDescription = resources.GetString("btnOpen.RootElement.AccessibleDescription");
            this.btnOpen.RootElement.AccessibleName = resources.GetString("btnOpen.RootElement.AccessibleName");
            this.btnOpen.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOpen.RootElement.Alignment")));
            this.btnOpen.RootElement.AngleTransform = ((float)(resources.GetObject("btnOpen.RootElement.AngleTransform")));
            this.btnOpen.RootElement.FlipText = ((bool)(resources.GetObject("btnOpen.RootElement.FlipText")));
            this.btnOpen.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnOpen.RootElement.Margin")));
            this.btnOpen.RootElement.MinSize = new System.Drawing.Size(84, 24);
            this.btnOpen.RootElement.Text = resources.GetString("btnOpen.RootElement.Text");
            this.btnOpen.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnOpen.RootElement.TextOrientation")));
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // 
            // 
            this.btnCancel.RootElement.AccessibleDescription = resources.GetString("btnCancel.RootElement.AccessibleDescription");
            this.btnCancel.RootElement.AccessibleName = resources.GetString("btnCancel.RootElement.AccessibleName");
            this.btnCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.RootElement.Alignment")));
            this.btnCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btnCancel.RootElement.AngleTransform")));
            this.btnCancel.RootElement.FlipText = ((bool)(resources.GetObject("btnCancel.RootElement.FlipText")));
            this.btnCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Margin")));
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(84, 24);
            this.btnCancel.RootElement.Text = resources.GetString("btnCancel.RootElement.Text");
            this.btnCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCancel.RootElement.TextOrientation")));
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // FileListView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblFileListView);
            this.Name = "FileListView";
            ((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
            this.tblError.ResumeLayout(false);
            this.tblError.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbarCommands)).EndInit();
            this.pnlListView.ResumeLayout(false);
            this.tblFileListView.ResumeLayout(false);
            this.tblFileListView.PerformLayout();
            this.tblBrowserBar.ResumeLayout(false);
            this.tblBrowserBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLocation)).EndInit();
            this.tblShortcuts.ResumeLayout(false);
            this.tblShortcuts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesktop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMyDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMyComputer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMyNetworkPlaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMyInSights)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJobServer)).EndInit();
            this.tblFileNames.ResumeLayout(false);
            this.tblFileNames.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEncryption)).EndInit();
            this.tblOkCancel.ResumeLayout(false);
            this.tblOkCancel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region ButtonProxy

        /// <summary>
        /// Wraps a button so it can be handed out as IButtonControl without exposing the button
        /// itself; Release drops the reference during Dispose.
        /// </summary>
        private class ButtonProxy : IButtonControl
        {
            private Cognex.InSight.Controls.UI.Button button;

            public ButtonProxy(Cognex.InSight.Controls.UI.Button button)
            {
                this.button = button;
            }

            public void Release()
            {
                button = null;
            }

            DialogResult IButtonControl.DialogResult
            {
                get { return button.DialogResult; }
                set { button.DialogResult = value; }
            }

            void IButtonControl.NotifyDefault(bool value)
            {
                button.NotifyDefault(value);
            }

            void IButtonControl.PerformClick()
            {
                button.PerformClick();
            }

            /// <summary>
            /// Gives back the wrapped button, or null once Release has been called.
            /// </summary>
            public static implicit operator Cognex.InSight.Controls.UI.Button(ButtonProxy proxy)
            {
                return proxy.button;
            }
        }

        #endregion

    }
}
