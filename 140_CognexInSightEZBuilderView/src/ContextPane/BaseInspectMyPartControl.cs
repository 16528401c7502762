/*
 * Hosts the tool settings pane of the EasyBuilder view: it tracks one focused tool, builds the
 * editing UI for it and keeps the display's interactive graphics in step with it. Changing
 * FocusTool tears down the previous tool's controls and then builds either a "lite UI" control
 * chosen by the tool manager's type or a tab control of cell-bound edit controls (General,
 * Settings and Range pages) from the tool's spreadsheet cells. Every edit goes through
 * HandleToolChanged, which turns the snapshot taken at focus time into an undo entry on the first
 * change and raises ToolChanged. The State property (Edit, Add, Exit) is driven by Active, AddTool
 * and EndToolEdit, and mList, the shared list of all tools' edit and result graphics, is rebuilt
 * by EditAll and UpdateAllTools. EZSystem must be set before Active, State or FocusTool are used,
 * since most members dereference it without checking.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using Cognex.Common;
    using Cognex.Explorer;
    using Cognex.Explorer.Diagnostics;
    using Cognex.Extensions;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.EZBuilderView;
    using Cognex.InSight.EZBuilderView.ContextPane.ToolPanelControls;
    using Cognex.InSight.EZBuilderView.Controls;
using SolmetorButtonControl = Cognex.InSight.EZBuilderView.Controls.SolmetorButtonControl;
using SolmetorCheckBoxControl = Cognex.InSight.EZBuilderView.Controls.SolmetorCheckBoxControl;
using SolmetorComboBoxControl = Cognex.InSight.EZBuilderView.Controls.SolmetorComboBoxControl;
using SolmetorEditControlBase = Cognex.InSight.EZBuilderView.Controls.SolmetorEditControlBase;
using SolmetorEditFloatControl = Cognex.InSight.EZBuilderView.Controls.SolmetorEditFloatControl;
using SolmetorEditIntControl = Cognex.InSight.EZBuilderView.Controls.SolmetorEditIntControl;
using SolmetorEditStringControl = Cognex.InSight.EZBuilderView.Controls.SolmetorEditStringControl;
using SolmetorFloatDisplayControl = Cognex.InSight.EZBuilderView.Controls.SolmetorFloatDisplayControl;
using SolmetorStringDisplayControl = Cognex.InSight.EZBuilderView.Controls.SolmetorStringDisplayControl;
    using Cognex.InSight.EZBuilderView.LinksTreeView;
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.InSight.EZBuilderView.Tools;
    using Cognex.InSight.EZBuilderView.UserAccess;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;
    using Cognex.InSight.UserAccess;
    using Cognex.InSight.UserAccess.Internal;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using ProgressBar = System.Windows.Forms.ProgressBar;

    public partial class BaseInspectMyPartControl : System.Windows.Forms.UserControl, IEasyBuilderEditToolControl, IEasyBuilderStateControl, IDisposable, IToolDirectionsControl, IFenvavelPermissionBasedUsingEasyBuilder, IFenvavelPermissionBased, IInspectMyPartManager
    {

        /// <summary>
        /// Shared, read-only fallback returned by GetOutputImageRectangles when any image query
        /// fails; an empty map makes every GetValueOrDefault lookup in UpdateEditBounds fall back
        /// to the root edit bounds.
        /// </summary>
        private static readonly IDictionary<SolmetorCellLocation, RectangleF> sEmptyImageRectangleDictionary = new Dictionary<SolmetorCellLocation, RectangleF>();
        /// <summary>
        /// Chains to the parameterless constructor first, so the designer controls and the icon
        /// provider exist before FixtureTools is stored; FixtureTools later chooses the root page
        /// returned by DynamicHelpTopic.
        /// </summary>
        public BaseInspectMyPartControl(InspectMyPartOptions fixtureTools) : this()
        {
            FixtureTools = fixtureTools;
        }

        public BaseInspectMyPartControl()
        {
            // Must run first: every line below touches controls (ctlDirections, the two Telerik
            // panels) that InitializeComponent creates.
            InitializeComponent();

            // The pass and fail LED icons are loaded once and swapped onto the General tab by
            // UpdateGeneralTabControls according to the focused tool's PassStatus.
            mPassImage = IconResources.results_LedPass_16;
            mFailImage = IconResources.results_LedFail_16;
            // The delegate is built once and handed to the font property sheet under the
            // "SetModeDelegate" key in EditFont_Click.
            mSetModeDelegate = new OmniFontTrainSegmentModeEventHandler(OmniFontTrainSegmentModeChanged);

            mLinksIconProvider = new LinksIconProvider();
            // Link changes re-run the enabling logic of both General and Settings controls; the
            // subscription is removed in Dispose before the provider is disposed.
            mLinksIconProvider.Changed += LinksIconProviderChanged;

            // The explicit IToolDirectionsControl members forward to this field, so directions
            // requests reach the designer's ctlDirections control.
            mToolDirectionsControl = ctlDirections;

            pnlSettingsWorkaround.PanelElement.PanelBorder.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            pnlToolEditControls.PanelElement.PanelBorder.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
        }

        /// <summary>
        /// The disposed flag makes the cleanup run only on the first call, while base.Dispose still
        /// runs on every call; the managed cleanup happens only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Setting EZSystem to null goes through its setter, which removes this
                    // control's handlers from the system's events and sets Display to null, which
                    // also removes the FocusGraphicChanged handler.
                    EZSystem = null;
                    // Releases the InSight reference that GetEditControls gave to
                    // FormatCellsControlStore while building format controls.
                    FormatCellsControlStore.InSight = null;

                    if (components != null)
                    {
                        components.Dispose();
                    }

                    // Unsubscribing before Dispose keeps a late Changed event from calling back
                    // into the tab update methods of a control that is being torn down.
                    mLinksIconProvider.Changed -= LinksIconProviderChanged;
                    mLinksIconProvider.Dispose();
                }

                disposed = true;
                GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The finalizer passes false, so only the disposed flag is set and no managed object is
        /// touched from the finalizer thread.
        /// </summary>
        ~BaseInspectMyPartControl()
        {
            Dispose(false);
        }

        /// <summary>
        /// Every edit and result graphic of every tool, rebuilt by EditAll and UpdateAllTools and
        /// trimmed by EasyBuilderSystemPreToolDelete; graphics are matched to tools through their
        /// CellLocation.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mList = new List<SolmetorEditableDisplayGraphic>();
        /// <summary>
        /// Cell-bound controls whose InSightValueChanged this control subscribed to;
        /// DisconnectEditControls unsubscribes and disposes them when focus moves.
        /// </summary>
        private readonly List<ICellEditControl> mEditControls = new List<ICellEditControl>();
        private readonly List<IToolPanelEditControl> mToolPanelEditControls = new List<IToolPanelEditControl>();
        private SolmetorEditToolNameControl mNameTextBox;
        private EasyBuilderComboBox mImageCombo;
        private EasyBuilderComboBox mMaskImageCombo;
        private EasyBuilderComboBox mFixtureCombo;
        /// <summary>
        /// Column 1 of tableLayoutPanel1 holds the standard split container and column 2 holds the
        /// ScrollPanel around a lite UI control; ShowLiteUiToolControl and ShowStandardToolPanel
        /// give one of them 100 percent width and the other zero.
        /// </summary>
        private readonly TableLayoutPanelCellPosition mStandardSettingsPosition = new TableLayoutPanelCellPosition(1, 0);
        private readonly TableLayoutPanelCellPosition mLiteUISettingsPosition = new TableLayoutPanelCellPosition(2, 0);
        /// <summary>
        /// Maps a tool's Guid to the name of its last selected tab, so PopulateStandardToolPanel
        /// can reopen the same tab when that tool is focused again.
        /// </summary>
        private readonly Hashtable mTabTable = new Hashtable();
        /// <summary>
        /// Starts true and is replaced by UpdatePermissions; it gates tool adding, the image and
        /// fixture combos, the lite UI control and the enabled state of tabs.
        /// </summary>
        private bool mHasAbilityToEditTools = true;
        private bool mSelectedToolGraphicsOnly;
        private bool mShowImmediateFeedback;
        /// <summary>
        /// The graphic reported by the previous EditGraphicChanged call; a change is written to the
        /// InSight only when the same graphic changes twice in a row, and a display focus change
        /// resets it.
        /// </summary>
        private SolmetorEditableDisplayGraphic mLastFocusGraphic;
        private EasyBuilderSystem mEasyBuilderSystem;
        private SolmetorInSightDisplay mDisplay;
        private string mDynamicHelpTopic;
        private InspectMyPartOptions mFixtureTools;
        private bool mActive;
        /// <summary>
        /// Set by the first TrainButton_Click on a tool whose model region was off; RefreshAll
        /// gives display focus to the graphic at this location once it shows up, then resets it to
        /// Invalid.
        /// </summary>
        private SolmetorCellLocation mSelectModel = SolmetorCellLocation.Invalid;
        /// <summary>
        /// The tool handed back by EndToolEdit after an add or edit; the Edit branch of State
        /// selects it and then clears the field.
        /// </summary>
        private EasyBuilderTool mEditedTool;
        private bool mCommit = true;
        private IContainer components;
        private EasyBuilderButton mEditFontButton;
        private EasyBuilderButton mEditFontReferenceButton;
        private EasyBuilderButton mEditExtractColorButton;
        private EasyBuilderButton mEditMatchColorButton;
        private EasyBuilderButton mOcrMaxAutoTuneButton;
        private EasyBuilderButton mAutoLimitsButton;
        private EasyBuilderButton mTrainButton;
        private readonly IToolDirectionsControl mToolDirectionsControl;
        private readonly Bitmap mPassImage;
        private readonly Bitmap mFailImage;
        private readonly OmniFontTrainSegmentModeEventHandler mSetModeDelegate;
        private EasyBuilderTool mFocusTool;
        /// <summary>
        /// Undo entry that has already been registered with the undo handler for the focused tool;
        /// SaveFinalState is called on it when focus moves away while connected.
        /// </summary>
        private UndoToolEdits mUndoToolEdits;
        /// <summary>
        /// Snapshot taken when a tool gains focus; HandleToolChanged promotes it to mUndoToolEdits
        /// only on the first real change, so merely selecting a tool adds no undo entry.
        /// </summary>
        private UndoToolEdits mPendingUndoToolEdits;
        private EasyBuilderTabControl mTabControl;
        private IEasyBuilderToolMgr mToolManager;

        private readonly LinksIconProvider mLinksIconProvider;



        /// <summary>
        /// Set from the connected user by UpdatePermissions; when true, tabs and context controls
        /// stay enabled even without edit permission.
        /// </summary>
        private bool mIsFenvavelMode;

        public event EventHandler StateChanged;
        private InspectMyPartState mState;
        /// <summary>
        /// Non-null only while a property sheet or dialog opened through ShowToolDialog is up;
        /// ResultsEnabled reports false during that time.
        /// </summary>
        private ToolSettingsDialogState mToolDialogState;
        /// <summary>
        /// Tool-specific controls from tool.GetEditControls; kept behind the ToolEditControls
        /// property so their BeginEdit subscriptions follow every assignment.
        /// </summary>
        private List<Control> mToolEditControls;
        private bool disposed;

        private void FireStateChanged()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each assignment runs the transition for the new value and raises StateChanged, even when
        /// the value is unchanged, so assigning the same state twice repeats the whole transition.
        /// </summary>
        internal InspectMyPartState State
        {
            get { return mState; }
            set
            {
                mState = value;
                switch (mState)
                {
                    // Entering Edit rebuilds every tool's edit graphics and then restores a
                    // selection: the tool just added or edited wins, otherwise the last tool is
                    // picked when nothing is selected.
                    case InspectMyPartState.Edit:
                        {
                            // Reenable "normal" editing behavior.
                            mEasyBuilderSystem.Display.Edit.SuppressChanges(true);

                            // Clear the combo boxes.
                            FocusTool = null;

                            // EditAll with default options clears focus and subscribes to
                            // ToolsChanged; with a null tool no graphic is given focus.
                            EditAll(null);
                            if (mEditedTool != null)
                            {
                                SelectedTool = mEditedTool;
                                mEditedTool = null;
                            }
                            else if (SelectedTool == null && mEasyBuilderSystem.Tools.Any())
                            {
                                // Example: with tools A, B and C and no selection after EditAll, C
                                // becomes the selected tool and its controls are built.
                                SelectedTool = mEasyBuilderSystem.Tools.Last();
                            }
                        }
                        break;

                    case InspectMyPartState.Add:
                        {
                            // Pending display edits are cancelled before a tool manager takes over
                            // the display; SuppressChanges(false) comes first here, as it does
                            // everywhere CancelChanges or AcceptChanges is executed.
                            if (mEasyBuilderSystem.Display.State == SolmetorDisplayState.Edit)
                            {
                                mEasyBuilderSystem.Display.Edit.SuppressChanges(false);
                                mEasyBuilderSystem.Display.Edit.CancelChanges.Execute();
                            }

                            // Start with the image zoomed to fit the window
                            mEasyBuilderSystem.Display.Edit.ZoomImageToFit.Execute();

                            // Clearing the focus disconnects and disposes the previous tool's
                            // panel controls while the tool manager works on the display.
                            FocusTool = null;
                        }
                        break;

                    case InspectMyPartState.Exit:
                        {
                            // Leaving the view discards pending display edits and removes all
                            // application graphics this control drew.
                            if (mEasyBuilderSystem.Display.State == SolmetorDisplayState.Edit)
                            {
                                mEasyBuilderSystem.Display.Edit.SuppressChanges(false);
                                mEasyBuilderSystem.Display.Edit.CancelChanges.Execute();
                            }

                            // Remove application graphics
                            mEasyBuilderSystem.Display.DisplayPreApplicationGraphics(null);
                            mEasyBuilderSystem.Display.DisplayApplicationGraphics(null);

                            // If a SolmetorNotConnectedException escapes, FocusTool is not reset
                            // here, but the state is still stored and StateChanged still fires.
                            try
                            {
                                ClearLatchImageGraphics(FocusTool);
                                FocusTool = null;
                            }
                            catch (SolmetorNotConnectedException)
                            {
                            }
                        }
                        break;
                }

                FireStateChanged();
            }
        }


        /// <summary>
        /// The links icons appear on controls whose enabled state depends on links, so both
        /// enabling passes are re-run whenever the provider reports a change.
        /// </summary>
        private void LinksIconProviderChanged(object sender, EventArgs e)
        {

            UpdateGeneralTabControls();
            UpdateSettingsTabControls();

        }

        protected bool UseLiteUIControls
        {
            // False when no system is attached, so the standard tab panel is used in that case.
            get { return mEasyBuilderSystem != null && mEasyBuilderSystem.IsLiteUISupported; }
        }

        protected bool Is2000
        {
            // True only when the system, its InSight, its Sensor and the sensor's Is2000Series
            // flag are all present and true.
            get { return mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Sensor != null && mEasyBuilderSystem.InSight.Sensor.Is2000Series; }
        }

        /// <summary>
        /// Central switch of the control: unfocuses the old tool, closes its undo entry, tears down
        /// its controls, then builds the new tool's lite UI or tab panel, graphics and undo
        /// snapshot, and raises SelectedToolChanged; assigning the current tool again does nothing.
        /// </summary>
        private EasyBuilderTool FocusTool
        {
            get
            {
                return mFocusTool;
            }
            set
            {
                if (mFocusTool != value)
                {
                    // With no tools left in the system the previous focus tool is dropped without
                    // calling into it.
                    if (!mEasyBuilderSystem.Tools.Any())
                    {
                        mFocusTool = null;
                    }
                    else if (mFocusTool != null)
                    {
                        // FindTool by the old tool's location tells whether the tool is still in
                        // the system; its model and input images are hidden only then, while its
                        // Focus flags are cleared in both cases.
                        EasyBuilderTool testTool = mEasyBuilderSystem.FindTool(mFocusTool.CellRange.Location);


                        if (testTool != null)
                        {
                            mFocusTool.ShowModelImage(false);
                            mFocusTool.ShowInputImage(false);
                        }

                        mFocusTool.Focus = false;
                        mFocusTool.OnlineFocus = false;
                    }

                    // The undo entry is closed only while connected; if disconnected,
                    // mUndoToolEdits keeps its entry past this focus change.
                    if (mUndoToolEdits != null && mEasyBuilderSystem.InSight.State != SolmetorInSightState.Disconnected)
                    {
                        mUndoToolEdits.SaveFinalState();
                        mUndoToolEdits = null;
                    }

                    // Runs before mFocusTool changes, so the old tool's controls are unhooked and
                    // disposed before any control for the new tool exists.
                    DisconnectEditControls();

                    // In selected-tool-only mode the display shows only the old tool's graphics,
                    // so they are all removed here and AddGraphics re-adds the new tool's graphics
                    // below.
                    if (SelectedToolGraphicsOnly)
                    {
                        RemoveAllGraphics();
                    }

                    mFocusTool = value;

                    if (mFocusTool != null)
                    {
                        mFocusTool.ShowModelImage(true);
                        mFocusTool.ShowInputImage(true);

                        if (SelectedToolGraphicsOnly)
                        {
                            AddGraphics();
                        }

                        // Focus is set in the Setup state and OnlineFocus in the Online state; in
                        // any other state both stay false.
                        mFocusTool.Focus = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup;
                        mFocusTool.OnlineFocus = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online;


                        // The lite UI control is chosen by the manager's type in the order below;
                        // a manager matching none of these, or a system without lite UI support,
                        // gets the standard tab panel.
                        if (UseLiteUIControls)
                        {
                            var isMeasureContrast = mFocusTool.Manager is MeasureContrast;
                            var isMeasureBrightness = mFocusTool.Manager is MeasureBrightness;
                            var isCountPixels = mFocusTool.Manager is CountPixels;
                            var isPattern = mFocusTool.Manager is PatternPresence || mFocusTool.Manager is SinglePatternLocation;
                            var isLogicTool = mFocusTool.Manager is LogicTool;
                            var isColorPixelCount = mFocusTool.Manager is ColorPixelCount;

                            Control liteUiControl = null;
                            if (isMeasureContrast || isMeasureBrightness)
                            {
                                liteUiControl = new LiteUIBrightnessContrast(mFocusTool, mEasyBuilderSystem, this);
                            }
                            else if (isCountPixels)
                            {
                                liteUiControl = new LiteUIPixelCount(mFocusTool, mEasyBuilderSystem, this);

                            }
                            else if (isPattern)
                            {
                                liteUiControl = new LiteUIPatternControl(mFocusTool, mEasyBuilderSystem, TrainButton_Click, this);

                            }
                            else if (isLogicTool)
                            {
                                liteUiControl = new LiteUILogicControl(mFocusTool, mEasyBuilderSystem, HandleToolChanged);
                            }
                            else if (isColorPixelCount)
                            {
                                // The color pixel count control's callback refreshes graphics
                                // without ClearFocus, so the current focus tool survives the
                                // EditAll rebuild; it does nothing outside the Edit state.
                                liteUiControl = new LiteUIColorPixelCount(mFocusTool, mEasyBuilderSystem, () =>
                                {
                                    if (State == InspectMyPartState.Edit)
                                    {
                                        EditAll(mFocusTool, EditAllOptions.SubscribeToToolsChanged);
                                        UpdateGraphicsForSelectedTool();
                                        mDisplay.Edit.SuppressChanges(true);
                                    }

                                }, this);
                            }

                            if (liteUiControl != null)
                            {
                                // The lite control fills the ScrollPanel that
                                // ShowLiteUiToolControl wraps around it; the panel scrolls once
                                // the area is smaller than the control's MinimumSize.
                                liteUiControl.Margin = new Padding(5);
                                liteUiControl.Location = new Point(0, 0);
                                liteUiControl.Dock = System.Windows.Forms.DockStyle.Fill;
                                ShowLiteUiToolControl(liteUiControl);
                            }
                            else
                            {
                                ShowStandardToolPanel();
                            }
                        }
                        else
                        {
                            ShowStandardToolPanel();
                        }

                        // Redraws the interactive graphics around the new focus tool and then the
                        // application graphics for its results.
                        UpdateGraphicsForSelectedTool();

                        UpdateApplicationGraphics();

                        // A fresh snapshot is taken for every newly focused tool;
                        // HandleToolChanged registers it with the undo handler only when something
                        // actually changes.
                        mPendingUndoToolEdits = new UndoToolEdits(mEasyBuilderSystem, mFocusTool);
                        mPendingUndoToolEdits.SaveState();

                    }
                    else
                    {
                        // With no focus tool, the display must not keep a focus graphic that
                        // belongs to the tool just unfocused.
                        mEasyBuilderSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                    }

                    // Recomputes links now that the controls for the new tool have been passed to
                    // UpdateLinksControls during the build.
                    mLinksIconProvider.UpdateLinks();

                    FireSelectedToolChanged();

                }

            }
        }

        /// <summary>
        /// Tears down everything built for the focused tool: handlers are removed before each
        /// control is disposed, so no value-changed event reaches this control from a control being
        /// destroyed.
        /// </summary>
        private void DisconnectEditControls()
        {
            // Keyboard focus moves to the display first, so the control that has focus is not the
            // one being disposed.
            if (ContainsFocus && Display != null)
            {
                Display.Focus();
            }

            mLinksIconProvider.RemoveLinks();

            if (mNameTextBox != null)
            {
                mNameTextBox.ToolNameChanged -= mNameTextBox_ToolNameChanged;
                mNameTextBox.Dispose();
                mNameTextBox = null;
            }

            if (mImageCombo != null)
            {
                mImageCombo.SelectedIndexChanged -= CboImageSelectedIndexChanged;
                mImageCombo.Dispose();
                mImageCombo = null;
            }

            if (mMaskImageCombo != null)
            {
                mMaskImageCombo.SelectedIndexChanged -= CboMaskImageSelectedIndexChanged;
                mMaskImageCombo.Dispose();
                mMaskImageCombo = null;
            }

            if (mFixtureCombo != null)
            {
                mFixtureCombo.SelectedIndexChanged -= CboFixtureSelectedIndexChanged;
                mFixtureCombo.Dispose();
                mFixtureCombo = null;
            }

            if (mEditFontButton != null)
            {
                mEditFontButton.Click -= EditFont_Click;
                mEditFontButton.Dispose();
                mEditFontButton = null;
            }
            if (mEditFontReferenceButton != null)
            {
                mEditFontReferenceButton.Click -= EditFont_Click;
                mEditFontReferenceButton.Dispose();
                mEditFontReferenceButton = null;
            }

            if (mEditExtractColorButton != null)
            {
                mEditExtractColorButton.Click -= EditExtractColor_Click;
                mEditExtractColorButton.Dispose();
                mEditExtractColorButton = null;
            }
            if (mEditMatchColorButton != null)
            {
                mEditMatchColorButton.Click -= EditMatchColor_Click;
                mEditMatchColorButton.Dispose();
                mEditMatchColorButton = null;
            }

            if (mOcrMaxAutoTuneButton != null)
            {
                mOcrMaxAutoTuneButton.Click -= OcrMaxAutoTune_Click;
                mOcrMaxAutoTuneButton.Dispose();
                mOcrMaxAutoTuneButton = null;
            }

            // The Train button's click handler is a lambda, so there is no named handler to
            // detach; only the field is cleared here.
            mTrainButton = null;

            if (mAutoLimitsButton != null)
            {
                mAutoLimitsButton.Click -= BtnAutoLimitsClick;
                mAutoLimitsButton.Dispose();
                mAutoLimitsButton = null;
            }


            // Both value-changed handlers are removed from every control; removing a handler that
            // was never added has no effect, so the two kinds of control can share this loop.
            foreach (SolmetorEditControlBase control in mEditControls)
            {
                control.InSightValueChanged -= EventInputControlInSightValueChanged;
                control.InSightValueChanged -= EditControlInSightValueChanged;
                control.Dispose();
            }

            mEditControls.Clear();

            foreach (var control in mToolPanelEditControls)
            {
                control.ToolChanged -= ToolPanelEditCtlToolChanged;
            }


            mToolPanelEditControls.ForEach(control => control.Dispose());
            mToolPanelEditControls.Clear();

            // Assigning null through the property removes the BeginEdit handlers from the
            // tool-specific controls before the panels holding them are emptied.
            ToolEditControls = null;


            // The tab control is disposed after its SelectedTabChanged handler is removed, so
            // disposal cannot write a tab index into the tool's cell.
            if (mTabControl != null)
            {
                mTabControl.SelectedTabChanged -= TabControlSelectedTabChanged;
                mTabControl.Dispose();
                mTabControl = null;
            }

            // Both split panels are emptied after the tab control is gone, which disposes the
            // context panel's table, chart and tool controls.
            RemoveControls(pnlSettingsWorkaround);
            RemoveControls(pnlToolEditControls);


            // The lite control is disposed first, then ShowLiteUiToolControl(null) removes and
            // disposes the ScrollPanel that held it.
            var liteUiControl = LiteUiToolControl;
            if (liteUiControl!= null)
            {
                liteUiControl.Dispose();
                ShowLiteUiToolControl(null);
            }
        }

        /// <summary>
        /// Remembers the chosen tab name for the focused tool and writes the selected index into
        /// the tool's SelectedTabLocation cell; an index of -1 is clamped to 0.
        /// </summary>
        private void TabControlSelectedTabChanged(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(mTabControl.SelectedTab))
            {
                // Hashtable.Add throws on an existing key, so the old entry for this tool is
                // removed before the new tab name is stored.
                if (mTabTable.ContainsKey(mFocusTool.Guid))
                {
                    mTabTable.Remove(mFocusTool.Guid);
                }

                mTabTable.Add(mFocusTool.Guid, mTabControl.SelectedTab);
            }

            if (mFocusTool != null && mEasyBuilderSystem != null)
            {
                int selectedTab = Math.Max(0, mTabControl.SelectedTabIndex);
                if (mFocusTool.SelectedTabLocation.IsValid)
                {
                    try
                    {
                        // After the tab index cell is written, application graphics are redrawn; a
                        // lost connection is ignored and leaves them as they were.
                        mEasyBuilderSystem.InSight.SetInteger(mFocusTool.SelectedTabLocation, selectedTab);
                        UpdateApplicationGraphics();
                    }
                    catch (SolmetorNotConnectedException)
                    {
                    }
                }
            }


        }

        /// <summary>
        /// Single funnel for every tool edit: the first change after a tool gains focus hands its
        /// pending snapshot to the undo handler, later changes reuse that entry, and ToolChanged is
        /// raised on every call.
        /// </summary>
        private void HandleToolChanged()
        {
            if (FocusTool != null)
            {
                // Example: focus a tool, change three values: the first change registers one undo
                // entry and the next two add none; SaveFinalState records the end state when focus
                // leaves the tool.
                if (mUndoToolEdits == null && mPendingUndoToolEdits != null)
                {
                    mUndoToolEdits = mPendingUndoToolEdits;
                    mPendingUndoToolEdits = null;

                    mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.AddUndo(mUndoToolEdits);
                }
            }

            ToolChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ToolChanged;

        /// <summary>
        /// Recomputes which General tab controls are enabled: everything stays disabled when there
        /// is no system or no enabled focus tool, and input combos also need the Setup state, no
        /// live acquisition and edit permission.
        /// </summary>
        private void UpdateGeneralTabControls()
        {
            bool useSteps = false;
            bool useMaskSteps = false;
            bool useFixtures = false;
            bool liveMode = false;

            if (mEasyBuilderSystem != null)
            {
                liveMode = mEasyBuilderSystem.InSightLiveAcquisition;
                var tool = FocusTool;
                if (tool != null && tool.EnabledStatus)
                {
                    if (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup && liveMode == false && mHasAbilityToEditTools)
                    {
                        // A protected input keeps only its own combo disabled; example: with
                        // FixtureInputProtected true in Setup, the fixture combo is off while the
                        // image combo stays on.
                        useSteps = !tool.ImageInputProtected;
                        useMaskSteps = !tool.MaskImageInputProtected;
                        useFixtures = !tool.FixtureInputProtected;
                    }

                    // Pass/Fail dynamic tab image
                    if (mTabControl != null)
                    {
                        // The General tab's icon follows the tool's pass or fail status at each
                        // refresh.
                        mTabControl.SetTabImage(EZBuilderView.Resources.EZBuilderView.InspectMyPartGeneral, tool.PassStatus ? mPassImage : mFailImage);
                    }
                }
            }

            if (mImageCombo != null)
            {
                mImageCombo.Enabled = useSteps && mHasAbilityToEditTools;
            }

            if (mMaskImageCombo != null)
            {
                mMaskImageCombo.Enabled = useMaskSteps;
            }

            if (mFixtureCombo != null)
            {
                mFixtureCombo.Enabled = useFixtures;
            }

            var liteUiControl = LiteUiToolControl;
            if (liteUiControl != null)
            {
                // The lite UI control depends only on permission and live acquisition, not on the
                // Setup state or the tool's enabled status.
                liteUiControl.Enabled = mHasAbilityToEditTools && (liveMode == false);
            }

            if (mTabControl != null)
            {
                foreach (var control in mTabControl.Tabs())
                {
                    // Tabs stay enabled for FENVAVEL users without edit permission, but every tab is
                    // disabled during live acquisition.
                    control.Enabled = liveMode == false && (mHasAbilityToEditTools || mIsFenvavelMode);
                }
            }
        }

        /// <summary>
        /// Writes "1" or "0" into the tool's cell tagged HideMarking; tools without that tag are
        /// left alone, and a null tool is ignored.
        /// </summary>
        private void HideToolMarking(EasyBuilderTool tool, bool hide)
        {

            if (tool == null)
            {
                return;
            }

            SolmetorCellLocation hideLoc = tool.FindTaggedLocation("HideMarking");
            if (hideLoc.IsValid)
            {
                mEasyBuilderSystem.SetExpression(hideLoc, hide ? "1" : "0");
            }
        }

        /// <summary>
        /// A cell counts as enabled only when its location is valid, the results contain it and the
        /// cell reports Enabled; every other case yields false.
        /// </summary>
        private bool CellEnabled(SolmetorCellLocation cellLocation)
        {
            if (cellLocation.IsValid)
            {
                var cell = mEasyBuilderSystem.InSight.Results.Cells[cellLocation];
                if (cell != null)
                {
                    return cell.Enabled;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the enabled state of the settings buttons: each needs the Setup state (held in the
        /// flag named online), an enabled focus tool, no live acquisition, and its own feature
        /// check against the tool's cells or libraries.
        /// </summary>
        private void UpdateSettingsTabControls()
        {
            bool online = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup;

            bool liveMode = mEasyBuilderSystem.InSightLiveAcquisition;
            bool isToolSelected = FocusTool != null && FocusTool.EnabledStatus;


            if (mEditFontButton != null)
            {
                bool usesFont = false;
                if (FocusTool != null)
                {
                    usesFont = CellEnabled(FocusTool.FontLocation);
                }
                mEditFontButton.Enabled = online && isToolSelected && liveMode == false && usesFont;
            }

            if (mEditFontReferenceButton != null)
            {
                bool usesFont = false;
                // The font reference button depends on the training font library reporting the
                // tool's FontIndex as editable; without a library it stays disabled.
                if (mEasyBuilderSystem.TrainFontLibrary != null && FocusTool != null)
                {
                    var index = FocusTool.FontIndex;
                    usesFont = mEasyBuilderSystem.TrainFontLibrary.FontEditEnabled(index);
                }
                mEditFontReferenceButton.Enabled = online && isToolSelected && liveMode == false && usesFont;
            }

            if (mEditExtractColorButton != null)
            {
                bool usesColor = false;
                if (mEasyBuilderSystem.ColorLibraries != null && FocusTool != null)
                {
                    var index = FocusTool.ExtractColorIndex;
                    usesColor = mEasyBuilderSystem.ColorLibraries.ExtractColorEditEnabled(index);
                }
                mEditExtractColorButton.Enabled = online && isToolSelected && liveMode == false && usesColor;
            }

            if (mEditMatchColorButton != null)
            {
                bool usesColor = false;
                if (mEasyBuilderSystem.ColorLibraries != null && FocusTool != null)
                {
                    var index = FocusTool.MatchColorIndex;
                    usesColor = mEasyBuilderSystem.ColorLibraries.MatchColorEditEnabled(index);
                }
                mEditMatchColorButton.Enabled = online && isToolSelected && liveMode == false && usesColor;
            }

            if (mOcrMaxAutoTuneButton != null)
            {
                bool usesOcrMax = false;
                if (FocusTool != null)
                {
                    SolmetorCellLocation ocrMaxLoc = FocusTool.OcrMaxLocation;
                    usesOcrMax = ocrMaxLoc.IsValid && CellEnabled(ocrMaxLoc);
                }
                mOcrMaxAutoTuneButton.Enabled = online && isToolSelected && liveMode == false && usesOcrMax;
            }

            if (mTrainButton != null)
            {
                bool buttonEnabled = false;
                if (FocusTool != null)
                {
                    buttonEnabled = CellEnabled(FocusTool.TrainModelLocation);
                }
                mTrainButton.Enabled = online && isToolSelected && liveMode == false && buttonEnabled;
            }

            // The Auto Limits button is enabled by the tool's SetRangeLimitsEnabled and live
            // acquisition alone, without the Setup, selection or permission checks the other
            // buttons use.
            if (mAutoLimitsButton != null)
            {
                bool buttonEnabled = false;
                if (FocusTool != null)
                {
                    buttonEnabled = FocusTool.SetRangeLimitsEnabled && liveMode == false;
                }
                mAutoLimitsButton.Enabled = buttonEnabled;
            }
        }

        /// <summary>
        /// Adds at most one Auto Tune button per tool panel and only when the tool has an OCRMax
        /// cell and the InSight supports auto tuning; it lands on the page being built that first
        /// shows a cell referenced by one of the four lockable parameters.
        /// </summary>
        private void InsertOcrMaxAutoTuneButton(EasyBuilderTool tool, List<IEasyBuilderControl> labels, List<IEasyBuilderControl> editCtls)
        {
            if (mOcrMaxAutoTuneButton != null)
            {
                return;
            }

            if (!tool.OcrMaxLocation.IsValid)
            {
                return;
            }

            if (!SolmetorOcrMaxAutoTune.Supported(mEasyBuilderSystem.InSight))
            {
                return;
            }

            SolmetorOcrMaxAutoTune.LockableParameter[] parameters =
                new SolmetorOcrMaxAutoTune.LockableParameter[]{
                SolmetorOcrMaxAutoTune.LockableParameter.fgParam1,
                SolmetorOcrMaxAutoTune.LockableParameter.fgParam3,
                SolmetorOcrMaxAutoTune.LockableParameter.bgParam1,
                SolmetorOcrMaxAutoTune.LockableParameter.bgParam3 };

            OCRMaxExpressionEditor ocrMaxEditor = new OCRMaxExpressionEditor(EZSystem.InSight, tool.OcrMaxLocation);
            // The four parameters are searched in order, so the first one whose referenced cell is
            // among the page's controls decides that the button is placed.
            foreach (var param in parameters)
            {
                var paramReferences = ocrMaxEditor.GetParameterReferences(param);
                if (paramReferences == null)
                {
                    continue;
                }

                foreach (var paramLocation in paramReferences)
                {
                    if (paramLocation.IsValid)
                    {
                        var editCtl = editCtls.Find(item => { return item is ICellEditControl && (item as ICellEditControl).CellLocation == paramLocation; });
                        if (editCtl != null)
                        {
                            EasyBuilderButton button = EasyBuilderControlFactory.Factory.CreateButton();
                            button.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.AutoTune;
                            button.Enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup;
                            button.Tag = tool;

                            mOcrMaxAutoTuneButton = button;
                            mOcrMaxAutoTuneButton.Click += OcrMaxAutoTune_Click;

                            // Inserting at index 0 in both lists keeps each label paired with the
                            // control at the same index, with an empty label beside the button.
                            editCtls.Insert(0, button);

                            EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                            labels.Insert(0, label);

                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the whole settings tab control for a tool: the General page, training buttons,
        /// Settings pages split at "Tab" cells, format controls and the Range page. Labels and
        /// controls are collected in parallel lists, one label per control, and the created buttons
        /// and controls are stored in fields for later enabling and teardown.
        /// </summary>
        public EasyBuilderTabControl GetEditControls(EasyBuilderTool tool)
        {
            var cells = mEasyBuilderSystem.InSight.Results.Cells;

            List<IEasyBuilderControl> editCtls = new List<IEasyBuilderControl>();
            List<IEasyBuilderControl> labels = new List<IEasyBuilderControl>();
            EasyBuilderTabControl tabCtl = EasyBuilderControlFactory.Factory.CreateTabControl();

            // Add General Tab
            UpdateGeneralTab(tabCtl, tool);
            // Computed once, because the same predicate decides both which cells are left out of
            // Settings here and whether UpdateRangeTab builds its page.
            var bRangeTabNecessary = IsRangeTabNecessary(tool);

            string genericTabLabel = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.InspectMyPartSettings;

            if (tool.FontLocation.IsValid)
            {
                // UpdateGeneralTab already ran the settings enabling pass before these buttons
                // existed, so their enabled state comes from this line until the next
                // UpdateSettingsTabControls call.
                EasyBuilderButton button = EasyBuilderControlFactory.Factory.CreateButton();
                button.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.InspectMyPartTrainFont;
                button.Enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup;
                button.Tag = tool;
                mEditFontButton = button;
                mEditFontButton.Click += EditFont_Click;

                editCtls.Add(button);

                EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                labels.Add(label);
            }
            else if (tool.FontReferenceLocation.IsValid)
            {
                EasyBuilderButton button = EasyBuilderControlFactory.Factory.CreateButton();
                button.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.InspectMyPartTrainFont;
                button.Tag = tool;
                mEditFontReferenceButton = button;
                mEditFontReferenceButton.Click += EditFont_Click;

                editCtls.Add(button);

                EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                labels.Add(label);
            }

            if (tool.ExtractColorReferenceLocation.IsValid)
            {
                EasyBuilderButton button = EasyBuilderControlFactory.Factory.CreateButton();
                button.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.InspectMyPartTrainColor;
                button.Enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup;
                button.Tag = tool;
                mEditExtractColorButton = button;
                mEditExtractColorButton.Click += EditExtractColor_Click;

                editCtls.Add(button);

                EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                labels.Add(label);
            }

            if (tool.MatchColorReferenceLocation.IsValid)
            {
                EasyBuilderButton button = EasyBuilderControlFactory.Factory.CreateButton();
                button.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.InspectMyPartTrainColor;
                button.Enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup;
                button.Tag = tool;
                mEditMatchColorButton = button;
                mEditMatchColorButton.Click += EditMatchColor_Click;

                editCtls.Add(button);

                EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                labels.Add(label);
            }

            // A Train button is added only when the tool has no ShowModelRegionLocation; its click
            // presses the tool's TrainModelLocation cell on the InSight directly.
            if (tool.TrainModelLocation.IsValid)
            {
                {
                    if (!tool.ShowModelRegionLocation.IsValid)
                    {
                        EasyBuilderButton button = EasyBuilderControlFactory.Factory.CreateButton();
                        button.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.Train;
                        button.Enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup;
                        button.Tag = tool;
                        mTrainButton = button;
                        mTrainButton.Click += (object obj, EventArgs arg) => { mEasyBuilderSystem.InSight.ClickButton(tool.TrainModelLocation); };

                        editCtls.Add(button);

                        EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                        labels.Add(label);
                    }
                }
            }

            // Find variables range to exclude from Settings tab.

            SolmetorCellRange variablesRange = SolmetorCellRange.Empty;
            // The tagged rows are boundaries, not content: example: VariablesStart on row 10 and
            // VariablesEnd on row 15 for a tool spanning columns B to F give a range of rows 11 to
            // 14, columns B to F, which the Settings page leaves out.
            SolmetorCellLocation variablesStart = tool.FindTaggedLocation("VariablesStart");
            SolmetorCellLocation variablesEnd = tool.FindTaggedLocation("VariablesEnd");
            if (variablesStart.IsValid && variablesEnd.IsValid)
            {
                variablesStart.Row += 1;
                variablesStart.Column = tool.CellRange.Column;
                variablesEnd.Row -= 1;
                variablesEnd.Column = tool.CellRange.LastColumn;

                variablesRange = new SolmetorCellRange(variablesStart, variablesEnd);
            }

            // Add Settings tab
            foreach (SolmetorCellLocation location in tool.EditCells)
            {
                SolmetorCell cell = cells[location];
                if (cell == null)
                {
                    continue;
                }

                var labelExpressionExclusions = mEasyBuilderSystem.GetSplitEasyTags(cell.Location);
                ICellEditControl newCtl = null;


                string genericLabel = null;
                // The enable, include-in-job-pass, region type and description cells are left out
                // here because UpdateGeneralTab already shows them.
                if (!cell.Location.Equals(tool.EnableLocation))
                {
                    if (!cell.Location.Equals(tool.IncludeInJobPassLocation))
                    {
                        if (!cell.Location.Equals(tool.RegionTypeSelectLocation))
                        {
                            if (!cell.Location.Equals(tool.DescriptionLocation))
                            {
                                // Example: a tool with valid MinLimit and Result cells gets a
                                // Range page, so its min, result, max and invert cells appear only
                                // there and not on Settings.
                                if (bRangeTabNecessary)
                                {
                                    if (cell.Location.Equals(tool.MinLimitLocation))
                                    {
                                        continue;
                                    }
                                    if (cell.Location.Equals(tool.ResultLocation))
                                    {
                                        continue;
                                    }
                                    if (cell.Location.Equals(tool.MaxLimitLocation))
                                    {
                                        continue;
                                    }
                                    if (cell.Location.Equals(tool.InvertLimitLocation))
                                    {
                                        continue;
                                    }

                                }

                                if (variablesRange.IsEmpty || !variablesRange.Contains(cell.Location))
                                {
                                    // Cells whose split easy tags name any of these four
                                    // exclusions never get a control on this pane.
                                    if (!(
                                    labelExpressionExclusions.Contains("CommOnly") ||
                                    labelExpressionExclusions.Contains("EZViewOnly") ||
                                    labelExpressionExclusions.Contains("CommAndEZViewOnly") ||
                                    labelExpressionExclusions.Contains("NotDisplayed")
                                    ))
                                    {
                                        bool usesTrainingParam = labelExpressionExclusions.Contains("TrainingParam");

                                        var cellString = cell as SolmetorCellString;
                                        // A string cell tagged "Tab" closes the page gathered so
                                        // far under the current label and starts a new page named
                                        // by the cell's text; the cell itself gets no control.
                                        if (cellString != null && labelExpressionExclusions.Contains("Tab"))
                                        {
                                            if (editCtls.Count > 0)
                                            {
                                                // The flush is skipped when the only gathered
                                                // control is the Train button, so that button moves
                                                // on to the next page; example: cells [float X, Tab
                                                // "Advanced", int Y] give a Settings page with X and
                                                // an "Advanced" page with Y.
                                                if (editCtls.Count != 1 || editCtls[0] != mTrainButton)
                                                {
                                                    InsertOcrMaxAutoTuneButton(tool, labels, editCtls);
                                                    tabCtl.AddTab(genericTabLabel, genericTabLabel, labels.ToArray(), editCtls.ToArray());
                                                    editCtls = new List<IEasyBuilderControl>();
                                                    labels = new List<IEasyBuilderControl>();
                                                }
                                            }

                                            genericTabLabel = cellString.Text;
                                            // Grab the subtabbed page name
                                        }
                                        else if (cell is SolmetorCellEditFloat)
                                        {
                                            newCtl = new SolmetorEditFloatControl();
                                        }
                                        else if (cell is SolmetorCellEditInt)
                                        {
                                            newCtl = new SolmetorEditIntControl();
                                        }
                                        else if (cell is SolmetorCellListBox)
                                        {
                                            // The font select list box gets an extra handler that
                                            // syncs the font library, and the ListIndexLocation
                                            // cell gets no control.
                                            if (cell.Location.Equals(tool.FontSelectLocation))
                                            {
                                                var control = new SolmetorComboBoxControl();
                                                control.InSightValueChanged += FontSelectionControlInSightValueChanged;
                                                newCtl = control;
                                            }
                                            else if (!cell.Location.Equals(tool.ListIndexLocation))
                                            {
                                                newCtl = new SolmetorComboBoxControl();
                                            }
                                        }
                                        else if (cell is SolmetorCellCheckBox)
                                        {
                                            var control = new SolmetorCheckBoxControl();
                                            newCtl = control;
                                        }
                                        else if (cell is SolmetorCellEditString)
                                        {
                                            newCtl = new SolmetorEditStringControl();
                                        }
                                        else if (cell is SolmetorCellButton)
                                        {
                                            // The train and delete model cells never become plain
                                            // buttons here; training is handled by the dedicated
                                            // Train button or TrainButton_Click.
                                            if (cell.Location.Equals(tool.TrainModelLocation) || cell.Location.Equals(tool.DeleteModelLocation))
                                            {
                                                // do not add buttons to tools.
                                                newCtl = null;
                                            }
                                            else
                                            {
                                                newCtl = new SolmetorButtonControl();
                                            }
                                        }
                                        else if (cell is SolmetorCellFloat)
                                        {
                                            // Result cells tagged ResultCellRef get a symbolic tag
                                            // reference control that is added with its own label;
                                            // newCtl stays null, so it is not hooked to any
                                            // value-changed handler nor put in mEditControls.
                                            if (labelExpressionExclusions.Contains("ResultCellRef"))
                                            {
                                                var control = new EditSymbolicTagReferenceControl();
                                                control.Init(mEasyBuilderSystem, tool, cell.Location);

                                                if (genericLabel == null)
                                                {
                                                    genericLabel = mEasyBuilderSystem.GetEditCellLabel(cell);
                                                }
                                                EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                                                label.Text = genericLabel;
                                                labels.Add(label);
                                                control.Tag = genericLabel;
                                                editCtls.Add(control);

                                                newCtl = null;
                                            }
                                            else
                                            {
                                                newCtl = new SolmetorFloatDisplayControl();
                                            }

                                        }
                                        else if (cell is SolmetorCellString)
                                        {
                                            // Only when the system shows pass/fail results alone
                                            // does a result string cell get the pass/fail display
                                            // control.
                                            if (mEasyBuilderSystem.PassFailResultsOnly && labelExpressionExclusions.Contains("Tag:Result"))
                                            {
                                                newCtl = new SolmetorPassFailResultDisplayControl(tool);
                                            }
                                            else
                                            {
                                                newCtl = new SolmetorStringDisplayControl();
                                            }
                                        }

                                        if (newCtl != null)
                                        {
                                            if (genericLabel == null)
                                            {
                                                genericLabel = mEasyBuilderSystem.GetEditCellLabel(cell);
                                            }

                                            EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                                            label.Text = genericLabel;
                                            labels.Add(label);

                                            // The control's Name comes from the cell's label
                                            // rather than from genericLabel, which is used for the
                                            // visible label.
                                            newCtl.Name = mEasyBuilderSystem.GetEditCellLabel(cell.Location, true, true);
                                            newCtl.CellLocation = cell.Location;
                                            newCtl.InSight = mEasyBuilderSystem.InSight;
                                            // Training parameter controls retrain the model when
                                            // changed and are not put in mEditControls; all other
                                            // controls go there, with event input controls getting
                                            // a handler that also re-validates.
                                            if (usesTrainingParam)
                                            {
                                                newCtl.InSightValueChanged += TrainingEditControlInSightValueChanged;
                                            }
                                            else
                                            {
                                                if (newCtl.CellLocation == tool.EventInputLocation)
                                                {
                                                    newCtl.InSightValueChanged += EventInputControlInSightValueChanged;

                                                }
                                                else
                                                {
                                                    newCtl.InSightValueChanged += EditControlInSightValueChanged;
                                                }
                                                mEditControls.Add(newCtl);
                                            }
                                            editCtls.Add(newCtl);

                                            // The event input is checked as soon as its combo
                                            // exists, so a wrong signal type is flagged before any
                                            // edit.
                                            if (newCtl.CellLocation == tool.EventInputLocation)
                                            {
                                                ValidateEventInput(tool, newCtl as SolmetorComboBoxControl);

                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The format control store needs the InSight to read and write format properties;
            // Dispose clears it again.
            FormatCellsControlStore.InSight = mEasyBuilderSystem.InSight;
            // Format cells are grouped by property code and one combined control is made per code,
            // in the fixed order FNM, FST, FSZ, LW, TSM; unknown codes are ignored. Example: cell
            // A with {FNM, FSZ} and cell B with {FSZ} give a Font Name control for [A] and a Font
            // Size control for [A, B].
            Dictionary<string, List<SolmetorCellLocation>> fmtCells = new Dictionary<string, List<SolmetorCellLocation>>();
            fmtCells.Add("FNM", new List<SolmetorCellLocation>());
            fmtCells.Add("FST", new List<SolmetorCellLocation>());
            fmtCells.Add("FSZ", new List<SolmetorCellLocation>());
            fmtCells.Add("LW", new List<SolmetorCellLocation>());
            fmtCells.Add("TSM", new List<SolmetorCellLocation>());
            foreach (SolmetorCellLocation cellLocation in tool.CellFormatCells.Keys)
            {
                var properties = tool.CellFormatCells[cellLocation];
                foreach (string property in properties)
                {
                    if (property == "FNM")
                    {
                        fmtCells["FNM"].Add(cellLocation);
                    }
                    else if (property == "FST")
                    {
                        fmtCells["FST"].Add(cellLocation);
                    }
                    else if (property == "FSZ")
                    {
                        fmtCells["FSZ"].Add(cellLocation);
                    }
                    else if (property == "LW")
                    {
                        fmtCells["LW"].Add(cellLocation);
                    }
                    else if (property == "TSM")
                    {
                        fmtCells["TSM"].Add(cellLocation);
                    }
                }
            }

            if (fmtCells["FNM"].Count > 0)
            {
                var newCtl = FormatCellsControlStore.GetCellFormatControl(CellFormatProperty.FontName, fmtCells["FNM"]);
                EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                label.Text = "Font Name";

                editCtls.Add(newCtl);
                labels.Add(label);
            }

            if (fmtCells["FST"].Count > 0)
            {
                var newCtl = FormatCellsControlStore.GetCellFormatControl(CellFormatProperty.FontStyle, fmtCells["FST"]);
                EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                label.Text = "Font Style";

                editCtls.Add(newCtl);
                labels.Add(label);
            }

            if (fmtCells["FSZ"].Count > 0)
            {
                var newCtl = FormatCellsControlStore.GetCellFormatControl(CellFormatProperty.FontSize, fmtCells["FSZ"]);
                EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                label.Text = "Font Size";

                editCtls.Add(newCtl);
                labels.Add(label);
            }

            if (fmtCells["LW"].Count > 0)
            {
                var newCtl = FormatCellsControlStore.GetCellFormatControl(CellFormatProperty.LineWidth, fmtCells["LW"]);
                EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                label.Text = "Line Width";

                editCtls.Add(newCtl);
                labels.Add(label);

            }

            if (fmtCells["TSM"].Count > 0)
            {
                var newCtl = FormatCellsControlStore.GetCellFormatControl(CellFormatProperty.TextScaleMode, fmtCells["TSM"]);
                EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                label.Text = "Text Scale Mode";

                editCtls.Add(newCtl);
                labels.Add(label);
            }


            // The controls left over become the last page, named by the most recent "Tab" label or
            // the default Settings text; nothing is added when the list is empty.
            if (editCtls.Count > 0)
            {
                InsertOcrMaxAutoTuneButton(tool, labels, editCtls);
                tabCtl.AddTab(genericTabLabel, genericTabLabel, labels.ToArray(), editCtls.ToArray());
                mLinksIconProvider.UpdateLinksControls(editCtls);
            }

            // Add Range Tab
            UpdateRangeTab(tabCtl, tool);
            return tabCtl;
        }

        /// <summary>
        /// Runs a dialog as a locked step: pending display edits are accepted, undo and redo are
        /// suppressed, and a handler is stored that restores undo, redo and the Normal mode,
        /// rebuilds edit graphics and unhides the tool marking once the display returns to its
        /// default state.
        /// </summary>
        private void ShowToolDialog(EasyBuilderTool tool, Action openDialog, Action postDialogOperation)
        {
            if (Display.State == SolmetorDisplayState.Edit)
            {
                Display.Edit.SuppressChanges(false);
                Display.Edit.AcceptChanges.Execute();
            }

            // LockedStep is announced before the dialog opens, and Normal is announced only from
            // the closed handler.
            FireModeChanged(EasyBuilderMode.LockedStep);

            mToolDialogState = new ToolSettingsDialogState(Display);
            // The handler is attached before openDialog runs, so a dialog that closes at once
            // still triggers it; it clears mToolDialogState, which makes ResultsEnabled true
            // again.
            mToolDialogState.DialogClosedHandler = () =>
            {
                Display.Edit.Undo.Suppressed = false;
                Display.Edit.Redo.Suppressed = false;

                Display.Edit.SuppressChanges(true);
                mToolDialogState.Display = null;
                mToolDialogState = null;

                FireModeChanged(EasyBuilderMode.Normal);

                // EditAll with default options rebuilds the graphics, clears the focus and then
                // gives display focus to the largest graphic of the tool that had the dialog.
                EditAll(tool);
                HideToolMarking(tool, false);
                postDialogOperation?.Invoke();
            };

            Display.Edit.Undo.Suppressed = true;
            Display.Edit.Redo.Suppressed = true;
            openDialog();
        }

        private void ShowToolDialog(EasyBuilderTool tool, Form dialog)
        {
            Action openDialog = () => mEasyBuilderSystem.Display.OpenDialog(dialog);
            ShowToolDialog(tool, openDialog, null);
        }

        /// <summary>
        /// Opens a property sheet for a cell: the tool's input image and marking are hidden while
        /// it is open, and the options always carry HideCellReferences and the system, with a new
        /// Hashtable made when options is null.
        /// </summary>
        private void ShowPropertySheet(EasyBuilderTool tool, SolmetorCellLocation sheetLocation, Action postDialogOperation, Hashtable options)
        {
            Action openDialog = () =>
            {
                tool.ShowInputImage(false);
                HideToolMarking(tool, true);

                options = options ?? new Hashtable();
                options["HideCellReferences"] = true;
                options["EasyBuilderSystem"] = mEasyBuilderSystem;
                mEasyBuilderSystem.OpenPropertySheet(sheetLocation, options);
            };

            ShowToolDialog(tool, openDialog, postDialogOperation);
        }

        /// <summary>
        /// After a color library sheet closes, symbolic tags are renamed if the library name
        /// changed and color models created during the dialog are enabled; an invalid library
        /// location opens nothing.
        /// </summary>
        private void ShowColorPropertySheet(EasyBuilderTool tool, SolmetorCellLocation libraryLocation, string libraryName, int[] selectedModelIds)
        {
            if (!libraryLocation.IsValid)
            {
                return;
            }

            ShowPropertySheet(tool, libraryLocation, () =>
            {
                CheckForColorLibraryNameChange(tool, libraryLocation, libraryName);
                EnableNewColorModels(tool, selectedModelIds);
            }, null);
        }

        private void EditExtractColor_Click(object sender, System.EventArgs e)
        {
            EasyBuilderButton button = sender as EasyBuilderButton;
            if (button == null)
            {
                return;
            }

            EasyBuilderTool tool = button.Tag as EasyBuilderTool;
            if (tool == null)
            {
                return;
            }

            var libraryLocation = mEasyBuilderSystem.ColorLibraries.ExtractColorLocation(tool.ExtractColorIndex);
            string libraryName = mEasyBuilderSystem.ColorLibraries.ExtractColorLibraryName(tool.ExtractColorIndex);
            // Model ids are read before the dialog opens, so EnableNewColorModels can later tell
            // which models the user created.
            int[] modelIds = GetLibraryColorModelIds(tool, libraryLocation);

            ShowColorPropertySheet(tool, libraryLocation, libraryName, modelIds);
        }

        private void EditMatchColor_Click(object sender, System.EventArgs e)
        {
            EasyBuilderButton button = sender as EasyBuilderButton;
            if (button == null)
            {
                return;
            }

            EasyBuilderTool tool = button.Tag as EasyBuilderTool;
            if (tool == null)
            {
                return;
            }

            var libraryLocation = mEasyBuilderSystem.ColorLibraries.MatchColorLocation(tool.MatchColorIndex);
            string libraryName = mEasyBuilderSystem.ColorLibraries.MatchColorLibraryName(tool.MatchColorIndex);
            int[] modelIds = GetLibraryColorModelIds(tool, libraryLocation);

            ShowColorPropertySheet(tool, libraryLocation, libraryName, modelIds);
        }

        /// <summary>
        /// Compares the library name read before the dialog with the name after it and renames
        /// symbolic tags when they differ; a tool with an extract color index is checked first and
        /// a match color tool only otherwise.
        /// </summary>
        private void CheckForColorLibraryNameChange(EasyBuilderTool tool, SolmetorCellLocation library, string originalName)
        {
            if (mEasyBuilderSystem.ColorLibraries == null)
            {
                return;
            }
            if (!library.IsValid)
            {
                return;
            }
            if (tool == null)
            {
                return;
            }

            if (tool.ExtractColorIndex >= 0)
            {
                // Results are updated first so the library name read next reflects edits made in
                // the dialog.
                mEasyBuilderSystem.UpdateResults();
                string currentName = mEasyBuilderSystem.ColorLibraries.ExtractColorLibraryName(tool.ExtractColorIndex);
                if (!string.Equals(originalName, currentName, StringComparison.CurrentCulture))
                {
                    mEasyBuilderSystem.ColorLibraries.UpdateSymbolicTags(originalName, currentName);
                }
            }
            else if (tool.MatchColorIndex >= 0)
            {
                mEasyBuilderSystem.UpdateResults();
                string currentName = mEasyBuilderSystem.ColorLibraries.MatchColorLibraryName(tool.MatchColorIndex);
                // For match color libraries both names go through ConvertLabelForComm before the
                // case-sensitive comparison, and the converted names are what UpdateSymbolicTags
                // receives.
                string originalNameString = EasyBuilderSystem.ConvertLabelForComm(originalName);
                currentName = EasyBuilderSystem.ConvertLabelForComm(currentName);

                if (!string.Equals(originalNameString, currentName, StringComparison.CurrentCulture))
                {
                    mEasyBuilderSystem.ColorLibraries.UpdateSymbolicTags(originalNameString, currentName);
                }
            }
        }

        /// <summary>
        /// Returns null for an invalid library, which makes EnableNewColorModels do nothing, and an
        /// empty array for a tool with neither a match nor an extract color index; each editor is
        /// detached after its ids are read.
        /// </summary>
        private int[] GetLibraryColorModelIds(EasyBuilderTool tool, SolmetorCellLocation libraryLocation)
        {
            if (!libraryLocation.IsValid)
            {
                return null;
            }

            List<int> models = new List<int>();
            if (tool.ExtractColorIndex >= 0)
            {
                var editor = new SolmetorTrainExtractColorEditor();
                editor.Init(mEasyBuilderSystem.InSight, libraryLocation, false);
                foreach (var colorGroup in editor.ColorGroups)
                {
                    models.Add(colorGroup.Id);
                }
                editor.Detach();
            }
            else if (tool.MatchColorIndex >= 0)
            {
                var editor = new SolmetorTrainColorMatchEditor();
                editor.Init(mEasyBuilderSystem.InSight, libraryLocation, false);
                foreach (var colorModel in editor.ColorModels)
                {
                    models.Add(colorModel.Id);
                }
                editor.Detach();
            }

            return models.ToArray();
        }

        /// <summary>
        /// Enables every color group or model whose id is not in the list taken before the dialog;
        /// example: ids {1, 2} before and {1, 2, 3} after enable only model 3.
        /// </summary>
        private void EnableNewColorModels(EasyBuilderTool tool, int[] initialModelIds)
        {
            if (initialModelIds == null)
            {
                return;
            }
            if (tool == null)
            {
                return;
            }

            if (tool.ExtractColorIndex >= 0)
            {
                // The models are edited through the tool's own cell tagged ExtractColor, not
                // through the library cell used for the ids; without that tag nothing is enabled.
                SolmetorCellLocation extractColorLocation = tool.FindTaggedLocation("ExtractColor");
                if (!extractColorLocation.IsValid)
                {
                    return;
                }
                var editor = new SolmetorExtractColorEditor();
                editor.Init(mEasyBuilderSystem.InSight, extractColorLocation, false);
                foreach (var colorGroup in editor.ColorGroups)
                {
                    if (initialModelIds.IndexOf(colorGroup.Id) < 0)
                    {
                        colorGroup.Enabled = true;
                    }
                }
                editor.Detach();
            }
            else if (tool.MatchColorIndex >= 0)
            {
                SolmetorCellLocation matchColorLocation = tool.FindTaggedLocation("MatchColor");
                if (!matchColorLocation.IsValid)
                {
                    return;
                }
                var editor = new SolmetorColorMatchEditor();
                editor.Init(mEasyBuilderSystem.InSight, matchColorLocation, false);
                foreach (var colorModel in editor.ColorModels)
                {
                    if (initialModelIds.IndexOf(colorModel.Id) < 0)
                    {
                        colorModel.Enabled = true;
                    }
                }
                editor.Detach();
            }
        }

        /// <summary>
        /// Opens the font property sheet: the tool's own FontLocation is used when valid, otherwise
        /// the training font library's font at the tool's FontIndex; nothing opens when neither is
        /// valid.
        /// </summary>
        private void EditFont_Click(object sender, System.EventArgs e)
        {
            EasyBuilderButton button = sender as EasyBuilderButton;
            if (button != null)
            {
                EasyBuilderTool tool = button.Tag as EasyBuilderTool;
                if (tool != null)
                {
                    SolmetorCellLocation fontLocation = SolmetorCellLocation.Invalid;
                    if (tool.FontLocation.IsValid)
                    {
                        fontLocation = tool.FontLocation;
                    }
                    else if (tool.FontReferenceLocation.IsValid && mEasyBuilderSystem.TrainFontLibrary != null)
                    {
                        fontLocation = mEasyBuilderSystem.TrainFontLibrary.FontLocation(tool.FontIndex);
                    }

                    if (fontLocation.IsValid)
                    {
                        SolmetorGraphicRegion graphicRegion = null;
                        // The first region graphic inside the tool's range is passed to the sheet
                        // as "Region"; when there is none the option is null.
                        foreach (SolmetorEditableDisplayGraphic gfx in mList)
                        {
                            if (tool.CellRange.Contains(gfx.CellLocation) && gfx is SolmetorDisplayableRegion)
                            {
                                SolmetorDisplayableRegion region = gfx as SolmetorDisplayableRegion;
                                graphicRegion = region.Region;
                                break;
                            }
                        }

                        Hashtable options = new Hashtable();
                        options.Add("Region", graphicRegion);
                        options.Add("SetModeDelegate", mSetModeDelegate);
                        options.Add("HideCellReferences", true);
                        options.Add("EasyBuilderSystem", mEasyBuilderSystem);
                        ShowPropertySheet(tool, fontLocation, null, options);
                    }
                }
            }
        }

        private void OmniFontTrainSegmentModeChanged(object sender, OmniFontTrainSegmentModeEventArgs e)
        {

        }

        /// <summary>
        /// Opens the auto tune dialog of an OCRMax tool through ShowToolDialog; a sender without a
        /// tool tag, a non-OCRMax manager or an invalid OCRMax cell opens nothing.
        /// </summary>
        private void OcrMaxAutoTune_Click(object sender, System.EventArgs e)
        {
            EasyBuilderButton button = sender as EasyBuilderButton;
            if (button == null)
            {
                return;
            }

            EasyBuilderTool tool = button.Tag as EasyBuilderTool;
            if (tool == null)
            {
                return;
            }

            OCRMax parent = tool.Manager as OCRMax;
            if (parent == null)
            {
                return;
            }

            if (!tool.OcrMaxLocation.IsValid)
            {
                return;
            }



            Form dialog = parent.CreateAutoTuneDialog(tool, tool.OcrMaxLocation, this);
            ShowToolDialog(tool, dialog);
        }

        /// <summary>
        /// Click handler given to the table and pattern lite UI controls; the sender must be a UI
        /// Button carrying the tool in its Tag. The first click on a tool whose model region is off
        /// only enables the region, and a later click trains.
        /// </summary>
        private void TrainButton_Click(object sender, System.EventArgs e)
        {

            var control = sender as Cognex.InSight.Controls.UI.Button;

            if (control != null)
            {
                var tool = control.Tag as EasyBuilderTool;
                if (tool != null)
                {
                    if (tool.ModelRegionEnabled)
                    {
                        // Find the Model Region cell associated with the tool and select
                        // the corresponding graphic.
                        foreach (SolmetorEditableDisplayGraphic gfx in mList)
                        {
                            if (gfx.Visible && gfx is SolmetorDisplayableRegion)
                            {
                                if (tool.CellRange.Contains(gfx.CellLocation))
                                {
                                    // The graphic chosen is the visible region in the tool that
                                    // is the model region itself.
                                    if (tool.ModelRegionLocation.Equals(gfx.CellLocation))
                                    {
                                        mEasyBuilderSystem.Display.InteractiveGraphics.SetFocusGraphic(gfx as ISolmetorEditableDisplayGraphic);
                                        break;
                                    }
                                }
                            }
                        }

                        // Training and the results update run inside the event blocker, and
                        // HandleToolChanged records the undo entry before the blocker is disposed.
                        using (new SolmetorIspEventBlocker(mEasyBuilderSystem.InSight.GetInternalIsp()))
                        {
                            tool.Train();
                            mEasyBuilderSystem.UpdateResults();

                            HandleToolChanged();
                        }
                    }
                    else
                    {
                        tool.ModelRegionEnabled = true;
                        mEasyBuilderSystem.UpdateResults();
                        if (tool.ModelRegionLocation.IsValid)
                        {
                            // The model region graphic may not exist until results come back, so
                            // its location is stored and RefreshAll focuses the graphic on the
                            // next results change.
                            mSelectModel = tool.ModelRegionLocation;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the General page: the tool name box always comes first, followed by image, mask
        /// and fixture combos, the enable, region type and include-in-job-pass controls, execution
        /// time and description, each only when the tool supports it.
        /// </summary>
        private void UpdateGeneralTab(EasyBuilderTabControl tabCtl, EasyBuilderTool tool)
        {
            var cells = mEasyBuilderSystem.InSight.Results.Cells;

            List<IEasyBuilderControl> editCtls = new List<IEasyBuilderControl>();
            List<IEasyBuilderControl> labels = new List<IEasyBuilderControl>();

            // Tool Name Text Box
            EasyBuilderLabel lbl = EasyBuilderControlFactory.Factory.CreateLabel();
            lbl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.InspectMyPartToolName;
            labels.Add(lbl);

            SolmetorEditToolNameControl txt = new SolmetorEditToolNameControl();
            txt.Name = "Tool_Name";
            mNameTextBox = txt;
            mNameTextBox.Tool = tool;
            mNameTextBox.EasyBuilderSystem = mEasyBuilderSystem;
            mNameTextBox.ErrorProvider = errorProvider;
            mNameTextBox.ToolNameChanged += mNameTextBox_ToolNameChanged;
            editCtls.Add(txt);

            // Source Image combo box

            if (tool.SupportsImageInput)
            {
                var items = mEasyBuilderSystem.GetAvailableImages(tool);
                // An image combo appears only when there is more than one choice; example: a tool
                // with a single available image gets no combo, so mImageCombo stays null and the
                // enabling pass skips it.
                if (items.Length > 1)
                {
                    lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                    lbl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ToolImage;
                    labels.Add(lbl);

                    EasyBuilderComboBox combo = EasyBuilderControlFactory.Factory.CreateComboBox();
                    combo.Name = "Tool_Image";
                    combo.Tag = tool;
                    combo.Enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup;

                    // Add the items
                    combo.AddRange(items);
                    // FindIndex yields -1 when the tool's source is not in the list, which leaves
                    // no selection; the selection is set before SelectedIndexChanged is
                    // subscribed, so it does not write back to the tool.
                    combo.SelectedIndex = items.FindIndex(item => item.CellLocation.Equals(tool.ImageSourceLocation));
                    mImageCombo = combo;
                    mImageCombo.SelectedIndexChanged += CboImageSelectedIndexChanged;
                    editCtls.Add(combo);
                }
            }

            if (tool.SupportsMaskImageInput)
            {
                var items = mEasyBuilderSystem.GetAvailableMaskImages(tool);
                if (items.Length > 1)
                {
                    lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                    lbl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ToolMaskImage;
                    labels.Add(lbl);

                    EasyBuilderComboBox combo = EasyBuilderControlFactory.Factory.CreateComboBox();
                    combo.Name = "Tool_MaskImage";
                    combo.Tag = tool;
                    combo.Enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup;

                    // Add the items
                    combo.AddRange(items);
                    combo.SelectedIndex = items.FindIndex(item => item.CellLocation.Equals(tool.MaskImageSourceLocation));
                    mMaskImageCombo = combo;
                    mMaskImageCombo.SelectedIndexChanged += CboMaskImageSelectedIndexChanged;
                    editCtls.Add(combo);
                }
            }

            // Fixture combo box
            if (tool.SupportsFixturing)
            {
                lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                lbl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.InspectMyPartToolFixture;
                labels.Add(lbl);

                EasyBuilderComboBox combo = EasyBuilderControlFactory.Factory.CreateComboBox();
                combo.Name = "Tool_Fixture";
                combo.Tag = tool;
                // The fixture combo starts with no selection and keeps it when no item's cell
                // range equals the tool's fixture source.
                combo.SelectedIndex = -1;
                combo.Enabled = (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup) && mHasAbilityToEditTools;

                // Add the items
                var fixtureItems = mEasyBuilderSystem.GetAvailableFixtures(true, tool);
                combo.AddRange(fixtureItems);

                for (int i = 0; i < fixtureItems.Length; i++)
                {
                    FixtureItem item = fixtureItems[i];
                    if (item.CellRange.Equals(tool.FixtureSourceCellRange))
                    {
                        combo.SelectedIndex = i;
                        break;
                    }
                }
                mFixtureCombo = combo;
                mFixtureCombo.SelectedIndexChanged += CboFixtureSelectedIndexChanged;
                editCtls.Add(combo);
            }

            // Tool Enable combo
            if (tool.EnableLocation.IsValid)
            {
                SolmetorCell enableCell = cells[tool.EnableLocation];

                // A list box enable cell gets an editable combo, while a float enable cell gets a
                // read-only display with no handler that is not tracked in mEditControls.
                if (enableCell is SolmetorCellListBox)
                {
                    lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                    lbl.Text = mEasyBuilderSystem.GetEditCellLabel(enableCell);
                    labels.Add(lbl);

                    SolmetorEditControlBase control = new SolmetorComboBoxControl();
                    control.Name = "Tool_Enabled";
                    control.CellLocation = enableCell.Location;
                    control.InSight = mEasyBuilderSystem.InSight;
                    control.InSightValueChanged += EditControlInSightValueChanged;
                    mEditControls.Add(control);
                    editCtls.Add(control);
                }
                else if (enableCell is SolmetorCellFloat)
                {
                    lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                    lbl.Text = mEasyBuilderSystem.GetEditCellLabel(enableCell);
                    labels.Add(lbl);

                    SolmetorEditControlBase control = new SolmetorFloatDisplayControl();
                    control.Name = "Enable";
                    control.CellLocation = enableCell.Location;
                    control.InSight = mEasyBuilderSystem.InSight;

                    editCtls.Add(control);
                }
            }

            // Region Type combo
            if (tool.RegionTypeSelectLocation.IsValid)
            {
                var selectCell = cells[tool.RegionTypeSelectLocation];

                lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                lbl.Text = mEasyBuilderSystem.GetEditCellLabel(selectCell);
                labels.Add(lbl);

                SolmetorEditControlBase control = new SolmetorComboBoxControl();
                control.Name = "Region_Type_Select";
                control.CellLocation = selectCell.Location;
                control.InSight = mEasyBuilderSystem.InSight;
                control.InSightValueChanged += EditControlInSightValueChanged;
                mEditControls.Add(control);
                editCtls.Add(control);
            }

            // IncludeInJobPass combo
            if (tool.IncludeInJobPassLocation.IsValid)
            {
                SolmetorCell cell = cells[tool.IncludeInJobPassLocation];

                // As with the enable cell, a check box is editable and tracked, while a float
                // value is only displayed.
                if (cell is SolmetorCellCheckBox)
                {
                    lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                    lbl.Text = mEasyBuilderSystem.GetEditCellLabel(cell);
                    labels.Add(lbl);

                    SolmetorEditControlBase control = new SolmetorCheckBoxControl();
                    control.Name = "Include_In_Job_Pass";
                    control.CellLocation = cell.Location;
                    control.InSight = mEasyBuilderSystem.InSight;
                    control.InSightValueChanged += EditControlInSightValueChanged;
                    mEditControls.Add(control);
                    editCtls.Add(control);
                }
                else if (cell is SolmetorCellFloat)
                {
                    lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                    lbl.Text = mEasyBuilderSystem.GetEditCellLabel(cell);
                    labels.Add(lbl);

                    SolmetorEditControlBase control = new SolmetorFloatDisplayControl();
                    control.Name = "Include_In_Job_Pass";
                    control.CellLocation = cell.Location;
                    control.InSight = mEasyBuilderSystem.InSight;
                    editCtls.Add(control);
                }
            }

            // Execution time
            if (tool.ExecutionTimeLocation.IsValid)
            {
                var executionTimeCell = cells[tool.ExecutionTimeLocation];
                if (executionTimeCell is SolmetorCellFloat)
                {
                    // Add Execution Time label
                    lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                    lbl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.InspectMyPartExecutionTimeMs;
                    labels.Add(lbl);

                    SolmetorFloatDisplayControl control = new SolmetorFloatDisplayControl();
                    control.Name = "Execution_Time";
                    control.CellLocation = tool.ExecutionTimeLocation;
                    control.InSight = mEasyBuilderSystem.InSight;
                    editCtls.Add(control);
                }
            }

            // Description label and text
            if (tool.DescriptionLocation.IsValid)
            {
                SolmetorCell descriptionCell = cells[tool.DescriptionLocation];

                lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                lbl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.Description;
                labels.Add(lbl);

                SolmetorEditControlBase ctl = null;
                if (descriptionCell is SolmetorCellEditString)
                {
                    // A multiline box that accepts Enter is used so the description can hold
                    // several lines.
                    ctl = new SolmetorEditStringControl() { Name = "Description", Multiline = true, AcceptsReturn = true };
                }
                else if (descriptionCell is SolmetorCellString || descriptionCell is SolmetorCellFloat)
                {
                    ctl = new SolmetorStringDisplayControl() { Name = "Description" };
                }

                if (ctl != null)
                {
                    ctl.CellLocation = descriptionCell.Location;
                    ctl.InSight = mEasyBuilderSystem.InSight;

                    ctl.InSightValueChanged += EditControlInSightValueChanged;
                    mEditControls.Add(ctl);
                    editCtls.Add(ctl);
                }
            }

            // Add the new tab
            tabCtl.AddTab(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.InspectMyPartGeneral, "General", labels.ToArray(), editCtls.ToArray());

            // Links are computed for the General page controls only; the Settings and Range pages
            // are passed to the provider separately.
            mLinksIconProvider.UpdateLinksControls(editCtls);

            // Applies permission, live and Setup checks to the new General controls right away
            // instead of waiting for the next event.
            UpdateGeneralTabControls();
            UpdateSettingsTabControls();

        }

        private void mNameTextBox_ToolNameChanged(object sender, SolmetorEditToolNameControl.ToolNameChangedEventArgs e)
        {
            HandleToolChanged();
        }

        /// <summary>
        /// A Range page needs a result cell and at least one limit cell; example: Max and Result
        /// give true, while Min and Max without Result give false.
        /// </summary>
        private bool IsRangeTabNecessary(EasyBuilderTool tool)
        {
            return (tool.MinLimitLocation.IsValid || tool.MaxLimitLocation.IsValid)
                && tool.ResultLocation.IsValid;
        }
        /// <summary>
        /// Builds the Range page in the order max limit, result, min limit, invert, then the Auto
        /// Limits button beside an empty label; each control type follows the cell type, and cells
        /// of other types get no control.
        /// </summary>
        private void UpdateRangeTab(EasyBuilderTabControl tabCtl, EasyBuilderTool tool)
        {
            if (IsRangeTabNecessary(tool))
            {
                var cells = mEasyBuilderSystem.InSight.Results.Cells;

                List<IEasyBuilderControl> editCtls = new List<IEasyBuilderControl>();
                List<IEasyBuilderControl> labels = new List<IEasyBuilderControl>();
                EasyBuilderLabel lbl;

                if (tool.MaxLimitLocation.IsValid)
                {
                    SolmetorCell maxCell = cells[tool.MaxLimitLocation];
                    ICellEditControl control = null;
                    if (maxCell is SolmetorCellEditFloat)
                    {
                        control = new SolmetorEditFloatControl();
                    }
                    else if (maxCell is SolmetorCellEditInt)
                    {
                        control = new SolmetorEditIntControl();
                    }
                    else if (maxCell is SolmetorCellFloat)
                    {
                        control = new SolmetorFloatDisplayControl();
                    }

                    if (control != null)
                    {
                        lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                        lbl.Text = mEasyBuilderSystem.GetEditCellLabel(maxCell);
                        labels.Add(lbl);

                        control.CellLocation = maxCell.Location;
                        control.Name = mEasyBuilderSystem.GetEditCellLabel(maxCell.Location, true, true);
                        control.InSight = mEasyBuilderSystem.InSight;
                        control.InSightValueChanged += EditControlInSightValueChanged;
                        mEditControls.Add(control);
                        editCtls.Add(control);
                    }
                }

                if (tool.ResultLocation.IsValid)
                {
                    SolmetorCell resultCell = cells[tool.ResultLocation];
                    SolmetorEditControlBase control = null;
                    if (resultCell is SolmetorCellFloat)
                    {
                        control = new SolmetorFloatDisplayControl();
                    }
                    else if (resultCell is SolmetorCellString)
                    {
                        control = new SolmetorStringDisplayControl();
                    }

                    if (control != null)
                    {
                        lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                        lbl.Text = mEasyBuilderSystem.GetEditCellLabel(resultCell);
                        labels.Add(lbl);

                        control.CellLocation = resultCell.Location;
                        control.Name = mEasyBuilderSystem.GetEditCellLabel(resultCell.Location, true, true);
                        control.InSight = mEasyBuilderSystem.InSight;
                        control.InSightValueChanged += EditControlInSightValueChanged;
                        mEditControls.Add(control);
                        editCtls.Add(control);
                    }
                }

                if (tool.MinLimitLocation.IsValid)
                {
                    SolmetorCell minCell = cells[tool.MinLimitLocation];
                    SolmetorEditControlBase control = null;
                    if (minCell is SolmetorCellEditFloat)
                    {
                        control = new SolmetorEditFloatControl();
                    }
                    else if (minCell is SolmetorCellEditInt)
                    {
                        control = new SolmetorEditIntControl();
                    }
                    else if (minCell is SolmetorCellFloat)
                    {
                        control = new SolmetorFloatDisplayControl();
                    }

                    if (control != null)
                    {
                        lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                        lbl.Text = mEasyBuilderSystem.GetEditCellLabel(minCell);
                        labels.Add(lbl);

                        control.CellLocation = minCell.Location;
                        control.Name = mEasyBuilderSystem.GetEditCellLabel(minCell.Location, true, true);
                        control.InSight = mEasyBuilderSystem.InSight;
                        control.InSightValueChanged += EditControlInSightValueChanged;
                        mEditControls.Add(control);
                        editCtls.Add(control);
                    }
                }

                if (tool.InvertLimitLocation.IsValid)
                {
                    SolmetorCell invertCell = cells[tool.InvertLimitLocation];
                    SolmetorEditControlBase control = null;
                    if (invertCell is SolmetorCellCheckBox)
                    {
                        control = new SolmetorCheckBoxControl();
                    }
                    else if (invertCell is SolmetorCellFloat)
                    {
                        control = new SolmetorFloatDisplayControl();
                    }

                    if (control != null)
                    {
                        lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                        lbl.Text = mEasyBuilderSystem.GetEditCellLabel(invertCell);
                        labels.Add(lbl);

                        control.CellLocation = invertCell.Location;
                        control.Name = mEasyBuilderSystem.GetEditCellLabel(invertCell.Location, true, true);
                        control.InSight = mEasyBuilderSystem.InSight;
                        control.InSightValueChanged += EditControlInSightValueChanged;
                        mEditControls.Add(control);
                        editCtls.Add(control);
                    }

                }

                lbl = EasyBuilderControlFactory.Factory.CreateLabel();
                lbl.Text = string.Empty;
                labels.Add(lbl);

                EasyBuilderButton autoLimitsButton = EasyBuilderControlFactory.Factory.CreateButton();
                autoLimitsButton.Name = "Auto_Limits";
                autoLimitsButton.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.AutoLimits;
                mAutoLimitsButton = autoLimitsButton;
                mAutoLimitsButton.Click += BtnAutoLimitsClick;
                // Initially the button needs both SetRangeLimitsEnabled and edit permission; later
                // UpdateSettingsTabControls passes replace this state.
                mAutoLimitsButton.Enabled = tool.SetRangeLimitsEnabled && mHasAbilityToEditTools;
                editCtls.Add(autoLimitsButton);

                tabCtl.AddTab(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.InspectMyPartRangeLimits, "Range", labels.ToArray(), editCtls.ToArray());

                mLinksIconProvider.UpdateLinksControls(editCtls);
            }

        }

        /// <summary>
        /// Sets range limits on the focused tool; the resulting cell changes reach the undo record
        /// through the value-changed handlers of the range controls.
        /// </summary>
        private void BtnAutoLimitsClick(object sender, EventArgs e)
        {
            if (mFocusTool != null)
            {
                mFocusTool.SetRangeLimits();
            }
        }
        /// <summary>
        /// Update the font selection table to match the font selected in the font drop down
        /// </summary>
        /// <param name="sender">The font selection combo box.</param>
        /// <param name="e">Not used.</param>
        private void FontSelectionControlInSightValueChanged(object sender, EventArgs e)
        {
            SolmetorComboBoxControl control = sender as SolmetorComboBoxControl;
            if (control != null)
            {
                // Update the table based on the current location.
                if ((mEasyBuilderSystem != null) && (mEasyBuilderSystem.TrainFontLibrary != null))
                {
                    if (mEasyBuilderSystem.TrainFontLibrary.FontSelectLocation.IsValid)
                    {
                        if (mFocusTool != null)
                        {
                            if ((mEasyBuilderSystem.InSight != null) && (mEasyBuilderSystem.InSight.Results != null) && (mEasyBuilderSystem.InSight.Results.Cells != null))
                            {
                                // Results are updated first so FontIndex reflects the new choice,
                                // which is then written into the font library's select list box to
                                // bring its table to the same font.
                                mEasyBuilderSystem.UpdateResults();
                                int fontIndex = mFocusTool.FontIndex;
                                var cell = mEasyBuilderSystem.InSight.Results.Cells[mEasyBuilderSystem.TrainFontLibrary.FontSelectLocation];
                                if (cell != null)
                                {
                                    if (cell is SolmetorCellListBox)
                                    {
                                        try
                                        {
                                            mEasyBuilderSystem.InSight.SetListBoxIndex(mEasyBuilderSystem.TrainFontLibrary.FontSelectLocation, fontIndex);
                                        }
                                        catch (SolmetorCommunicationException)
                                        {
                                            // This exception may be thrown when accessing tools set to a different job in job manager.
                                        }
                                        catch (ArgumentException)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A training parameter edit presses the owning tool's retrain cell when it has one, and
        /// HandleToolChanged runs whether or not a tool was found.
        /// </summary>
        private void TrainingEditControlInSightValueChanged(object sender, EventArgs e)
        {
            SolmetorEditControlBase control = sender as SolmetorEditControlBase;
            if (control != null)
            {
                var tool = EZSystem.FindTool(control.CellLocation);
                if (tool != null)
                {
                    if (tool.RetrainModelLocation.IsValid)
                    {
                        EZSystem.InSight.ClickButton(tool.RetrainModelLocation);
                    }
                }
            }

            HandleToolChanged();
        }

        private void EditControlInSightValueChanged(object sender, EventArgs e)
        {
            HandleToolChanged();
        }

        /// <summary>
        /// Records the change first, then re-checks the new selection so the error icon follows it.
        /// </summary>
        private void EventInputControlInSightValueChanged(object sender, EventArgs e)
        {
            HandleToolChanged();
            ValidateEventInput(mFocusTool, sender as SolmetorComboBoxControl);
        }

        /// <summary>
        /// Sets an error on the event input combo when the selected signal is not an event trigger;
        /// the signal names and the active IO module's input lines are matched by position.
        /// </summary>
        private void ValidateEventInput(EasyBuilderTool tool, SolmetorComboBoxControl cboTrainInput)
        {
            if (tool == null || cboTrainInput == null)
            {
                return;
            }

            if (cboTrainInput.CellLocation == tool.EventInputLocation)
            {
                try
                {
                    string selection = cboTrainInput.RootComboBoxControl.SelectedText;

                    // Get the I/O signal names, and make sure we're referring to the event signal type

                    var signalNames = tool.GetValidInputCells(x => x.SignalNamesRange).Select(x => mEasyBuilderSystem.GetCell(x).Text);
                    ISolmetorDiscreteInputLine[] inputSignals = mEasyBuilderSystem.InSight.Sensor.GetSettings().ActiveIOModuleLines.Inputs.Items;

                    var index = signalNames.IndexOf(s => s == selection);
                    string errString = null;
                    if (index >= 0 && inputSignals[index].Type != SolmetorInputType.EventTrigger)
                    {
                        // If the selected signal is not an event signal, alert the user to that.
                        errString = string.Format(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.EventInputMustBeEventTrigger, selection);
                    }

                    errorProvider.SetError(cboTrainInput, errString);
                }
                catch
                {
                    // Clear any existing error associated with the combo box.
                    errorProvider.SetError(cboTrainInput, null);
                }
            }
        }

        /// <summary>
        /// Switching the image source hides the old input image, shows the new one, recomputes edit
        /// bounds for the new source, records the change and raises ToolsChanged with ImageSource
        /// as the cause; network errors are shown in a message box.
        /// </summary>
        private void CboImageSelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                EasyBuilderComboBox combo = sender as EasyBuilderComboBox;
                if (combo != null)
                {
                    EasyBuilderTool tool = combo.Tag as EasyBuilderTool;
                    if (tool != null)
                    {
                        tool.ShowInputImage(false);
                        var item = combo.SelectedItem as ImageItem;
                        tool.ImageSourceLocation = item.CellLocation;
                        tool.ShowInputImage(true);

                        UpdateEditBounds();
                        HandleToolChanged();
                        mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.ImageSource);

                    }
                }
            }
            catch (SolmetorNetworkException ex)
            {
                SolmetorMessageBox.Show(ex.Message, Cognex.InSight.EZBuilderView.Resources.EZBuilderView.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        private void CboMaskImageSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                EasyBuilderComboBox combo = sender as EasyBuilderComboBox;
                if (combo != null)
                {
                    EasyBuilderTool tool = combo.Tag as EasyBuilderTool;
                    if (tool != null)
                    {
                        // The tool owning the previous mask source stops showing its mask, and the
                        // tool owning the newly chosen item starts showing it.
                        SolmetorCellLocation loc = tool.MaskImageSourceLocation;
                        if (loc.IsValid)
                        {
                            EasyBuilderTool testTool = mEasyBuilderSystem.FindTool(loc);
                            if (testTool != null)
                            {
                                testTool.ShowMaskImage = SolmetorCellLocation.Invalid;
                            }
                        }

                        ImageItem item = combo.SelectedItem as ImageItem;
                        tool.MaskImageSourceLocation = item.CellLocation;

                        if (item.Tool != null)
                        {
                            item.Tool.ShowMaskImage = item.CellLocation;
                        }

                        HandleToolChanged();
                    }
                }
            }
            catch (SolmetorNetworkException ex)
            {
                SolmetorMessageBox.Show(ex.Message, Cognex.InSight.EZBuilderView.Resources.EZBuilderView.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        private void CboFixtureSelectedIndexChanged(object sender, EventArgs e)
        {
            EasyBuilderComboBox combo = sender as EasyBuilderComboBox;
            if (combo != null)
            {
                EasyBuilderTool tool = combo.Tag as EasyBuilderTool;
                if (tool != null)
                {
                    FixtureItem item = combo.SelectedItem as FixtureItem;
                    // A null item stores the empty range, so the tool ends up with no fixture
                    // source.
                    tool.FixtureSourceCellRange = (item == null) ? SolmetorCellRange.Empty : item.CellRange;

                    HandleToolChanged();
                    mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.ImageSource);
                }
            }
        }

        /// <summary>
        /// Fills a panel with the table, chart and tool-specific controls of a tool: a single
        /// control fills the panel, several go into a new tab control with one tab per control
        /// named by its Text, and none leave the panel empty.
        /// </summary>
        public void AddContextPanelControls(Control parent, EasyBuilderTool tool)
        {
            var controlList = new List<Control>();
            if (tool != null)
            {
                controlList.AddRange(TableProvider.CreateControls(EZSystem, tool, TrainButton_Click));
                controlList.AddRange(ChartProvider.CreateControls(EZSystem, tool));


                ToolEditControls = tool.GetEditControls();
                if (ToolEditControls != null)
                {
                    controlList.AddRange(ToolEditControls);

                    // Tool panel controls report their own changes through ToolChanged, which goes
                    // into the same undo and ToolChanged path as cell edits.
                    ToolEditControls.OfType<IToolPanelEditControl>().ForEach((editControl) =>
                    {
                        editControl.ToolChanged += ToolPanelEditCtlToolChanged;
                    });
                }
            }

            if (controlList.Count == 1)
            {
                Control c = controlList.First();
                c.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                c.Top = 0;
                c.Left = 0;
                c.Height = parent.Height;
                // The control is 8 pixels narrower than the panel; example: a 300 pixel wide panel
                // gives a 292 pixel wide control.
                c.Width = parent.Width - c.Left - 8;
                // A single control fills the whole panel instead of being wrapped in a tab
                // control; it is enabled for editors and for FENVAVEL users alike.
                c.Enabled = mHasAbilityToEditTools || mIsFenvavelMode;
                parent.Controls.Add(c);

                // The split sizes are adjusted from the focused tool's manager, not from the tool
                // argument.
                var customTabManager = mFocusTool.Manager as ICustomTabsEasyBuilderToolManager;
                if (customTabManager != null)
                {
                    customTabManager.OverrideSplitTabSizes(radSplitStandardSettingsContainer);
                }
            }
            else if (controlList.Count > 1)
            {
                var newTabCtl = EasyBuilderControlFactory.Factory.CreateTabControl();
                foreach (Control ctl in controlList)
                {
                    newTabCtl.AddTab(ctl.Text, ctl);
                    ctl.Enabled = mHasAbilityToEditTools || mIsFenvavelMode;
                }

                newTabCtl.Location = new Point(0, 0);
                newTabCtl.Size = new Size(parent.Width - 8, parent.Height);
                newTabCtl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                newTabCtl.AddToParent(parent);
            }




        }

        private void ToolPanelEditCtlToolChanged(object sender, EventArgs e)
        {
            HandleToolChanged();
        }

        private List<Control> ToolEditControls
        {
            get
            {
                return mToolEditControls;
            }
            // Moves the BeginEdit subscriptions from the old list to the new one; assigning null
            // only unsubscribes.
            set
            {
                if (mToolEditControls != null)
                {
                    foreach (var control in mToolEditControls)
                    {
                        var editControl = control as IEasyBuilderToolEditControl;
                        if (editControl != null)
                        {
                            editControl.BeginEdit -= ToolEditCtlBeginEdit;
                        }
                    }
                }

                mToolEditControls = value;
                if (mToolEditControls != null)
                {
                    foreach (var control in mToolEditControls)
                    {
                        var editControl = control as IEasyBuilderToolEditControl;
                        if (editControl != null)
                        {
                            editControl.BeginEdit += ToolEditCtlBeginEdit;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts an interactive edit handed to the tool's manager: application graphics are
        /// cleared, the manager becomes ToolManager, BeginToolEdit is raised, State switches to Add
        /// and the manager then edits the tool.
        /// </summary>
        private void ToolEditCtlBeginEdit(object sender, System.EventArgs e)
        {
            IEasyBuilderToolEditControl editControl = sender as IEasyBuilderToolEditControl;
            if (editControl != null)
            {
                // The tool is read from the sender before State changes, because entering Add
                // clears the focus and disposes the controls that raised this event.
                EasyBuilderTool tool = editControl.Tool;
                IEasyBuilderToolMgr toolManager = tool.Manager;
                IEasyBuilderToolMgrEdit editTool = toolManager as IEasyBuilderToolMgrEdit;

                if (editTool != null)
                {
                    mEasyBuilderSystem.Display.DisplayPreApplicationGraphics(null);
                    mEasyBuilderSystem.Display.DisplayApplicationGraphics(null);

                    ToolManager = toolManager;

                    BeginToolEdit?.Invoke(this, EventArgs.Empty);

                    State = InspectMyPartState.Add;

                    editTool.EditTool(tool);

                }
            }
        }

        /// <summary>
        /// Visits every control depth first, parent before its children.
        /// </summary>
        private void EnumChildControls(IEnumerable controls, Action<Control> operation)
        {
            foreach (Control child in controls)
            {
                operation(child);
                EnumChildControls(child.Controls, operation);
            }
        }

  

        /// <summary>
        /// Empties a panel: keyboard focus moves off it, chart controls lose their system
        /// reference, and the children are listed, cleared and then disposed, so disposal never
        /// touches the collection while it is being enumerated.
        /// </summary>
        private void RemoveControls(Control parent)
        {
            // Dispose of all children, then clear the control list.

            if (parent.ContainsFocus)
            {
                mEasyBuilderSystem.Display.Focus();
            }

            EnumChildControls(parent.Controls, child =>
            {
                if (child is DisplayableChartControl)
                {
                    (child as DisplayableChartControl).EasyBuilderSystem = null;
                }
            });

            if (parent.Controls.IsReadOnly == false)
            {
                var controlsToRemove = new List<Control>();

                foreach (Control ctl in parent.Controls)
                {
                    controlsToRemove.Add(ctl);

                }

                parent.Controls.Clear();

                foreach (Control ctl in controlsToRemove)
                {
                    ctl.Dispose();
                }
            }


        }

        /// <summary>
        /// Flag options for EditAll: ClearFocus drops the current focus tool and
        /// SubscribeToToolsChanged adds the ToolsChanged handler; Default does both.
        /// </summary>
        [Flags]
        private enum EditAllOptions
        {
            None = 0,
            ClearFocus = 1,
            SubscribeToToolsChanged = 2,

            Default = ClearFocus | SubscribeToToolsChanged,
        }

        /// <summary>
        /// Starts editing every tool's graphics on the display, only in the Setup state and while
        /// no dialog is shown: mList is rebuilt from fresh results, bounds are updated and the
        /// display receives the graphics with callbacks for changes and completion.
        /// </summary>
        private void EditAll(EasyBuilderTool focusTool, EditAllOptions options = EditAllOptions.Default)
        {
            SolmetorInSight solmetorInSight = mEasyBuilderSystem.InSight;
            SolmetorInSightDisplay display = mEasyBuilderSystem.Display;

            if (solmetorInSight.State == SolmetorInSightState.Setup
                && display.State != SolmetorDisplayState.Dialog)
            {
                mList.Clear();
                mEasyBuilderSystem.UpdateResults();

                var tools = mEasyBuilderSystem.Tools.ToList();

                foreach (var tool in tools)
                {
                    var editGraphics = tool.GetEditGraphics();
                    var resultGraphics = tool.GetResultGraphics();

                    // For tools that have edit graphics, result graphics are kept in the list but
                    // made non-selectable so they cannot take focus.
                    if (editGraphics.Count > 0)
                    {
                        //Get the result graphics for the tool.  We want to hold them for later.
                        //But we do not want them to be the gfx in focus.
                        foreach (var graphic in resultGraphics)
                        {
                            graphic.Selectable = false;
                        }
                    }
                    mList.AddRange(editGraphics);
                    mList.AddRange(resultGraphics);
                }

                UpdateEditBounds();

                if ((options & EditAllOptions.ClearFocus) != 0)
                {
                    FocusTool = null;
                }
                if ((options & EditAllOptions.SubscribeToToolsChanged) != 0)
                {
                    // Each call with this flag adds another ToolsChanged subscription;
                    // EditCompleted removes one.
                    mEasyBuilderSystem.ToolsChanged += EasyBuilderSystemToolsChanged;
                }

                // The focus graphic is found after any focus clearing, and a null tool gives no
                // focus graphic.
                SolmetorEditableDisplayGraphic graphic = FindFocusGraphic(focusTool);

                var graphicList = mList;
                // In selected-tool-only mode with a focus tool, the display receives only the
                // graphics inside that tool's cell range.
                if (FocusTool != null && SelectedToolGraphicsOnly == true)
                {
                    graphicList = new List<SolmetorEditableDisplayGraphic>();
                    foreach (var gfx in mList)
                    {
                        if (FocusTool.CellRange.Contains(gfx.CellLocation))
                        {
                            graphicList.Add(gfx);
                        }

                    }

                }

                display.InteractiveGraphics.AllowOutOfBoundsGraphics = true;
                display.EditInternalGraphics(graphicList, graphic, EditGraphicChanged, this.EditCompleted);
                // Interactive graphics are hidden while the InSight acquires live images.
                display.InteractiveGraphics.HideInteractiveGraphics = solmetorInSight != null && solmetorInSight.LiveAcquisition;
            }
        }


        /// <summary>
        /// Applies new bounds to one graphic, skipping it when the bounds are unchanged or it is
        /// not editable; the shape is then fitted, and only if fitting reports a change is it
        /// written to the InSight through its parent when it has one.
        /// </summary>
        private void UpdateEditBounds(SolmetorEditableDisplayGraphic graphic, RectangleF editBounds)
        {
            if (graphic.EditBounds.Equals(editBounds))
            {
                return;
            }

            if (graphic.EditFlags == SolmetorEditFlags.None)
            {
                return;
            }

            graphic.EditBounds = editBounds;
            bool resetRegion = false;

            if (graphic is SolmetorDisplayableRegion)
            {
                SolmetorDisplayableRegion region = graphic as SolmetorDisplayableRegion;
                resetRegion = EasyEditRegion.FitRegion(region);
            }
            else if (graphic is SolmetorDisplayableAnnulus)
            {
                SolmetorDisplayableAnnulus region = graphic as SolmetorDisplayableAnnulus;
                resetRegion = EasyEditAnnulus.FitAnnulus(region);
            }
            else if (graphic is SolmetorDisplayableLine)
            {
                SolmetorDisplayableLine region = graphic as SolmetorDisplayableLine;
                resetRegion = EasyEditLine.FitLine(region);
            }
            else if (graphic is SolmetorDisplayableCircle)
            {
                SolmetorDisplayableCircle region = graphic as SolmetorDisplayableCircle;
                resetRegion = EasyEditCircle.FitCircle(region);
            }
            else if (graphic is SolmetorDisplayableComposite)
            {
                SolmetorDisplayableComposite region = graphic as SolmetorDisplayableComposite;
                resetRegion = EasyEditComposite.FitComposite(region);
            }

            if (resetRegion)
            {
                try
                {
                    mEasyBuilderSystem.InSight.SetEditGraphic((graphic.Parent ?? graphic).InSightGraphic);
                }
                catch (ArgumentException ex)
                {
                    ExceptionHelper.LogAndDebug(ex);
                }
            }
        }

        /// <summary>
        /// Applies the same bounds to every graphic that belongs to the tool; a tool with a fixture
        /// source error keeps its graphics as they are.
        /// </summary>
        private void UpdateEditBounds(EasyBuilderTool tool, RectangleF editBounds)
        {
            if (tool.FixtureSourceError)
            {
                return;
            }

            var editGraphics = mList.Where(g => tool.Contains(g.CellLocation));
            foreach (var graphic in editGraphics)
            {
                UpdateEditBounds(graphic, editBounds);
            }
        }

        /// <summary>
        /// Limits each editable graphic to the image it works on, only in Setup, outside live
        /// acquisition and when the ISP is not busy; any exception is logged instead of being
        /// thrown.
        /// </summary>
        private void UpdateEditBounds()
        {
            try
            {
                if (mEasyBuilderSystem.InSight != null
                    && mEasyBuilderSystem.InSight.State == SolmetorInSightState.Setup
                    && !mEasyBuilderSystem.InSight.LiveAcquisition)
                {
                    if (mEasyBuilderSystem.InSight.GetInternalIsp().Busy) return;

                    var imageRootToolsList = new List<EasyBuilderTool>();

                    foreach (EasyBuilderTool tool in mEasyBuilderSystem.Tools)
                    {
                        if (tool.ImageOutputs.Count > 0)
                        {
                            // Place tools in order, by location, so that tools not in this list (such as the Index Snippet, Logic Tool, 
                            // Color Match, etc.) are last.
                            bool added = false;

                            // A tool is inserted before the first listed tool whose image source
                            // lies inside it; example: with [G] listed and G's source inside F,
                            // adding F gives [F, G].
                            for (int i = 0; i < imageRootToolsList.Count; i++)
                            {
                                EasyBuilderTool compTool = imageRootToolsList[i];
                                if (tool.Contains(compTool.ImageSourceLocation))
                                {
                                    imageRootToolsList.Insert(i, tool);
                                    added = true;
                                    break;
                                }
                            }

                            if (added == false)
                            {
                                imageRootToolsList.Add(tool);
                            }
                        }
                    }

                    IDictionary<SolmetorCellLocation, RectangleF> outputImageLocations = GetOutputImageRectangles(imageRootToolsList);
                    RectangleF rootBounds = mEasyBuilderSystem.GetEditBounds();

                    foreach (EasyBuilderTool tool in imageRootToolsList)
                    {
                        // A tool whose source is a known output image gets that image's rectangle;
                        // any other source, such as the acquired image, gets the root bounds.
                        RectangleF editBounds = outputImageLocations.GetValueOrDefault(tool.ImageSourceLocation, rootBounds);
                        UpdateEditBounds(tool, editBounds);
                    }

                    // Now find any leftover graphics that already have edit flags set. If we don't do this, location/size spreadsheet edit controls
                    // don't get updated correctly when dragging a line, for instance.

                    var graphics = mList.Where(g => g.EditFlags != SolmetorEditFlags.None);
                    foreach (SolmetorEditableDisplayGraphic graphic in graphics)
                    {
                        EasyBuilderTool tool = mEasyBuilderSystem.FindTool(graphic.CellLocation);
                        if (tool != null && tool.FixtureSourceError == false)
                        {
                            RectangleF editBounds = outputImageLocations.GetValueOrDefault(tool.ImageSourceLocation, rootBounds);
                            UpdateEditBounds(graphic, editBounds);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }
        }

        private float ExecuteGetter(string expression)
        {
            // Sends the expression to the InSight through the ISP message handler and returns its
            // float reply.
            var msgHandler = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler;
            float result = msgHandler.SendEvCommandAndGetFloatResponse(expression, 2000);
            return result;
        }

        // Returns an empty rectangle if the location is not valid or is not 
        // an ImageFilter cell (i.e. we're a Locator and we asked for B020); 
        // also, if the image location refers to a cell a tool created that 
        // doesn't actually have any output images, then the corresponding cell 
        // will be empty.
        private RectangleF GetOutputImageRectangle(SolmetorCellLocation outputImageLocation)
        {
            var locString = outputImageLocation.ToString();
            try
            {
                // Four separate queries give column, row, width and height, in that order, as the
                // rectangle's X, Y, width and height; a failure is logged with the location and
                // re-thrown to the caller.
                RectangleF imageRect = new RectangleF(ExecuteGetter(string.Format("GetCol({0})", locString)),
                    ExecuteGetter(string.Format("GetRow({0})", locString)),
                    ExecuteGetter(string.Format("GetWide({0})", locString)),
                    ExecuteGetter(string.Format("GetHigh({0})", locString)));

                return imageRect;
            }
            catch (Exception ex)
            {
                ExceptionHelper.Log(ex, "Could not get location/size of the output image at {0}", outputImageLocation);
                throw;
            }
        }

        private IDictionary<SolmetorCellLocation, RectangleF> GetOutputImageRectangles(IEnumerable<EasyBuilderTool> tools)
        {

            try
            {
                // Pairs each output location with its rectangle and drops empty ones and those
                // narrower or shorter than 0.5; example: (10, 20, 0.3, 100) is dropped and (10,
                // 20, 64, 48) is kept.
                var x = tools
                    .SelectMany(tool => tool.ImageOutputs, (tool, imageloc) => new { tool, imageloc })
                    .Select(a => new { a, imageRect = GetOutputImageRectangle(a.imageloc) })
                    .Where(a => !a.imageRect.IsEmpty)
                    .Where(a => Math.Abs(a.imageRect.Width) >= .5)
                    .Where(a => Math.Abs(a.imageRect.Height) >= .5)
                    .Select(a => new { a.a.imageloc, a.imageRect });

                // The query is lazy and runs inside ToDictionary, so any failed image query, and
                // also a duplicate output location, falls into the catch and yields the shared
                // empty map.
                return x.ToDictionary(pair => pair.imageloc, pair => pair.imageRect);

            }
            catch(Exception ex)
            {

                ExceptionHelper.Log(ex, "Could not get location/size of the output images");
                return sEmptyImageRectangleDictionary;
            }
                }

        public bool SelectedToolGraphicsOnly
        {
            get
            {
                return mSelectedToolGraphicsOnly;
            }
            // The change is applied as remove-all under the old mode, flag flip, add under the new
            // mode and redraw, so the display never mixes the two modes.
            set
            {
                if (mSelectedToolGraphicsOnly != value)
                {
                    RemoveAllGraphics();
                    mSelectedToolGraphicsOnly = value;
                    AddGraphics();
                    UpdateGraphicsForSelectedTool();
                }
            }
        }

        public bool ShowImmediateFeedback
        {
            get
            {
                return mShowImmediateFeedback;
            }
            set
            {
                // Read by EditGraphicChanged: when true, graphic changes are written to the
                // InSight during a drag as well as at its end.
                mShowImmediateFeedback = value;
            }
        }

        /// <summary>
        /// Adds graphics to the display only while it is editing: in selected-tool-only mode only
        /// the focus tool's graphics are added and the first visible editable one gets focus,
        /// otherwise every graphic in mList is added without focus.
        /// </summary>
        private void AddGraphics()
        {
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.Display != null && mEasyBuilderSystem.Display.State == SolmetorDisplayState.Edit)
            {
                if (SelectedToolGraphicsOnly)
                {
                    if (mFocusTool != null)
                    {
                        bool addFocus = true;

                        foreach (var graphic in mList)
                        {
                            bool setFocus = false;
                            if (mFocusTool.CellRange.Contains(graphic.CellLocation))
                            {
                                if (addFocus && graphic.Visible && graphic.EditFlags != SolmetorEditFlags.None)
                                {
                                    setFocus = true;
                                    addFocus = false;
                                }

                                mEasyBuilderSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, setFocus);
                            }
                        }
                    }
                }
                else
                {
                    foreach (var graphic in mList)
                    {
                        mEasyBuilderSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every graphic in mList from the display when it is editing directly or when a
        /// dialog sits over an edit state; in other states the display is left alone.
        /// </summary>
        private void RemoveAllGraphics()
        {
            var display = mEasyBuilderSystem?.Display;
            if (display == null)
            {
                return;
            }

            bool displayInEditState = false;
            switch (display.State)
            {
                case SolmetorDisplayState.Edit:
                    displayInEditState = true;
                    break;

                case SolmetorDisplayState.Dialog:
                    displayInEditState = display.StateStackContains(SolmetorDisplayState.Edit);
                    break;
            }

            if (displayInEditState)
            {
                // Remove all of the edit graphics
                foreach (var graphic in mList)
                {
                    mEasyBuilderSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
                }
            }
        }

        private void EasyBuilderSystemToolNameChanged(object sender, ToolNameChangedEventArgs e)
        {
            UpdateAllTools();
        }

        private void EasyBuilderSystemToolsChanged(object sender, EventArgs e)
        {
            UpdateAllTools();
        }

        /// <summary>
        /// Runs on ToolsChanged and ToolNameChanged: the display's graphics are removed, mList is
        /// rebuilt from fresh results, added back and then arranged around the selected tool.
        /// </summary>
        private void UpdateAllTools()
        {
            RemoveAllGraphics();
            mList.Clear();
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
            {
                mEasyBuilderSystem.UpdateResults();
                var tools = mEasyBuilderSystem.Tools.ToList();

                foreach (var tool in tools)
                {
                    mList.AddRange(tool.GetEditGraphics());
                    mList.AddRange(tool.GetResultGraphics());
                }

                AddGraphics();
            }

            UpdateGraphicsForSelectedTool();
        }

        /// <summary>
        /// Fit editable graphics to perform optimally for the user.
        /// </summary>
        private void FitGraphic(Cognex.InSight.Controls.Display.Internal.SolmetorEditableDisplayGraphic graphic)
        {
            // The fit results are ignored here; EditGraphicChanged writes the graphic to the
            // InSight afterwards. Polygons are fitted here but not in UpdateEditBounds, while
            // lines are fitted only there.
            if (graphic is SolmetorDisplayableRegion)
            {
                // Fit the region to the MinRegionSize, 
                SolmetorDisplayableRegion region = graphic as SolmetorDisplayableRegion;
                EasyEditRegion.FitRegion(region);

            }
            else if (graphic is SolmetorDisplayableAnnulus)
            {
                // Fit the annulus to the MinRegionSize
                SolmetorDisplayableAnnulus region = graphic as SolmetorDisplayableAnnulus;
                EasyEditAnnulus.FitAnnulus(region);
            }
            else if (graphic is SolmetorDisplayableCircle)
            {
                // Fit the circle to the MinRegionSize, Correct the diameter, constrain the Grip
                SolmetorDisplayableCircle circle = graphic as SolmetorDisplayableCircle;
                EasyEditCircle.FitCircle(circle);
            }
            else if (graphic is SolmetorDisplayablePolygon)
            {
                // Fit the polygon to the max number of vertices.
                // Fit the polygon minimum area in vertices.
                // Correct the case if the vertices are clockwise.
                SolmetorDisplayablePolygon poly = graphic as SolmetorDisplayablePolygon;
                EasyEditPolygon.FitPolygon(poly);
            }
            else if (graphic is SolmetorDisplayableComposite)
            {
                // Fit the composite graphic.
                // Fit Annulus and Region children graphics to their minimum region sizes.  Constrain the Annulus' to
                // a fixed ratio
                // Fit Circle and Blend child graphics.
                SolmetorDisplayableComposite composite = graphic as SolmetorDisplayableComposite;
                EasyEditComposite.FitComposite(composite);
            }
        }

        /// <summary>
        /// Handles a display graphic change: the shape is fitted, the owning tool is selected, and
        /// a change repeated on the same graphic is written to the InSight and recorded for undo.
        /// </summary>
        private void EditGraphicChanged(object sender, SolmetorEditEventArgs e)
        {

            SolmetorEditableDisplayGraphic graphic = e.Value as SolmetorEditableDisplayGraphic;
            if (graphic != null)
            {
                // Fit the graphic to the System.
                FitGraphic(graphic);

                EasyBuilderTool tool = mEasyBuilderSystem.FindTool(graphic.CellLocation);
                // While the ISP is busy the event stops here and mLastFocusGraphic keeps its
                // previous value.
                if (mEasyBuilderSystem.InSight.GetInternalIsp().Busy)
                {
                    return;
                }

                if (tool != FocusTool)
                {
                    IEasyBuilderStateControl control;

                    // The nearest ancestor that is an IEasyBuilderStateControl selects the tool so
                    // the surrounding view follows the click; without one this control selects it.
                    var parent = this.Parent;
                    while (parent !=null && !(parent is IEasyBuilderStateControl))
                    {
                        parent = parent.Parent;
                    }

                    if(parent is IEasyBuilderStateControl)
                    {
                        control = parent as IEasyBuilderStateControl;
                    }
                    else
                    {
                        control = this;
                    }

                    control.SelectedTool = tool;
                }

                if (graphic.EditFlags != SolmetorEditFlags.None)
                {
                    // Only a repeated change on the same graphic is written; example: the first
                    // event for G after a focus change just records G, and later events for G
                    // write it when the drag is over or immediate feedback is on.
                    if (graphic == mLastFocusGraphic)
                    {
                        if (ShowImmediateFeedback || !e.DraggingGraphic)
                        {
                            mEasyBuilderSystem.InSight.SetEditGraphic((graphic.Parent ?? graphic).InSightGraphic);
                        }
                        // Moving a graphic of an image-producing tool can change the images other
                        // tools use, so every edit bound is recomputed.
                        if (tool != null && tool.ImageOutputs.Count > 0)
                        {
                            UpdateEditBounds();
                        }

                        HandleToolChanged();
                    }
                }
            }

            mLastFocusGraphic = graphic;
        }

        /// <summary>
        /// A new display focus graphic means the next change event must not count as a repeat.
        /// </summary>
        private void EasyBuilderDisplay_FocusGraphicChanged(object sender, SolmetorEditEventArgs args)
        {
            mLastFocusGraphic = null;
        }

        /// <summary>
        /// Called when the display ends the edit session started by EditAll: the tool panels are
        /// emptied and the ToolsChanged handler added there is removed.
        /// </summary>
        private void EditCompleted(object sender, SolmetorEditEventArgs e)
        {
            ToolEditControls = null;
            RemoveControls(pnlSettingsWorkaround);
            RemoveControls(pnlToolEditControls);
            if (mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.ToolsChanged -= EasyBuilderSystemToolsChanged;
            }
        }

        /// <summary>
        /// Asks the ISP to get graphics for every cell in the tool's range whose expression starts
        /// with latchimage, in any letter case, passing clear along; communication errors are
        /// ignored.
        /// </summary>
        private void ClearOrRefreshLatchImageGraphics(EasyBuilderTool tool, bool clear)
        {
            if (tool == null)
            {
                return;
            }

            if (mEasyBuilderSystem == null || mEasyBuilderSystem.InSight == null)
            {
                return;
            }

            try
            {
                var results = mEasyBuilderSystem.InSight.Results;
                foreach (var location in tool.CellRange)
                {
                    var cell = results.Cells[location];
                    if (cell != null)
                    {
                        string exp = cell.Expression;
                        if (!string.IsNullOrEmpty(exp) && exp.StartsWith("latchimage", StringComparison.InvariantCultureIgnoreCase))
                        {
                            mEasyBuilderSystem.InSight.GetInternalIsp().SendGetGraphics(new SolmetorCellRange(location), clear);
                        }
                    }
                }
            }
            catch (SolmetorCommunicationException)
            {
            }
        }

        private void ClearLatchImageGraphics(EasyBuilderTool tool)
        {
            ClearOrRefreshLatchImageGraphics(tool, true);
        }

        /// <summary>
        /// Runs on each results change in the Edit state: every graphic gets fresh data from its
        /// tool, a pending model region is focused, bounds and tab enabling are refreshed and the
        /// display repaints.
        /// </summary>
        private void RefreshAll()
        {
            foreach (var solmetorEditable in mList)
            {
                var tool = mEasyBuilderSystem.FindTool(solmetorEditable.CellLocation);
                if (tool != null)
                {
                    tool.UpdateGraphic(solmetorEditable);
                }


                // The pending model selection is applied at most once; it is reset after the loop,
                // so a graphic not found in this pass is not looked for again.
                if (mSelectModel.IsValid)
                {
                    if (solmetorEditable.CellLocation.Equals(mSelectModel))
                    {
                        mSelectModel = SolmetorCellLocation.Invalid;
                        mEasyBuilderSystem.Display.InteractiveGraphics.SetFocusGraphic(solmetorEditable as ISolmetorEditableDisplayGraphic);
                    }
                }
            }

            UpdateEditBounds();
            mSelectModel = SolmetorCellLocation.Invalid;

            // The focus might have been removed.
            if (mFocusTool != null)
            {
                // Need to do this when we come back active.
                UpdateGeneralTabControls();
                UpdateSettingsTabControls();
            }

            UpdateApplicationGraphics();
            mEasyBuilderSystem.Display.Invalidate();
        }

        /// <summary>
        /// Redraws the focused tool's result graphics in two layers: a pre-application list and an
        /// on-top list filled by expression and graphic type; with no focus tool both stay empty
        /// and the display is left cleared.
        /// </summary>
        private void UpdateApplicationGraphics()
        {
            if (mEasyBuilderSystem == null || mEasyBuilderSystem.Display == null)
            {
                return;
            }

            // Remove application graphics
            mEasyBuilderSystem.Display.DisplayPreApplicationGraphics(null);
            mEasyBuilderSystem.Display.DisplayApplicationGraphics(null);

            if (mEasyBuilderSystem.InSight == null)
            {
                return;
            }

            List<SolmetorGraphic> graphicList = new List<SolmetorGraphic>();
            List<SolmetorGraphic> graphicListOnTop = new List<SolmetorGraphic>();

            foreach (SolmetorGraphic graphic in mEasyBuilderSystem.InSight.Results.Graphics)
            {
                if (FocusTool != null)
                {
                    if (FocusTool.CellRange.Contains(graphic.CellLocation))
                    {
                        // Ignore graphics for the "Train model now" line, for SolmetorPMAlignTool 
                        // tools.
                        if (FocusTool.TrainedFeaturesLocation == graphic.CellLocation)
                        {
                            // The trained features graphic of the focus tool is never drawn here.
                            continue;
                        }

                        var cell = mEasyBuilderSystem.InSight.Results.Cells[graphic.CellLocation];
                        string exp = cell.GetExpression().ToLower();

                        var easyTags = mEasyBuilderSystem.GetEasyTag(cell.Location);
                        // The order of tests matters: plotstring is checked before the generic
                        // plot prefix, and the expression is lowercased so matching ignores case;
                        // example: a plotstring text goes on top unless tagged Hide, while other
                        // plot expressions draw nothing here.
                        if (exp.StartsWith("plotstring"))
                        {
                            if (graphic is SolmetorGraphicText)
                            {
                                if (easyTags == null || !easyTags.Contains("Hide"))
                                {
                                    graphicListOnTop.Add(graphic);
                                }
                            }
                        }
                        else if (exp.StartsWith("plot"))
                        {
                        }
                        else if (easyTags != null && easyTags.Contains("IgnoreGraphics"))
                        {
                        }
                        else if (graphic is SolmetorGraphicBlob
                            || graphic is SolmetorGraphicLine
                            || graphic is SolmetorGraphicPatternMatch
                            || graphic is SolmetorGraphic4Side
                            || graphic is SolmetorGraphicDefectPoints
                            || graphic is SolmetorGraphicPolygon)
                        {
                            graphicList.Add(graphic);
                        }
                        else if (exp.StartsWith("inspectedge"))
                        {
                            if (graphic is SolmetorGraphicEdgePoints)
                            {
                                // A new edge points graphic is built from the result graphic and
                                // colored Lime, and that new one is drawn.
                                SolmetorGraphicEdgePoints edgeP = new SolmetorGraphicEdgePoints(graphic as SolmetorGraphicEdgePoints);
                                edgeP.Color = Color.Lime;
                                graphicList.Add(edgeP);
                            }
                            else if (graphic is SolmetorGraphicRegion || graphic is SolmetorGraphicArrows)
                            {
                                graphicList.Add(graphic);
                            }
                        }
                        else if (exp.StartsWith("maskgenerator"))
                        {
                            if (graphic is SolmetorGraphicImage)
                            {
                                graphicList.Add(graphic);
                            }
                            else if (graphic is SolmetorGraphicText)
                            {
                                graphicListOnTop.Add(graphic);
                            }
                        }
                        else if (exp.StartsWith("surfaceflaw"))
                        {
                            graphicList.Add(graphic);
                        }
                        else if (graphic is SolmetorGraphicImage)
                        {
                            // Images from edit shape cells and latchimage expressions are left
                            // out.
                            if (!EasyBuilderSystem.IsEditShapeCell(cell) && !exp.StartsWith("latchimage"))
                            {
                                graphicList.Add(graphic);
                            }
                        }
                        else if (graphic is SolmetorGraphicCross && easyTags != null && easyTags.Text.Equals("showcrosses", StringComparison.OrdinalIgnoreCase))
                        {
                            graphicList.Add(graphic);
                        }

                    }
                    else if (graphic is SolmetorGraphicImage)
                    {
                        // Of the graphics outside the tool, only its source image is kept, placed
                        // first in the pre-application list.
                        if (FocusTool.ImageSourceLocation.Equals(graphic.CellLocation))
                        {
                            graphicList.Insert(0, graphic);
                        }
                    }
                }
            }

            // Do not alter the original object list
            mFocusTool?.ModifyDisplayGraphics(graphicList.Concat(graphicListOnTop));

            // Each layer is sent only when non-empty; both layers were already cleared at the top
            // of the method.
            if (graphicList.Count > 0)
            {
                mEasyBuilderSystem.Display.DisplayPreApplicationGraphics(graphicList.ToArray());
            }

            if (graphicListOnTop.Count > 0)
            {
                mEasyBuilderSystem.Display.DisplayApplicationGraphics(graphicListOnTop.ToArray());
            }
        }

        private void EasyBuilderSystemInSightChanged(object sender, EventArgs e)
        {
            // When the system loses its InSight, the application graphics drawn for the old
            // results are removed.
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight == null && mEasyBuilderSystem.Display != null)
            {
                // Remove application graphics
                mEasyBuilderSystem.Display.DisplayPreApplicationGraphics(null);
                mEasyBuilderSystem.Display.DisplayApplicationGraphics(null);
            }
        }

        /// <summary>
        /// In all-graphics mode, redraws the display with the graphics linked to the focus tool
        /// through image flow and gives focus to the first visible graphic of that tool; graphics
        /// not linked to it are removed and not added back.
        /// </summary>
        private void UpdateGraphicsForSelectedTool()
        {
            if ((mEasyBuilderSystem != null) && (mEasyBuilderSystem.Display != null) && (mEasyBuilderSystem.Display.State == SolmetorDisplayState.Edit))
            {
                if (SelectedToolGraphicsOnly == false)
                {
                    RemoveAllGraphics();

                    // Add all of the edit graphics
                    ToolTreeNode edtToolTree = new ToolTreeNode();
                    var tools = new List<EasyBuilderTool>(mEasyBuilderSystem.Tools);

                    ToolTreeNode.AddTool(edtToolTree, tools, mList);
                    List<SolmetorEditableDisplayGraphic> graphicDrawList = new List<SolmetorEditableDisplayGraphic>();

                    // With no focus tool the traversal finds nothing, so the display ends up
                    // without interactive graphics.
                    ToolTreeNode.Traverse(edtToolTree, FocusTool, graphicDrawList);
                    bool addFocus = true;

                    ISolmetorEditableDisplayGraphic graphic = null;
                    foreach (var gfx in graphicDrawList)
                    {
                        if (addFocus)
                        {
                            if (FocusTool.CellRange.Contains(gfx.CellLocation) && gfx.Visible)
                            {
                                addFocus = false;
                                graphic = gfx;
                            }
                        }

                        mEasyBuilderSystem.Display.InteractiveGraphics.EditGraphicAdd(gfx, false);
                    }

                    if (graphic != null)
                    {
                        SolmetorDisplayableComposite composite = graphic as SolmetorDisplayableComposite;
                        if (composite != null)
                        {
                            // A composite with a single child hands focus to that child.
                            if (composite.Children.Length == 1)
                            {
                                graphic = composite.Children[0];
                            }
                        }

                        mEasyBuilderSystem.Display.InteractiveGraphics.SetFocusGraphic(graphic);
                    }
                }
            }
        }

        
        #region IEasyBuilderStateControl Members

        bool IEasyBuilderStateControl.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        bool IEasyBuilderStateControl.Enabled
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
        #endregion

        /// <summary>
        /// Swapping systems moves permission tracking and all event subscriptions from the old
        /// system to the new one and points Display at the new system's display.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystem EZSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }
            set
            {
                this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, value);

                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightChanged -= EasyBuilderSystemInSightChanged;
                    mEasyBuilderSystem.InSightLiveAcquisitionChanged -= mEasyBuilderSystem_InSightLiveAcquisitionChanged;
                    // ToolsChanged is only subscribed by EditAll, but it is removed here as well
                    // so the old system cannot keep calling this control.
                    mEasyBuilderSystem.ToolsChanged -= EasyBuilderSystemToolsChanged;
                    mEasyBuilderSystem.ToolNameChanged -= EasyBuilderSystemToolNameChanged;
                    Display = null;
                }
                mEasyBuilderSystem = value;

                mLinksIconProvider.EasyBuilderSystem = mEasyBuilderSystem;

                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightChanged += EasyBuilderSystemInSightChanged;
                    mEasyBuilderSystem.InSightLiveAcquisitionChanged += mEasyBuilderSystem_InSightLiveAcquisitionChanged;
                    mEasyBuilderSystem.ToolNameChanged += EasyBuilderSystemToolNameChanged;
                    Display = mEasyBuilderSystem.Display;
                    // Each newly attached system is asked to update its enable and event input
                    // expressions for the 2000 series.
                    mEasyBuilderSystem.UpdateEnableExpressionForIS2000();
                    mEasyBuilderSystem.UpdateEventInputExpressionForIS2000();
                }
            }
        }

        /// <summary>
        /// During live acquisition interactive graphics are hidden and editing controls are
        /// disabled; both follow the system's flag each time it changes.
        /// </summary>
        private void mEasyBuilderSystem_InSightLiveAcquisitionChanged(object sender, EventArgs e)
        {
            if (mEasyBuilderSystem != null)
            {
                if (mDisplay != null)
                {
                    mDisplay.InteractiveGraphics.HideInteractiveGraphics = mEasyBuilderSystem.InSightLiveAcquisition;
                }
                UpdateGeneralTabControls();
                UpdateSettingsTabControls();
            }

        }

        /// <summary>
        /// Moves the FocusGraphicChanged subscription with the display and points an open dialog's
        /// state at the new display so it keeps watching for the dialog to close.
        /// </summary>
        private SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set
            {
                if (mDisplay != null)
                {
                    mDisplay.FocusGraphicChanged -= EasyBuilderDisplay_FocusGraphicChanged;
                }

                mDisplay = value;
                if (mToolDialogState != null)
                {
                    mToolDialogState.Display = value;
                }

                if (mDisplay != null)
                {
                    mDisplay.FocusGraphicChanged += EasyBuilderDisplay_FocusGraphicChanged;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderTool SelectedTool
        {
            get
            {
                return FocusTool;
            }

            // After FocusTool changes, in Edit state with an editing display, display focus moves
            // to the tool's best graphic unless the current focus graphic already lies in the
            // tool.
            set
            {
                FocusTool = value;
                if (FocusTool != null && State == InspectMyPartState.Edit && mEasyBuilderSystem.Display.State == SolmetorDisplayState.Edit)
                {
                    SolmetorEditableDisplayGraphic selectedGfx = mEasyBuilderSystem.Display.InteractiveGraphics.FocusGraphic as SolmetorEditableDisplayGraphic;
                    if (selectedGfx == null || FocusTool.CellRange.Contains(selectedGfx.CellLocation) == false)
                    {
                        try
                        {
                            selectedGfx = FindFocusGraphic(FocusTool);
                            mEasyBuilderSystem.Display.InteractiveGraphics.SetFocusGraphic(selectedGfx);
                        }
                        catch (ArgumentException ex)
                        {
                            SolmetorTrace.EasyBuilder.Tool.TraceException(ex);
                            ExceptionHelper.LogAndDebug(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the graphic to focus for a tool among its visible graphics: the largest editable
        /// one, otherwise the largest non-editable one; example: editable areas 100 and 400 with a
        /// non-editable 900 give the 400 one, and ties keep the earlier graphic.
        /// </summary>
        private SolmetorEditableDisplayGraphic FindFocusGraphic(EasyBuilderTool tool)
        {
            SolmetorEditableDisplayGraphic result = null;
            SolmetorEditableDisplayGraphic editGraphic = null;

            if (tool != null)
            {
                foreach (var gfx in mList)
                {
                    if (gfx.Visible)
                    {
                        if (tool.CellRange.Contains(gfx.CellLocation))
                        {
                            if (gfx.EditFlags != SolmetorEditFlags.None)
                            {
                                if (editGraphic == null || editGraphic.Area < gfx.Area)
                                {
                                    editGraphic = gfx;
                                }
                            }
                            else if (result == null || result.Area < gfx.Area)
                            {
                                result = gfx;
                            }
                        }
                    }
                }
            }
            return editGraphic ?? result;
        }

        public event EventHandler SelectedToolChanged;

        private void FireSelectedToolChanged()
        {
            SelectedToolChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool ResultsEnabled
        {
            // Results are offered only in Edit state while no tool dialog is open.
            get { return State == InspectMyPartState.Edit && mToolDialogState == null; }
        }

        public event EasyBuilderModeChange ModeChanged;

        public void FireModeChanged(EasyBuilderMode mode)
        {
            ModeChanged?.Invoke(this, mode);
        }

        /// <summary>
        /// An explicitly set topic wins; otherwise Locate mode gives the locate page and any other
        /// FixtureTools value gives the inspect page.
        /// </summary>
        public string DynamicHelpTopic
        {
            get
            {

                if (mDynamicHelpTopic != null)
                {
                    return mDynamicHelpTopic;
                }

                string root = "";

                if (FixtureTools == InspectMyPartOptions.Locate)
                {
                    root = "Locate_Home.htm";
                }
                else
                {
                    root = "Inspect_Home.htm";
                }

                return root;
            }
            set { mDynamicHelpTopic = value; }
        }

        public ISolmetorExplorer Explorer
        {
            get { return null; }
            set { }
        }

        public FilmstripControl FilmstripControl
        {
            get { return null; }
            set { }
        }

        public SolmetorAction EditToolAction
        {
            get { return null; }
            set { }
        }

        public InspectMyPartOptions FixtureTools
        {
            get { return mFixtureTools; }
            set { mFixtureTools = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get
            {
                return mActive;
            }
            // Only a real change acts: activation marks every tool as editing, enters Edit, then
            // subscribes to results and delete events; deactivation reverses each step and enters
            // Exit.
            set
            {
                if (mActive != value)
                {
                    mActive = value;

                    if (mActive)
                    {
                        foreach (var tool in mEasyBuilderSystem.Tools)
                        {
                            tool.Editing = true;
                        }
                        State = InspectMyPartState.Edit;
                        mEasyBuilderSystem.ResultsChanged += EasyBuilderSystemResultsChanged;
                        mEasyBuilderSystem.PreSnippetDelete += EasyBuilderSystemPreToolDelete;
                    }
                    else
                    {
                        foreach (var tool in mEasyBuilderSystem.Tools)
                        {
                            tool.Editing = false;
                        }
                        State = InspectMyPartState.Exit;
                        mEasyBuilderSystem.ResultsChanged -= EasyBuilderSystemResultsChanged;
                        mEasyBuilderSystem.PreSnippetDelete -= EasyBuilderSystemPreToolDelete;
                    }
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Commit
        {
            get { return mCommit; }
            set { mCommit = value; }
        }

        /// <summary>
        /// Before a snippet is deleted, its graphics are collected, then removed from mList and the
        /// display, which avoids changing mList while it is enumerated; if it was the focus tool,
        /// focus is cleared.
        /// </summary>
        private void EasyBuilderSystemPreToolDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            // Remove the graphics for the tool we are removing.
            List<SolmetorEditableDisplayGraphic> graphicsToRemove = new List<SolmetorEditableDisplayGraphic>();
            foreach (var graphic in mList)
            {
                if (e.Snippet.CellRange.Contains(graphic.CellLocation))
                {
                    graphicsToRemove.Add(graphic);
                }
            }

            foreach (var graphic in graphicsToRemove)
            {
                mList.Remove(graphic);
                mEasyBuilderSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
            }

            if (e.Snippet == FocusTool)
            {
                FocusTool = null;
            }

        }

        /// <summary>
        /// Results refresh the view only in Edit state, and network errors during the refresh are
        /// ignored.
        /// </summary>
        private void EasyBuilderSystemResultsChanged(object sender, EventArgs e)
        {
            try
            {
                if (State == InspectMyPartState.Edit)
                {
                    RefreshAll();
                }
            }
            catch (SolmetorNetworkException)
            {
            }
        }

        /// <summary>
        /// Turns change suppression off and accepts the display's pending edits; the tool manager
        /// requests this through its AcceptChanges event.
        /// </summary>
        private void AcceptChanges()
        {
            mEasyBuilderSystem.Display.Edit.SuppressChanges(false);
            mEasyBuilderSystem.Display.Edit.AcceptChanges.Execute();
        }

        private IEasyBuilderToolMgr ToolManager
        {
            get
            {
                return mToolManager;
            }
            // Moves the AcceptChanges and EditComplete subscriptions to the new manager; null only
            // unsubscribes.
            set
            {
                if (mToolManager != null)
                {
                    mToolManager.AcceptChanges -= ToolManagerAcceptChanges;
                    mToolManager.EditComplete -= ToolManagerEditComplete;
                }
                mToolManager = value;

                if (mToolManager != null)
                {
                    mToolManager.AcceptChanges += ToolManagerAcceptChanges;
                    mToolManager.EditComplete += ToolManagerEditComplete;
                }
            }
        }

        /// <summary>
        /// Returns the control inside the ScrollPanel at the lite UI cell, or null when that cell
        /// is empty, holds something other than a ScrollPanel or the lookup throws.
        /// </summary>
        private Control LiteUiToolControl
        {
            get
            {
                Control result = null;

                try
                {
                    var ctrl = tableLayoutPanel1.GetControlFromPosition(mLiteUISettingsPosition.Column, mLiteUISettingsPosition.Row);
                    if (ctrl != radSplitStandardSettingsContainer)
                    {
                        var scrollPanel = ctrl as ScrollPanel;
                        if (scrollPanel != null)
                        {
                            result = scrollPanel.PanelContainer.Controls.Cast<Control>().FirstOrDefault();
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHelper.LogAndDebug(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// Show or hide the "Lite UI" control for the currently focused tool.
        /// </summary>
        /// <remarks>
        /// NULL can only be used to remove the "lite UI" control from the layout.
        /// </remarks>
        /// <param name="liteUiControl">The control to show.  NULL to remove the current liteui control.</param>
        private void ShowLiteUiToolControl(Control liteUiControl)
        {
            // Showing the control already shown does nothing, and so does passing null when no
            // lite control is present.
            if (liteUiControl == LiteUiToolControl)
            {
                return;
            }


            ScrollPanel scroller = null;

            if (liteUiControl != null)
            {
                scroller = new ScrollPanel();


                scroller.TabStop = false;
                scroller.AutoScroll = true;
                scroller.BackColor = liteUiControl.BackColor;
                // The scroll area is set to the control's MinimumSize, so scroll bars appear once
                // the panel is smaller than that.
                scroller.AutoScrollMinSize = liteUiControl.MinimumSize;

                scroller.PanelContainer.Controls.Add(liteUiControl);
            }

            tableLayoutPanel1.SuspendAll();

            try
            {
                var oldCtrl = tableLayoutPanel1.GetControlFromPosition(mLiteUISettingsPosition.Column, mLiteUISettingsPosition.Row);
                if (oldCtrl != null)
                {
                    if (oldCtrl.ContainsFocus && Display != null)
                    {
                        Display.Focus();
                    }

                    // The old wrapper is removed and disposed, which also disposes the lite
                    // control it held.
                    tableLayoutPanel1.Controls.Remove(oldCtrl);
                    oldCtrl.Visible = false;
                    oldCtrl.Dispose();
                }

                if (scroller != null)
                {
                    scroller.Dock = System.Windows.Forms.DockStyle.Fill;
                    scroller.Visible = true;
                    tableLayoutPanel1.Controls.Add(scroller, mLiteUISettingsPosition.Column, mLiteUISettingsPosition.Row);

                    // With a new control the standard column shrinks to zero and the lite column
                    // takes all the width; with null the widths are left for ShowStandardToolPanel
                    // to set.
                    tableLayoutPanel1.ColumnStyles[mStandardSettingsPosition.Column].SizeType = System.Windows.Forms.SizeType.Absolute;
                    tableLayoutPanel1.ColumnStyles[mStandardSettingsPosition.Column].Width = 0;
                    radSplitStandardSettingsContainer.Visible = false;

                    tableLayoutPanel1.ColumnStyles[mLiteUISettingsPosition.Column].SizeType = System.Windows.Forms.SizeType.Percent;
                    tableLayoutPanel1.ColumnStyles[mLiteUISettingsPosition.Column].Width = 100;
                }
            }
            finally
            {
                tableLayoutPanel1.ResumeAll(executeLayout: true);
            }
        }
           
        /// <summary>
        /// Removes any lite control, gives the standard column all the width, and only after layout
        /// resumes fills the panels for the focus tool.
        /// </summary>
        private void ShowStandardToolPanel()
        {
            tableLayoutPanel1.SuspendLayout();

            try
            {
                ShowLiteUiToolControl(null);

                radSplitStandardSettingsContainer.Visible = true;


                tableLayoutPanel1.ColumnStyles[mLiteUISettingsPosition.Column].SizeType = System.Windows.Forms.SizeType.Absolute;
                tableLayoutPanel1.ColumnStyles[mLiteUISettingsPosition.Column].Width = 0;

                tableLayoutPanel1.ColumnStyles[mStandardSettingsPosition.Column].SizeType = System.Windows.Forms.SizeType.Percent;
                tableLayoutPanel1.ColumnStyles[mStandardSettingsPosition.Column].Width = 100;


            }
            finally
            {
                tableLayoutPanel1.ResumeLayout(performLayout: true);
            }

            PopulateStandardToolPanel();
        }

        /// <summary>
        /// Builds the standard panel for the focus tool, which must be non-null: the remembered tab
        /// is restored before SelectedTabChanged is subscribed, custom tabs are appended and the
        /// selected index is written to the tool's tab cell.
        /// </summary>
        private void PopulateStandardToolPanel()
        {
            mTabControl = GetEditControls(mFocusTool);
            mTabControl.Dock = DockStyle.Fill;
            if (mTabTable.ContainsKey(mFocusTool.Guid))
            {
                string s = mTabTable[mFocusTool.Guid] as string;
                mTabControl.SelectedTab = s;
            }

            var tab = mFocusTool.Manager as ICustomTabsEasyBuilderToolManager;
            if (tab != null)
            {
                var tabControlArray = tab.GetCustomTabControls(mFocusTool);
                foreach (var tuple in tabControlArray)
                {
                    mTabControl.AddTab(tuple.Item1, tuple.Item2);
                }
            }

            mTabControl.SelectedTabChanged += TabControlSelectedTabChanged;

            mTabControl.AddToParent(pnlSettingsWorkaround);
            if (mFocusTool.SelectedTabLocation != SolmetorCellLocation.Invalid)
            {
                mEasyBuilderSystem.SetCellEditInt(mFocusTool.SelectedTabLocation, mTabControl.SelectedTabIndex, true);
            }

            // The context panel below the tabs is filled last, with the table, chart and tool
            // controls.
            AddContextPanelControls(pnlToolEditControls, mFocusTool);
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void PrintControlNames(Control parent)
        {
            foreach (Control control in parent.Controls)
            {

            }
        }

        private void ToolManagerAcceptChanges(object sender, System.EventArgs e)
        {
            AcceptChanges();
        }

        /// <summary>
        /// Edit completion from the tool manager ends the add or edit; communication errors while
        /// doing so are ignored.
        /// </summary>
        private void ToolManagerEditComplete(object sender, System.EventArgs e)
        {
            try
            {
                EndToolEdit(sender as IEasyBuilderToolMgr);
            }
            catch (SolmetorCommunicationException)
            {
            }
        }

        /// <summary>
        /// Detaches the tool manager and raises ToolAddEditComplete; only in Add state is the
        /// edited tool stored and Edit entered, which then selects that tool.
        /// </summary>
        public void EndToolEdit(IEasyBuilderToolMgr mgr)
        {
            ToolManager = null;

            ToolAddEditComplete?.Invoke(this, EventArgs.Empty);

            switch (State)
            {
                case InspectMyPartState.Add:
                    EasyBuilderTool editedTool = null;
                    IEasyBuilderToolMgrEdit editTool = mgr as IEasyBuilderToolMgrEdit;
                    if (editTool != null)
                    {
                        editedTool = editTool.Tool;
                    }

                    mEditedTool = editedTool;
                    State = InspectMyPartState.Edit;
                    break;

                case InspectMyPartState.Edit:
                case InspectMyPartState.Exit:
                    break;
            }
        }

        /// <summary>
        /// Requires an enabled manager and edit permission; the manager is subscribed and Add
        /// entered before AddTool runs, so its completion events are not missed.
        /// </summary>
        public void AddTool(IEasyBuilderToolMgr mgr)
        {
            if (mgr != null && mgr.Enabled && mHasAbilityToEditTools)
            {
                ToolManager = mgr;
                State = InspectMyPartState.Add;
                mgr.AddTool();
            }
        }

        public event BeginToolAddEventHandler BeginToolAdd;

        public event EventHandler BeginToolEdit;

        public event EventHandler ToolAddEditComplete;

        #region IToolDirectionsControl Interface Members

        EasyBuilderSystem IToolDirectionsControl.EZSystem
        {
            get
            {
                return mToolDirectionsControl.EZSystem;
            }
            set
            {
                mToolDirectionsControl.EZSystem = value;
            }
        }

        IEasyBuilderToolMgr IToolDirectionsControl.ToolManager
        {
            get
            {
                return mToolDirectionsControl.ToolManager;
            }
            set
            {
                mToolDirectionsControl.ToolManager = value;
            }
        }

        void IToolDirectionsControl.ShowDirections()
        {
            // Directions and the settings area share the same space, so showing one hides the
            // other.
            radSplitStandardSettingsContainer.Visible = false;
            ctlDirections.Visible = true;
        }

        void IToolDirectionsControl.HideDirections()
        {
            ctlDirections.Visible = false;
            radSplitStandardSettingsContainer.Visible = true;
        }

        #endregion

        #region IFenvavelPermissionBased Implementation

        /// <summary>
        /// Reads the Fenvavel flag and the modify permission from the connected InSight user; only
        /// the current tab control is updated here, and other controls pick up the flags on their
        /// next enabling pass.
        /// </summary>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {

            mIsFenvavelMode = inSightUser.FenvavelUser;
            // Editing needs modify permission on IS.CFGJOB; FENVAVEL users keep the tabs enabled even
            // without it.
            mHasAbilityToEditTools = inSightUser.HasModifyPermission("IS.CFGJOB");

            if (mTabControl != null)
            {
                foreach (var control in mTabControl.Tabs())
                {
                    control.Enabled = mHasAbilityToEditTools || mIsFenvavelMode;
                }
            }

        }

        void IFenvavelPermissionBasedUsingEasyBuilder.UpdatePermissionsOnInsightChange(object sender, EventArgs e)
        {
            this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
        }

        #endregion

        #region IInspectMyPartManager Members

        /// <summary>
        /// A changed input image is recorded for undo, bounds are recomputed and ToolsChanged is
        /// raised with ImageSource as the cause.
        /// </summary>
        void IInspectMyPartManager.UpdateInputImage()
        {
            HandleToolChanged();
            UpdateEditBounds();
            mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.ImageSource);
        }

        void IInspectMyPartManager.HandleInSightValueChanged()
        {
            HandleToolChanged();
        }


        #endregion

        /// <summary>
        /// Watches the display while a tool dialog is open: DialogShown is set once the display
        /// enters Dialog, and a later return to the enum's default state detaches and runs
        /// DialogClosedHandler once; any unlisted state detaches without running it.
        /// </summary>
        private class ToolSettingsDialogState
        {
            private SolmetorInSightDisplay mDisplay;
            public Action DialogClosedHandler;

            public ToolSettingsDialogState(SolmetorInSightDisplay display)
            {
                Display = display;
            }

            public SolmetorInSightDisplay Display
            {
                get
                {
                    return mDisplay;
                }
                set
                {
                    if (mDisplay != null)
                    {
                        mDisplay.StateChanged -= Display_StateChanged;
                    }

                    mDisplay = value;

                    if (mDisplay != null)
                    {
                        mDisplay.StateChanged += Display_StateChanged;
                    }
                }
            }

            public bool DialogShown { get; set; }

            private void Display_StateChanged(object sender, EventArgs e)
            {
                switch (Display.State)
                {
                    case default(SolmetorDisplayState):
                        if (DialogShown)
                        {
                            Display = null;
                            DialogClosedHandler?.Invoke();
                        }
                        break;

                    case SolmetorDisplayState.Dialog:
                        DialogShown = true;
                        break;

                    case SolmetorDisplayState.Edit:
                    case SolmetorDisplayState.Interactive:
                        break;

                    default:
                        Display = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Tree of tools by image flow: the root has no tool, its children are tools working on the
        /// acquired image, and the children of a filter node are tools whose source is that
        /// filter's first image output; each node holds the graphics inside its tool's range.
        /// </summary>
        private class ToolTreeNode
        {
            private EasyBuilderTool mTool;
            private bool mIsFilterTool;
            private readonly List<SolmetorEditableDisplayGraphic> mGraphicsList;
            private ToolTreeNode mParent;
            private readonly List<ToolTreeNode> mNodeList;

            public ToolTreeNode()
            {
                mTool = null;
                mParent = null;
                mIsFilterTool = false;
                mGraphicsList = new List<SolmetorEditableDisplayGraphic>();
                mNodeList = new List<ToolTreeNode>();
            }

            private EasyBuilderTool Tool
            {
                get { return mTool; }
            }

            private List<ToolTreeNode> NodeList
            {
                get { return mNodeList; }
            }

            private ToolTreeNode Parent
            {
                get { return mParent; }
            }

            private bool IsFilterTool
            {
                get { return mIsFilterTool; }
            }

            private List<SolmetorEditableDisplayGraphic> GraphicsList
            {
                get { return mGraphicsList; }
            }

            /// <summary>
            /// Collects graphics for a node: its own, then, for the selected node, its children's
            /// and its siblings' (skipping those inside a selected filter's first region), and then
            /// each ancestor's own graphics up to the root; duplicates are skipped by Contains.
            /// </summary>
            private static void GetToolGraphics(ToolTreeNode currentNode, List<SolmetorEditableDisplayGraphic> graphicsDrawList, bool selected)
            {
                if (currentNode.mTool == null)
                {
                    return;
                }

                foreach (var graphic in currentNode.GraphicsList)
                {
                    if (!graphicsDrawList.Contains(graphic))
                    {
                        graphicsDrawList.Add(graphic);
                    }
                }

                // Graphics of the tools fed by the selected tool
                if (selected && currentNode.NodeList.Count > 0)
                {
                    foreach (var childNode in currentNode.NodeList)
                    {
                        foreach (var graphic in childNode.GraphicsList)
                        {
                            if (!graphicsDrawList.Contains(graphic))
                            {
                                graphicsDrawList.Add(graphic);
                            }
                        }
                    }
                }

                // Graphics of the sibling tools, leaving out those inside the region of a selected filter tool
                if (selected)
                {
                    SolmetorDisplayableRegion filterRegion = null;
                    if (currentNode.IsFilterTool && currentNode.GraphicsList.Count > 0)
                    {
                        filterRegion = currentNode.GraphicsList[0] as SolmetorDisplayableRegion;
                    }

                    // The parent's list includes the node itself, whose graphics are already
                    // present and skipped; example: selecting filter F under the root adds F's
                    // graphics, those of tools fed by F, and the root's other tools outside F's
                    // region.
                    foreach (var siblingNode in currentNode.Parent.NodeList)
                    {
                        foreach (var graphic in siblingNode.GraphicsList)
                        {
                            if (filterRegion != null)
                            {
                                if (!graphic.IsContainedInRegion(filterRegion) && !graphicsDrawList.Contains(graphic))
                                {
                                    graphicsDrawList.Add(graphic);
                                }
                            }
                            else if (!graphicsDrawList.Contains(graphic))
                            {
                                graphicsDrawList.Add(graphic);
                            }
                        }
                    }
                }

                GetToolGraphics(currentNode.Parent, graphicsDrawList, false);
            }

            /// <summary>
            /// Searches depth first and stops at the first node whose tool equals the selected
            /// tool; a null selected tool matches no node.
            /// </summary>
            public static void Traverse(ToolTreeNode node, EasyBuilderTool selectedTool, List<SolmetorEditableDisplayGraphic> graphicsDrawList)
            {
                if (node.Tool == null && node.NodeList.Count == 0)
                {
                    return;
                }

                if (node.Tool != null && node.Tool.Equals(selectedTool))
                {
                    GetToolGraphics(node, graphicsDrawList, true);
                    return;
                }

                foreach (var childNode in node.NodeList)
                {
                    Traverse(childNode, selectedTool, graphicsDrawList);
                }
            }

            /// <summary>
            /// Places tools into the tree and removes each placed tool from the list, so a tool
            /// appears at most once; recursion goes only into filter nodes, and tools that never
            /// match are left out.
            /// </summary>
            public static void AddTool(ToolTreeNode currentNode, List<EasyBuilderTool> tools, List<SolmetorEditableDisplayGraphic> graphics)
            {
                if (tools.Count == 0)
                {
                    return;
                }

                if (currentNode.Tool == null)
                {
                    // Root: tools working on the acquired image
                    var addedTools = new List<EasyBuilderTool>();
                    foreach (var tool in tools)
                    {
                        if (tool.ImageSourceLocation.IsValid)
                        {
                            // A root child has an invalid image source or one equal to the
                            // location parsed from the literal "$A$0"; any other source waits for
                            // a matching filter node.
                            if (!tool.ImageSourceLocation.Equals(SolmetorCellLocation.TryParse("$A$0")))
                            {
                                continue;
                            }
                        }

                        var node = new ToolTreeNode();
                        node.mTool = tool;
                        node.mParent = currentNode;
                        node.mIsFilterTool = tool.ImageOutputs.Count > 0;
                        foreach (var graphic in graphics)
                        {
                            if (tool.CellRange.Contains(graphic.CellLocation))
                            {
                                node.mGraphicsList.Add(graphic);
                            }
                        }

                        currentNode.mNodeList.Add(node);
                        addedTools.Add(tool);
                    }

                    foreach (var tool in addedTools)
                    {
                        tools.Remove(tool);
                    }
                }
                else
                {
                    // Tools working on the output image of the current tool
                    var addedTools = new List<EasyBuilderTool>();
                    foreach (var tool in tools)
                    {
                        // Only the filter's first image output is matched against a tool's source.
                        if (tool.ImageSourceLocation.Equals(currentNode.mTool.ImageOutputs[0]))
                        {
                            var node = new ToolTreeNode();
                            node.mTool = tool;
                            node.mParent = currentNode;
                            node.mIsFilterTool = tool.ImageOutputs.Count > 0;
                            foreach (var graphic in graphics)
                            {
                                if (tool.CellRange.Contains(graphic.CellLocation))
                                {
                                    node.mGraphicsList.Add(graphic);
                                }
                            }

                            currentNode.mNodeList.Add(node);
                            addedTools.Add(tool);
                        }
                    }

                    foreach (var tool in addedTools)
                    {
                        tools.Remove(tool);
                    }
                }

                foreach (var childNode in currentNode.NodeList)
                {
                    if (childNode.IsFilterTool)
                    {
                        AddTool(childNode, tools, graphics);
                    }
                }
            }
        }
    }
}
