/*
 * Hosts a links tree with a four-button command bar above it and a status strip, and hands most
 * tree work to a controller built around that tree. The toolbar buttons are bound to action
 * objects, and their Do...Action methods step the property-visibility level and the tool-sorting
 * type through three values, refreshing the button image and tooltip after each step. Setting
 * EasyBuilderSystem moves the read-only and live-acquisition subscriptions from the old system to
 * the new one and passes the system to the controller, and those events then recompute which parts
 * of the control are enabled. The link, selection and visible-properties events of the interface
 * are forwarded directly to the tree.
 */
using System;
using System.Annotations;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Cognex.Common;
using Cognex.Extensions;
using Cognex.Explorer;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.Internal;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.InSight.EZBuilderView.LinksTreeView
{
    /// <summary>
    /// UI control of the Links tree-view.
    /// </summary>
    public class LinksTreeViewControl : UserControl, ILinksTreeView, IFenvavelPermissionBasedUsingEasyBuilder
    {
        #region members

        ///<summary>
        /// Reference to the Controller that manages this tree view
        ///</summary>
        private readonly LinksTreeViewController mController;

        /// <summary>
        /// Initial Property Visibility
        /// </summary>
        private readonly Bitmap mPropertyVisibilityDefault;

        /// <summary>
        /// Standard Property Visiblity selected for this protocol
        /// </summary>
        private readonly Bitmap mPropertyVisibilityStandard;

        /// <summary>
        /// Unrestricted Property Visibility for this Protocol
        /// </summary>
        private readonly Bitmap mPropertyVisibilityFull;

        /// <summary>
        /// Alphabetical Tool Sorting
        /// </summary>
        private readonly Bitmap mImageSortingAlpha;

        /// <summary>
        /// Dependency Tool Sorting
        /// </summary>
        private readonly Bitmap mImageSortingDependent;

        /// <summary>
        /// Order Added Tool Sorting
        /// </summary>
        private readonly Bitmap mImageSortingOrderWhenAdded;

        /// <summary>
        /// Stores the current level that shows a tool's visible properties
        /// </summary>
        private LinksToolPropertyVisibleLevel mPropertyVisibleLevel;

        /// <summary>
        /// Stores the current common method for the of tool sorting
        /// </summary>
        private LinksToolSortingType mToolSortingType;

        /// <summary>
        /// Guards DoDispose so its teardown runs once; it is set to true at the end of the first
        /// call.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Kept beside the controller's copy so the setter can still reach the outgoing system to
        /// unsubscribe from it, and read by both enable methods.
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem;

        /// <summary>
        /// Last text passed to SetStatus; it reaches the label only when UpdateStatus is called
        /// with clear false.
        /// </summary>
        private String mStatus;

        #endregion members

        /// <summary>
        /// The order matters: the designer controls must exist before the controller takes
        /// mTreLinks and before the actions are bound to buttons, and the icon fields must be
        /// loaded before the two refresh calls at the end read them.
        /// </summary>
        public LinksTreeViewControl()
        {
            InitializeComponent();

            // mTreLinks is created inside InitializeComponent, so this must come after that call
            // or the controller would receive null.
            mController = new LinksTreeViewController(this, mTreLinks);

            // Starting values; the two refresh calls below turn them into the matching button
            // icons and tooltips.
            mPropertyVisibleLevel = LinksToolPropertyVisibleLevel.Default;
            mToolSortingType = LinksToolSortingType.OrderWhenAdded;

            // Create and initialize the SolmetorAction objects after the
            // InitializeComponent method of the UserControl has been called.
            SolmetorAction.InitializeActionFields(this);

            // Loaded here because OnPropertyVisibleLevelValueChanged and
            // OnToolSortingTypeValueChanged only read these fields.
            mPropertyVisibilityDefault = IconResources.ezbv_dflt_16;
            mPropertyVisibilityStandard = IconResources.ezbv_user_16;
            mPropertyVisibilityFull = IconResources.ezbv_all_16;

            // Load the icons for the different tool sorting types
            mImageSortingAlpha = IconResources.ezbv_srta_z_16;
            mImageSortingDependent = IconResources.ezbv_srtlnk_16;
            mImageSortingOrderWhenAdded = IconResources.ezbv_srtadd_16;

            // Now bind the SolmetorAction objects to the appropriate UI elements.
            ExpandAllAction.Bind(new UIAction(tbbExpandAll));
            // Each action is attached to its toolbar button through a UIAction wrapper.
            CollapseAllAction.Bind(new UIAction(btnCollapseAll));
            PropertyVisibleLevelAction.Bind(new UIAction(btnDisplayProperties));
            SortToolsAction.Bind(new UIAction(btnSort));

            // Set all actions to be initially enabled
            SolmetorAction.SetEnabled(CollapseAllAction, true);
            SolmetorAction.SetEnabled(ExpandAllAction, true);
            SolmetorAction.SetEnabled(PropertyVisibleLevelAction, true);
            SolmetorAction.SetEnabled(SortToolsAction, true);

            // Replaces the images the designer set on btnDisplayProperties and btnSort with the
            // ones matching the starting level and sort type.
            OnPropertyVisibleLevelValueChanged();
            OnToolSortingTypeValueChanged();
        }

        /// <summary>
        /// Detaches the menu click hooked in InitializeComponent, drops every subscriber of
        /// SortRequested and ToolSelected, releases the system and disposes the command bar row and
        /// strip, nulling each so that a repeat call skips it.
        /// </summary>
        private void DoDispose()
        {
            if (!disposed)
            {
                mnuSelectProperties.Click -= DoSelectPropertiesClick;

                SortRequested = null;
                ToolSelected = null;
                // Uses the property rather than the field, so the setter removes both handlers
                // from the current system and also clears the controller's reference.
                EasyBuilderSystem = null;
                if (null != commandBarRowElement1 &&
                    !commandBarRowElement1.IsDisposed)
                {
                    commandBarRowElement1.Dispose();
                    commandBarRowElement1 = null;
                }

                if (commandBarStripElement1 != null &&
                    !commandBarStripElement1.IsDisposed)
                {
                    commandBarStripElement1.Dispose();
                    commandBarStripElement1 = null;
                }
                disposed = true;
            }
            // Outside the guard, so it runs on every call; after an explicit dispose the finalizer
            // is not run.
            GC.SuppressFinalize(this);
        }
        #region dispose pattern

        /// <summary>
        /// Dispose of all allocated resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The finalizer path arrives with disposing false and skips DoDispose and the
            // components container, touching only the base class.
            if (disposing)
            {
                DoDispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Calls Dispose(false), so no managed member of this control is touched from the
        /// finalizer.
        /// </summary>
        ~LinksTreeViewControl()
        {
            Dispose(false);
        }

        #endregion dispose pattern

        #region event handlers

        /// <summary>
        /// The select properties menu item is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoSelectPropertiesClick(object sender, EventArgs e)
        {
            mController.OnVisiblePropertiesSelected();
        }

        #endregion event handlers

        #region properties

        /// <summary>
        /// Gets or sets the EasyBuilderSystem
        /// </summary>
        /// <value>The EasyBuilderSystem</value>
        public EasyBuilderSystem EasyBuilderSystem
        {
            // Reads the controller's copy; the setter keeps it and mEasyBuilderSystem equal to the
            // same value.
            get { return mController.EasyBuilderSystem; }
            set
            {
                // The old system is unsubscribed first so a replaced system can no longer trigger
                // UpdateEnables here; RegisterPermissionsUpdateOnInsightChange gets null for the
                // outgoing system and the system itself for the incoming one.
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.DisplayReadOnlyChanged -= handleDisplayReadOnlyChanged;
                    mEasyBuilderSystem.InSightLiveAcquisitionChanged -= handleInSightLiveAcquisitionChanged;

                    this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, null);
                }

                // The controller gets the new system before the handlers are attached to it.
                mController.EasyBuilderSystem = value;

                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.DisplayReadOnlyChanged += handleDisplayReadOnlyChanged;
                    mEasyBuilderSystem.InSightLiveAcquisitionChanged += handleInSightLiveAcquisitionChanged;

                    this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, mEasyBuilderSystem);
                }
            }
        }

        /// <summary>
        /// Both system events lead to the same full recompute of tree and button enables.
        /// </summary>
        private void handleDisplayReadOnlyChanged(object sender, EventArgs e)
        {
            UpdateEnables();
        }
        private void handleInSightLiveAcquisitionChanged(object sender, EventArgs e)
        {
            UpdateEnables();
        }

        /// <summary>
        /// Gets or sets the current selected easy builder tool
        /// </summary>
        /// <value>The SelectedTool</value>
        public EasyBuilderTool SelectedTool
        {
            get { return mController.SelectedTool; }
            set
            {
                mController.SelectedTool = value;
                // Finds the tree's first Tool whose mTool is the given tool; if none matches, the
                // tree's selection becomes null while the controller still holds the value.
                mTreLinks.SelectedTool = mTreLinks.Tools.FirstOrDefault(t => t.mTool == value);
            }
        }

        /// <summary>
        /// Raises ToolSelected with this control as the sender and empty event data.
        /// </summary>
        public void FireToolSelected()
        {
            ToolSelected.SafeInvoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets whether the tree view links control is enabled or not
        /// </summary>
        /// <value><c>True</c>  if is enabled the tree-view;
        /// otherwise <c>false</c> is disabled.</value>
        public bool EnabledStatus
        {
            // Maps to Control.Enabled for the whole UserControl, separate from UpdateEnables,
            // which sets only the tree and the actions.
            get { return Enabled; }
            set { Enabled = value; }
        }

        /// <summary>
        /// Read-only from outside; only DoPropertyVisibleLevelAction changes it.
        /// </summary>
        public LinksToolPropertyVisibleLevel PropertyVisibleLevel
        {
            get { return mPropertyVisibleLevel; }
        }

        /// <summary>
        /// Read-only from outside; only DoSortToolsAction changes it.
        /// </summary>
        public LinksToolSortingType ToolSortingType
        {
            get { return mToolSortingType; }
        }

        /// <summary>
        /// Gets a reference to the context  menu strip
        /// </summary>
        /// <value>The Context menu strip</value>
        public RadContextMenu ContextMenuStrip
        {
            get { return mContextMenuStrip; }
        }

        #endregion properties

        /// <summary>
        /// Update the status bar.
        /// </summary>
        /// <param name="clear">True to force clearing the status text.</param>
        public void UpdateStatus(bool clear)
        {
            // Example: after SetStatus("x"), UpdateStatus(false) shows "x", while
            // UpdateStatus(true) blanks the label but keeps "x" for a later call.
            if (clear || string.IsNullOrEmpty(mStatus))
            {
                sbStatusItem.Text = string.Empty;
            }
            else
            {
                sbStatusItem.Text = mStatus;
            }
        }

        /// <summary>
        /// The the text that will displayed in the status bar if not cleared
        /// </summary>
        /// <param name="status"></param>
        public void SetStatus(String status)
        {
            // A non-null status is only stored and waits for UpdateStatus(false); null blanks the
            // label at once.
            mStatus = status;
            if (status == null)
            {
                UpdateStatus(true);
            }
        }

        /// <summary>
        /// Enable/Disable all controls in the dialog based on the state.
        /// </summary>
        public void UpdateEnables()
        {
            // The tree is enabled only when a system with a display is set, the display is not
            // read-only, live acquisition is off and the state is Connected; in every other case
            // it is disabled.
            var enable = false;
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.Display != null)
            {
                enable =
                    !mEasyBuilderSystem.Display.ReadOnly &&
                    !mEasyBuilderSystem.InSightLiveAcquisition &&
                    mEasyBuilderSystem.InSightState == SolmetorInSightState.Connected;
            }

            // Buttons are computed separately and, unlike the tree, do not depend on the
            // connection state.
            mTreLinks.Enabled = enable;
            UpdateButtonEnables();
        }

        private void UpdateButtonEnables()
        {
            // With no system or no display, readOnly stays false and the buttons follow the tool
            // count alone.
            var readOnly = false;
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.Display != null)
            {
                readOnly = mEasyBuilderSystem.Display.ReadOnly || mEasyBuilderSystem.InSightLiveAcquisition;
            }
            var enable = !readOnly && mTreLinks.Tools.Count > 0;
            // Example: with one tool and nothing read-only, expand, collapse and property level
            // are enabled but sort is not, since sorting needs at least two tools.
            var enableSort = enable && mTreLinks.Tools.Count > 1;

            // Users use these buttons to help discern certain fields of the links table.
            // So these buttons are always enabled as long there's anything in the links 
            // table.
            SolmetorAction.SetEnabled(SortToolsAction, enableSort);
            SolmetorAction.SetEnabled(PropertyVisibleLevelAction, enable);
            SolmetorAction.SetEnabled(ExpandAllAction, enable);
            SolmetorAction.SetEnabled(CollapseAllAction, enable);
        }

        #region Implementation of ILinksTreeView

        /// <summary>
        /// Handlers are added to and removed from mTreLinks itself, so this control stores none of
        /// these subscriptions.
        /// </summary>
        public event Action<PropertyLink> CreateLink
        {
            add { mTreLinks.CreateLink += value; }
            remove { mTreLinks.CreateLink -= value; }
        }

        public event Action<PropertyLink> RemoveLink
        {
            add { mTreLinks.RemoveLink += value; }
            remove { mTreLinks.RemoveLink -= value; }
        }

        public event EventHandler<EventArgs<object>> SelectionChanged
        {
            add { mTreLinks.SelectionChanged += value; }
            remove { mTreLinks.SelectionChanged -= value; }
        }

        public event EventHandler<EventArgs> VisiblePropertiesSelected
        {
            add { mTreLinks.VisiblePropertiesSelected += value; }
            remove { mTreLinks.VisiblePropertiesSelected -= value; }
        }

        public ObservableCollection<Tool> Tools
        {
            get { return mTreLinks.Tools; }
        }

        /// <summary>
        /// Returns the tree's Links list as the tree exposes it.
        /// </summary>
        public System.Collections.Generic.IList<PropertyLink> Links
        {
            get { return mTreLinks.Links; }
        }

        /// <summary>
        /// Event raised when a tool sorting is requested
        /// </summary>
        public event Action SortRequested;

        #endregion Implementation of ILinksTreeView

        /// <summary>
        /// Gets the Node Images used by the contained TreeView
        /// </summary>
        /// <value>The tree's <see cref="ImageList"/>.</value>
        internal ImageList NodeImages
        {
            get { return imageListNodeImages; }
        }

        #region Action ExpandAll

        private readonly SolmetorAction _ExpandAllAction;

        public SolmetorAction ExpandAllAction
        {
            get { return _ExpandAllAction; }
        }

        /// <summary>
        /// No direct call appears in this class; the attribute marks the method as reached without
        /// a visible reference.
        /// </summary>
        [UsedImplicitly]
        private void DoExpandAllAction()
        {
            // Buttons are re-evaluated after the tree expands.
            mTreLinks.ExpandOrCollapseAll(true);
            UpdateButtonEnables();
        }

        #endregion Action ExpandAll

        #region Action CollapseAll

        private readonly SolmetorAction _CollapseAllAction;

        public SolmetorAction CollapseAllAction
        {
            get { return _CollapseAllAction; }
        }

        [UsedImplicitly]
        private void DoCollapseAllAction()
        {
            // Collapses every node, then re-evaluates the buttons as after expanding.
            mTreLinks.ExpandOrCollapseAll(false);
            UpdateButtonEnables();
        }

        #endregion Action CollapseAll

        #region Action PropertyVisibleLevel

        private readonly SolmetorAction _PropertyVisibleLevelAction;

        public SolmetorAction PropertyVisibleLevelAction
        {
            get { return _PropertyVisibleLevelAction; }
        }

        [UsedImplicitly]
        private void DoPropertyVisibleLevelAction()
        {
            // Adds one to the underlying value and wraps at 3, so the level moves through the
            // values 0, 1, 2 and back; for example 2 becomes (2 + 1) % 3 = 0.
            mPropertyVisibleLevel = (LinksToolPropertyVisibleLevel)(((int)mPropertyVisibleLevel + 1) % 3);
            // The previous cursor is saved so it can be put back once the updates below finish.
            Cursor current = Cursor;
            Cursor = Cursors.WaitCursor; // turn on wait cursor for here to handle long delay
            // Property nodes are rebuilt before the links are refreshed, and the button icon is
            // changed only after both.
            mController.UpdateVisiblePropertyNodes();
            mController.UpdateLinks();  // force cv tool update before evaluating whether connection needs to be removed
            OnPropertyVisibleLevelValueChanged();
            Cursor = current;
        }

        private void OnPropertyVisibleLevelValueChanged()
        {
            // A value matching none of the three cases leaves the image and tooltip as they were.
            switch (mPropertyVisibleLevel)
            {
                case LinksToolPropertyVisibleLevel.Default:
                    btnDisplayProperties.Image = mPropertyVisibilityDefault;
                    btnDisplayProperties.ToolTipText = Resources.EZBuilderView.ShowUserDefinedToolProperties;
                    break;
                case LinksToolPropertyVisibleLevel.Standard:
                    btnDisplayProperties.Image = mPropertyVisibilityStandard;
                    btnDisplayProperties.ToolTipText = Resources.EZBuilderView.ShowDefaultToolProperties;
                    break;
                case LinksToolPropertyVisibleLevel.Full:
                    btnDisplayProperties.Image = mPropertyVisibilityFull;
                    btnDisplayProperties.ToolTipText = Resources.EZBuilderView.ShowAllToolProperties;
                    break;
            }
        }

        #endregion Action PropertyVisibleLevel

        #region Action SortTools

        private readonly SolmetorAction _SortToolsAction;

        public SolmetorAction SortToolsAction
        {
            get { return _SortToolsAction; }
        }

        [UsedImplicitly]
        private void DoSortToolsAction()
        {
            // The type is advanced before SortRequested is raised, so handlers reading
            // ToolSortingType see the new value; the step is the same modulo-3 wrap as the
            // property level.
            mToolSortingType = (LinksToolSortingType)(((int)mToolSortingType + 1) % 3);
            SortRequested.Invoke();
            OnToolSortingTypeValueChanged();
        }

        private void OnToolSortingTypeValueChanged()
        {
            // default shares the order-added branch, so any value other than Alphabetical or
            // Dependent shows the order-added icon and tooltip.
            switch (mToolSortingType)
            {
                case LinksToolSortingType.Alphabetical:
                    btnSort.Image = mImageSortingAlpha;
                    btnSort.ToolTipText = Resources.EZBuilderView.ToolsAreSortedInAlphabeticalOrder;
                    break;
                case LinksToolSortingType.OrderWhenAdded:
                default:
                    btnSort.Image = mImageSortingOrderWhenAdded;
                    btnSort.ToolTipText = Resources.EZBuilderView.ToolsAreInTheOrderTheyWereAddedToTheJob;
                    break;
                case LinksToolSortingType.Dependent:
                    btnSort.Image = mImageSortingDependent;
                    btnSort.ToolTipText = Resources.EZBuilderView.ToolsAreSortedInDependencyOrder;
                    break;
            }
        }

        #endregion Action SortTools

        #region event ToolSelected

        /// <summary>
        /// Raised through FireToolSelected; all subscribers are dropped in DoDispose.
        /// </summary>
        public event EventHandler ToolSelected;

        #endregion event ToolSelected

        #region IFenvavelPermissionBased Members
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            //Links Table has no permission attached, so this method currently does nothing
        }

        public void UpdatePermissionsOnInsightChange(object sender, EventArgs notUsed)
        {
            // The sender is cast with as, so a sender that is not an EasyBuilderSystem reaches
            // UpdatePermissionFromEasyBuilderSystem as null.
            this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
        }
        #endregion

        #region Component Designer generated code

        private IContainer components;
        private ImageList imageListNodeImages;
        private RadContextMenu mContextMenuStrip;
        private RadMenuItem mnuSelectProperties;
        private RadStatusStrip sbStatus;
        private RadLabelElement sbStatusItem;
        /// <summary>
        /// The tree that the controller, the forwarded events and the Tools and Links properties
        /// all work on.
        /// </summary>
        private LinksTreeView mTreLinks;
        private TableLayoutPanel pnlLayout;
        private CommandBar commandBar;
        private CommandBarRowElement commandBarRowElement1;
        private CommandBarStripElement commandBarStripElement1;
        private CommandBarButton tbbExpandAll;
        private CommandBarButton btnCollapseAll;
        private CommandBarButton btnDisplayProperties;
        private CommandBarButton btnSort;

        /// <summary>
        /// Builds the child controls with layout suspended, places the command bar in row 0 and the
        /// tree in row 1 of the table panel, adds the status strip and fills text and layout from
        /// the resource file; the strip's dragging is turned off and its overflow button collapsed,
        /// so the four buttons stay where they are, and the menu click hooked here is the one
        /// DoDispose removes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LinksTreeViewControl));
            imageListNodeImages = new ImageList(components);
            mContextMenuStrip = new RadContextMenu(components);
            mnuSelectProperties = new RadMenuItem();
            sbStatus = new RadStatusStrip();
            sbStatusItem = new RadLabelElement();
            pnlLayout = new TableLayoutPanel();
            mTreLinks = new LinksTreeView();
            commandBar = new CommandBar();
            commandBarRowElement1 = new CommandBarRowElement();
            commandBarStripElement1 = new CommandBarStripElement();
            tbbExpandAll = new CommandBarButton();
            btnCollapseAll = new CommandBarButton();
            btnDisplayProperties = new CommandBarButton();
            btnSort = new CommandBarButton();
            ((ISupportInitialize)sbStatus).BeginInit();
            pnlLayout.SuspendLayout();
            ((ISupportInitialize)commandBar).BeginInit();
            SuspendLayout();
            //
            // imageListNodeImages
            //
            imageListNodeImages.ImageStream = (ImageListStreamer)resources.GetObject("imageListNodeImages.ImageStream");
            imageListNodeImages.TransparentColor = Color.Transparent;
            imageListNodeImages.Images.SetKeyName(0, "Input.ico");
            imageListNodeImages.Images.SetKeyName(1, "Output.ico");
            //
            // mContextMenuStrip
            //
            mContextMenuStrip.Items.AddRange(new RadItem[] { mnuSelectProperties });
            //
            // mnuSelectProperties
            //
            resources.ApplyResources(mnuSelectProperties, "mnuSelectProperties");
            mnuSelectProperties.Name = "mnuSelectProperties";
            mnuSelectProperties.Visibility = ElementVisibility.Visible;
            mnuSelectProperties.Click += DoSelectPropertiesClick;
            //
            // sbStatus
            //
            sbStatus.Items.AddRange(new RadItem[] { sbStatusItem });
            resources.ApplyResources(sbStatus, "sbStatus");
            sbStatus.Name = "sbStatus";
            sbStatus.SizingGrip = false;
            //
            // sbStatusItem
            //
            resources.ApplyResources(sbStatusItem, "sbStatusItem");
            sbStatusItem.BorderVisible = false;
            sbStatusItem.Name = "sbStatusItem";
            sbStatus.SetSpring(sbStatusItem, false);
            sbStatusItem.StretchHorizontally = true;
            sbStatusItem.TextWrap = true;
            sbStatusItem.Visibility = ElementVisibility.Visible;
            //
            // pnlLayout
            //
            resources.ApplyResources(pnlLayout, "pnlLayout");
            pnlLayout.Controls.Add(mTreLinks, 0, 1);
            pnlLayout.Controls.Add(commandBar, 0, 0);
            pnlLayout.Name = "pnlLayout";
            //
            // mTreLinks
            //
            mTreLinks.AllowDrop = true;
            resources.ApplyResources(mTreLinks, "mTreLinks");
            mTreLinks.Name = "mTreLinks";
            mTreLinks.SelectedTool = null;
            //
            // commandBar
            //
            resources.ApplyResources(commandBar, "commandBar");
            commandBar.Name = "commandBar";
            commandBar.RootElement.AccessibleDescription = resources.GetString("commandBar.RootElement.AccessibleDescription");
            commandBar.RootElement.AccessibleName = resources.GetString("commandBar.RootElement.AccessibleName");
            commandBar.RootElement.Alignment = (ContentAlignment)resources.GetObject("commandBar.RootElement.Alignment");
            commandBar.RootElement.AngleTransform = (float)resources.GetObject("commandBar.RootElement.AngleTransform");
            commandBar.RootElement.FlipText = (bool)resources.GetObject("commandBar.RootElement.FlipText");
            commandBar.RootElement.Margin = (Padding)resources.GetObject("commandBar.RootElement.Margin");
            commandBar.RootElement.Padding = (Padding)resources.GetObject("commandBar.RootElement.Padding");
            commandBar.RootElement.Text = resources.GetString("commandBar.RootElement.Text");
            commandBar.RootElement.TextOrientation = (Orientation)resources.GetObject("commandBar.RootElement.TextOrientation");
            commandBar.Rows.AddRange(new CommandBarRowElement[] { commandBarRowElement1 });
            //
            // commandBarRowElement1
            //
            resources.ApplyResources(commandBarRowElement1, "commandBarRowElement1");
            commandBarRowElement1.MinSize = new Size(25, 25);
            commandBarRowElement1.Strips.AddRange(new CommandBarStripElement[] { commandBarStripElement1 });
            //
            // commandBarStripElement1
            //
            resources.ApplyResources(commandBarStripElement1, "commandBarStripElement1");
            commandBarStripElement1.DisplayName = "commandBarStripElement1";
            commandBarStripElement1.EnableDragging = false;
            commandBarStripElement1.FitToSizeMode = RadFitToSizeMode.FitToParentPadding;
            //
            //
            //
            commandBarStripElement1.Grip.AccessibleDescription = resources.GetString("resource.AccessibleDescription");
            commandBarStripElement1.Grip.AccessibleName = resources.GetString("resource.AccessibleName");
            commandBarStripElement1.Grip.Alignment = (ContentAlignment)resources.GetObject("resource.Alignment");
            commandBarStripElement1.Grip.AngleTransform = (float)resources.GetObject("resource.AngleTransform");
            commandBarStripElement1.Grip.FlipText = (bool)resources.GetObject("resource.FlipText");
            commandBarStripElement1.Grip.Margin = (Padding)resources.GetObject("resource.Margin");
            commandBarStripElement1.Grip.Padding = (Padding)resources.GetObject("resource.Padding");
            commandBarStripElement1.Grip.RightToLeft = (bool)resources.GetObject("resource.RightToLeft");
            commandBarStripElement1.Grip.Text = resources.GetString("resource.Text");
            commandBarStripElement1.Grip.TextOrientation = (Orientation)resources.GetObject("resource.TextOrientation");
            commandBarStripElement1.Grip.TextWrap = (bool)resources.GetObject("resource.TextWrap");
            commandBarStripElement1.Items.AddRange(new RadCommandBarBaseItem[] {
                tbbExpandAll,
                btnCollapseAll,
                btnDisplayProperties,
                btnSort});
            commandBarStripElement1.Name = "commandBarStripElement1";
            //
            //
            //
            commandBarStripElement1.OverflowButton.AccessibleDescription = resources.GetString("resource.AccessibleDescription1");
            commandBarStripElement1.OverflowButton.AccessibleName = resources.GetString("resource.AccessibleName1");
            commandBarStripElement1.OverflowButton.Alignment = (ContentAlignment)resources.GetObject("resource.Alignment1");
            commandBarStripElement1.OverflowButton.AngleTransform = (float)resources.GetObject("resource.AngleTransform1");
            commandBarStripElement1.OverflowButton.FlipText = (bool)resources.GetObject("resource.FlipText1");
            commandBarStripElement1.OverflowButton.Margin = (Padding)resources.GetObject("resource.Margin1");
            commandBarStripElement1.OverflowButton.Padding = (Padding)resources.GetObject("resource.Padding1");
            commandBarStripElement1.OverflowButton.RightToLeft = (bool)resources.GetObject("resource.RightToLeft1");
            commandBarStripElement1.OverflowButton.Text = resources.GetString("resource.Text1");
            commandBarStripElement1.OverflowButton.TextOrientation = (Orientation)resources.GetObject("resource.TextOrientation1");
            commandBarStripElement1.OverflowButton.TextWrap = (bool)resources.GetObject("resource.TextWrap1");
            commandBarStripElement1.OverflowButton.Visibility = ElementVisibility.Collapsed;
            commandBarStripElement1.StretchHorizontally = true;
            ((RadCommandBarGrip)commandBarStripElement1.GetChildAt(0)).TextWrap = (bool)resources.GetObject("resource.TextWrap2");
            ((RadCommandBarGrip)commandBarStripElement1.GetChildAt(0)).TextOrientation = (Orientation)resources.GetObject("resource.TextOrientation2");
            ((RadCommandBarGrip)commandBarStripElement1.GetChildAt(0)).FlipText = (bool)resources.GetObject("resource.FlipText2");
            ((RadCommandBarGrip)commandBarStripElement1.GetChildAt(0)).Text = resources.GetString("resource.Text2");
            ((RadCommandBarGrip)commandBarStripElement1.GetChildAt(0)).Padding = (Padding)resources.GetObject("resource.Padding2");
            ((RadCommandBarGrip)commandBarStripElement1.GetChildAt(0)).Margin = (Padding)resources.GetObject("resource.Margin2");
            ((RadCommandBarGrip)commandBarStripElement1.GetChildAt(0)).Alignment = (ContentAlignment)resources.GetObject("resource.Alignment2");
            ((RadCommandBarGrip)commandBarStripElement1.GetChildAt(0)).RightToLeft = (bool)resources.GetObject("resource.RightToLeft2");
            ((RadCommandBarGrip)commandBarStripElement1.GetChildAt(0)).AngleTransform = (float)resources.GetObject("resource.AngleTransform2");
            ((RadCommandBarOverflowButton)commandBarStripElement1.GetChildAt(2)).TextWrap = (bool)resources.GetObject("resource.TextWrap3");
            ((RadCommandBarOverflowButton)commandBarStripElement1.GetChildAt(2)).TextOrientation = (Orientation)resources.GetObject("resource.TextOrientation3");
            ((RadCommandBarOverflowButton)commandBarStripElement1.GetChildAt(2)).FlipText = (bool)resources.GetObject("resource.FlipText3");
            ((RadCommandBarOverflowButton)commandBarStripElement1.GetChildAt(2)).Text = resources.GetString("resource.Text3");
            ((RadCommandBarOverflowButton)commandBarStripElement1.GetChildAt(2)).Padding = (Padding)resources.GetObject("resource.Padding3");
            ((RadCommandBarOverflowButton)commandBarStripElement1.GetChildAt(2)).Margin = (Padding)resources.GetObject("resource.Margin3");
            ((RadCommandBarOverflowButton)commandBarStripElement1.GetChildAt(2)).Alignment = (ContentAlignment)resources.GetObject("resource.Alignment3");
            ((RadCommandBarOverflowButton)commandBarStripElement1.GetChildAt(2)).Visibility = ElementVisibility.Collapsed;
            ((RadCommandBarOverflowButton)commandBarStripElement1.GetChildAt(2)).RightToLeft = (bool)resources.GetObject("resource.RightToLeft3");
            ((RadCommandBarOverflowButton)commandBarStripElement1.GetChildAt(2)).AngleTransform = (float)resources.GetObject("resource.AngleTransform3");
            //
            // tbbExpandAll
            //
            resources.ApplyResources(tbbExpandAll, "tbbExpandAll");
            tbbExpandAll.DisplayName = "commandBarButton1";
            tbbExpandAll.Image = Properties.Resources._16expand;
            tbbExpandAll.Name = "tbbExpandAll";
            tbbExpandAll.Visibility = ElementVisibility.Visible;
            //
            // btnCollapseAll
            //
            btnCollapseAll.DisplayName = "commandBarButton2";
            btnCollapseAll.Image = Properties.Resources._16cntrct;
            btnCollapseAll.Name = "btnCollapseAll";
            resources.ApplyResources(btnCollapseAll, "btnCollapseAll");
            btnCollapseAll.Visibility = ElementVisibility.Visible;
            //
            // btnDisplayProperties
            //
            resources.ApplyResources(btnDisplayProperties, "btnDisplayProperties");
            btnDisplayProperties.DisplayName = "commandBarButton3";
            btnDisplayProperties.Image = Properties.Resources._16user;
            btnDisplayProperties.Name = "btnDisplayProperties";
            btnDisplayProperties.Visibility = ElementVisibility.Visible;
            //
            // btnSort
            //
            resources.ApplyResources(btnSort, "btnSort");
            btnSort.DisplayName = "commandBarButton4";
            btnSort.Image = Properties.Resources._16srtadd;
            btnSort.Name = "btnSort";
            btnSort.Visibility = ElementVisibility.Visible;
            //
            // LinksTreeViewControl
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlLayout);
            Controls.Add(sbStatus);
            Name = "LinksTreeViewControl";
            ((ISupportInitialize)sbStatus).EndInit();
            pnlLayout.ResumeLayout(false);
            pnlLayout.PerformLayout();
            ((ISupportInitialize)commandBar).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
