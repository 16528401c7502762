/*
 * Edits a tool subject in a user control made of a toolbar, a settings tab area, a local record
 * display, any number of floating record displays, an optional floating results window and a
 * status bar. OnSubjectChanging detaches the old tool's Ran handler, and OnSubjectChanged attaches
 * the new one and refreshes button and tab states. Value changes then flow through
 * SubjectValuesChanged into UpdateToolRecords, RebuildTopRecord and PushRecordsToDisplays. A
 * single top record holds the current, last-run and user records as subrecords, in the order
 * RecordSortOrder gives, and the displays are pointed at it. While SubjectInUse is true, most
 * display and window setup is deferred through the loop-safe delegate queue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cognex.Rbbt;
using MivaNix;
using EventArgs = System.EventArgs;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Rectangle = System.Drawing.Rectangle;
using MivaNix.Display;
using MivaNix.ImageProcessing;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Controls
{
    /// <summary>
    /// The base UI class for all tools (i.e. CogFindLineTool).
    /// The ToolEditControlBase has properties used to display user defined graphs, results, and settings.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public partial class ToolEditControlBase : EditControlBase, ISupportInitialize
    {
        /// <summary>
        /// The collection of subrecord sort orders.
        /// </summary>
        protected enum RecordSortOrderConstants
        {
            /// <summary>
            /// Each name lists the three records in display order, and GetFirstRecord,
            /// GetSecondRecord and GetThirdRecord decode it. For example, CurrentAndUserAndLastRun
            /// puts the current record first, the user record second and the last-run record third
            /// in the top record.
            /// </summary>
            LastRunAndCurrentAndUser = 0,
            LastRunAndUserAndCurrent = 1,
            CurrentAndLastRunAndUser = 2,
            CurrentAndUserAndLastRun = 3,
            UserAndCurrentAndLastRun = 4,
            UserAndLastRunAndCurrent = 5
        }

        #region Private members

        /// <summary>
        /// UpdateStatusBar sets this to true when the last run result was Error and to false for
        /// any other result; the status bar tooltips for the icon and message panels switch text on
        /// it.
        /// </summary>
        private bool _lastRunIsError;

        /// <summary>
        /// Kept between help calls and passed by reference to Browsigator.ShowMenuHelper, which may
        /// therefore assign it.
        /// </summary>
        private Browsigator _mBrowsigator;

        /// <summary>
        /// Its Clearing, InsertedItem, RemovingItem, ReplacingItem and ReplacedItem events call
        /// FloatingDisplayAdded and FloatingDisplayRemoved, which show, wire, close and unwire the
        /// forms.
        /// </summary>
        private FloatingRecordsDisplayCollection _mFloatingDisplays;

        /// <summary>
        /// Null while no floating results window exists; OnFloatingResultsClick creates it and
        /// FloatingResults_Closed sets it back to null, so every null check on it means no window
        /// is open.
        /// </summary>
        private FloatingResultsForm _mFloatingResults;

        /// <summary>
        /// Menu built by the latest Save or Save As click; the next click disposes it before
        /// building a new one, and Dispose releases the last one.
        /// </summary>
        private ContextMenuStrip _mSaveOptionsMenu;

        #endregion

        #region Public and protected properties, methods, and events

        /// <summary>Occurs when the current record changed.</summary>
        internal event EventHandler CurrentRecordChanged;

        /// <summary>Occurs when the filename changed.</summary>
        public event EventHandler FilenameChanged;

        /// <summary>Occurs when the last run record changed.</summary>
        internal event EventHandler LastRunRecordChanged;

        /// <summary>Occurs when a shape on a display is clicked.</summary>
        public event EventHandler<MivaNix.Display.ShapeEventArgs> ShapeClick;

        /// <summary>Occurs when dragging a shape on a display stops.</summary>
        public event EventHandler<MivaNix.Display.ShapeEventArgs> ShapeDragStop;

        /// <summary>Occurs when the user record changed.</summary>
        internal event EventHandler UserRecordChanged;

        /// <summary>
        /// Occurs after <see cref="ToolEditControlBase.Subject"/> has changed.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnSubjectChanged(EventArgs e)
        {
            // Runs once the new subject is in place, so Tool is already the new tool here.
            // AttachSubjectEvents pairs with the DetachSubjectEvents call that OnSubjectChanging
            // made on the old tool.
            base.OnSubjectChanged(e);
            AttachSubjectEvents();
            UpdateToolbarButtonEnabledStates();
            UpdateTabPageEnabledStates();

            // An open results window stays disabled while no tool is attached and becomes enabled
            // as soon as one is.
            if (_mFloatingResults != null && _mFloatingResults.ResultsControl != null)
            {
                _mFloatingResults.ResultsControl.Enabled = Tool != null;
            }
        }

        /// <summary>
        /// Notifies tool edit control that its subject is about to change.
        /// </summary>
        /// <remarks>Notifies tool edit control that its subject is about to change.</remarks>
        /// <param name="e">EventArgs.</param>
        protected override void OnSubjectChanging(EventArgs e)
        {
            // Reset, the enum's default value and UserDefined clear Filename and raise
            // FilenameChanged. Other causes such as Persistence keep it, which lets OnOpenClick
            // set Filename before it calls ReplaceSubject with Persistence.
            var ea = e as SubjectChangeEventArgs;
            if (ea != null&&(ea.Cause == SubjectChangeEventArgs.SubjectChangeTriggerConstants.Reset||
                ea.Cause == default(SubjectChangeEventArgs.SubjectChangeTriggerConstants)||
                ea.Cause == SubjectChangeEventArgs.SubjectChangeTriggerConstants.UserDefined))
            {                
                    Filename = "";
                    OnFilenameChanged(EventArgs.Empty);
            }
            base.OnSubjectChanging(e);
            // Unhooks Ran while Tool still returns the outgoing subject; OnSubjectChanged later
            // hooks the incoming one.
            DetachSubjectEvents();
        }

        /// <summary>
        /// Called when the protection state of the tool changed.
        /// </summary>
        /// <param name="isProtected">Whether the tool is protected.</param>
        protected virtual void OnProtectedChanged(bool isProtected) { }

        /// <summary>
        /// Pushes the top record to the local and floating displays.
        /// </summary>
        protected void PushRecordsToDisplays()
        {
            // The local display is given the top record only while it is visible and null
            // otherwise; floating displays always get it.
            MRecordCollectionDisplay.Subject = _mLocalDisplayVisible ? _mTopRecord : null;
            foreach (FloatingRecordCollectionDisplay floatingRecordCollectionDisplay in _mFloatingDisplays)
            {
                floatingRecordCollectionDisplay.Subject = _mTopRecord;
            }
        }

        /// <summary>The subject protected method.</summary>
        /// <param name="newSubject">The new subject.</param>
        /// <param name="cause">The cause.</param>
        protected void ReplaceSubject(object newSubject, SubjectChangeEventArgs.SubjectChangeTriggerConstants cause)
        {
            ReplaceSubject(newSubject, cause, false);
        }

        /// <summary>
        /// Replaces the subject, keeping the name of the previous tool.
        /// </summary>
        /// <param name="newSubject">The new subject.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="guaranteedSafe">Whether the replacement is guaranteed to be safe.</param>
        protected void ReplaceSubject(object newSubject, SubjectChangeEventArgs.SubjectChangeTriggerConstants cause, bool guaranteedSafe)
        {
            // The name is copied from the old subject to the new one only when both are tools, so
            // titles keep the previous tool name after Open or Reset.
            var subject = GetSubject();
            if (subject is ITool && newSubject is ITool)
            {
                ((ITool) newSubject).Name = ((ITool) subject).Name;
            }
            SetSubject(newSubject, cause, guaranteedSafe);
        }

        /// <summary>
        /// Runs the electric delegate when electric mode is active for the sender.
        /// </summary>
        protected void RunIfElectric(object sender)
        {
            // Runs only when electric mode is active, the sender is null or marked electric, and a
            // delegate is registered. A non-null sender must be a Control for the cast to succeed.
            if (MElectricProvider.Active && (sender == null || MElectricProvider.GetElectric((Control)sender)) && mPropertyProvider.ExecuteElectricDelegate != null)
            {
                mPropertyProvider.ExecuteElectricDelegate();
            }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Set when the requested width is overridden. The clamp applies only once the control
            // is created and while TabControl is not docked Fill. For example, if the tab area
            // ends at x = 489 with the local display visible, the minimum is 589: a request for
            // 500 becomes 589 and 800 passes. With the display hidden, the width becomes exactly
            // 489.
            bool flag = false;
            if (Created && TabControl.Dock != DockStyle.Fill)
            {
                int num = BoundsCoreMinWidth();
                if (LocalDisplayVisible)
                {
                    if (width < num)
                    {
                        width = num;
                        flag = true;
                    }
                }
                else if (width != num)
                {
                    width = num;
                    flag = true;
                }
            }
            // OnResize sets this flag. Clearing it before the base call shows whether the base
            // already raised a resize, so one is raised by hand only for a clamped width that
            // produced none.
            _mOnResizeInvoked = false;
            base.SetBoundsCore(x, y, width, height, specified);
            if (flag && !_mOnResizeInvoked)
            {
                OnResize(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets the subject of the floating results window.
        /// </summary>
        /// <param name="subject">The subject.</param>
        protected void SetFloatingResultsSubject(object subject)
        {
            if (_mFloatingResults != null)
            {
                _mFloatingResults.SetSubject(subject);
            }
        }

        /// <summary>
        /// Shows the help menu below the help button.
        /// </summary>
        /// <param name="xmlMenuFilename">The menu file name.</param>
        /// <param name="xmlString">The menu xml.</param>
        protected void ShowBrowsigatorHelp(string xmlMenuFilename, string xmlString)
        {
            // The help menu is anchored at the bottom-left corner of the help button's bounds.
            Browsigator.ShowMenuHelper(this, ref _mBrowsigator, new Point(TbbHelp.Bounds.Left, TbbHelp.Bounds.Bottom), xmlMenuFilename, xmlString);
        }

        /// <summary>
        /// Invoked when <see cref="EditControlBase.ShowElectricIndicators">ShowElectricIndicators</see> value changed.
        /// </summary>
        protected override void ShowElectricIndicatorsChanged()
        {
            base.ShowElectricIndicatorsChanged();
            // Keeps the electric toggle button's check state in step when ShowElectricIndicators
            // is changed from code.
            TbbElectric.Checked = ShowElectricIndicators;
        }

        /// <summary>
        /// Shows the default help.
        /// </summary>
        protected void ShowHelp()
        {
            Browsigator.ShowDefaultHelp();
        }

        /// <summary>
        /// Invoked when <see cref="EditControlBase.ShowToolTips">ShowToolTips</see> value changed.
        /// </summary>
        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
            // The toolbar toggle and any open floating results window follow the new ShowToolTips
            // value.
            TbbToolTips.Checked = ShowToolTips;
            if (_mFloatingResults != null)
            {
                _mFloatingResults.SetShowToolTips(ShowToolTips);
            }
        }

        /// <summary>
        /// Invoked when <see cref="EditControlBase.SubjectInUse">SubjectInUse</see> value changed.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            UpdateToolbarButtonEnabledStates();
            // An open object editor is closed on every change of SubjectInUse, in either
            // direction.
            if (ObjectEditor != null)
            {
                CloseObjectEditor();
            }
            // The object editor button is enabled with a subject (or at design time) and is
            // disabled whenever the subject is in use.
            TbbObjectEditor.Enabled = (DesignMode || Subject != null) && !SubjectInUse;
            if (_mFloatingResults != null)
            {
                _mFloatingResults.SetSubjectInUse(SubjectInUse);
            }
        }

        protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            // Bit value 1 refreshes the cached tool name and window titles. Bits 4 and 8 pick
            // which records to rebuild, passed as the current and the last-run flags. For example,
            // StateFlags 12 rebuilds both records and pushes the top record once.
            bool stateChanged = (e.StateFlags & 1L) != 0L;
            bool flag = (e.StateFlags & 4L) != 0L;
            bool flag2 = (e.StateFlags & 8L) != 0L;
            if (stateChanged)
            {
                UpdateToolNameEverywhere();
            }
            if (flag || flag2)
            {
                UpdateToolRecords(flag, flag2);
                PushRecordsToDisplays();
            }
        }

        /// <summary>
        /// Handles clicks on the toolbar buttons.
        /// </summary>
        /// <param name="sender">The toolbar.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void tbrButtons_ButtonClick(object sender, ToolStripItemClickedEventArgs e)
        {
            // Takes focus off any active child control and gives it to the toolbar before the
            // action runs.
            ActiveControl = null;
            TbrButtons.Focus();
            // Dispatches on the item's Tag string. Items without a handled Tag, including
            // separators and the toggles that have their own Click handlers (Electric,
            // LocalDisplay, FloatingResults, ObjectEditor, ToolTips), reach the default case and
            // do nothing here.
            string text = (string)e.ClickedItem.Tag;
            switch (text)
            {
                case "Reset":
                    OnResetClick();
                    return;
                case "Save":
                    ShowSaveOptionMenus(mSaveTool_Click, mSaveMinimum_Click, e);
                    return;
                case "SaveAs":
                    ShowSaveOptionMenus(mSaveToolAs_Click, mSaveMinimumAs_Click, e);
                    return;
                case "Open":
                    // Disabled for the length of the dialog and the load, so a second click cannot
                    // start another Open; it is enabled again afterwards.
                    TbbOpen.Enabled = false;
                    OnOpenClick();
                    TbbOpen.Enabled = true;
                    return;
                case "Run":
                    OnRunClick();
                    return;
                case "Help":
                    OnHelpClick();
                    return;
                case "Protect":
                    // The protect dialog opens only for a tool that is not already protected; it
                    // is modal and disposed as soon as it closes.
                    if (!GuiProtectUtils.IsProtected(Tool))
                    {
                        GuiProtectForm guiProtectForm = new GuiProtectForm();
                        guiProtectForm.SetSubject(Tool);
                        guiProtectForm.StartPosition = FormStartPosition.CenterParent;
                        guiProtectForm.ShowDialog(this);
                        guiProtectForm.Dispose();
                    }
                    return;
                case "FloatingDisplay":
                    OnFloatingDisplayClick();
                    return;
                default:
                    return;
            }
        }

        #endregion

        #region Constructor

        private string _mCachedToolName = "";

        private string _mLastRecordKey = string.Empty;

        /// <summary>
        /// Initializes a new instance without floating results.
        /// </summary>
        public ToolEditControlBase()
            : this(false)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="hasFloatingResults">Whether the floating results button is shown.</param>
        public ToolEditControlBase(bool hasFloatingResults)
            : this(hasFloatingResults, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="hasFloatingResults">Whether the floating results button is shown.</param>
        /// <param name="subjectInUse">Whether the subject is in use.</param>
        /// <param name="enableDelegateQueuing">Whether delegate queuing is enabled.</param>
        public ToolEditControlBase(bool hasFloatingResults, bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing, false)
        {
            Assembly executingAssembly = typeof(ToolEditControlBase).Assembly;
            // The four status bitmaps must stay in this order (accept, warning, reject, error)
            // because GetStatusIcon returns them by index 0 to 3.
            _mStatusIcons = new Image[]
            {
                new Icon(executingAssembly.GetManifestResourceStream("Cognex.VisionProUI.Controls.Icons.StatusAccept.ico")).ToBitmap(),
                new Icon(executingAssembly.GetManifestResourceStream("Cognex.VisionProUI.Controls.Icons.StatusWarn.ico")).ToBitmap(),
                new Icon(executingAssembly.GetManifestResourceStream("Cognex.VisionProUI.Controls.Icons.StatusReject.ico")).ToBitmap(),
                new Icon(executingAssembly.GetManifestResourceStream("Cognex.VisionProUI.Controls.Icons.StatusError.ico")).ToBitmap()
            };
            InitializeComponent();
            // The top record must exist before SetLocalDisplayVisible, which hands it to the local
            // display.
            _mTopRecord = new Record();
            SetLocalDisplayVisible(_mLocalDisplayVisible);
            // RunIfElectric calls this delegate, so electric runs go through ElectricRunMethod,
            // which SuspendElectricRuns can block.
            mPropertyProvider.ExecuteElectricDelegate = ElectricRunMethod;
            // The collection's handlers are attached before any floating display can be added, so
            // every added display is shown and wired.
            _mFloatingDisplays = new FloatingRecordsDisplayCollection();
            _mFloatingDisplays.Clearing += mFloatingDisplays_Clearing;
            _mFloatingDisplays.InsertedItem += mFloatingDisplays_InsertedItem;
            _mFloatingDisplays.RemovingItem += mFloatingDisplays_RemovingItem;
            _mFloatingDisplays.ReplacingItem += mFloatingDisplays_ReplacingItem;
            _mFloatingDisplays.ReplacedItem += mFloatingDisplays_ReplacedItem;
            SbrStatus.MouseMove += sbrStatus_MouseMove;
            SbrStatus.MouseLeave += sbrStatus_MouseLeave;
            // The floating results button and the separator before it are shown only when the
            // constructor asks for floating results.
            TbbFloatingResults.Visible = hasFloatingResults;
            TbbSep3.Visible = hasFloatingResults;
            TbbRun.ToolTipText = Properties.Resources.RktbbRerunCogToolEditControlBase;
            TbbElectric.ToolTipText = Properties.Resources.RktbbElectricCogToolEditControlBase;
            TbbLocalDisplay.ToolTipText = Properties.Resources.RktbbLocalDisplayCogToolEditControlBase;
            TbbFloatingDisplay.ToolTipText = Properties.Resources.RktbbFloatingDisplayCogToolEditControlBase;
            TbbOpen.ToolTipText = Properties.Resources.RktbbOpenCogToolEditControlBase;
            TbbSave.ToolTipText = Properties.Resources.RktbbSaveCogToolEditControlBase;
            TbbSaveAs.ToolTipText = Properties.Resources.RktbbSaveAsCogToolEditControlBase;
            TbbProtect.ToolTipText = Properties.Resources.RktbbProtect;
            TbbReset.ToolTipText = Properties.Resources.RktbbResetCogToolEditControlBase;
            TbbFloatingResults.ToolTipText = Properties.Resources.RktbbFloatingResultsCogToolEditControlBase;
            TbbToolTips.ToolTipText = Properties.Resources.RktbbToolTipsCogToolEditControlBase;
            TbbHelp.ToolTipText = Properties.Resources.RktbbHelpCogToolEditControlBase;
            TbbObjectEditor.ToolTipText = Properties.Resources.RktbbObjectEditorToolTipText;
            TpgSettings.Text = Properties.Resources.RktabPageSettingsCogToolEditControlBase;
            // Set last because SubjectInUseChanged touches the toolbar buttons and the floating
            // results window, which must already exist.
            SubjectInUse = subjectInUse;
        }
        #endregion

        #region Private members - methods, properties, events

        private void AttachSubjectEvents()
        {
            // Does nothing when no tool is attached; DetachSubjectEvents mirrors it on the
            // outgoing subject.
            if (Tool != null)
            {
                Tool.Ran += Tool_Ran;
            }
        }

        private Rectangle ComputeTabRect()
        {
            // Maps the tab control's bounds from its parent's coordinates into this control's
            // client coordinates through screen coordinates, giving the right edge that
            // BoundsCoreMinWidth uses.
            return RectangleToClient(TabControl.Parent.RectangleToScreen(TabControl.Bounds));
        }

        private void DetachSubjectEvents()
        {
            if (Tool != null)
            {
                Tool.Ran -= Tool_Ran;
            }
        }

        private void Display_Changed(object sender, ChangedEventArgs e)
        {
            var recordCollectionDisplay = sender as RecordCollectionDisplay;
            // Reacts only when the change carries at least one of the state bits in this mask; any
            // other change is ignored.
            if ((e.StateFlags & 266133353529856L) != 0L)
            {
                string text = null;
                // Finds the selected record key of the display that raised the event, either the
                // local display or the floating display whose inner RecordCollectionDisplay
                // matches.
                if (Equals(recordCollectionDisplay, MRecordCollectionDisplay))
                {
                    text = MRecordCollectionDisplay.SelectedRecordKey;
                }
                else
                {
                    foreach (FloatingRecordCollectionDisplay floatingRecordCollectionDisplay in _mFloatingDisplays)
                    {
                        if (Equals(recordCollectionDisplay, floatingRecordCollectionDisplay.RecordCollectionDisplay))
                        {
                            text = floatingRecordCollectionDisplay.RecordCollectionDisplay.SelectedRecordKey;
                            break;
                        }
                    }
                }
                if (text == null)
                {
                    return;
                }
                // Goes on only when the selection still equals the key that
                // RecordsDisplay_RecordChange last stored, so a change for a key that was never
                // stored is dropped.
                if (text != _mLastRecordKey)
                {
                    return;
                }
                SaveColorMapAndPushToTool(recordCollectionDisplay, text);
            }
        }


        private string DisplayTitle()
        {
            // Window titles come from a resource format string filled with the cached tool name
            // that UpdateToolNameEverywhere maintains.
            return string.Format(Properties.Resources.RkDisplayTitle, _mCachedToolName);
        }

        private FileInfo FindVtt(string typename)
        {
            return null;
        }

        private FileInfo FindVtt(string typename, string basePath)
        {
            return null;
        }

        private void FloatingDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            var floatingRecordCollectionDisplay = (FloatingRecordCollectionDisplay)sender;
            // The in-use flag breaks the close and remove cycle. Closing the form removes it from
            // the collection, and removal runs FloatingDisplayRemoved, which would close it again;
            // the flag makes that inner call skip Close, and the reverse path skips Remove here.
            if (!_mStartedToCloseFlag.InUse)
            {
                using (_mStartedToCloseFlag.StartUsing())
                {
                    _mFloatingDisplays.Remove(floatingRecordCollectionDisplay);
                }
            }
            // Handlers are removed before any cancel below. The close queued later therefore does
            // not come back into this method.
            floatingRecordCollectionDisplay.FormClosing -= FloatingDisplay_FormClosing;
            floatingRecordCollectionDisplay.ShapeClick -= OnShapeClick;
            floatingRecordCollectionDisplay.ShapeDragStop -= OnShapeDragStop;
            UnsubscribeDisplayEvents(floatingRecordCollectionDisplay.RecordCollectionDisplay);
            // While the subject is in use, the first close is cancelled: the control box is
            // hidden, the title shows a please-wait text, and Close is queued through the delegate
            // queue. Because ControlBox is then false, a later FormClosing does not reach this
            // branch.
            if (SubjectInUse && floatingRecordCollectionDisplay.ControlBox)
            {
                e.Cancel = true;
                floatingRecordCollectionDisplay.ControlBox = false;
                floatingRecordCollectionDisplay.Text = string.Format(Properties.Resources.RkClosingPleaseWait, DisplayTitle());
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(delegate
                {
                    floatingRecordCollectionDisplay.Close();
                }), null));
            }
            if (!e.Cancel)
            {
                // AssertSafe is reached only when the form really closes.
                AssertSafe();
            }
        }

        private void FloatingDisplayAdded(FloatingRecordCollectionDisplay fd)
        {
            RegisterComponent(fd);
            // While the subject is in use, the subject assignment and display subscription are
            // queued and the title shows an opening message; otherwise they happen at once. The
            // form is shown and its closing and shape handlers are wired in both cases.
            if (SubjectInUse)
            {
                fd.Text = string.Format(Properties.Resources.RkOpeningPleaseWait, DisplayTitle());
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(delegate
                {
                    fd.Subject = _mTopRecord;
                    fd.Text = DisplayTitle();
                    SubscribeDisplayEvents(fd.RecordCollectionDisplay);
                }), null));
            }
            else
            {
                fd.Text = DisplayTitle();
                fd.Subject = _mTopRecord;
                SubscribeDisplayEvents(fd.RecordCollectionDisplay);
            }
            fd.FormClosing += FloatingDisplay_FormClosing;
            fd.ShapeClick += OnShapeClick;
            fd.ShapeDragStop += OnShapeDragStop;
            fd.Show();
        }

        private void FloatingDisplayRemoved(FloatingRecordCollectionDisplay fd)
        {
            // The display is unregistered first; the form is then closed unless a close is already
            // running, which the in-use flag marks.
            UnregisterComponent(fd);
            if (!_mStartedToCloseFlag.InUse)
            {
                using (_mStartedToCloseFlag.StartUsing())
                {
                    fd.Close();
                }
            }
        }

        private void FloatingResults_Closed(object sender, FormClosedEventArgs e)
        {
            // The hook runs before the field is cleared, so overrides still see the results
            // control; the toggle button is then unchecked to match.
            OnFloatingResultsClosed(_mFloatingResults.ResultsControl);
            _mFloatingResults = null;
            TbbFloatingResults.Checked = false;
        }

        private Record GetFirstRecord()
        {
            // Any value outside the six constants throws ApplicationException. GetSecondRecord and
            // GetThirdRecord follow the same rule.
            switch (RecordSortOrder)
            {
                case RecordSortOrderConstants.LastRunAndCurrentAndUser:
                case RecordSortOrderConstants.LastRunAndUserAndCurrent:
                    return _mLastRunRecord;
                case RecordSortOrderConstants.CurrentAndLastRunAndUser:
                case RecordSortOrderConstants.CurrentAndUserAndLastRun:
                    return _mCurrentRecord;
                case RecordSortOrderConstants.UserAndCurrentAndLastRun:
                case RecordSortOrderConstants.UserAndLastRunAndCurrent:
                    return _mUserRecord;
                default:
                    throw new ApplicationException();
            }
        }

        private Record GetSecondRecord()
        {
            switch (RecordSortOrder)
            {
                case RecordSortOrderConstants.CurrentAndLastRunAndUser:
                case RecordSortOrderConstants.UserAndLastRunAndCurrent:
                    return _mLastRunRecord;
                case RecordSortOrderConstants.LastRunAndCurrentAndUser:
                case RecordSortOrderConstants.UserAndCurrentAndLastRun:
                    return _mCurrentRecord;
                case RecordSortOrderConstants.LastRunAndUserAndCurrent:
                case RecordSortOrderConstants.CurrentAndUserAndLastRun:
                    return _mUserRecord;
                default:
                    throw new ApplicationException();
            }
        }

        private Record GetThirdRecord()
        {
            switch (RecordSortOrder)
            {
                case RecordSortOrderConstants.CurrentAndUserAndLastRun:
                case RecordSortOrderConstants.UserAndCurrentAndLastRun:
                    return _mLastRunRecord;
                case RecordSortOrderConstants.LastRunAndUserAndCurrent:
                case RecordSortOrderConstants.UserAndLastRunAndCurrent:
                    return _mCurrentRecord;
                case RecordSortOrderConstants.LastRunAndCurrentAndUser:
                case RecordSortOrderConstants.CurrentAndLastRunAndUser:
                    return _mUserRecord;
                default:
                    throw new ApplicationException();
            }
        }

        private void LoadColorMapAndPushToDisplay(RecordCollectionDisplay recordCollectionDisplay, string currentRecordKey)
        {
        }

        private void mFloatingDisplays_Clearing(object sender, EventArgs e)
        {
            // Each display still in the collection is closed and unregistered before the clear
            // empties it.
            var enumerator = _mFloatingDisplays.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var fd = enumerator.Current;
                    FloatingDisplayRemoved(fd);
                }
            }
            finally{
                if(enumerator is IDisposable) ((IDisposable)enumerator).Dispose();
            }
        }

        private void mFloatingDisplays_InsertedItem(object sender, CollectionInsertEventArgs<FloatingRecordCollectionDisplay> e)
        {
            // An insert or replace reads the item at e.Index after it is stored, so the new
            // display is added; remove and replacing read it before it leaves, so the outgoing
            // display is removed.
            FloatingDisplayAdded(_mFloatingDisplays[e.Index]);
        }

        private void mFloatingDisplays_RemovingItem(object sender, CollectionRemoveEventArgs<FloatingRecordCollectionDisplay> e)
        {
            FloatingDisplayRemoved(_mFloatingDisplays[e.Index]);
        }

        private void mFloatingDisplays_ReplacedItem(object sender, CollectionReplaceEventArgs<FloatingRecordCollectionDisplay> e)
        {
            FloatingDisplayAdded(_mFloatingDisplays[e.Index]);
        }

        private void mFloatingDisplays_ReplacingItem(object sender, CollectionReplaceEventArgs<FloatingRecordCollectionDisplay> e)
        {
            FloatingDisplayRemoved(_mFloatingDisplays[e.Index]);
        }

        private void mSaveMinimum_Click(object sender, EventArgs e)
        {
            // These four menu handlers adapt the save menu items to the overridable save methods.
            OnSaveMinimumToolClick();
        }

        private void mSaveMinimumAs_Click(object sender, EventArgs e)
        {
            OnSaveMinimumToolAsClick();
        }

        private void mSaveTool_Click(object sender, EventArgs e)
        {
            OnSaveClick();
        }

        private void mSaveToolAs_Click(object sender, EventArgs e)
        {
            OnSaveAsClick();
        }

        private void RebuildTopRecord()
        {
            // Rebuilt from scratch on each call, keyed by each record's RecordKey, in the order
            // RecordSortOrder gives. A null record is skipped, so the top record can hold zero to
            // three subrecords.
            _mTopRecord.SubRecords.Clear();
            Record firstRecord = GetFirstRecord();
            if (firstRecord != null)
            {
                _mTopRecord.SubRecords.SetRecord(firstRecord.RecordKey, firstRecord);
            }
            Record secondRecord = GetSecondRecord();
            if (secondRecord != null)
            {
                _mTopRecord.SubRecords.SetRecord(secondRecord.RecordKey, secondRecord);
            }
            Record thirdRecord = GetThirdRecord();
            if (thirdRecord != null)
            {
                _mTopRecord.SubRecords.SetRecord(thirdRecord.RecordKey, thirdRecord);
            }
        }

        private void RecordsDisplay_RecordChange(object sender, EventArgs e)
        {
            var recordCollectionDisplay = sender as RecordCollectionDisplay;
            string selectedRecordKey = recordCollectionDisplay?.SelectedRecordKey;
            // A sender that isn't a RecordCollectionDisplay, or one with no selection, leaves the
            // stored key unchanged.
            if (selectedRecordKey == null)
            {
                return;
            }
            LoadColorMapAndPushToDisplay(recordCollectionDisplay, selectedRecordKey);
            // Display_Changed compares against this key.
            _mLastRecordKey = selectedRecordKey;
        }

        private string ResultTitle()
        {
            // Title of the floating results window, built like DisplayTitle from the cached tool
            // name.
            return string.Format(Properties.Resources.RkResultsTitle, _mCachedToolName);
        }

        private void SaveColorMapAndPushToTool(DisplayControlBase displayControl, string currentRecordKey)
        {
        }

        private void sbrStatus_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the status strip sets its tooltip to an empty string.
            SetStatusBarToolTip("");
        }

        private void sbrStatus_MouseMove(object sender, MouseEventArgs e)
        {
            // Tooltips appear only when the tooltips button is checked and a tool is attached.
            if (TbbToolTips.Checked && Tool != null)
            {
                int num = SbrStatus.Left;
                int num2 = 0;
                foreach (ToolStripItem item in SbrStatus.Items)
                {
                    // Hit-tests by adding up item widths from the strip's left edge; num is the
                    // left edge of the current item and num2 is its index. For example, with Left
                    // = 0 and an 18-pixel icon, X = 10 matches index 0. Only even indexes (the
                    // panels) produce a tooltip, and separators fall through to the default case.
                    if (e.X >= num && e.X < num + item.Width)
                    {
                        switch (num2)
                        {
                            case 0:
                                if (_lastRunIsError)
                                {
                                    SetStatusBarToolTip(Properties.Resources.RkiPanel0CogToolEditControlBase);
                                    return;
                                }
                                SetStatusBarToolTip(Properties.Resources.RkiPanel01CogToolEditControlBase);
                                return;
                            case 2:
                                {
                                    SetStatusBarToolTip(Properties.Resources.RkiPanel1CogToolEditControlBase);
                                    return;
                                }
                            case 4:
                                SetStatusBarToolTip(Properties.Resources.RkiPanel2CogToolEditControlBase);
                                return;
                            case 6:
                                if (_lastRunIsError)
                                {
                                    SetStatusBarToolTip(Properties.Resources.RkiPanel3CogToolEditControlBase);
                                    return;
                                }
                                // The full raw message, not the flattened one in the panel,
                                // becomes the tooltip, cut to at most 25000 characters.
                                if (_mRunStatusRaw.Length > 0)
                                {
                                    SetStatusBarToolTip(_mRunStatusRaw.Substring(0, Math.Min(_mRunStatusRaw.Length, 25000)));
                                    return;
                                }
                                SetStatusBarToolTip(Properties.Resources.RkiPanel31CogToolEditControlBase);
                                return;
                            case 8:
                                {
                                    // This case is reached only when the strip holds at least nine
                                    // items; an empty panel text falls back to the default
                                    // message.
                                    var text = SbrStatus.Items[8].Text;
                                    if (text == "")
                                    {
                                        text = Properties.Resources.RkiPanel31CogToolEditControlBase;
                                    }
                                    SetStatusBarToolTip(text);
                                    return;
                                }
                            default:
                                return;
                        }
                    }
                    else
                    {
                        num += item.Width;
                        num2++;
                    }
                }
            }
        }

        private void SetLocalDisplayVisible(bool showDisplay)
        {
            // The field is set first so the queued delegate and the Visible and Checked updates
            // below all read the new value. Callers must change the state each time, or display
            // handlers would be attached twice; the LocalDisplayVisible setter checks this.
            _mLocalDisplayVisible = showDisplay;
            if (_mLocalDisplayVisible)
            {
                // While the subject is in use, the subject and handlers are attached through the
                // delegate queue; hiding always detaches at once.
                if (SubjectInUse)
                {
                    mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(delegate
                    {
                        MRecordCollectionDisplay.Subject = _mTopRecord;
                        MRecordCollectionDisplay.ShapeClick += OnShapeClick;
                        MRecordCollectionDisplay.ShapeDragStop += OnShapeDragStop;
                        SubscribeDisplayEvents(MRecordCollectionDisplay);
                    }), null));
                }
                else
                {
                    MRecordCollectionDisplay.Subject = _mTopRecord;
                    MRecordCollectionDisplay.ShapeClick += OnShapeClick;
                    MRecordCollectionDisplay.ShapeDragStop += OnShapeDragStop;
                    SubscribeDisplayEvents(MRecordCollectionDisplay);
                }
            }
            else
            {
                MRecordCollectionDisplay.Subject = null;
                MRecordCollectionDisplay.ShapeClick -= OnShapeClick;
                MRecordCollectionDisplay.ShapeDragStop -= OnShapeDragStop;
                UnsubscribeDisplayEvents(MRecordCollectionDisplay);
            }
            MRecordCollectionDisplay.Visible = _mLocalDisplayVisible;
            TbbLocalDisplay.Checked = _mLocalDisplayVisible;
        }

        private void SetStatusBarToolTip(string text)
        {
            // Only a different text reaches SetToolTip, so repeated mouse moves over the same
            // panel leave the tooltip as it is.
            if (mToolTips.GetToolTip(SbrStatus) != text)
            {
                mToolTips.SetToolTip(SbrStatus, text);
            }
        }

        /// <summary>
        /// Same shape as EventHandler, which lets the Invoke method of the passed delegates be
        /// attached to the menu items' Click events.
        /// </summary>
        private delegate void Function(object sender, EventArgs e);

        /// <summary>
        /// Builds a two-item menu below the clicked button: whole tool or minimum tool. A new menu
        /// is created on every click, and the previous one is disposed.
        /// </summary>
        private void ShowSaveOptionMenus(Function saveTool, Function saveMinimumTool, ToolStripItemClickedEventArgs e)
        {
            var toolStripMenuItem = new ToolStripMenuItem(Properties.Resources.RkSaveWholeTool);
            var toolStripMenuItem2 = new ToolStripMenuItem(Properties.Resources.RkSaveMinimumTool);
            // The previous menu is disposed before the new one is stored, so at most one save menu
            // is held.
            _mSaveOptionsMenu?.Dispose();
            var contextMenuStrip = new ContextMenuStrip();
            _mSaveOptionsMenu = contextMenuStrip;
            contextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
            toolStripMenuItem,
            toolStripMenuItem2
            });
            toolStripMenuItem.Click += saveTool.Invoke;
            toolStripMenuItem2.Click += saveMinimumTool.Invoke;
            // The menu opens at the bottom-left corner of the clicked button, on the toolbar that
            // owns it.
            contextMenuStrip.Show(e.ClickedItem.Owner, new Point(e.ClickedItem.Bounds.Left, e.ClickedItem.Bounds.Bottom));
        }

        private void SubscribeDisplayEvents(RecordCollectionDisplay recordCollectionDisplay)
        {
            recordCollectionDisplay.Changed += Display_Changed;
            recordCollectionDisplay.RecordChange += RecordsDisplay_RecordChange;
            // Calls the record-change handler at once so the stored key matches the display's
            // current selection before any Changed event arrives.
            RecordsDisplay_RecordChange(recordCollectionDisplay, new EventArgs());
        }
        #endregion

        #region Events
        private void TbbObjectEditor_Click(object sender, EventArgs e)
        {
            // The button has CheckOnClick set, so Checked already holds the new state when Click
            // fires; the other toggle buttons pass their state the same way.
            OnObjectEditorClick(TbbObjectEditor.Checked);
        }

        /// <summary>
        /// Opens or closes the object editor.
        /// </summary>
        /// <param name="pressed">Whether the object editor button is pressed.</param>
        protected virtual void OnObjectEditorClick(bool pressed)
        {
            if (pressed)
            {
                OpenObjectEditor();
            }
            else
            {
                CloseObjectEditor();
            }
        }

        private void OpenObjectEditor()
        {
            // One editor is created and reused until it closes; each open sets its subject to the
            // current one again.
            if (ObjectEditor == null)
            {
                ObjectEditor = new ObjectEditor();
                ObjectEditor.Closed += objectEditor_Closed;
            }
            ObjectEditor.Subject = Subject;
            ObjectEditor.Show();
        }

        private void objectEditor_Closed(object sender, EventArgs e)
        {
            // The reference is cleared so the next open builds a new editor, and the button is
            // unchecked to match the closed window.
            ObjectEditor.Closed -= objectEditor_Closed;
            ObjectEditor = null;
            TbbObjectEditor.Checked = false;
        }

        private void CloseObjectEditor()
        {
            // Does nothing when no editor is open.
            if (ObjectEditor != null)
            {
                ObjectEditor.Close();
            }
        }

        private void TbbElectric_Click(object sender, EventArgs e)
        {
            OnElectricClick(TbbElectric.Checked);
        }

        /// <summary>
        /// Switches the electric indicators on or off.
        /// </summary>
        /// <param name="pressed">Whether the electric button is pressed.</param>
        protected virtual void OnElectricClick(bool pressed)
        {
            ShowElectricIndicators = pressed;
        }

        /// <summary>
        /// Raises the <see cref="FilenameChanged"/> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnFilenameChanged(EventArgs e)
        {
            if (FilenameChanged != null)
            {
                FilenameChanged(this, e);
            }
        }

        /// <summary>
        /// Opens or closes the floating results window.
        /// </summary>
        /// <param name="pressed">Whether the floating results button is pressed.</param>
        protected virtual void OnFloatingResultsClick(bool pressed)
        {
            // The choice rests on whether a results window exists, not on the pressed argument: no
            // window means create and show one, an open window means close it.
            if (_mFloatingResults == null)
            {

                Control control = CreateFloatingResultsControl();
                if (control != null)
                {
                    // The derived control may be null; a non-null one is enabled only while a tool
                    // is attached.
                    control.Enabled = (Tool != null);
                }
                _mFloatingResults = new FloatingResultsForm(control)
                {
                    Text = ResultTitle()
                };
                _mFloatingResults.SetSubjectInUse(SubjectInUse);
                _mFloatingResults.SetShowToolTips(ShowToolTips);
                // FloatingResults_Closed clears the field and unchecks the button when the window
                // closes, whichever way it closes.
                _mFloatingResults.FormClosed += FloatingResults_Closed;
                _mFloatingResults.Show();
                OnFloatingResultsOpened(_mFloatingResults.ResultsControl);
                // InitializeFloatingResults runs through the delegate queue while the subject is
                // in use, and directly otherwise.
                if (SubjectInUse)
                {
                    mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(InitializeFloatingResults), null));
                    return;
                }
                InitializeFloatingResults();
                return;
            }
            else
            {

                _mFloatingResults.Close();
            }
        }

        /// <summary>
        /// Called when the floating results are closed.
        /// </summary>
        /// <param name="resultsControl">The results control.</param>
        protected virtual void OnFloatingResultsClosed(Control resultsControl)
        {
        }

        /// <summary>
        /// Called when floating results are opened.
        /// </summary>
        /// <param name="resultsControl">The results control.</param>
        protected virtual void OnFloatingResultsOpened(Control resultsControl)
        {
        }

        /// <summary>
        /// Shows the help.
        /// </summary>
        protected virtual void OnHelpClick()
        {
            ShowHelp();
        }

        /// <summary>
        /// Raises the last run record changed event.
        /// </summary>
        protected virtual void OnLastRunRecordChanged()
        {
            LastRunRecordChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Loads a subject from a file.
        /// </summary>
        /// <param name="filename">The file to load.</param>
        /// <returns>The loaded subject, or null if it could not be loaded.</returns>
        protected virtual object OnLoadSubject(string filename)
        {
            object result;
            try
            {
                using (new WaitCursor())
                {
                    // Loads the file; a loaded tool is replaced by its
                    // CopyBase(ToolCopyModeConstants.Run) before the type check.
                    result = Serializer.LoadObjectFromFile(filename);
                    var toolToPrepare = result as ITool;
                    if (toolToPrepare != null)
                    {
                        result = toolToPrepare.CopyBase(ToolCopyModeConstants.Run);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any load failure shows a message box with the inner exception's message when
                // there is one, and the method returns null.
                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.InnerException.Message, Properties.Resources.RkInvalidFile, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(ex.Message, Properties.Resources.RkInvalidFile, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return null;
            }
            PropertyInfo subjectPropertyInfo = GetSubjectPropertyInfo();
            // The loaded object must be of the subject property's type or a subclass of it. For
            // example, with a property typed as T, a file holding a subclass of T passes and an
            // unrelated type shows the wrong-type message and returns null. With no subject
            // property, the check is skipped.
            if (subjectPropertyInfo != null && result != null && subjectPropertyInfo.PropertyType != result.GetType() && !result.GetType().IsSubclassOf(subjectPropertyInfo.PropertyType))
            {
                MessageBox.Show(string.Format(Properties.Resources.RkNotContain, subjectPropertyInfo.PropertyType.Name), string.Format(Properties.Resources.RkWrongToolType, result.GetType().Name), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            return result;
        }

        /// <summary>
        /// Shows or hides the local display.
        /// </summary>
        /// <param name="pressed">Whether the local display button is pressed.</param>
        protected virtual void OnLocalDisplayClick(bool pressed)
        {
            // MaintainImageRegion is turned off while the display is shown or hidden, then put
            // back to its earlier value.
            bool maintainImageRegion = MRecordCollectionDisplay.MaintainImageRegion;
            MRecordCollectionDisplay.MaintainImageRegion = false;
            LocalDisplayVisible = pressed;
            MRecordCollectionDisplay.MaintainImageRegion = maintainImageRegion;
        }

        /// <summary>
        /// Called after local display becomes visible or invisible.
        /// </summary>
        protected virtual void OnLocalDisplayVisibleChanged() { }

        /// <summary>
        /// Called before local display becomes visible or invisible.
        /// </summary>
        protected virtual void OnLocalDisplayVisibleChanging() { }

        /// <summary>
        /// Lets the user pick a file and loads it as the new subject.
        /// </summary>
        protected virtual void OnOpenClick()
        {
            object obj = null;
            var openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = true;
            // A cancelled dialog or a missing file leaves obj null, so the subject stays as it is.
            // Filename changes only once the file has loaded as the right type.
            if (BrowseToFile(openFileDialog) && File.Exists(openFileDialog.FileName))
            {
                obj = OnLoadSubject(openFileDialog.FileName);
                if (obj == null)
                {
                    return;
                }
                Filename = openFileDialog.FileName;
                OnFilenameChanged(EventArgs.Empty);
            }
            if (obj != null)
            {
                ReplaceSubject(obj, SubjectChangeEventArgs.SubjectChangeTriggerConstants.Persistence);
            }
        }

        /// <summary>
        /// Replaces the subject with a new default one.
        /// </summary>
        protected virtual void OnResetClick()
        {
            // The reset builds a new instance of the subject property's own type. A control
            // without a subject property gets the reset-only message instead.
            var subjectPropertyInfo = GetSubjectPropertyInfo()?.PropertyType;
            if (subjectPropertyInfo == null)
            {
                throw new ApplicationException(Properties.Resources.RkResetOnlyImpl);
            }
            object obj = OnResetSubject(subjectPropertyInfo);
            if (obj == null)
            {
                return;
            }
            ReplaceSubject(obj, SubjectChangeEventArgs.SubjectChangeTriggerConstants.Reset);
        }

        /// <summary>
        /// Creates a new subject of the given type.
        /// </summary>
        /// <param name="subjectType">The type of the subject.</param>
        /// <returns>The new subject, or null if the user cancelled.</returns>
        protected virtual object OnResetSubject(Type subjectType)
        {
            FileInfo fileInfo = FindVtt(subjectType.Name);
            // The dialog is told whether a saved default file was found that is larger than 450
            // bytes. Cancel returns null, so OnResetClick leaves the subject as it is.
            DialogResult dialogResult = ResetToolMessageBox.Show(fileInfo != null && fileInfo.Length > 450L);
            if (dialogResult == DialogResult.Cancel)
            {
                return null;
            }
            // Yes loads the found file, with a loaded tool copied the same way as in
            // OnLoadSubject; any other answer builds a new instance through the type's
            // parameterless constructor.
            bool flag = dialogResult == DialogResult.Yes;
            object obj = null;
            Exception createError = null;
            try
            {
                if (flag)
                {
                    obj = Serializer.LoadObjectFromFile(fileInfo.FullName);
                    var toolToPrepare = obj as ITool;
                    if (toolToPrepare != null)
                    {
                        obj = toolToPrepare.CopyBase(ToolCopyModeConstants.Run);
                    }
                }
                else
                {
                    obj = Activator.CreateInstance(subjectType);
                }
            }
            catch (Exception ex)
            {
                createError = ex;
            }
            finally
            {
                // Any failure to load or create the subject ends up as this single exception,
                // with the cause as its inner exception.
                if (obj == null)
                {
                    throw new ApplicationException(Properties.Resources.RkFailedCreateSubject, createError);
                }
            }
            return obj;
        }

        protected override void OnResize(EventArgs e)
        {
            // While the parent form is minimized, the base resize runs with MaintainImageRegion
            // off and the old value is restored afterwards. Both paths set _mOnResizeInvoked,
            // which SetBoundsCore checks.
            if (ParentForm != null && MRecordCollectionDisplay != null && ParentForm.WindowState == FormWindowState.Minimized)
            {
                bool maintainImageRegion = MRecordCollectionDisplay.MaintainImageRegion;
                MRecordCollectionDisplay.MaintainImageRegion = false;
                base.OnResize(e);
                _mOnResizeInvoked = true;
                MRecordCollectionDisplay.MaintainImageRegion = maintainImageRegion;
                return;
            }
            base.OnResize(e);
            _mOnResizeInvoked = true;
        }

        /// <summary>
        /// Runs the tool.
        /// </summary>
        protected virtual void OnRunClick()
        {
            if (Tool != null)
            {
                // Runs the tool and then forces a garbage collection; without a tool, nothing
                // happens.
                Tool.Run();
                GC.Collect();
            }
        }

        /// <summary>
        /// Saves the whole tool to a file chosen by the user.
        /// </summary>
        protected virtual void OnSaveAsClick()
        {
            var saveFileDialog = new SaveFileDialog();
            if (BrowseToFile(saveFileDialog))
            {
                // Runs only after the user confirms the dialog, which has already set Filename;
                // the full-tool flags are passed.
                OnSaveSubject(Tool, saveFileDialog.FileName,
                    SerializerOptionsConstants.ToolMinimumParameters |
                    SerializerOptionsConstants.NonSerializedImageFiles |
                    SerializerOptionsConstants.ExternalImageFiles);
            }
        }

        /// <summary>
        /// Saves the whole tool to the current file.
        /// </summary>
        protected virtual void OnSaveClick()
        {
            // Without a known file, Save behaves as Save As; OnSaveMinimumToolClick follows the
            // same rule.
            if (string.IsNullOrEmpty(Filename))
            {
                OnSaveAsClick();
                return;
            }
            OnSaveSubject(Tool, Filename, SerializerOptionsConstants.ToolMinimumParameters | SerializerOptionsConstants.NonSerializedImageFiles | SerializerOptionsConstants.ExternalImageFiles);
        }

        /// <summary>
        /// Saves the minimum tool to a file chosen by the user.
        /// </summary>
        protected virtual void OnSaveMinimumToolAsClick()
        {
            var saveFileDialog = new SaveFileDialog();
            if (BrowseToFile(saveFileDialog))
            {
                // The minimum save differs from the full save only in passing
                // MinimumSerializedObject.
                OnSaveSubject(Tool, saveFileDialog.FileName, SerializerOptionsConstants.MinimumSerializedObject);
            }
        }

        /// <summary>
        /// Saves the minimum tool to the current file.
        /// </summary>
        protected virtual void OnSaveMinimumToolClick()
        {
            if (string.IsNullOrEmpty(Filename))
            {
                OnSaveMinimumToolAsClick();
                return;
            }
            OnSaveSubject(Tool, Filename, SerializerOptionsConstants.MinimumSerializedObject);
        }

        /// <summary>
        /// Saves the object to a file.
        /// </summary>
        /// <param name="subject">The object to save.</param>
        /// <param name="path">The target file.</param>
        /// <param name="serializationOptions">The serialization options.</param>
        protected virtual void OnSaveSubject(object subject, string path, SerializerOptionsConstants serializationOptions)
        {
            // A null subject is ignored. Serializer errors are shown in a message box and not
            // rethrown, so callers cannot tell whether the save succeeded.
            if (subject == null)
            {
                return;
            }
            try
            {
                using (new WaitCursor())
                {
                    Serializer.SaveObjectToFile(subject as IObject, path, serializationOptions);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show( ex.Message ,Properties.Resources.RkSaveError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Raises the <see cref="ShapeClick"/> event.
        /// </summary>
        protected virtual void OnShapeClick(object sender, MivaNix.Display.ShapeEventArgs e)
        {
            if (ShapeClick != null)
            {
                // Shape events from any of the displays are raised again with this control as the
                // sender.
                ShapeClick(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="ShapeDragStop"/> event.
        /// </summary>
        protected virtual void OnShapeDragStop(object sender, MivaNix.Display.ShapeEventArgs e)
        {
            if (ShapeDragStop != null)
            {
                ShapeDragStop(this, e);
            }
        }

        /// <summary>
        /// Switches the tool tips on or off.
        /// </summary>
        protected virtual void OnToolTipsClick(bool pressed)
        {
            ShowToolTips = pressed;
        }

        /// <summary>
        /// Called when the user record changed.
        /// </summary>
        protected virtual void OnUserRecordChanged()
        {
            // Copies the handler to a local before the null test, the same pattern as
            // OnCurrentRecordChanged.
            var userRecordChanged = UserRecordChanged;
            if (userRecordChanged == null)
            {
                return;
            }
            userRecordChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when one or both tool records have been updated.
        /// </summary>
        /// <param name="currentRecordUpdated">Whether the current record was updated.</param>
        /// <param name="lastRunRecordUpdated">Whether the last run record was updated.</param>
        protected virtual void ToolRecordsUpdated(bool currentRecordUpdated, bool lastRunRecordUpdated) { }

        /// <summary>
        /// Updates the displayed status.
        /// </summary>
        /// <param name="runStatus">The run status to display.</param>
        protected virtual void UpdateStatusBar(IRunStatus runStatus)
        {
            // A null status empties the icon, the message and both duration panels.
            if (runStatus == null)
            {
                SbpIcon.Image = null;
                SbpStatusMessage.Text = "";
                SbpProcessingTime.ClearDuration();
                SbpTotalTime.ClearDuration();
                return;
            }
            SbpIcon.Image = GetStatusIcon(runStatus.Result);
            if (runStatus.Result == ToolResultConstants.Error)
            {
                _lastRunIsError = true;
            }
            else
                _lastRunIsError = false;
            // The raw message is kept for the status tooltip. The panel shows it with carriage
            // returns removed and line feeds turned into spaces, so "a\r\nb" is shown as "a b".
            _mRunStatusRaw = runStatus.Message;
            string text = runStatus.Message.Replace("\r", "").Replace("\n", " ");
            SbpStatusMessage.Text = text;
            SbpProcessingTime.Duration = runStatus.ProcessingTime;
            SbpTotalTime.Duration = runStatus.TotalTime;
        }

        /// <summary>
        /// Signature Tool_Ran uses to marshal UpdateStatusBar to the UI thread through Invoke.
        /// </summary>
        private delegate void ToolRan(IRunStatus runStatus);


        #region Overridden members

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Once the control exists, the designer's check states of the tooltips and electric
            // buttons are applied to ShowToolTips and ShowElectricIndicators.
            OnToolTipsClick(TbbToolTips.Checked);
            OnElectricClick(TbbElectric.Checked);
            TabControl.Height += 2;
        }

        #endregion

        #endregion
    }
}
