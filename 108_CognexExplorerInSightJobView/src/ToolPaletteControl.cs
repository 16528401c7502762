#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.JobView.UserAccess;
using Cognex.InSight.Validation;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI;

#endregion Using Directives

namespace Cognex.Explorer.InSight.JobView
{
    /// <summary>
    /// A tool window that allows the user to select new tools and job snippets.
    /// </summary>
    public class ToolPaletteControl : ToolWindowPanel, Internal.IToolPaletteView
    {
        #region Public Properties

        /// <summary>
        /// Gets the validation control associated with the palette.
        /// </summary>
        public ValidationControl ValidationView
        {
            get { return this.ctlValidation; }
        }

        /// <summary>
        /// Gets the encoder diagnostic control associated with the palette.
        /// </summary>
        public EncoderDiagnosticControl EncoderView
        {
            get { return this.ctlEncoderDiagnostic; }
        }

        /// <summary>
        /// Gets the cell permissions control associated with the palette.
        /// </summary>
        public CellPermissionsPaletteControl PermissionsView
        {
            get { return this.ctlCellPermissions; }
        }


        /// <summary>
        /// Gets or sets the owner view which contains tools in a list-box).
        /// </summary>
        public IPaletteOwner PaletteOwner
        {
            get
            {
                return m_Controller.PaletteOwner;
            }
            set
            {
                m_Controller.PaletteOwner = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use large tree icons].
        /// </summary>
        /// <value><c>true</c> if [use large tree icons]; otherwise, <c>false</c>.</value>
        public bool LargeTreeIcons
        {
            get
            {
                return this.mLargeTreeIcons;
            }

            set
            {
                // Refresh is deferred for the whole setter, so the image list swap, the row height
                // changes and the snippet rebuild are drawn once when the using block ends.
                using (this.treeTools.TreeControl.DeferRefresh())
                {
                    // Setting the current value again does nothing, so there is no rebuild and no
                    // flicker.
                    if (value != this.mLargeTreeIcons)
                    {
                        if (value)
                        {
                            // Only the tools tree swaps its image list here. The snippet tree
                            // keeps its own list, which SnippetImages sets, but both trees change
                            // row height so they stay the same size. Rows are 36 pixels for the
                            // 32-pixel icons and 20 pixels for the 16-pixel icons.
                            this.treeTools.ImageList = this.mImageSource.Functions_32x32;

                            this.treeTools.ItemHeight = 36;
                            this.treeSnippets.ItemHeight = 36;
                        }
                        else
                        {
                            this.treeTools.ImageList = this.mImageSource.Functions_16x16;

                            this.treeTools.ItemHeight = 20;
                            this.treeSnippets.ItemHeight = 20;
                        }

                        // The field is written before the rebuild, so the controller sees the new
                        // size when it calls back into this view.
                        this.mLargeTreeIcons = value;

                        // rebuild the tree
                        this.m_Controller.RefreshSnippets();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tools are enabled.
        /// </summary>
        public bool ToolsEnabled
        {
            set
            {
                // A value that has not changed skips the recursive pass over every node.
                if (this.treeTools.Enabled != value)
                {
                    this.treeTools.Enabled = value;
                    // Update our icons
                    UpdateImageIndices(this.treeTools.Nodes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the macro snippets are enabled.
        /// </summary>
        public bool SnippetsEnabled
        {
            set
            {
                if (this.treeSnippets.Enabled != value)
                {
                    this.treeSnippets.Enabled = value;
                    // Update our icons
                    UpdateImageIndices(this.treeSnippets.Nodes, value);
                }
            }
        }

        /// <summary>
        /// Updates the image indices on tree-nodes to enable or disable them.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        private void UpdateImageIndices(IEnumerable<RadTreeNode> nodes, bool enabled)
        {
            // Do a recursive pass over the nodes
            // to update all their ImageIndex properties
            foreach (RadTreeNode node in nodes)
            {
                // Children are updated before their parent. Every node in the subtree gets the
                // same flag, so a partly enabled subtree cannot survive this call.
                UpdateImageIndices(node.Nodes, enabled);

                // Bit 0 of every tree icon index is the enabled flag: odd indices are the enabled
                // image and even ones the disabled image of the same pair. Clearing the bit and
                // then setting it from the flag moves between the pair without touching the rest
                // of the index, so 6 becomes 7 when enabled and 7 becomes 6 when disabled. The
                // image lists must keep that odd and even ordering for this to hold.
                int iconIndex = (node.ImageIndex & ~0x0001) | (enabled ? 0x0001 : 0x0000);
                node.ImageIndex = iconIndex;
            }
        }

        /// <summary>
        /// Sets a value indicating whether double-clicking inserts the selected node.
        /// </summary>
        public bool InsertEnabled
        {
            set { this.mInsertEnabled = value; }
        }

        /// <summary>
        /// Sets the tool tip text.
        /// </summary>
        public string ToolTipText
        {
            set
            {
                // A line break is inserted after each run of 75 characters that is followed by
                // whitespace, so long tool tips wrap. The whitespace character is kept and the
                // newline comes after it, so no text is lost. A passage with no whitespace stays
                // on one line however long it is. A null value would make Regex.Replace throw.
                string result = Regex.Replace(value, @".{75}\s", "$0\n");
                this.treeTools.ApplyToolTip(ttTree, result, false);
            }
        }

        /// <summary>
        /// Sets the help keyword for tools.
        /// </summary>
        public string ToolHelpKeyword
        {
            set { this.mToolsHelpKeyword = value; }
        }

        /// <summary>
        /// Sets the tip text for steps.
        /// </summary>
        public string SnippetTipText
        {
            set
            {
                this.treeSnippets.ApplyToolTip(ttTree, value, false);
            }
        }

        /// <summary>
        /// Sets the help keyword for steps.
        /// </summary>
        public string SnippetHelpKeyword
        {
            set { this.mSnippetsHelpKeyword = value; }
        }

        /// <summary>
        /// Sets the tool nodes.
        /// </summary>
        public RadTreeNode[] ToolNodes
        {
            set
            {
                // The old nodes are always cleared, even when the new value is null.
                this.treeTools.Nodes.Clear();

                if (value != null)
                {
                    // A null value leaves the tools tree empty.
                    this.treeTools.Nodes.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Sets the snippet nodes.
        /// </summary>
        public RadTreeNode[] SnippetNodes
        {
            set
            {
                this.treeSnippets.Nodes.Clear();

                if (value != null)
                {
                    // Snippet nodes get their enabled or disabled icons from the tree's current
                    // state. Tool nodes do not, so their indices must already be correct when they
                    // are passed in.
                    this.treeSnippets.Nodes.AddRange(value);

                    // Update our icons
                    UpdateImageIndices(this.treeSnippets.Nodes, this.treeSnippets.Enabled);
                }
            }
        }

        /// <summary>
        /// Sets the image list for the tree nodes.
        /// </summary>
        public ImageList SnippetImages
        {
            set
            {
                this.treeSnippets.ImageList = value;
            }
        }

        /// <summary>
        /// Hide or show a tab page representing some optional feature.
        /// </summary>
        /// <param name="page">The tab page to hide or show.</param>
        /// <param name="show">Show it?</param>
        private void ShowHideTabPage(RadPageViewPage page, bool show)
        {
            this.tabMain.SetTabPageVisible(page, show);
        }

        /// <summary>
        /// Sets a value indicating whether the encoder diagnostic tab is enabled.
        /// </summary>
        public bool ShowEncoderTab
        {
            set { this.ShowHideTabPage(this.tbpEncoder, value); }
        }

        /// <summary>
        /// Sets a value indicating whether the job permissions tab is enabled.
        /// </summary>
        public bool ShowPermissionsTab
        {
            set { this.ShowHideTabPage(this.tbpPermissions, value); }
        }

        /// <summary>
        /// Sets a value indicating whether the Validation tab is enabled.
        /// </summary>
        public bool ShowValidationTab
        {
            set { this.ShowHideTabPage(this.tbpValidation, value); }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Handles the SelectedPageChanged event of the tabMain control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void tabMain_SelectedPageChanged(object sender, EventArgs e)
        {
            // Switching tabs republishes the selection of the tab now shown, so help and
            // description text match the visible tree. The validation, encoder and permissions
            // tabs do not notify the controller.
            if (this.tabMain.SelectedPage == this.tbpTools)
            {
                // The controller is assigned only after InitializeComponent, so designer-time
                // events can fire while it is still null.
                if (this.m_Controller != null)
                {
                    this.m_Controller.OnToolNodeSelected(this.treeTools.SelectedNode);
                }
            }
            else if (this.tabMain.SelectedPage == this.tbpSnippets)
            {
                if (this.m_Controller != null)
                {
                    this.m_Controller.OnSnippetNodeSelected(this.treeSnippets.SelectedNode);
                }
            }
        }

        /// <summary>
        /// Handles the SelectedNodeChanged event of the treeSnippets control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        [ExcludeFromCodeCoverage]
        private void treeSnippets_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            // selection changed..please update the help text box
            if (this.m_Controller != null)
            {
                this.m_Controller.OnSnippetNodeSelected(this.treeSnippets.SelectedNode);
            }
        }

        /// <summary>
        /// Called when [nodes dragged].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        [ExcludeFromCodeCoverage]
        private void treeSnippets_NodesDragged(object sender, EventArgs e)
        {
            if (this.m_Controller != null)
            {
                this.m_Controller.OnNodeDrag(this.treeSnippets, this.treeSnippets.SelectedNode);
            }
        }

        /// <summary>
        /// Expand/collapse.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RadTreeViewEventArgs" /> instance containing the event data.</param>
        [ExcludeFromCodeCoverage]
        private void treeSnippets_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            // Only top-level snippet nodes report expand and collapse to the controller. Nested
            // nodes are ignored.
            if (e.Node.Parent != null)
            {
                return;
            }

            if (e.Node.Expanded)
            {
                if (this.m_Controller != null)
                {
                    this.m_Controller.OnSnippetExpand(e.Node);
                }
            }
            else
            {
                if (this.m_Controller != null)
                {
                    this.m_Controller.OnSnippetCollapse(e.Node);
                }
            }
        }

        /// <summary>
        /// Handles the SelectedNodeChanged event of the treeTools control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        [ExcludeFromCodeCoverage]
        private void treeTools_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            // selection changed..please update the help text box
            if (this.m_Controller != null)
            {
                this.m_Controller.OnToolNodeSelected(this.treeTools.SelectedNode);
            }
        }

        /// <summary>
        /// Called when [nodes dragged].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        [ExcludeFromCodeCoverage]
        private void treeTools_NodesDragged(object sender, EventArgs e)
        {
            if (this.m_Controller != null)
            {
                this.m_Controller.OnNodeDrag(this.treeTools, this.treeTools.SelectedNode);
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the treeTools control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        [ExcludeFromCodeCoverage]
        private void treeTools_DoubleClick(object sender, EventArgs e)
        {
            // Double-click inserts only when InsertEnabled has been set. The flag starts false.
            if (this.mInsertEnabled && this.m_Controller != null)
            {
                this.m_Controller.Insert(this.treeTools.SelectedNode);
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the treeSnippets control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void treeSnippets_DoubleClick(object sender, EventArgs e)
        {
            if (this.mInsertEnabled && this.m_Controller != null)
            {
                this.m_Controller.Insert(this.treeSnippets.SelectedNode);
            }
        }

        /// <summary>
        /// Handles the VisibleChanged event of the treeSnippets control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void treeSnippets_VisibleChanged(object sender, EventArgs e)
        {
            if (this.m_Controller != null)
            {
                // Snippets are rebuilt every time the tree is shown or hidden.
                this.m_Controller.RefreshSnippets();
            }
        }

        /// <summary>
        /// Triggered by the F1 key.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        [ExcludeFromCodeCoverage]
        private void treeTools_HelpRequested(object sender, HelpEventArgs e)
        {
            SolmetorHelpProvider.ShowHelp(e, this.mToolsHelpKeyword);
        }

        /// <summary>
        /// Triggered by the F1 key.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        [ExcludeFromCodeCoverage]
        private void treeSnippets_HelpRequested(object sender, HelpEventArgs e)
        {
            SolmetorHelpProvider.ShowHelp(e, this.mSnippetsHelpKeyword);
        }

        #endregion Private Methods

        #region ToolWindowPanel Overrides

        /// <summary>
        /// Gets the icon index.
        /// </summary>
        public override int Icon
        {
            // The Icon override returns the palette entry of the explorer icon set.
            get { return (int)ExplorerDescriptor.ExplorerIconIndex.Palette; }
        }

        /// <summary>
        /// Gets the caption text resource identifier.
        /// </summary>
        public override string CaptionTextID
        {
            // The value returned is a resource identifier, not display text.
            get { return "Palette"; }
        }

        /// <summary>
        /// Gets the initial size.
        /// </summary>
        public override int InitialSize
        {
            // The initial size is 380 when the panel is first docked on the right.
            get { return 380; }
        }

        /// <summary>
        /// Gets the initial site.
        /// </summary>
        public override DockingSite InitialSite
        {
            get { return DockingSite.FarRight; }
        }

        /// <summary>
        /// Gets a value indicating whether [initially visible].
        /// </summary>
        public override bool InitiallyVisible
        {
            get { return true; }
        }

        #endregion ToolWindowPanel Overrides

        #region Private Data

        private bool mInsertEnabled;
        private readonly ToolPaletteController m_Controller;
        private bool mLargeTreeIcons;
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.TabControl tabMain;
        private Telerik.WinControls.UI.RadPageViewPage tbpTools;
        private Cognex.InSight.Controls.UI.FilterableTreeView treeTools;
        private System.Windows.Forms.ToolTip ttTree;
        private Telerik.WinControls.UI.RadPageViewPage tbpSnippets;
        private Cognex.InSight.Controls.UI.FilterableTreeView treeSnippets;
        private System.Windows.Forms.ImageList imgsSnippets;
        private Telerik.WinControls.UI.RadPageViewPage tbpValidation;
        private Cognex.InSight.Validation.ValidationControl ctlValidation;
        private Cognex.InSight.Controls.Display.Internal.EncoderDiagnosticControl ctlEncoderDiagnostic;
        private Cognex.Explorer.ExplorerImageList mImageSource;
        private Telerik.WinControls.UI.RadPageViewPage tbpEncoder;
        private Telerik.WinControls.UI.RadPageViewPage tbpPermissions;
        private Cognex.InSight.JobView.UserAccess.CellPermissionsPaletteControl ctlCellPermissions;
        private string mToolsHelpKeyword = Cognex.InSight.JobView.Resources.JobView.ToolPaletteHelpKeyword;
        private string mSnippetsHelpKeyword = Cognex.InSight.JobView.Resources.JobView.ToolPaletteHelpKeyword;
        private readonly List<RadPageViewPage> mRemovedPages = new List<RadPageViewPage>();

        #endregion Private Data

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolPaletteControl" /> class.
        /// </summary>
        /// <param name="components">Component collection.</param>
        public ToolPaletteControl(IContainer components)
        {
            // The panel registers itself with the supplied container, so it is disposed when that
            // container is disposed.
            components.Add(this);
            this.InitializeComponent();
            // The controller is created after InitializeComponent because it takes this view and
            // works with its trees.
            this.m_Controller = new ToolPaletteController(this);
            // Drop is enabled on both trees so nodes can be dragged. The NodesDragged handlers are
            // attached here instead of in the designer code.
            this.treeSnippets.TreeControl.AllowDrop = true;
            this.treeSnippets.NodesDragged += new EventHandler(this.treeSnippets_NodesDragged);
            this.treeTools.TreeControl.AllowDrop = true;
            this.treeTools.NodesDragged += new EventHandler(this.treeTools_NodesDragged);
        }

        #endregion

        #region Dispose Method

        /// <summary>
        /// Releases the unmanaged resources used by the
        /// <see cref="ToolPaletteControl"/> and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed
        /// and unmanaged resources; <b>false</b> to release only unmanaged
        /// resources.</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                // The controller is disconnected and the owner cleared before anything is
                // disposed, so no callback reaches controls that are half torn down.
                this.m_Controller.Disconnect();
                this.PaletteOwner = null;

                if (ttTree != null)
                {
                    // All tool tip associations are removed before disposing, so the tool tip
                    // holds no references to the trees.
                    ttTree.RemoveAll();
                    ttTree.Dispose();
                    ttTree = null;
                }

                // Clean up our removed pages.
                foreach (var removedPage in this.mRemovedPages)
                {
                    removedPage.Dispose();
                }

                this.mRemovedPages.Clear();

                if (components != null)
                {
                    // This disposes the designer container, which owns the tool tip, the snippet
                    // image list and the image source. The tool tip was already disposed and set
                    // to null above.
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer-Maintained Method

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolPaletteControl));
            this.tabMain = new Cognex.InSight.Controls.UI.TabControl();
            this.tbpTools = new Telerik.WinControls.UI.RadPageViewPage();
            this.treeTools = new Cognex.InSight.Controls.UI.FilterableTreeView();
            this.tbpSnippets = new Telerik.WinControls.UI.RadPageViewPage();
            this.treeSnippets = new Cognex.InSight.Controls.UI.FilterableTreeView();
            this.imgsSnippets = new System.Windows.Forms.ImageList(this.components);
            this.tbpValidation = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlValidation = new Cognex.InSight.Validation.ValidationControl();
            this.tbpEncoder = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlEncoderDiagnostic = new Cognex.InSight.Controls.Display.Internal.EncoderDiagnosticControl();
            this.tbpPermissions = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlCellPermissions = new Cognex.InSight.JobView.UserAccess.CellPermissionsPaletteControl();
            this.ttTree = new System.Windows.Forms.ToolTip(this.components);
            this.mImageSource = new Cognex.Explorer.ExplorerImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tbpTools.SuspendLayout();
            this.tbpSnippets.SuspendLayout();
            this.tbpValidation.SuspendLayout();
            this.tbpEncoder.SuspendLayout();
            this.tbpPermissions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Controls.Add(this.tbpTools);
            this.tabMain.Controls.Add(this.tbpSnippets);
            this.tabMain.Controls.Add(this.tbpValidation);
            this.tabMain.Controls.Add(this.tbpEncoder);
            this.tabMain.Controls.Add(this.tbpPermissions);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedPage = this.tbpTools;
            this.tabMain.StripButtons = ~Telerik.WinControls.UI.StripViewButtons.None;
            this.tabMain.SelectedPageChanged += new System.EventHandler(this.tabMain_SelectedPageChanged);
            // 
            // tbpTools
            // 
            this.tbpTools.Controls.Add(this.treeTools);
            resources.ApplyResources(this.tbpTools, "tbpTools");
            this.tbpTools.Name = "tbpTools";
            // 
            // treeTools
            // 
            resources.ApplyResources(this.treeTools, "treeTools");
            this.treeTools.HideSelection = false;
            this.treeTools.ImageIndex = 0;
            this.mImageSource.SetImageSource(this.treeTools, Cognex.Explorer.ImageListType.Functions_16x16);
            this.treeTools.Name = "treeTools";
            this.treeTools.SpacingBetweenNodes = -1;
            this.treeTools.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeTools_SelectedNodeChanged);
            this.treeTools.TreeDoubleClick += new System.EventHandler(this.treeTools_DoubleClick);
            this.treeTools.TreeHelpRequested += new HelpEventHandler(this.treeTools_HelpRequested);
            // 
            // tbpSnippets
            // 
            this.tbpSnippets.Controls.Add(this.treeSnippets);
            resources.ApplyResources(this.tbpSnippets, "tbpSnippets");
            this.tbpSnippets.Name = "tbpSnippets";
            // 
            // treeSnippets
            // 
            resources.ApplyResources(this.treeSnippets, "treeSnippets");
            this.treeSnippets.HideSelection = false;
            this.treeSnippets.ImageIndex = 0;
            this.treeSnippets.ImageList = this.imgsSnippets;
            this.treeSnippets.Name = "treeSnippets";
            this.treeSnippets.SpacingBetweenNodes = -1;
            this.treeSnippets.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeSnippets_SelectedNodeChanged);
            this.treeSnippets.NodeExpandedChanged += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.treeSnippets_NodeExpandedChanged);
            this.treeSnippets.TreeDoubleClick += new System.EventHandler(this.treeSnippets_DoubleClick);
            this.treeSnippets.TreeHelpRequested += new HelpEventHandler(this.treeSnippets_HelpRequested);
            this.treeSnippets.VisibleChanged += new System.EventHandler(this.treeSnippets_VisibleChanged);
            // 
            // imgsSnippets
            // 
            this.imgsSnippets.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imgsSnippets, "imgsSnippets");
            this.imgsSnippets.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tbpValidation
            // 
            this.tbpValidation.Controls.Add(this.ctlValidation);
            resources.ApplyResources(this.tbpValidation, "tbpValidation");
            this.tbpValidation.Name = "tbpValidation";
            // 
            // ctlValidation
            // 
            resources.ApplyResources(this.ctlValidation, "ctlValidation");
            this.ctlValidation.EZSystem = null;
            this.ctlValidation.Name = "ctlValidation";
            // 
            // tbpEncoder
            // 
            this.tbpEncoder.Controls.Add(this.ctlEncoderDiagnostic);
            resources.ApplyResources(this.tbpEncoder, "tbpEncoder");
            this.tbpEncoder.Name = "tbpEncoder";
            // 
            // ctlEncoderDiagnostic
            // 
            this.ctlEncoderDiagnostic.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ctlEncoderDiagnostic, "ctlEncoderDiagnostic");
            this.ctlEncoderDiagnostic.Name = "ctlEncoderDiagnostic";
            // 
            // tbpPermissions
            // 
            this.tbpPermissions.Controls.Add(this.ctlCellPermissions);
            resources.ApplyResources(this.tbpPermissions, "tbpPermissions");
            this.tbpPermissions.Name = "tbpPermissions";
            // 
            // ctlCellPermissions
            // 
            resources.ApplyResources(this.ctlCellPermissions, "ctlCellPermissions");
            this.ctlCellPermissions.Name = "ctlCellPermissions";
            // 
            // ToolPaletteControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabMain);
            this.Name = "ToolPaletteControl";
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.tbpTools.ResumeLayout(false);
            this.tbpSnippets.ResumeLayout(false);
            this.tbpValidation.ResumeLayout(false);
            this.tbpEncoder.ResumeLayout(false);
            this.tbpPermissions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
