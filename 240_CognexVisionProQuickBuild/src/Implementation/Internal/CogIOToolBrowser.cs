/*
 * Provides a modal form where the user picks a job, browses its tool group's properties in a
 * property grid, and raises AddRealTimeQueueEvent with the selected property path and the job
 * index. Jobs are added to the combo in manager order with sorting off, so the combo index is the
 * job index. The filter combo and the grid's filter threshold are kept in step by two handlers
 * that assign only when the values differ, which stops them from triggering each other endlessly.
 * The form subscribes to the job manager's Changed event in its constructor and unsubscribes in
 * Dispose. Run-state changes enable Add only while the jobs are stopped.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    using Resources = Cognex.VisionPro.QuickBuild.Controls.Resources;

	/// <summary>
	/// The ToolBrowser provides an implementation to browse Owned Tools and their
	/// properties.  A user may select a property in the browser view that may be
    /// used to map a QB value to an IO logical value. The result is appended to 
    /// the IO list view.
	/// </summary>
    public class CogIOToolBrowser : System.Windows.Forms.Form
	{
        /// <summary>
        /// The receiver gets the converted property path and the index of the job that owns it.
        /// </summary>
        public delegate void CogAddToQueueEventHandler(object sender, IOQueueEventArg e);

        /// <summary>
        /// Read-only pair of the path and the job index, fixed at construction.
        /// </summary>
        public class IOQueueEventArg
        {
            string _path;
            int _jobIndex;

            public IOQueueEventArg(string path, int index)
            {
                _path = path;
                _jobIndex = index;
            }
            public string ToolPath
            {
                get { return _path; }
            }

            public int JobIndex
            {
                get { return _jobIndex; }
            }
        }

        /// <summary>
        /// Raised when the Add button is pressed with a property selected.
        /// </summary>
        [Description("Event fired when the Add To Realtime Queue button is pressed.")]
        public event CogAddToQueueEventHandler AddRealTimeQueueEvent;


        public void ShowToolTips(bool show)
        {
            // Passing false sets an empty tooltip, which hides the tooltip text.
            toolTip1.SetToolTip(lblJob, show ? CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkLblJob) : "");
            toolTip1.SetToolTip(cboJobName, show ? CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkCboJobName) : "");
        }

        private Button btnAddToIOQueue;
        private Button btnClose;
        private CogPropertyGrid cogPropertyGrid1;
        protected ComboBox cboJobName;
        protected Label lblJob;
        private ToolTip toolTip1;

        /// <summary>
        /// Set once in the constructor. The Changed handler subscribed there is removed in Dispose.
        /// </summary>
        private CogJobManager _jobManager;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripLabel filterViewCaption;
        private System.Windows.Forms.ToolStripComboBox filterView;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The manager must not be null, because its Changed event is subscribed to before any
        /// other use of it.
        /// </summary>
        public CogIOToolBrowser(CogJobManager manager)
            : base()
        {
            InitializeComponent();

            _jobManager = manager;
            manager.Changed += new CogChangedEventHandler(CogJobManager_Changed);
            // Items follow job order, and with Sorted = false a combo index maps straight to
            // JobManager.Job(index).
            for (Int32 jobIndex = 0; jobIndex < _jobManager.JobCount; jobIndex++)
                cboJobName.Items.Add(_jobManager.Job(jobIndex).Name);

            // With no jobs nothing is selected, the grid subject stays null and the title keeps
            // its designer value.
            if (_jobManager.JobCount > 0)
            {
                // Changing SelectedIndex from -1 to 0 raises cboJobName_SelectedIndexChanged,
                // which already sets the subject and the title. The next lines set them again.
                this.cboJobName.SelectedIndex = 0;
                cogPropertyGrid1.Subject = _jobManager.Job(0).VisionTool as CogToolGroup;
                CogJob job = _jobManager.Job(this.cboJobName.SelectedIndex);
                this.Text = string.Format(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkMBrowserShowEditResultsQueueCogJobQueues), job.Name);
            }

            // Must come before FilterThresholdChanged because it fills the filterView items.
            // Setting SelectedIndex 1 or 2 on an empty combo would throw.
            localizeGUI();

            // Brings the combo in line with the grid's current threshold before the grid's change
            // event is hooked.
            FilterThresholdChanged();
            cogPropertyGrid1.FilterThresholdChanged += new System.EventHandler(cogPropertyGrid1_FilterThresholdChanged);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // Unsubscribing stops the manager from calling into a disposed form.
                if (_jobManager != null)
                    _jobManager.Changed -= new CogChangedEventHandler(CogJobManager_Changed);
            }
            base.Dispose(disposing);
        }

        #region ComponentDesigner generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIOToolBrowser));
            this.btnAddToIOQueue = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.cboJobName = new System.Windows.Forms.ComboBox();
            this.cogPropertyGrid1 = new Cognex.VisionPro.Implementation.Internal.CogPropertyGrid();
            this.lblJob = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this.filterViewCaption = new System.Windows.Forms.ToolStripLabel();
            this.filterView = new System.Windows.Forms.ToolStripComboBox();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddToIOQueue
            // 
            this.btnAddToIOQueue.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAddToIOQueue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAddToIOQueue.Location = new System.Drawing.Point(41, 450);
            this.btnAddToIOQueue.Name = "btnAddToIOQueue";
            this.btnAddToIOQueue.Size = new System.Drawing.Size(186, 38);
            this.btnAddToIOQueue.TabIndex = 2;
            this.btnAddToIOQueue.Click += new System.EventHandler(this.btnAddToIOQueue_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(313, 450);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(102, 38);
            this.btnClose.TabIndex = 4;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cboJobName
            // 
            this.cboJobName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.cboJobName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboJobName.ItemHeight = 13;
            this.cboJobName.Location = new System.Drawing.Point(0, 50);
            this.cboJobName.Name = "cboJobName";
            this.cboJobName.Size = new System.Drawing.Size(471, 21);
            this.cboJobName.Sorted = false;
            this.cboJobName.TabIndex = 5;
            this.cboJobName.SelectedIndexChanged += new System.EventHandler(this.cboJobName_SelectedIndexChanged);
            // 
            // cogPropertyGrid1
            // 
            this.cogPropertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.cogPropertyGrid1.Location = new System.Drawing.Point(2, 77);
            this.cogPropertyGrid1.Name = "cogPropertyGrid1";
            this.cogPropertyGrid1.Size = new System.Drawing.Size(469, 349);
            this.cogPropertyGrid1.Subject = null;
            this.cogPropertyGrid1.TabIndex = 6;
            // 
            // lblJob
            // 
            this.lblJob.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblJob.Location = new System.Drawing.Point(-1, 35);
            this.lblJob.Name = "lblJob";
            this.lblJob.Size = new System.Drawing.Size(118, 12);
            this.lblJob.TabIndex = 7;
            this.lblJob.Text = "Job:";
            // 
            // _toolStrip
            // 
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterViewCaption,
            this.filterView});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(475, 25);
            this._toolStrip.TabIndex = 9;
            this._toolStrip.Text = "toolStrip1";
            // 
            // filterViewCaption
            // 
            this.filterViewCaption.Name = "filterViewCaption";
            this.filterViewCaption.Size = new System.Drawing.Size(46, 22);
            this.filterViewCaption.Text = "Browse:";
            // 
            // filterView
            // 
            this.filterView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterView.Name = "filterView";
            this.filterView.Size = new System.Drawing.Size(200, 25);
            this.filterView.SelectedIndexChanged += new System.EventHandler(this.filterView_SelectedIndexChanged);
            // 
            // CogIOToolBrowser
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(475, 504);
            this.Controls.Add(this._toolStrip);
            this.Controls.Add(this.lblJob);
            this.Controls.Add(this.cogPropertyGrid1);
            this.Controls.Add(this.cboJobName);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAddToIOQueue);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(200, 512);
            this.Name = "CogIOToolBrowser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region event handlers

        private void cogPropertyGrid1_FilterThresholdChanged(object sender, EventArgs e)
        {
            FilterThresholdChanged();
        }

        /// <summary>
        /// Maps the grid threshold to a combo row: BelowFifty goes to 1, BelowHundred to 2, and
        /// anything else to 0. The rows follow the order of the items added in localizeGUI.
        /// </summary>
        private void FilterThresholdChanged()
        {
            int selectedIndex = -1;
            switch (cogPropertyGrid1.FilterThreshold)
            {
                case CogFilterThresholdConstants.BelowFifty:
                    selectedIndex = 1;
                    break;
                case CogFilterThresholdConstants.BelowHundred:
                    selectedIndex = 2;
                    break;
                default:
                    selectedIndex = 0;
                    break;
            }
            // Assigning only on a difference stops the two handlers from calling each other in a
            // loop.
            if (filterView.SelectedIndex != selectedIndex)
                filterView.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Reverse of FilterThresholdChanged. Index 0, or -1 with nothing selected, maps to
        /// NoThreshold.
        /// </summary>
        private void filterView_SelectedIndexChanged(object sender, EventArgs e)
        {
            CogFilterThresholdConstants newFilter;
            switch (filterView.SelectedIndex)
            {
                case 1:
                    newFilter = CogFilterThresholdConstants.BelowFifty;
                    break;
                case 2:
                    newFilter = CogFilterThresholdConstants.BelowHundred;
                    break;
                default:
                    newFilter = CogFilterThresholdConstants.NoThreshold;
                    break;
            }
            if (cogPropertyGrid1.FilterThreshold != newFilter)
                cogPropertyGrid1.FilterThreshold = newFilter;
        }

        private void localizeGUI()
        {
            lblJob.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RklblJobGUI);
            btnAddToIOQueue.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkbtnAddToIOQueueGUI);
            btnClose.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkbtnClosePropertyBrowserGUI);

            filterViewCaption.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkIOToolBrowserFilterView);
            // This order fixes the index mapping used by both filter handlers: 0 is all, 1 is
            // expand and 2 is typical.
            filterView.Items.AddRange(new object[] {
                CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkIOToolBrowserFilterViewAll),
                CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkIOToolBrowserFilterViewExpand),
                CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkIOToolBrowserFilterViewTypical)
            });
        }

        /// <summary>
        /// Event handler for Close button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // btnClose carries DialogResult.OK, so the click also closes the modal dialog. The
            // grid's subject is detached first.
            cogPropertyGrid1.Subject = null;
        }
        /// <summary>
        /// Event handler for Add button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void btnAddToIOQueue_Click(object sender, System.EventArgs e)
        {
            // An empty converted path raises nothing, and so does an add while no handler is
            // attached.
            string selectedPropertyStr = Cognex.VisionPro.Implementation.Internal.CogToolTerminals.ConvertMemberInfosToPath(cogPropertyGrid1.SelectedProperty.Path);
            if ((string.Empty != selectedPropertyStr) && (AddRealTimeQueueEvent != null))
                AddRealTimeQueueEvent(this, new IOQueueEventArg(selectedPropertyStr, this.cboJobName.SelectedIndex));
        }

        /// <summary>
        /// Enables the Add button only while the jobs are stopped.  Because the job manager events can be received
        /// from secondary threads, this is called through BeginInvoke when invoke is required.
        /// </summary>
        private void CogJobManagerRunStateChanged()
        {
            // Runs on the UI thread, either directly or through BeginInvoke from
            // CogJobManager_Changed.
            if (this._jobManager.JobsRunningState == CogJobsRunningStateConstants.Stopped)
            {
                this.btnAddToIOQueue.Enabled = true;
            }
            else
            {
                this.btnAddToIOQueue.Enabled = false;
            }
        }

        /// <summary>
        /// Called when the job manager has changed.  Because the event may arrive
        /// on a different thread, we need to execute Invoke to change this control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CogJobManager_Changed(object sender, CogChangedEventArgs e)
        {
            // StateFlags is compared as a whole value, so only an exact 262144L refreshes the Add
            // button. 256L, and any combined value, leave it unchanged.
            switch (e.StateFlags)
            {
                case 256L:
                    {
                        break;
                    }
                case 262144L:
                    {
                        // Both branches do the same thing: they run the refresh directly on the UI
                        // thread or queue it with BeginInvoke from another thread.
                        if (this._jobManager.JobsRunningState == CogJobsRunningStateConstants.Stopped)
                        {
                            if (!InvokeRequired)
                            {
                                CogJobManagerRunStateChanged();
                            }
                            else
                            {
                                BeginInvoke(new MethodInvoker(CogJobManagerRunStateChanged));
                            }                                
                        }
                        else
                        {
                            if (InvokeRequired)
                            {
                                BeginInvoke(new MethodInvoker(CogJobManagerRunStateChanged));
                            }
                            else
                            {
                                CogJobManagerRunStateChanged();
                            }
                        }
                        break;
                    }
                default:
                    break;
            }

        }

        /// <summary>
        /// Event listner for combo box item selection.  Sets the selected job index so that we can find the link later.
        /// </summary>
        private void cboJobName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The combo index doubles as the job index, and a new job resets the title and the
            // grid to that job's tool group.
            CogJob job = _jobManager.Job(this.cboJobName.SelectedIndex);
            this.Text = string.Format(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkMBrowserShowEditResultsQueueCogJobQueues), job.Name);
            this.cogPropertyGrid1.Subject = job.VisionTool as CogToolGroup;
        }

        #endregion
    }
}
