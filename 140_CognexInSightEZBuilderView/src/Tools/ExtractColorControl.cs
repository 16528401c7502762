/*
 * Shows the color groups of an extract-color train editor as a checkable list, and the color
 * models of the selected group in a grid, and lets the user switch groups on and off in a second,
 * inspect editor. Initialize binds a system and tool, builds both editors from the library
 * location and the tagged "ExtractColor" cell, then fills both lists. After that, the system's
 * ResultsChanged event drives HandleLibraryChanged or HandleImageChanged to rebuild or resync the
 * lists. Toggling a check box writes the new Enabled state into the inspect-editor group with the
 * same Id and requests new results. The group list is enabled only when the system is not
 * acquiring live, the tool is enabled, and every group was matched by Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// Implements IFenvavelPermissionBased, so its Enabled state follows the connected user's
    /// job-edit permission.
    /// </summary>
    public class ExtractColorControl : UserControl, IFenvavelPermissionBased
    {
        private EasyBuilderSystem mEasyBuilderSystem;
        private EasyBuilderTool mEasyBuilderTool;
        /// <summary>
        /// Source of the groups and models; its groups fill the checkable list and their objects
        /// become the items' Tags.
        /// </summary>
        private SolmetorTrainExtractColorEditor mTrainEditor;
        /// <summary>
        /// Holds the per-group Enabled flags for the tagged extract cell; its groups are matched to
        /// the train editor's groups by Id, not by object.
        /// </summary>
        private SolmetorExtractColorEditor mInspectEditor;
        /// <summary>
        /// Data source of the color grid; its property names must match the column keys Name,
        /// Operation, RGB and Image used in InitializeColorGrid.
        /// </summary>
        private readonly BindingList<ColorModelItem> mColorModels = new BindingList<ColorModelItem>();
        private readonly ColorModelImageListMgr mImageListMgr;
        /// <summary>
        /// Image saved at the last handled results change; a different image marks a new
        /// acquisition.
        /// </summary>
        private SolmetorImage mPreviousImage;
        /// <summary>
        /// True only when every train-editor group found an inspect-editor group with the same Id
        /// at the last list sync; EnableControls requires it.
        /// </summary>
        private bool mGroupsInitialized;
        /// <summary>
        /// Tool enabled state at the previous non-live results change, used to detect the change
        /// from disabled to enabled.
        /// </summary>
        private bool mLastEnabledStatus = false;
        /// <summary>
        /// Group whose models the grid shows; PopulateGroupList reselects its item when it rebuilds
        /// the list.
        /// </summary>
        private SolmetorTrainExtractColorEditor.SolmetorColorGroup mSelectedGroup = null;

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.Label labelX1;
        private System.Windows.Forms.ImageList imageList1;
        private Telerik.WinControls.UI.RadSplitContainer radSplitContainer1;
        private Telerik.WinControls.UI.SplitPanel splitPanel1;
        private Telerik.WinControls.UI.SplitPanel splitPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.GridView listViewColors;
        private Cognex.InSight.Controls.UI.ListView listViewEx1;

        /// <summary>
        /// InitializeComponent must run first, because the grid setup and the image list manager
        /// use controls it creates.
        /// </summary>
        public ExtractColorControl()
        {
            this.InitializeComponent();

            this.InitializeColorGrid();
            this.HidePanelBorders();
            this.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ColorExtractTable;
            this.mImageListMgr = new ColorModelImageListMgr(this.imageList1);
        }

       
        private void HidePanelBorders()
        {
            foreach (var pnl in this.radSplitContainer1.SplitPanels)
                pnl.SplitPanelElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
        }

        /// <summary>
        /// The header lookups by name come after the DataSource assignment, which is where the
        /// columns from ColorModelItem's properties appear.
        /// </summary>
        private void InitializeColorGrid()
        {
            this.listViewColors.SetPropertiesToList(true);
            this.listViewColors.UseSmallStyleGridView();
            this.listViewColors.ShowColumnHeaders = true;
            this.listViewColors.EnableSorting = false;
            this.listViewColors.EnableCustomSorting = false;
            
            // Put the view on the data source.
            this.listViewColors.DataSource = this.mColorModels;
            this.listViewColors.Columns["Name"].HeaderText = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ColorNameColumn;
            this.listViewColors.Columns["Operation"].HeaderText = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.OperationColumn;
            this.listViewColors.Columns["RGB"].HeaderText = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.RGBColumn;
            this.listViewColors.Columns["Image"].HeaderText = "";
            this.listViewColors.Columns.LockColumnWidth("Image", 32, true);
        }

        /// <summary>
        /// EzSystem's setter calls this before swapping systems, so editors initialized against one
        /// system are released before another is set.
        /// </summary>
        private void DetachEditors()
        {
            if (mTrainEditor != null)
            {
                mTrainEditor.Detach();
                mTrainEditor = null;
            }

            if (mInspectEditor != null)
            {
                mInspectEditor.Detach();
                mInspectEditor = null;
            }
        }

        /// <summary>
        /// Setting this detaches the editors and moves the ResultsChanged subscription from the old
        /// system to the new one; setting null, as Dispose does, only unsubscribes.
        /// </summary>
        protected EasyBuilderSystem EzSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }
            set
            {
                DetachEditors();

                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged -= EasyBuilderSystemResultsChanged;
                }

                mEasyBuilderSystem = value;

                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged += EasyBuilderSystemResultsChanged;
                }
            }
        }

        /// <summary>
        /// All five conditions must hold; for example, with live acquisition on, the group list is
        /// disabled even when the tool is enabled and all groups matched.
        /// </summary>
        private void EnableControls()
        {
            this.listViewEx1.Enabled =
                mEasyBuilderSystem != null
                && !mEasyBuilderSystem.InSightLiveAcquisition
                && mEasyBuilderTool != null
                && mEasyBuilderTool.EnabledStatus && this.mGroupsInitialized;
        }

        /// <summary>
        /// Skips all work, including EnableControls, without a tool, a system or a train editor.
        /// While live acquisition is on, only the enabled state is refreshed; otherwise it resyncs
        /// the checks on re-enable, then rebuilds for a new library location or resyncs for a new
        /// image.
        /// </summary>
        private void EasyBuilderSystemResultsChanged(object sender, EventArgs e)
        {
            if (mEasyBuilderTool == null || EzSystem == null)
            {
                return;
            }

            if (mTrainEditor == null)
            {
                return;
            }

            if (!EzSystem.InSightLiveAcquisition)
            {
                // We should recheck to make sure that the All Color Models in Locator Group group is checked and all 
                // others unchecked if the Extract Color has just been (re-)enabled.
                if (mEasyBuilderTool.EnabledStatus && !mLastEnabledStatus)
                {
                    // Done before the list rebuild, which reads the inspect editor's groups
                    // through IsGroupEnabled.
                    this.mInspectEditor.InvalidateData();

                    // Just recheck the list
                    this.PopulateGroupList();
                }

                // Recorded on each non-live results change, so only a change from false to true
                // triggers the rebuild above.
                this.mLastEnabledStatus = mEasyBuilderTool.EnabledStatus;

                // If this stays Invalid while the train editor holds a valid location, the
                // comparison below counts it as a library change.
                var extractLocation = SolmetorCellLocation.Invalid;

                // We have to access EasyBuilderSystem.ColorLibraries under a Connect1 instance.  Under a connect2 instance this
                // is not what we want to do, because if it is a connect2 job, the user would be potentially switching back and
                // forth between a number of different color libraries, and we would be rebuilding the ColorTool all the time.
                if (this.EzSystem.ColorLibraries != null)
                {
                    // If they have changed the color library and made a lot of modifications, this will 
                    // cause them to lose them.  But editing the extract color is an advanced feature.
                    extractLocation = EzSystem.ColorLibraries.ExtractColorLocation(mEasyBuilderTool.ExtractColorIndex);
                }

                var libraryChanged = extractLocation != this.mTrainEditor.CellLocation;
                var imageChanged = this.mPreviousImage != this.mEasyBuilderSystem.InSight.Results.Image;
                // A library change takes precedence over an image change. In both branches the
                // current image is saved, so the same image does not trigger a second resync.
                // Image changes are handled only while the system is running.
                if (libraryChanged)
                {
                    HandleLibraryChanged(extractLocation);
                    mPreviousImage = mEasyBuilderSystem.InSight.Results.Image;
                }
                else if (imageChanged && this.EzSystem.InSight.State == SolmetorInSightState.SolmetorRunning)
                {
                    HandleImageChanged();
                    mPreviousImage = mEasyBuilderSystem.InSight.Results.Image;
                }
            }

            EnableControls();
        }

        /// <summary>
        /// Loads the given system and tool into this user control.
        /// </summary>
        /// <param name="system"></param>
        /// <param name="tool"></param>
        public void Initialize(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // The tool is stored before EzSystem is set; setting EzSystem detaches any editors
            // left from an earlier call.
            mEasyBuilderTool = tool;
            EzSystem = system;
            this.mSelectedGroup = null;

            SolmetorCellLocation libLocation = SolmetorCellLocation.Invalid;
            SolmetorCellLocation colorLocation = SolmetorCellLocation.Invalid;

            if (mEasyBuilderSystem != null)
            {
                // Sets the baseline image for the first image-change comparison.
                mPreviousImage = mEasyBuilderSystem.InSight.Results.Image;
            }

            if (tool != null && system != null)
            {
                // We have to access EasyBuilderSystem.ColorLibraries under a Connect1 instance.  Under a
                // connect2 instance, the user can know the index, and just read ColorLibraries(index), and
                // won't wind up having to create all the libraries.
                if (system.ColorLibraries != null)
                {
                    libLocation = system.ColorLibraries.ExtractColorLocation(tool.ExtractColorIndex);
                }

                // The editors are created only when both this tagged cell and the library location
                // are valid.
                colorLocation = tool.FindTaggedLocation("ExtractColor");

                // At the time that we are initializing, we'll check the expression at the reference location, and
                // make sure that the colors have been calculated.  We can do it here because we are on the UI thread,
                // and this is also the only time we know that we are anywhere ready to for results to be calculating.
                if (tool.ExtractColorReferenceLocation.IsValid)
                {
                    // The reference cell state is set only when its expression starts with
                    // "choose" in any letter case (for example, "CHOOSE(" matches) and its
                    // CellState is not empty. A failure is logged, and initialization goes on.
                    var reference = this.EzSystem.InSight.Results.Cells[tool.ExtractColorReferenceLocation];
                    string expr = reference.GetExpression();
                    if (expr.ToLower().StartsWith("choose") && !reference.CellState.Equals(String.Empty))
                    {
                        // Make sure the colors are evaluated.
                        try
                        {
                            this.EzSystem.InSight.SetCellState(tool.ExtractColorReferenceLocation, true);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHelper.Log(ex);
                        }
                    }
                }
            }

            // The first group becomes the selected one, so its models show as soon as the lists
            // are filled.
            if (libLocation.IsValid && colorLocation.IsValid)
            {
                // The immediate parent of the library cell is already a formula cell.
                if (mEasyBuilderSystem != null)
                {
                    mTrainEditor = new SolmetorTrainExtractColorEditor();
                    mTrainEditor.Init(mEasyBuilderSystem.InSight, libLocation, false);

                    mInspectEditor = new SolmetorExtractColorEditor();
                    mInspectEditor.Init(mEasyBuilderSystem.InSight, colorLocation, false);
                }
                
                // A valid library location is only found with a system, so the train editor was
                // created above.
                if (mTrainEditor.ColorGroups.Length > 0)
                {
                    this.mSelectedGroup = mTrainEditor.ColorGroups[0];
                }
            }

            // These also run without editors: the group list is then only cleared, and a null
            // group leaves the grid empty.
            this.PopulateGroupList();
            this.PopulateColorList();

            if (system != null)
            {
                this.UpdatePermissionsFromInSight(system.InSight);
            }
        }

        /// <summary>
        /// Re-points the train editor at the new library cell, turns every inspect-editor group on,
        /// selects the first group and rebuilds both lists. With either editor missing, it only
        /// clears the selected group.
        /// </summary>
        private void HandleLibraryChanged(SolmetorCellLocation trainLocation)
        {
            this.mSelectedGroup = null;

            if (mTrainEditor == null || mInspectEditor == null)
            {
                return;
            }

            // We can't change the library without detaching, because the color library cell has to change.
            this.mTrainEditor.Detach();
            this.mTrainEditor.Init(this.mEasyBuilderSystem.InSight, trainLocation, false);

            this.mInspectEditor.InvalidateData();
            // Each inspect group is turned on, so every rebuilt item whose Id has a match starts
            // checked.
            foreach (var group in this.mInspectEditor.ColorGroups)
                group.Enabled = true;

            if (this.mTrainEditor.ColorGroups.Length > 0)
            {
                this.mSelectedGroup = this.mTrainEditor.ColorGroups[0];
            }

            // The models could have changed.
            this.PopulateGroupList();
            this.PopulateColorList();
        }

        /// <summary>
        /// Brings the check boxes in line with the inspect editor's Enabled flags after a new
        /// image, without rebuilding the list. It returns early, leaving mGroupsInitialized
        /// unchanged, if the system is not running, is acquiring live, or a train group has no list
        /// item.
        /// </summary>
        private void HandleImageChanged()
        {
            if (mTrainEditor == null || mInspectEditor == null)
            {
                return;
            }

            // If we are running on a connect2 device, we can't just refresh the current image.
            if (this.EzSystem == null
                || this.EzSystem.InSight == null
                || this.EzSystem.InSight.State != SolmetorInSightState.SolmetorRunning
                || this.EzSystem.InSight.LiveAcquisition)
            {
                return;
            }

            this.mInspectEditor.InvalidateData();

            // Determine if all the groups that are selected are selected in the underlying data editor.
            var allGroupsEnabled = true;
            foreach (var group in this.mTrainEditor.ColorGroups)
            {
                // Items are found by Tag, which PopulateGroupList sets to the group object itself.
                var lvi =
                    this.listViewEx1.Items.FirstOrDefault(i => i.Tag == group);

                if (lvi == null)
                {
                    return;
                }

                bool found;
                // A group without a matching Id is unchecked and clears the flag; for example,
                // three groups with one unmatched leave mGroupsInitialized false, and the list is
                // disabled.
                lvi.SetChecked(this.IsGroupEnabled(group.Id, out found));
                allGroupsEnabled &= found;
            }

            this.mGroupsInitialized = allGroupsEnabled;
        }

        protected SolmetorTrainExtractColorEditor.SolmetorColorGroup SelectedGroup
        {
            get
            {
                return this.mSelectedGroup;
            }

            set
            {
                mSelectedGroup = value;
            }
        }

        /// <summary>
        /// Linear search by Id through the inspect editor's groups. It returns the match's Enabled
        /// flag with matchingGroupFound true, or false with matchingGroupFound false when there is
        /// no editor or no match. Callers build mGroupsInitialized from the out value.
        /// </summary>
        protected bool IsGroupEnabled(int id, out bool matchingGroupFound)
        {
            matchingGroupFound = false;

            if (mInspectEditor == null)
            {
                return false;
            }

            foreach (var group in mInspectEditor.ColorGroups)
            {
                if (group.Id == id)
                {
                    matchingGroupFound = true;
                    return group.Enabled;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the group list from the train editor in one AddRange. Each item shows the group
        /// name, carries the group in Tag, and is checked from the inspect editor. The selected
        /// group is reselected by object; if it is not among the groups, nothing is selected.
        /// </summary>
        protected void PopulateGroupList()
        {
            this.listViewEx1.Items.Clear();

            if (mTrainEditor == null)
            {
                return;
            }

            var groupNames = new ListViewDataItem[mTrainEditor.ColorGroups.Length];
            var allGroupsEnabled = true;

            var itemsToSelect = new List<ListViewDataItem>();
            for (int i = 0; i < groupNames.Length; ++i)
            {
                groupNames[i] = new ListViewDataItem();
                groupNames[i].Text = mTrainEditor.ColorGroups[i].Name;
                groupNames[i].Tag = mTrainEditor.ColorGroups[i];
                groupNames[i].ImageIndex = 0;
                if (mSelectedGroup == mTrainEditor.ColorGroups[i])
                {
                    itemsToSelect.Add(groupNames[i]);
                }

                bool found;
                groupNames[i].SetChecked(IsGroupEnabled(mTrainEditor.ColorGroups[i].Id, out found));
                allGroupsEnabled &= found;
            }

            this.listViewEx1.Items.AddRange(groupNames);

            this.listViewEx1.Select(itemsToSelect.ToArray());

            // With zero groups the loop never runs, so this becomes true; without a train editor,
            // the early return leaves it unchanged.
            this.mGroupsInitialized = allGroupsEnabled;
        }

        /// <summary>
        /// Clearing and refilling happen inside DeferRefresh, which holds the grid's refresh until
        /// the using block ends, including on the early return for a null group. The image list
        /// manager is updated even for null.
        /// </summary>
        protected void PopulateColorList(SolmetorTrainExtractColorEditor.SolmetorColorGroup group)
        {
            using (this.listViewColors.DeferRefresh())
            {
                this.mColorModels.Clear();

                mImageListMgr.Update(group);

                if (group == null)
                {
                    return;
                }

                // Each row's image is looked up by the key the manager returns for the model,
                // after Update has been given this group.
                foreach (var model in group.Models)
                {
                    // Add RGB Columns
                    var rgbString = String.Format(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ColorToolRgbFormat, model.PeakRed, model.PeakGreen, model.PeakBlue);
                    // Any operation other than Add is shown as the subtract text.
                    var operation = model.Operation == SolmetorTrainExtractColorEditor.SolmetorColorModelOperation.Add? 
                        Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ColorToolAddOperation : Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ColorToolSubtractOperation;

                    this.mColorModels.Add(new ColorModelItem()
                    {
                        Image = imageList1.Images[mImageListMgr.GetImageListKey(model)],
                        Name = model.Name,
                        Operation = operation,
                        RGB = rgbString
                    });
                }
            }
        }

        protected void PopulateColorList()
        {
            PopulateColorList(SelectedGroup);
        }

        /// <summary>
        /// Writes the new state into the inspect-editor group whose Id matches the item's group,
        /// then requests new results. Nothing is sent when the state already matches or no Id
        /// matches. Items whose Tag is not a color group are ignored.
        /// </summary>
        private void EnableGroup(ListViewDataItem lvi, bool enable)
        {
            if (mInspectEditor == null)
            {
                return;
            }

            var group = lvi.Tag as SolmetorTrainExtractColorEditor.SolmetorColorGroup;

            if (group == null)
            {
                return;
            }

            foreach (var dgroup in this.mInspectEditor.ColorGroups)
            {
                if (dgroup.Id == group.Id)
                {
                    if (dgroup.Enabled == enable)
                    {
                        break;
                    }

                    dgroup.Enabled = enable;
                    
                    // We've changed something, so we need to update results for the changed colors to be reflected.
                    // If we are running connect2, we just send GUI ready manually.
                    if (this.mEasyBuilderSystem.InSight.GetInternalIsp().UsingConnect2)
                    {
                        this.mEasyBuilderSystem.InSight.GetInternalIsp().SendGUIReady(true);
                    }
                    else
                    {
                        this.mEasyBuilderSystem.UpdateResults();
                    }

                    break;
                }
            }
        }

        #region List View Events

        /// <summary>
        /// The selected item's group, or null when nothing is selected, becomes SelectedGroup, and
        /// the grid lists its models.
        /// </summary>
        private void ListViewEx1SelectedItemChanged(object sender, EventArgs e)
        {
            var selectedItem = this.listViewEx1.SelectedItem;

            if (selectedItem != null)
            {
                var group = selectedItem.Tag as SolmetorTrainExtractColorEditor.SolmetorColorGroup;
                this.SelectedGroup = group;
                PopulateColorList(group);
            }
            else
            {
                this.SelectedGroup = null;
                PopulateColorList(null);
            }
        }

        /// <summary>
        /// Runs before the box toggles, so the new state is the opposite of the current one: an
        /// item that is On gets its group disabled. Any exception cancels the toggle, leaving the
        /// box as it was.
        /// </summary>
        private void ListViewEx1ItemCheckedChanging(object sender, Telerik.WinControls.UI.ListViewItemCancelEventArgs e)
        {
            bool enableGroup;
            try
            {
                
                enableGroup = e.Item.CheckState != ToggleState.On;
                
                EnableGroup(e.Item, enableGroup);
            }
            catch
            {
                e.Cancel = true;
            }
        }
       
        #endregion List View Events
        #region IFenvavelPermissionBased Members

        /// <summary>
        /// Only inSightUser's modify permission on IS.EDITJOB counts; explorerUser is not used.
        /// </summary>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            this.Enabled = inSightUser.HasModifyPermission("IS.EDITJOB");
        }

        #endregion IFenvavelPermissionBased Members

        /// <summary>
        /// Setting EzSystem to null unsubscribes from ResultsChanged and detaches the editors
        /// whatever the disposing flag is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            EzSystem = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a split container inside a table layout, with the label and the checkable group
        /// list on the left and the color grid on the right. It also wires the group list's
        /// selection and check events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractColorControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelX1 = new Cognex.InSight.Controls.UI.Label();
            this.radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
            this.listViewEx1 = new Cognex.InSight.Controls.UI.ListView();
            this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            this.listViewColors = new Cognex.InSight.Controls.UI.GridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.labelX1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).BeginInit();
            this.radSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).BeginInit();
            this.splitPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).BeginInit();
            this.splitPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listViewColors.MasterTemplate)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "16clrlib.png");
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // radSplitContainer1
            // 
            this.radSplitContainer1.Controls.Add(this.splitPanel1);
            this.radSplitContainer1.Controls.Add(this.splitPanel2);
            resources.ApplyResources(this.radSplitContainer1, "radSplitContainer1");
            this.radSplitContainer1.Name = "radSplitContainer1";
            this.radSplitContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.radSplitContainer1.SplitterWidth = 4;
            this.radSplitContainer1.TabStop = false;
            // 
            // splitPanel1
            // 
            this.splitPanel1.Controls.Add(this.listViewEx1);
            this.splitPanel1.Controls.Add(this.labelX1);
            resources.ApplyResources(this.splitPanel1, "splitPanel1");
            this.splitPanel1.Name = "splitPanel1";
            this.splitPanel1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("splitPanel1.RootElement.Padding")));
            this.splitPanel1.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(-0.1842105F, 0F);
            this.splitPanel1.SizeInfo.SplitterCorrection = new System.Drawing.Size(-88, 0);
            this.splitPanel1.TabStop = false;
            // 
            // listViewEx1
            // 
            this.listViewEx1.AllowColumnReorder = false;
            this.listViewEx1.AllowColumnResize = false;
            this.listViewEx1.AllowEdit = false;
            this.listViewEx1.AllowRemove = false;
            resources.ApplyResources(this.listViewEx1, "listViewEx1");
            this.listViewEx1.HotTracking = false;
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.SelectLastAddedItem = false;
            this.listViewEx1.ShowCheckBoxes = true;
            this.listViewEx1.ShowColumnHeaders = false;
            this.listViewEx1.SelectedItemChanged += new System.EventHandler(this.ListViewEx1SelectedItemChanged);
            this.listViewEx1.ItemCheckedChanging += new Telerik.WinControls.UI.ListViewItemCancelEventHandler(this.ListViewEx1ItemCheckedChanging);
            // 
            // splitPanel2
            // 
            this.splitPanel2.Controls.Add(this.listViewColors);
            resources.ApplyResources(this.splitPanel2, "splitPanel2");
            this.splitPanel2.Name = "splitPanel2";
            this.splitPanel2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel2.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("splitPanel2.RootElement.Padding")));
            this.splitPanel2.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0.1842105F, 0F);
            this.splitPanel2.SizeInfo.SplitterCorrection = new System.Drawing.Size(88, 0);
            this.splitPanel2.TabStop = false;
            // 
            // listViewColors
            // 
            resources.ApplyResources(this.listViewColors, "listViewColors");
            this.listViewColors.MasterTemplate.AllowCellContextMenu = false;
            this.listViewColors.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.listViewColors.Name = "listViewColors";
            this.listViewColors.ShowCellToolTips = false;
            this.listViewColors.ShowNoDataText = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.radSplitContainer1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ExtractColorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ExtractColorControl";
            ((System.ComponentModel.ISupportInitialize)(this.labelX1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).EndInit();
            this.radSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).EndInit();
            this.splitPanel1.ResumeLayout(false);
            this.splitPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).EndInit();
            this.splitPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listViewColors.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listViewColors)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Row type for the color grid; each property becomes a column keyed by its name.
        /// </summary>
        private class ColorModelItem
        {
            public Image Image { get; set; }

            public string Name { get; set; }

            public string RGB { get; set; }

            public string Operation { get; set; }
        }
    }
}
