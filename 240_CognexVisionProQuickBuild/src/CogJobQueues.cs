/*
 * Lets a user pick one job of a CogJobManager from a sorted drop-down, see its real-time queue
 * capacity, and work on a grid of posted items shown as name and path rows, with new, delete,
 * edit, help and copy actions. Assigning Subject fills the drop-down, subscribes to the manager's
 * job-added and job-removed events, and subscribes to the Changed event of the selected job, whose
 * drop-down index is kept in mPreSelected. Manager and job events may arrive off the UI thread, so
 * they are re-posted with BeginInvoke before any control is touched. Filling the grid, deleting,
 * renaming, adding items and reacting to job state go through empty virtual hooks that a derived
 * form supplies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.Controls.Resources;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild;

public class CogJobQueues : Form
{
    #region Protected members

    protected ComboBox cboJobName;
    protected CheckBox chkDependentToolGroup;
    protected NumericUpDown numResults;
    protected Label lblDescription;
    protected Label lblJob;
    protected Label lblRealtimeQueueSize;
    protected ToolTip toolTip1;

    #endregion

    #region Public event

    public delegate void CogJobManagerEditEventHandler(object sender, CogJobEditToolbarEventArgs args);

    /// <summary>
    /// Event fired when a toggle button is pressed.
    /// </summary>
    [Description("Event fired when a toggle button is pressed.")]
    public event CogJobManagerEditEventHandler ToolbarEvents;

    /// <summary>
    /// Builds the arguments from the button id and pushed state and raises ToolbarEvents
    /// synchronously on the caller's thread; with no subscribers nothing is created or raised.
    /// </summary>
    protected virtual void OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs button, bool pushed)
    {
        if (ToolbarEvents != null)
        {
            CogJobEditToolbarEventArgs args = new CogJobEditToolbarEventArgs(button, pushed);
            ToolbarEvents(this, args);
        }
    }

    #endregion

    #region Protected members

    /// <summary>
    /// The manager whose jobs fill cboJobName; null while the form is detached, and every handler
    /// checks for that before using it.
    /// </summary>
    protected CogJobManager mJobManager;
    protected CogPropertyBrowser mBrowser;
    /// <summary>
    /// Index in cboJobName of the job whose Changed event this form is subscribed to, or -1 when
    /// none is. Because the drop-down is sorted, this index must be recomputed whenever an item is
    /// added or removed, or the next unsubscribe would hit the wrong job.
    /// </summary>
    protected int mPreSelected = -1;

    private Panel panel1;
    protected System.Windows.Forms.ToolBar toolBar1;
    private System.Windows.Forms.ToolBarButton btnNew;
    private System.Windows.Forms.ToolBarButton btnDelete;
    protected System.Windows.Forms.ImageList imageList1;

    private System.Windows.Forms.ToolBarButton btnEdit;
    protected DataGridView dgvItems;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private ContextMenuStrip cmsMenu;
    private ToolStripMenuItem miCopyName;
    private ToolStripMenuItem miCopyPath;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolBarButton btnHelp;
    private DataGridViewTextBoxColumn name;
    private DataGridViewTextBoxColumn path;

    #endregion

    #region Constructor
    /// <summary>
    /// localizeGUI runs after InitializeComponent so that the localized texts replace the texts
    /// that ApplyResources put on the label and check box.
    /// </summary>
    public CogJobQueues()
    {
        InitializeComponent();
        localizeGUI();
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Initialize component
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogJobQueues));
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
        this.lblJob = new Label();
        this.cboJobName = new ComboBox();
        this.chkDependentToolGroup = new CheckBox();
        this.lblRealtimeQueueSize = new Label();
        this.numResults = new NumericUpDown();
        this.lblDescription = new Label();
        this.toolTip1 = new ToolTip(this.components);
        this.panel1 = new Panel();
        this.dgvItems = new DataGridView();
        this.cmsMenu = new ContextMenuStrip(this.components);
        this.miCopyName = new ToolStripMenuItem();
        this.miCopyPath = new ToolStripMenuItem();
        this.toolBar1 = new System.Windows.Forms.ToolBar();
        this.btnNew = new System.Windows.Forms.ToolBarButton();
        this.btnDelete = new System.Windows.Forms.ToolBarButton();
        this.btnEdit = new System.Windows.Forms.ToolBarButton();
        this.btnHelp = new System.Windows.Forms.ToolBarButton();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
        this.name = new DataGridViewTextBoxColumn();
        this.path = new DataGridViewTextBoxColumn();
        ((ISupportInitialize)(this.numResults)).BeginInit();
        this.panel1.SuspendLayout();
        ((ISupportInitialize)(this.dgvItems)).BeginInit();
        this.cmsMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblJob
        // 
        resources.ApplyResources(this.lblJob, "lblJob");
        this.lblJob.Name = "lblJob";
        // 
        // cboJobName
        // 
        resources.ApplyResources(this.cboJobName, "cboJobName");
        this.cboJobName.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cboJobName.Name = "cboJobName";
        this.cboJobName.Sorted = true;
        this.cboJobName.SelectedIndexChanged += new EventHandler(this.cboJobName_SelectedIndexChanged);
        // 
        // chkDependentToolGroup
        // 
        resources.ApplyResources(this.chkDependentToolGroup, "chkDependentToolGroup");
        this.chkDependentToolGroup.Name = "chkDependentToolGroup";
        // 
        // lblRealtimeQueueSize
        // 
        resources.ApplyResources(this.lblRealtimeQueueSize, "lblRealtimeQueueSize");
        this.lblRealtimeQueueSize.Name = "lblRealtimeQueueSize";
        // 
        // numResults
        // 
        resources.ApplyResources(this.numResults, "numResults");

        this.numResults.Maximum = new decimal(new int[] {
                                                            256,
                                                            0,
                                                            0,
                                                            0});
        this.numResults.Minimum = new decimal(new int[] {
                                                            1,
                                                            0,
                                                            0,
                                                            0});
        this.numResults.Name = "numResults";

        this.numResults.Value = new decimal(new int[] {
                                                          20,
                                                          0,
                                                          0,
                                                          0});
        // 
        // lblDescription
        // 
        resources.ApplyResources(this.lblDescription, "lblDescription");
        this.lblDescription.Name = "lblDescription";
        // 
        // panel1
        // 
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Controls.Add(this.dgvItems);
        this.panel1.Controls.Add(this.toolBar1);
        this.panel1.Name = "panel1";
        // 
        // dgvItems
        // 
        this.dgvItems.AllowUserToAddRows = false;
        this.dgvItems.AllowUserToDeleteRows = false;
        this.dgvItems.AllowUserToOrderColumns = true;
        this.dgvItems.AllowUserToResizeRows = false;
        resources.ApplyResources(this.dgvItems, "dgvItems");
        this.dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.dgvItems.BackgroundColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
        this.dgvItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.dgvItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.dgvItems.Columns.AddRange(new DataGridViewColumn[]
            {
                this.name,
                this.path
            });
        this.dgvItems.ContextMenuStrip = this.cmsMenu;
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
        this.dgvItems.DefaultCellStyle = dataGridViewCellStyle2;
        this.dgvItems.Name = "dgvItems";
        dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
        this.dgvItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
        this.dgvItems.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.dgvItems.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvItems_CellBeginEdit);
        this.dgvItems.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvItems_ColumnHeaderMouseClick);
        this.dgvItems.CellMouseEnter += new DataGridViewCellEventHandler(this.dgvItems_CellMouseEnter);
        this.dgvItems.CellEndEdit += new DataGridViewCellEventHandler(this.dgvItems_CellEndEdit);
        this.dgvItems.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvItems_RowHeaderMouseClick);
        // 
        // cmsMenu
        // 
        this.cmsMenu.Items.AddRange(new ToolStripItem[]
            {
                this.miCopyName,
                this.miCopyPath
            });
        this.cmsMenu.Name = "cmsMenu";
        resources.ApplyResources(this.cmsMenu, "cmsMenu");
        this.cmsMenu.Opened += new EventHandler(this.cmsMenu_Opened);
        // 
        // miCopyName
        // 
        this.miCopyName.Name = "miCopyName";
        resources.ApplyResources(this.miCopyName, "miCopyName");
        this.miCopyName.Click += new EventHandler(this.miCopyName_Click);
        // 
        // miCopyPath
        // 
        this.miCopyPath.Name = "miCopyPath";
        resources.ApplyResources(this.miCopyPath, "miCopyPath");
        this.miCopyPath.Click += new EventHandler(this.miCopyPath_Click);
        // 
        // toolBar1
        // 
        this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[]
            {
                this.btnNew,
                this.btnDelete,
                this.btnEdit,
                this.btnHelp
            });
        resources.ApplyResources(this.toolBar1, "toolBar1");
        this.toolBar1.ImageList = this.imageList1;
        this.toolBar1.Name = "toolBar1";
        this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
        // 
        // btnNew
        // 
        resources.ApplyResources(this.btnNew, "btnNew");
        this.btnNew.Name = "btnNew";
        this.btnNew.Tag = "New";
        // 
        // btnDelete
        // 
        resources.ApplyResources(this.btnDelete, "btnDelete");
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Tag = "Delete";
        // 
        // btnEdit
        // 
        resources.ApplyResources(this.btnEdit, "btnEdit");
        this.btnEdit.Name = "btnEdit";
        this.btnEdit.Tag = "Edit";
        // 
        // btnHelp
        // 
        resources.ApplyResources(this.btnHelp, "btnHelp");
        this.btnHelp.Name = "btnHelp";
        this.btnHelp.Tag = "Help";
        // 
        // imageList1
        // 

        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.White;
        this.imageList1.Images.SetKeyName(0, "");
        this.imageList1.Images.SetKeyName(1, "");
        this.imageList1.Images.SetKeyName(2, "Unknown.ico");
        this.imageList1.Images.SetKeyName(3, "Pencil.png");
        // 
        // dataGridViewTextBoxColumn1
        // 
        this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        this.dataGridViewTextBoxColumn1.FillWeight = 80F;
        resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
        this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
        this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // dataGridViewTextBoxColumn2
        // 
        this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
        this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
        this.dataGridViewTextBoxColumn2.ReadOnly = true;
        this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // name
        // 
        this.name.FillWeight = 80F;
        resources.ApplyResources(this.name, "name");
        this.name.Name = "name";
        this.name.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // path
        // 
        resources.ApplyResources(this.path, "path");
        this.path.Name = "path";
        this.path.ReadOnly = true;
        this.path.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // CogJobQueues
        // 
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.lblDescription);
        this.Controls.Add(this.lblRealtimeQueueSize);
        this.Controls.Add(this.numResults);
        this.Controls.Add(this.chkDependentToolGroup);
        this.Controls.Add(this.cboJobName);
        this.Controls.Add(this.lblJob);
        this.Controls.Add(this.panel1);
        this.Name = "CogJobQueues";
        ((ISupportInitialize)(this.numResults)).EndInit();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        ((ISupportInitialize)(this.dgvItems)).EndInit();
        this.cmsMenu.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion

    #region Properties

    /// <summary>
    /// Attaches the form to a job manager, or detaches it when set to null. Setting the same
    /// manager again does nothing, which keeps event handlers from being subscribed twice.
    /// </summary>
    public CogJobManager Subject
    {
        get => mJobManager;
        set
        {
            if (mJobManager == value)
            {
                return;
            }

            if (mJobManager != null)
            {
                RemoveJobManagerEvents();
                if (mPreSelected > -1)
                {
                    // The old job is found by name from the drop-down before Items.Clear empties
                    // it; this is the only place the previous job's Changed handler can still be
                    // reached.
                    RemoveJobEvents(mJobManager.Job(cboJobName.Items[mPreSelected] as string));
                }
                mPreSelected = -1;
            }

            mJobManager = value;
            if (mJobManager != null)
            {
                // DependentMode dereferences mJobManager, so it is read only after a non-null
                // manager is stored.
                chkDependentToolGroup.Visible = DependentMode;
            }

            // Items.Clear resets SelectedIndex to -1, and the selection handler returns early at
            // -1. For that reason mPreSelected is reset when the old manager is detached, so that
            // setting SelectedIndex below runs the handler for the first job.
            cboJobName.Items.Clear();
            // The capacity box stays disabled until a job is selected and found to be stopped.
            numResults.Enabled = false;

            if (value == null)
            {
                // 1 is the box's minimum; a value below 1 would be rejected by the NumericUpDown.
                numResults.Value = 1;
                return;
            }

            for (int i = 0; i < mJobManager.JobCount; i++)
            {
                // cboJobName is sorted, so insertion order is lost and the manager's job 0 need
                // not end up at index 0; jobs are therefore always looked up by name, never by
                // index.
                cboJobName.Items.Add(mJobManager.Job(i).Name);
            }

            AddJobManagerEvents();

            // With no jobs the drop-down stays empty and mPreSelected stays -1.
            if (cboJobName.Items.Count >= 1)
            {
                cboJobName.SelectedIndex = 0;
            }

            // The index is recorded before AddJobEvents. Assigning SelectedIndex = 0 above already
            // ran the selection handler and attached the job, so this path detaches it first to
            // keep a single attachment.
            mPreSelected = cboJobName.SelectedIndex;

            if (cboJobName.Items.Count >= 1)
            {
                CogJob tempCogJob = mJobManager.Job(cboJobName.SelectedItem as string);

                // The job's capacity must lie within the box's range of 1 to 256, or assigning
                // Value throws.
                numResults.Value = tempCogJob.OwnedIndependent.RealTimeQueueCapacity;
                // Capacity can only be edited while the job is stopped.
                numResults.Enabled = tempCogJob.State == CogJobStateConstants.Stopped;
                RemoveJobEvents(tempCogJob);
                AddJobEvents(tempCogJob);
            }
        }
    }
    #endregion

    #region ShowToolTips
    /// <summary>
    /// All number box's inner controls we need setting
    /// </summary>
    /// <param name="ct">numberbox</param>
    /// <param name="text">tooltip text</param>
    private void showNumberBoxToolTips(Control ct, string text)
    {
        // Sets the tooltip on each direct child of ct rather than on ct itself; an empty text
        // clears it.
        foreach (Control child in ct.Controls)
        {
            toolTip1.SetToolTip(child, text);
        }
    }


    /// <summary>
    /// Hook for derived forms; called last by ShowToolTips with the same flag.
    /// </summary>
    protected virtual void ShowTips(bool show)
    {
    }

    /// <summary>
    /// When show is false each tooltip is set to the empty string, which clears it.
    /// </summary>
    public void ShowToolTips(bool show)
    {
        toolTip1.SetToolTip(lblJob, show ? CogLocalizer.GetString(typeof(CogResourceKeys), "RkLblJob") : "");
        toolTip1.SetToolTip(cboJobName, show ? CogLocalizer.GetString(typeof(CogResourceKeys), "RkCboJobName") : "");
        toolTip1.SetToolTip(lblRealtimeQueueSize, show ? CogLocalizer.GetString(typeof(CogResourceKeys), "RkLblRealtimeQueueSize") : "");
        showNumberBoxToolTips(numResults, show ? CogLocalizer.GetString(typeof(CogResourceKeys), "RkNumResults") : "");
        toolTip1.SetToolTip(lblDescription, show ? CogLocalizer.GetString(typeof(CogResourceKeys), "RkLblDescription") : "");
        ShowTips(show);
    }
    #endregion

    #region GUI Helpers

    #region localizeGUI
    private void localizeGUI()
    {
        lblRealtimeQueueSize.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RklblRealtimeQueueSizeCogJobQuesGUI");
        lblJob.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RklblJobGUI");
        chkDependentToolGroup.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkchkDependentToolGroupGUI");
    }
    #endregion

    #endregion

    #region Private members

    #region AddJobManagerEvents
    private void AddJobManagerEvents()
    {
        mJobManager.JobAdded += new CogJobManager.CogJobAddedEventHandler(this.mJobManager_JobAdded);
        mJobManager.JobRemoved += new CogJobManager.CogJobRemovedEventHandler(this.mJobManager_JobRemoved);
    }
    #endregion

    #region RemoveJobManagerEvents
    private void RemoveJobManagerEvents()
    {
        // Unsubscribing with a new delegate instance works because delegates compare equal by
        // target and method.
        mJobManager.JobAdded -= new CogJobManager.CogJobAddedEventHandler(this.mJobManager_JobAdded);
        mJobManager.JobRemoved -= new CogJobManager.CogJobRemovedEventHandler(this.mJobManager_JobRemoved);
    }
    #endregion

    #region AddJobEvents
    /// <summary>
    /// Subscribing twice would make every change handled twice, so callers pair this with
    /// RemoveJobEvents.
    /// </summary>
    private void AddJobEvents(CogJob job)
    {
        job.Changed += new CogChangedEventHandler(mCogJob_Changed);
    }
    #endregion

    #region RemoveJobEvents
    private void RemoveJobEvents(CogJob job)
    {
        job.Changed -= new CogChangedEventHandler(mCogJob_Changed);
    }
    #endregion

    #region JobChangedEventHandler
    /// <summary>
    /// Runs on the UI thread. It returns when the manager has been detached while the call was
    /// queued. The switch compares the whole StateFlags value, so each case runs only when
    /// StateFlags equals that exact value.
    /// </summary>
    private void JobChangedEventHandler(CogJob job, CogChangedEventArgs e)
    {
        if (mJobManager == null)
        {
            return;
        }

        switch (e.StateFlags)
        {
            case 128L:
            {
                // Passes true to the hook only when the job is stopped.
                ChangeControlsState(job.State == CogJobStateConstants.Stopped);
                break;
            }
            case 2048L:
            {
                // Tag holds a non-null value only while Value is being assigned and is null again
                // afterwards.
                numResults.Tag = "1";
                numResults.Value = job.OwnedIndependent.RealTimeQueueCapacity;
                numResults.Tag = null;
                numResults.Enabled = job.State == CogJobStateConstants.Stopped;
                break;
            }
        }
    }
    #endregion

    #region mCogJob_Changed
    private delegate void JobChangedHandler(object sender, CogChangedEventArgs e);

    /// <summary>
    /// Called from a non-UI thread, it queues itself onto the UI thread and returns at once; the
    /// queued call takes the else branch. Both calls run inside this try, so errors during handling
    /// are caught on the UI thread as well.
    /// </summary>
    private void mCogJob_Changed(object sender, CogChangedEventArgs e)
    {
        try
        {
            if (InvokeRequired)
            {
                BeginInvoke(new JobChangedHandler(mCogJob_Changed), sender, e);
            }
            else
            {
                JobChangedEventHandler(sender as CogJob, e);
            }
        }
        catch (Exception ex)
        {
            // Errors after the form was detached are dropped without a message.
            if (mJobManager == null)
            {
                return;
            }
            displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMCogJob_ChangedJobQueues"), ex.Message));
        }
    }
    #endregion

    #region JobAdded
    private delegate void UpdateString(string text);

    /// <summary>
    /// Adding a name to the sorted drop-down can shift the current selection. Example: with items
    /// B, C and C selected at 1, adding A gives A, B, C with C at 2, so mPreSelected becomes 2. It
    /// is updated before SelectedItem is reassigned, so the selection handler sees an unchanged
    /// index and returns without subscribing again.
    /// </summary>
    private void JobAdded(string name)
    {
        if (mJobManager == null)
        {
            return;
        }

        object saveSelection = cboJobName.SelectedItem;
        cboJobName.Items.Add(name);
        mPreSelected = saveSelection == null ? -1 : cboJobName.Items.IndexOf(saveSelection);
        cboJobName.SelectedItem = saveSelection;
    }
    #endregion

    #region mJobManager_JobAdded
    /// <summary>
    /// Only the job name is passed across threads to JobAdded.
    /// </summary>
    private void mJobManager_JobAdded(object sender, CogJobManagerActionEventArgs e)
    {
        try
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateString(JobAdded), e.Job.Name);
            }
            else
            {
                JobAdded(e.Job.Name);
            }
        }
        catch (Exception ex)
        {
            if (mJobManager == null)
            {
                return;
            }
            displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMJobManager_JobAddedJobQueues"), ex.Message));
        }
    }
    #endregion

    #region JobRemoved
    /// <summary>
    /// If the removed job was the selected one, the grid is emptied and disabled and the capacity
    /// box is reset; otherwise only the selection index is re-derived, for example C moves from 2
    /// to 1 when A is removed from A, B, C.
    /// </summary>
    private void JobRemoved(string name)
    {
        if (mJobManager == null)
        {
            return;
        }

        try
        {
            object oldSelection = cboJobName.SelectedItem;
            cboJobName.Items.Remove(name);

            if (((string)oldSelection) == name)
            {
                dgvItems.Rows.Clear();
                // The selection handler returns early on -1, so no job gets subscribed here.
                cboJobName.SelectedIndex = -1;
                mPreSelected = -1;
                numResults.Enabled = false;
                numResults.Value = 1;
                dgvItems.Enabled = false;
            }
            else
            {
                mPreSelected = oldSelection == null ? -1 : cboJobName.Items.IndexOf(oldSelection);
                cboJobName.SelectedItem = oldSelection;
            }
        }
        catch (Exception ex)
        {
            displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkJobRemovedCogJobQueues"), ex.Message));
        }
    }
    #endregion

    #region mJobManager_JobRemoved
    private void mJobManager_JobRemoved(object sender, CogJobManagerActionEventArgs e)
    {
        try
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateString(JobRemoved), e.Job.Name);
            }
            else
            {
                JobRemoved(e.Job.Name);
            }
        }
        catch (Exception ex)
        {
            if (mJobManager == null)
            {
                return;
            }
            displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMJobManager_JobRemovedCogJobQueues"), ex.Message));
        }
    }
    #endregion

    #region cboJobName_SelectedIndexChanged
    /// <summary>
    /// Ignores a cleared selection and a re-selection of the same index. Otherwise it unsubscribes
    /// the job at the old index, looked up by name before mPreSelected changes, then subscribes the
    /// new job and asks the derived form to fill the grid.
    /// </summary>
    private void cboJobName_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cboJobName.SelectedIndex < 0 || cboJobName.SelectedIndex == mPreSelected)
        {
            return;
        }

        if (mPreSelected > -1)
        {
            RemoveJobEvents(mJobManager.Job(cboJobName.Items[mPreSelected] as string));
        }

        mPreSelected = cboJobName.SelectedIndex;

        CogJob tempCogJob = mJobManager.Job(cboJobName.SelectedItem as string);
        AddJobEvents(tempCogJob);
        FillInQueue(tempCogJob);
    }
    #endregion

    #region GUI Helpers
    #region ChangeControlsState
    /// <summary>
    /// Hook given true when the job is stopped and false otherwise.
    /// </summary>
    protected virtual void ChangeControlsState(bool state)
    {
    }
    #endregion

    #region FillInQueue
    /// <summary>
    /// Hook that fills the grid for the given job; called after a selection change and after
    /// Delete.
    /// </summary>
    protected virtual void FillInQueue(CogJob job)
    {
    }
    #endregion

    #region ShowEditResultsQueue
    /// <summary>
    /// Hook run by the New toolbar button.
    /// </summary>
    protected virtual void ShowEditResultsQueue()
    {
    }
    #endregion

    #region RemoveName
    /// <summary>
    /// Hook called once for each distinct row selected when Delete is pressed, with that row's
    /// name.
    /// </summary>
    protected virtual void RemoveName(string name)
    {
    }
    #endregion

    #region RenameLink
    /// <summary>
    /// Hook called when a name cell edit ends; the two names may be equal when nothing was changed
    /// or the edit was left empty.
    /// </summary>
    protected virtual void RenameLink(string oldname, string newname)
    {
    }
    #endregion

    #endregion

    #endregion

    #region Protected methods

    /// <summary>
    /// Requires a non-null Subject; it dereferences mJobManager.
    /// </summary>
    protected bool DependentMode
    {
        get => mJobManager.OperatingMode == CogOperatingModeConstants.Dependent;
    }

    /// <summary>
    /// Shows a modal message box owned by this form.
    /// </summary>
    protected void displayMessage(string msg)
    {
        MessageBox.Show(this, msg, CogLocalizer.GetString(typeof(CogResourceKeys), "RkDisplayMessageCogJobQueues"));
    }

    /// <summary>
    /// Returns a name one above the highest PostedItemN number in the grid. Example: rows
    /// PostedItem1 and PostedItem3 give values 2 and 4, so the result is PostedItem4; an empty grid
    /// gives PostedItem1. A suffix that does not parse counts as 0, which gives 1 and never raises
    /// the result.
    /// </summary>
    protected string GetNextLinkName()
    {
        int maxValue = 1;
        foreach (DataGridViewRow dgr in dgvItems.Rows)
        {
            string name = dgr.Cells[0].Value.ToString();
            if (name.StartsWith("PostedItem"))
            {
                int value = 0;
                // 10 is the length of the PostedItem prefix.
                int.TryParse(name.Substring(10, name.Length - 10), out value);
                value++;
                if (value > maxValue)
                {
                    maxValue = value;
                }
            }
        }
        return $"PostedItem{maxValue}";
    }

    /// <summary>
    /// Dispatches on the Tag strings assigned to the buttons in InitializeComponent.
    /// </summary>
    private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
    {
        string tag = e.Button.Tag.ToString();
        switch (tag)
        {
            case "New":
            {
                ShowEditResultsQueue();
                break;
            }
            case "Delete":
            {
                int nameIndex = dgvItems.Columns["name"].Index;
                int pathIndex = dgvItems.Columns["path"].Index;
                List<int> indices = new List<int>();
                // A cell in either column selects its row; the list keeps each row index once, so
                // two cells in one row delete one name.
                foreach (DataGridViewCell dgc in dgvItems.SelectedCells)
                {
                    if (!indices.Contains(dgc.RowIndex))
                    {
                        indices.Add(dgc.RowIndex);
                    }
                }
                foreach (int index in indices)
                {
                    string name = dgvItems.Rows[index].Cells[nameIndex].Value.ToString();
                    RemoveName(name);
                }
                // The grid is rebuilt once, after all names are removed, so the saved row indices
                // stay valid during the loop.
                FillInQueue(mJobManager.Job(cboJobName.SelectedItem as string));
                break;
            }
            case "Edit":
            {
                if (dgvItems.SelectedCells.Count > 0)
                {
                    // Edits the first selected cell; the path column is read-only, so only a name
                    // cell can actually be edited.
                    dgvItems.CurrentCell = dgvItems.SelectedCells[0];
                    dgvItems.BeginEdit(false);
                }
                break;
            }
            case "Help":
            {
                CogBrowsigator browser = null;
                CogBrowsigator.ShowMenuHelper(this, ref browser, new Point(e.Button.Rectangle.Left, e.Button.Rectangle.Bottom),
                    "Configuring Posted Items", CogLocalizer.GetString(typeof(CogResourceKeys), "RkBrowsigatorPostedItems"), "VisionPro.Documentation.chm",
                    "/html/eca8ee2f-6f31-45ac-a140-5b02a2d77baa.htm##configuring_the_posted_items");
                break;
            }
        }
    }

    /// <summary>
    /// Renames only the first vision tool link whose SourcePath matches path exactly (ordinal
    /// string comparison); with no match nothing changes.
    /// </summary>
    protected static void ChangeVTLinkName(string path, string newname, CogJob job)
    {
        for (int i = 0; i < job.VisionToolLinkCount; i++)
        {
            Implementation.CogVTLink temp = job.VisionToolLink(i);
            if (temp.SourcePath == path)
            {
                temp.LinkName = newname;
                break;
            }
        }
    }


    #endregion

    #region Private members

    #region dataGridView1
    /// <summary>
    /// Name held between CellBeginEdit and CellEndEdit so that the rename hook receives both old
    /// and new names.
    /// </summary>
    private string mOldLinkName;

    private void dgvItems_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
        // Cells[0] is the name column by index, which stays the same when the user reorders
        // columns on screen.
        mOldLinkName = dgvItems.Rows[e.RowIndex].Cells[0].Value.ToString();
    }

    private void dgvItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        string newLinkName = string.Empty;
        if (dgvItems.Rows[e.RowIndex].Cells[0].Value != null)
        {
            newLinkName = dgvItems.Rows[e.RowIndex].Cells[0].Value.ToString();
        }

        // An empty edit is undone by writing the old name back into the cell.
        if (string.IsNullOrEmpty(newLinkName))
        {
            newLinkName = mOldLinkName;
            dgvItems.Rows[e.RowIndex].Cells[0].Value = newLinkName;
        }
        RenameLink(mOldLinkName, newLinkName);
    }

    private void dgvItems_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
    {
        // Column 1 is the path column; row -1 is the header row.
        if (e.ColumnIndex == 1 && e.RowIndex > -1)
        {
            dgvItems.Rows[e.RowIndex].Cells[1].ToolTipText = dgvItems.Rows[e.RowIndex].Cells[1].Value.ToString();
        }
    }

    /// <summary>
    /// Both copy items are enabled only when at least one cell is selected.
    /// </summary>
    private void cmsMenu_Opened(object sender, EventArgs e)
    {
        if (dgvItems.SelectedCells.Count > 0)
        {
            miCopyName.Enabled = true;
            miCopyPath.Enabled = true;
        }
        else
        {
            miCopyName.Enabled = false;
            miCopyPath.Enabled = false;
        }
    }

    /// <summary>
    /// Copies the selected name cells, one per line, in SelectedCells order. If only path cells are
    /// selected, the text is empty and the clipboard is left unchanged.
    /// </summary>
    private void miCopyName_Click(object sender, EventArgs e)
    {
        if (dgvItems.SelectedCells.Count < 1)
        {
            return;
        }
        StringBuilder sb = new StringBuilder(string.Empty);
        foreach (DataGridViewCell dgc in dgvItems.SelectedCells)
        {
            if (dgc.ColumnIndex == dgvItems.Columns["name"].Index)
            {
                sb.AppendLine($"{dgc.Value.ToString()}");
            }
        }
        string copytext = sb.ToString();
        if (!string.IsNullOrEmpty(copytext))
        {
            Clipboard.SetText(copytext);
        }
    }

    /// <summary>
    /// Like miCopyName_Click but for the path column; the empty-text check is what guards an empty
    /// selection here.
    /// </summary>
    private void miCopyPath_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        foreach (DataGridViewCell dgc in dgvItems.SelectedCells)
        {
            if (dgc.ColumnIndex == dgvItems.Columns["path"].Index)
            {
                sb.AppendLine($"{dgc.Value.ToString()}");
            }
        }
        string copytext = sb.ToString();
        if (!string.IsNullOrEmpty(copytext))
        {
            Clipboard.SetText(copytext);
        }
    }

    /// <summary>
    /// Alt+click sorts by the column, reversing an ascending sort; Alt must be the only modifier
    /// held. A plain click flips the selection of each cell in the column, so a partly selected
    /// column comes out inverted, not fully selected.
    /// </summary>
    private void dgvItems_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (ModifierKeys == Keys.Alt)
        {
            if (dgvItems.SortedColumn == dgvItems.Columns[e.ColumnIndex]
                && dgvItems.SortOrder == SortOrder.Ascending)
            {
                dgvItems.Sort(dgvItems.Columns[e.ColumnIndex], System.ComponentModel.ListSortDirection.Descending);
            }
            else
            {
                dgvItems.Sort(dgvItems.Columns[e.ColumnIndex], System.ComponentModel.ListSortDirection.Ascending);
            }
        }
        else
        {
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                row.Cells[e.ColumnIndex].Selected = !row.Cells[e.ColumnIndex].Selected;
            }
        }
    }

    /// <summary>
    /// Flips the selection of each cell in the clicked row.
    /// </summary>
    private void dgvItems_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        foreach (DataGridViewColumn dgc in dgvItems.Columns)
        {
            dgvItems.Rows[e.RowIndex].Cells[dgc.Index].Selected = !dgvItems.Rows[e.RowIndex].Cells[dgc.Index].Selected;
        }
    }
    #endregion

    #endregion
}
