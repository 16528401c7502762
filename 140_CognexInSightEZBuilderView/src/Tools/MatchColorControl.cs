/*
 * A grid control that lists the color match models of a tool, each with a thumbnail, name, RGB
 * text, HSI text and a check box, and lets the user switch each model on or off. Initialize stores
 * the tool and system, subscribes to ResultsChanged and builds a training editor and an inspection
 * editor from two cell locations before filling the grid. Rows come from the training editor's
 * models, while check state is read from and written to the inspection editor's models with the
 * same Id. Each results change may rebuild the list and always refreshes whether the grid is
 * enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// A control to help the user view and edit model information for color match models within EZBuilder
    /// </summary>
    public class MatchColorControl : UserControl
    {
        /////////////////////////////////////////////////////////////////
        // Private and protected members
        /////////////////////////////////////////////////////////////////
        #region Private members

        /// <summary>
        /// If the view is initialized it will have a reference to its own system
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem = null;

        /// <summary>
        /// The reference of the associated EasyBuilder tool
        /// </summary>
        private EasyBuilderTool mEasyBuilderTool = null;

        /// <summary>
        /// This helper object is used to train color match models (aka facets)
        /// </summary>
        private SolmetorTrainColorMatchEditor mTrainEditor = null;

        /// <summary>
        /// This helper object is used to inspect color match models
        /// </summary>
        private SolmetorColorMatchEditor mInspectEditor = null;

        /// <summary>
        /// This helper class maintains the list of training thumbnail images
        /// </summary>
        private readonly ColorModelImageListMgr mImageListMgr;

        /// <summary>
        /// Whether or not we have correctly initialized our list of color models
        /// </summary>
        private bool mModelsInitialized = false;

        /// <summary>
        /// Tool EnabledStatus seen at the previous non-live results change; it starts false, so the
        /// first such event with an enabled tool also rebuilds the list.
        /// </summary>
        private bool mLastEnabledStatus;

        #endregion

        /////////////////////////////////////////////////////////////////
        // Class Construction
        /////////////////////////////////////////////////////////////////
        #region Construction and destruction

        /// <summary>
        /// Default Contructor
        /// </summary>
        public MatchColorControl()
        {
            // Must run first, because it creates radGridView1 and imageList1, which the next two
            // steps use.
            InitializeComponent();

            InitializeGrid();

            // Wraps the same imageList1 that PopulateModelList reads thumbnails from by key.
            mImageListMgr = new ColorModelImageListMgr(imageList1);

            Text = EZBuilderView.Resources.EZBuilderView.ColorMatchTable;
        }

        private void InitializeGrid()
        {
            radGridView1.SetPropertiesToList(false);
            radGridView1.UseSmallStyleGridView();
            radGridView1.ShowColumnHeaders = true;
            // Editing is allowed on the grid as a whole, and every visible column except Checked
            // is then set read-only, so only the check box can be changed.
            radGridView1.AllowEditRow = true;
            radGridView1.ReadOnly = false;
            radGridView1.EnableSorting = false;
            radGridView1.EnableCustomSorting = false;

            // The grid binds to the item list, so clearing or adding items in PopulateModelList
            // updates the rows.
            radGridView1.DataSource = mColorItems;

            // The hidden Model column still carries the training model whose Id EnableModel
            // matches against.
            radGridView1.Columns["Model"].IsVisible = false;

            radGridView1.Columns["Image"].HeaderText = "";
            radGridView1.Columns["Image"].ReadOnly = true;
            radGridView1.Columns.LockColumnWidth("Image", 32, true);

            radGridView1.Columns["Checked"].HeaderText = "";
            radGridView1.Columns.LockColumnWidth("Checked", 22, true);

            radGridView1.Columns["HSI"].HeaderText = EZBuilderView.Resources.EZBuilderView.HSIColumn;
            radGridView1.Columns["HSI"].ReadOnly = true;

            radGridView1.Columns["Name"].HeaderText = EZBuilderView.Resources.EZBuilderView.ColorNameColumn;
            radGridView1.Columns["Name"].ReadOnly = true;

            radGridView1.Columns["RGB"].HeaderText = EZBuilderView.Resources.EZBuilderView.RGBColumn;
            radGridView1.Columns["RGB"].ReadOnly = true;
        }

        /// <summary>
        /// Generic method for disconnecting
        /// </summary>
        private void DetachEditors()
        {
            // Each editor is detached and set to null, so the event handler and PopulateModelList
            // return early until new editors are made.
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
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Assigning null goes through the EzSystem setter, which detaches both editors and
            // unsubscribes from ResultsChanged, whatever the value of disposing.
            EzSystem = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /////////////////////////////////////////////////////////////////
        // Properties
        /////////////////////////////////////////////////////////////////
        #region Properties

        /// <summary>
        /// Property to provide access to task editing object
        /// </summary>
        protected EasyBuilderSystem EzSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                // Editors are detached on every assignment, even of the same system, so whoever
                // sets this must create the editors again afterwards, as Initialize does.
                DetachEditors();
                if (mEasyBuilderSystem != null)
                    mEasyBuilderSystem.ResultsChanged -= EasyBuilderSystemResultsChanged;
                // The old system's handler is removed before the swap so it can no longer call
                // back into this control.
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                    mEasyBuilderSystem.ResultsChanged += EasyBuilderSystemResultsChanged;
            }
        }
        #endregion

        /////////////////////////////////////////////////////////////////
        // Private and protected methods
        /////////////////////////////////////////////////////////////////
        #region Private and protected methods
        /// <summary>
        /// Enable or disable the controls within this panel.
        /// </summary>
        private void EnableControls()
        {
            // The grid is enabled only when all three hold: no live acquisition, the tool enabled,
            // and every listed model found in the inspection editor; during live acquisition it is
            // disabled whatever the other two are.
            radGridView1.Enabled = !(mEasyBuilderSystem.InSightLiveAcquisition || !mEasyBuilderTool.EnabledStatus || !mModelsInitialized);
        }

        private void EasyBuilderSystemResultsChanged(object sender, EventArgs e)
        {
            if ((mEasyBuilderTool == null) || (EzSystem == null)) return; //NOTE: ignore the case when we aren't initialized yet
            if (mTrainEditor == null) return;
            // During live acquisition nothing is rebuilt and only the enabled state is refreshed
            // below.
            if (!EzSystem.InSightLiveAcquisition)
            {
                // The list is rebuilt only on a change from disabled to enabled: false then true
                // invalidates the inspection data and repopulates, while true then true does
                // nothing.
                if (mEasyBuilderTool.EnabledStatus && !mLastEnabledStatus)
                {
                    mInspectEditor.InvalidateData();
                    PopulateModelList();
                }
                mLastEnabledStatus = mEasyBuilderTool.EnabledStatus;

                // Check whether the library associated with the train and inspect editors has changed
                var foundTrainLocation = SolmetorCellLocation.Invalid;
                // Without color libraries the location stays Invalid, which differs from a valid
                // editor location and so is passed on as a library change.
                if (EzSystem.ColorLibraries != null)
                {
                    foundTrainLocation = EzSystem.ColorLibraries.MatchColorLocation(mEasyBuilderTool.MatchColorIndex);
                }

                if (foundTrainLocation != mTrainEditor.CellLocation)
                {
                    HandleLibraryChanged(foundTrainLocation);
                }
            }
            EnableControls();
        }

        /// <summary>
        /// Initializes our wizard panel control.
        /// </summary>
        /// <param name="system">The EasyBuilderEasyBuilderSystem this control is bound to</param>
        public void Initialize(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            mEasyBuilderTool = tool;
            // The setter detaches any earlier editors and moves the ResultsChanged subscription to
            // the new system.
            EzSystem = system;

            var trainFoundLoc = SolmetorCellLocation.Invalid;
            var inspectFoundLoc = SolmetorCellLocation.Invalid;
            if (tool != null)
            {
                if (system.ColorLibraries != null)
                {
                    trainFoundLoc = system.ColorLibraries.MatchColorLocation(tool.MatchColorIndex);
                }
                // The inspection editor's cell is the one the tool tags as "MatchColor", while the
                // training cell comes from the library by the tool's match color index.
                inspectFoundLoc = tool.FindTaggedLocation("MatchColor");
            }

            // Both editors are made only when both locations are valid; otherwise they stay null,
            // PopulateModelList leaves the grid empty and mModelsInitialized keeps its last value.
            if (trainFoundLoc.IsValid && inspectFoundLoc.IsValid && (mEasyBuilderSystem != null))
            {
                // TRAINING EDITOR
                mTrainEditor = new SolmetorTrainColorMatchEditor();
                mTrainEditor.Init(mEasyBuilderSystem.InSight, trainFoundLoc, false);
                // INSPECTION EDITOR
                mInspectEditor = new SolmetorColorMatchEditor();
                mInspectEditor.Init(mEasyBuilderSystem.InSight, inspectFoundLoc, false);
            }

            PopulateModelList();
            EnableControls();
        }

        private void HandleLibraryChanged(SolmetorCellLocation trainLocation)
        {
            // Both editors must exist, since the training editor is re-initialized and the
            // inspection editor is refreshed.
            if (mTrainEditor == null || mInspectEditor == null) return;
            // Detach editors
            mTrainEditor.Detach();
            // Reinit editors with new location
            mTrainEditor.Init(mEasyBuilderSystem.InSight, trainLocation, false);
            // The inspection editor keeps its location and only has its data invalidated; every
            // one of its models is then enabled, so all rows start checked after a library switch.
            mInspectEditor.InvalidateData();
            // Enable all items initially
            foreach (SolmetorColorMatchEditor.SolmetorColorModel model in mInspectEditor.ColorModels)
            {
                model.Enabled = true;
            }
            PopulateModelList();
        }

        /// <summary>
        /// Linear search by Id over the inspection models; the out flag separates a model that is
        /// disabled (true, false) from one that is missing (false, false), and with duplicate Ids
        /// the first match wins.
        /// </summary>
        protected bool IsModelEnabled(int id, out bool matchingGroupFound)
        {
            matchingGroupFound = false;
            if (mInspectEditor == null)
            {
                return false;
            }

            foreach (SolmetorColorMatchEditor.SolmetorColorModel colorModel in mInspectEditor.ColorModels)
            {
                if (colorModel.Id == id)
                {
                    matchingGroupFound = true;
                    return colorModel.Enabled;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a list of all the color models, their status (Enabled/Diabled) and a thumbnail representation of the color
        /// </summary>
        protected void PopulateModelList()
        {
            // Grid refresh is held back until the using block ends, the early return included.
            using (radGridView1.DeferRefresh())
            {
                // The list is cleared even when there is no training editor, so the grid then
                // shows no rows.
                mColorItems.Clear();
                if (mTrainEditor == null)
                {
                    return;
                }

                // Get all the color models
                SolmetorTrainColorMatchEditor.SolmetorColorModel[] colorModels = mTrainEditor.ColorModels;
                // Thumbnails are updated before any row is built, so GetImageListKey can find an
                // image for each model.
                mImageListMgr.Update(colorModels);

                // Add one 'database item' for each color model
                bool allModelsInitialized = true;
                foreach (SolmetorTrainColorMatchEditor.SolmetorColorModel colorModel in colorModels)
                {
                    // Param ok, build data structures.
                    string rgbVal =
                        string.Format(EZBuilderView.Resources.EZBuilderView.ColorMatchFormat,
                                      colorModel.Red, colorModel.Green, colorModel.Blue);

                    // HSI text uses the same format string as the RGB text, filled with hue,
                    // saturation and intensity.
                    string hsiVal =
                        string.Format(EZBuilderView.Resources.EZBuilderView.ColorMatchFormat,
                                       colorModel.Hue, colorModel.Saturation, colorModel.Intensity);

                    var item = new MatchColorItem
                    {
                        Hsi = hsiVal,
                        Image = imageList1.Images[mImageListMgr.GetImageListKey(colorModel)],
                        Model = colorModel,
                        Name = colorModel.Name,
                        Rgb = rgbVal
                    };

                    bool groupFound;
                    // Checked is set before the handler is attached, so filling the list never
                    // calls EnableModel.
                    item.Checked = IsModelEnabled(colorModel.Id, out groupFound);
                    item.CheckedChanged += ItemCheckedChanged;
                    mColorItems.Add(item);

                    // Any model without an inspection counterpart makes mModelsInitialized false
                    // and disables the grid; an empty model list leaves it true.
                    allModelsInitialized &= groupFound;
                }
                mModelsInitialized = allModelsInitialized;
            }
        }

        /// <summary>
        /// Finds the inspection model with the row's Id and writes it only when the state really
        /// changes, so redundant clicks don't trigger a results update.
        /// </summary>
        private void EnableModel(MatchColorItem lvi, bool enable)
        {
            if (mInspectEditor == null)
            {
                return;
            }

            var model = lvi.Model;
            if (model == null)
            {
                return;
            }

            foreach (SolmetorColorMatchEditor.SolmetorColorModel colorModel in mInspectEditor.ColorModels)
            {
                if (colorModel.Id == model.Id)
                {
                    if (colorModel.Enabled == enable)
                    {
                        break;
                    }
                    colorModel.Enabled = enable;
                    // Updating results may raise ResultsChanged, which comes back to
                    // EasyBuilderSystemResultsChanged.
                    mEasyBuilderSystem.UpdateResults();
                    break;
                }
            }
        }

        private void ItemCheckedChanged(object sender, CancelEventArgs e)
        {
            try
            {
                var lvi = (MatchColorItem)sender;
                // The handler runs before the item stores its new value, so Checked still holds
                // the old one; an unchecked row (false) therefore asks for enabled = true.
                bool enabledState = !lvi.Checked;
                EnableModel(lvi, enabledState);
            }
            catch
            {
                // Any failure cancels the change, so the item keeps its old check state.
                e.Cancel = true;
                return;
            }
        }

        #endregion

        private void RadGridView1ValueChanged(object sender, EventArgs e)
        {
            // Ends the cell edit as soon as its value changes, so the bound item's Checked setter
            // runs without waiting for the editor to close.
            radGridView1.EndEdit();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchColorControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radGridView1 = new Cognex.InSight.Controls.UI.GridView();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "16clrlib.png");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.radGridView1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // radGridView1
            // 
            resources.ApplyResources(this.radGridView1, "radGridView1");
            this.radGridView1.Name = "radGridView1";
            this.radGridView1.ShowCellToolTips = false;
            this.radGridView1.ValueChanged += new System.EventHandler(this.RadGridView1ValueChanged);
            // 
            // MatchColorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MatchColorControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private ImageList imageList1;
        private TableLayoutPanel tableLayoutPanel1;
        private GridView radGridView1;

        private readonly BindingList<MatchColorItem> mColorItems = new BindingList<MatchColorItem>();

        /// <summary>
        /// Row object bound to the grid; its public properties supply the columns, and its Checked
        /// setter lets subscribers veto a change.
        /// </summary>
        private class MatchColorItem : INotifyPropertyChanged
        {
            public event CancelEventHandler CheckedChanged
            {
                add { CheckedChangedPrivate += value; }
                remove { CheckedChangedPrivate -= value; }
            }

            /// <summary>
            /// Starting with an empty handler means the event can be raised without a null check.
            /// </summary>
            private event CancelEventHandler CheckedChangedPrivate = (o, e) => { };

            private bool mChecked;

            public bool Checked
            {
                get { return mChecked; }
                set
                {
                    var args = new CancelEventArgs();
                    CheckedChangedPrivate(this, args);
                    if (!args.Cancel)
                        mChecked = value;
                    // PropertyChanged is raised even when the change was cancelled, so the grid
                    // reads back the value the item really holds.
                    PropertyChangedPrivate(this, new PropertyChangedEventArgs("Checked"));
                }
            }

            public Image Image { get; set; }
            public string Hsi { get; set; }
            public string Name { get; set; }
            public string Rgb { get; set; }
            /// <summary>
            /// Training editor model for this row; its Id links the row to the inspection model
            /// that stores the enabled state.
            /// </summary>
            public SolmetorTrainColorMatchEditor.SolmetorColorModel Model { get; set; }

            event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
            {
                add { PropertyChangedPrivate += value; }
                remove { PropertyChangedPrivate -= value; }
            }

            /// <summary>
            /// Starting with an empty handler lets the Checked setter raise the event before any
            /// binding subscribes.
            /// </summary>
            private event PropertyChangedEventHandler PropertyChangedPrivate = (o, e) => { };
        }
    }
}
