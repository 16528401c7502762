/*
 * Lets the user choose whether the sensor goes online at startup and which job, if any, loads at
 * startup, with the jobs shown as a tree. The StartupController created in the constructor drives
 * this control through the IStartupSettingsView members: it pushes the job list, selection, source
 * and loading state in, and reads Online and CurrentJob back on closing. A change to either check
 * box or to the tree selection schedules a deferred validation that sets IsValid and raises
 * IsValidChanged. Permission updates enable or disable the online box and the job tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class StartupControl : UserControl, IStartupSettingsView, IFenvavelPermissionBased
    {
        #region Private Members

        /// <summary>
        /// Maps each job passed to SetJobList, at any depth, to the tree node built for it, so the
        /// CurrentJob setter can select a job by its object; rebuilt on every SetJobList.
        /// </summary>
        private readonly Dictionary<StartupJobNode, RadTreeNode> mNodeMapping;

        private bool mJobListEnabled;
        private StartupJobSource mSource;

        /// <summary>
        /// Request counter for ValidateSettingsAsync: a request validates only if its number is
        /// still the latest when its continuation runs.
        /// </summary>
        private uint mValidationRequest;

        private bool mIsValid;
        private bool mIsLoading;

        private readonly StartupController mController;

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private Cognex.InSight.Controls.UI.CheckBox chkOnline;
        private Cognex.InSight.Controls.UI.TreeView treeJobs;
        private Cognex.InSight.Controls.UI.CheckBox chkLoadJob;

        #endregion

        public StartupControl()
        {
            mNodeMapping = new Dictionary<StartupJobNode, RadTreeNode>();

            InitializeComponent();

            // Binds the tree's Enabled state to the load-job check box, so unchecking the box
            // greys out the tree.
            treeJobs.DataBindings.Add("Enabled", chkLoadJob, "Checked");
            treeJobs.SortOrder = SortOrder.None;

            // Set before the handlers below are attached, so this assignment raises no validation;
            // the explicit ValidateSettingsAsync call covers the initial state.
            chkLoadJob.Checked = true;

            chkLoadJob.CheckedChanged += setting_ValueChanged;
            treeJobs.SelectedNodeChanged += setting_ValueChanged;
            chkOnline.CheckedChanged += setting_ValueChanged;

            treeJobs.NodeMouseDoubleClick += treeJobs_NodeMouseDoubleClick;

            ValidateSettingsAsync();

            mController = new StartupController(this);
        }

        private void UpdatePermissions()
        {
            ((IFenvavelPermissionBased) this).UpdatePermissionsFromInSight(InSight);
        }
        
        /// <summary>
        /// Recurses depth-first, ordering each level by node type and then full path, storing each
        /// job in its node's Tag and recording it in mNodeMapping.
        /// </summary>
        private void AddTreeNodes(RadTreeNodeCollection nodes, IEnumerable<StartupJobNode> jobs)
        {
            // Sort by node type then path
            var sortedJobs =
                jobs.OrderBy(j => j.NodeType)
                    .ThenBy(j => j.FullPath);

            foreach (var j in sortedJobs)
            {
                RadTreeNode node = new RadTreeNode(j.Name) { Tag = j };
                mNodeMapping[j] = node;

                AddTreeNodes(node.Nodes, j.Nodes);

                nodes.Add(node);
            }
        }

        /// <summary>
        /// Returns null while the load-job box is unchecked, even if a node is still selected, and
        /// also when nothing is selected or the Tag holds no StartupJobNode.
        /// </summary>
        private StartupJobNode GetSelectedJobNode()
        {
            if (!chkLoadJob.Checked)
            {
                return null;
            }

            RadTreeNode node = treeJobs.SelectedNode;
            return (node != null) ? node.Tag as StartupJobNode : null;
        }

        #region IStartupSettingsView Members

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorSettings Settings
        {
            get { return mController.Settings; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set
            {
                mController.InSight = value;
                UpdatePermissions();
            }
        }

        /// <summary>
        /// Reported as accepted only when the result is OK and the settings are valid; Cancel or
        /// invalid settings leave the controller's settings untouched.
        /// </summary>
        public void OnClosing(DialogResult result)
        {
            bool accepted = (result == DialogResult.OK);
            mController.OnClosing(accepted && IsValid);
        }

        #endregion

        #region IStartupSettingsView Members

        bool IStartupSettingsView.Online
        {
            get { return chkOnline.Checked; }
            set { chkOnline.Checked = value; }
        }

        bool IStartupSettingsView.JobListEnabled
        {
            get { return mJobListEnabled; }
            set
            {
                mJobListEnabled = value;
                UpdatePermissions();
            }
        }

        /// <summary>
        /// Clears the old mapping and tree and rebuilds both; a null list leaves an empty tree, and
        /// BeginUpdate/EndUpdate make the tree redraw once.
        /// </summary>
        void IStartupSettingsView.SetJobList(IEnumerable<StartupJobNode> jobs)
        {
            mNodeMapping.Clear();

            treeJobs.BeginUpdate();

            treeJobs.Nodes.Clear();
            if (jobs != null) AddTreeNodes(treeJobs.Nodes, jobs);

            treeJobs.EndUpdate();
        }

        StartupJobNode IStartupSettingsView.CurrentJob
        {
            get { return GetSelectedJobNode(); }
            // Selects the mapped tree node and checks the load-job box; a null value or a job
            // missing from the current mapping unchecks the box, so the getter then returns null.
            set
            {
                bool found = false;
                RadTreeNode node;

                if (value != null && mNodeMapping.TryGetValue(value, out node))
                {
                    treeJobs.SelectedNode = node;
                    found = true;
                }

                chkLoadJob.Checked = found;
            }
        }

        StartupJobSource IStartupSettingsView.Source
        {
            get { return mSource; }
            set
            {
                mSource = value;

                // Any other source value is stored but leaves the check box text unchanged.
                switch (mSource)
                {
                    case StartupJobSource.Sensor:
                        chkLoadJob.Text = InSightDisplay.SourceSensor;
                        break;

                    case StartupJobSource.JobServer:
                        chkLoadJob.Text = InSightDisplay.SourceJobServer;
                        break;
                }
            }
        }

        bool IStartupSettingsView.IsLoading
        {
            get { return mIsLoading; }
            set
            {
                mIsLoading = value;
                Cursor = (mIsLoading ? Cursors.WaitCursor : Cursors.Default);
            }
        }

        #endregion

        #region IFenvavelPermissionBased Members

        /// <summary>
        /// The online box needs the IS.CFG modify permission; the job tree and load-job box need
        /// both mJobListEnabled and IS.SAVE, so a job list that failed to load stays disabled
        /// whatever the user's rights.
        /// </summary>
        void IFenvavelPermissionBased.UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            chkOnline.Enabled = inSightUser.HasModifyPermission("IS.CFG");

            bool enabled = mJobListEnabled && inSightUser.HasModifyPermission("IS.SAVE");

            treeJobs.Enabled = enabled;
            chkLoadJob.Enabled = enabled;
        }

        #endregion

        #region Internal Properties/Methods

        #region Public Events

        internal event EventHandler IsValidChanged;

        #endregion

        internal bool IsValid
        {
            get { return mIsValid; }
            // Raises IsValidChanged on every assignment, even when the value does not change.
            set
            {
                mIsValid = value;
                FireIsValidChanged(EventArgs.Empty);
            }
        }

        internal event EventHandler JobDoubleClicked;

        #endregion

        #region Private Methods

        private void FireIsValidChanged(EventArgs e)
        {
            if (IsValidChanged != null) IsValidChanged(this, e);
        }

        private void FireJobDoubleClicked(EventArgs e)
        {
            if (JobDoubleClicked != null) JobDoubleClicked(this, e);
        }

        private bool IsFileSelected()
        {
            var node = GetSelectedJobNode();

            return (node != null) && (node.NodeType == StartupJobNodeType.File);
        }

        /// <summary>
        /// Example: two changes in one message issue requests 1 and 2; after the yield request 1
        /// sees the counter at 2 and skips, so validation runs once against the final state.
        /// </summary>
        private async void ValidateSettingsAsync()
        {
            // Allows for deferred and/or asynchronous validation
            var id = ++mValidationRequest;

            await Task.Yield();

            if (id == mValidationRequest)
            {
                ValidateSettings();
            }
        }

        private void ValidateSettings()
        {
            try
            {
                // Valid when no job is to be loaded, or when the selected node is a File; with the
                // box checked, any other node type, or no selection, is invalid.
                IsValid = !chkLoadJob.Checked || IsFileSelected();
            }

            catch (Exception)
            {
            }
        }

        private void setting_ValueChanged(object sender, EventArgs e)
        {
            ValidateSettingsAsync();
        }

        private void treeJobs_NodeMouseDoubleClick(object sender, RadTreeViewEventArgs e)
        {
            FireJobDoubleClicked(e);
        }

        #endregion

        #region Component Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StartupControl));
            pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            treeJobs = new Cognex.InSight.Controls.UI.TreeView();
            chkOnline = new Cognex.InSight.Controls.UI.CheckBox();
            chkLoadJob = new Cognex.InSight.Controls.UI.CheckBox();
            pnlLayout.SuspendLayout();
            ((ISupportInitialize)(treeJobs)).BeginInit();
            ((ISupportInitialize)(chkOnline)).BeginInit();
            ((ISupportInitialize)(chkLoadJob)).BeginInit();
            SuspendLayout();
            // 
            // pnlLayout
            // 
            resources.ApplyResources(pnlLayout, "pnlLayout");
            pnlLayout.Controls.Add(treeJobs, 0, 1);
            pnlLayout.Controls.Add(chkOnline, 0, 2);
            pnlLayout.Controls.Add(chkLoadJob, 0, 0);
            pnlLayout.Name = "pnlLayout";
            // 
            // treeJobs
            // 
            resources.ApplyResources(treeJobs, "treeJobs");
            treeJobs.EnableAnalytics = false;
            treeJobs.EnableGestures = false;
            treeJobs.HideSelection = false;
            treeJobs.Name = "treeJobs";
            treeJobs.PathSeparator = "/";
            treeJobs.SpacingBetweenNodes = -1;
            // 
            // chkOnline
            // 
            resources.ApplyResources(chkOnline, "chkOnline");
            chkOnline.Name = "chkOnline";
            chkOnline.RootElement.AccessibleDescription = resources.GetString("chkOnline.RootElement.AccessibleDescription");
            chkOnline.RootElement.AccessibleName = resources.GetString("chkOnline.RootElement.AccessibleName");
            chkOnline.RootElement.Alignment = (System.Drawing.ContentAlignment)resources.GetObject("chkOnline.RootElement.Alignment");
            chkOnline.RootElement.AngleTransform = (float)resources.GetObject("chkOnline.RootElement.AngleTransform");
            chkOnline.RootElement.FlipText = (bool)resources.GetObject("chkOnline.RootElement.FlipText");
            chkOnline.RootElement.Margin = (System.Windows.Forms.Padding)resources.GetObject("chkOnline.RootElement.Margin");
            chkOnline.RootElement.Text = resources.GetString("chkOnline.RootElement.Text");
            chkOnline.RootElement.TextOrientation = (System.Windows.Forms.Orientation)resources.GetObject("chkOnline.RootElement.TextOrientation");
            // 
            // chkLoadJob
            // 
            resources.ApplyResources(chkLoadJob, "chkLoadJob");
            chkLoadJob.Name = "chkLoadJob";
            // 
            // StartupControl
            // 
            Controls.Add(pnlLayout);
            Name = "StartupControl";
            resources.ApplyResources(this, "$this");
            pnlLayout.ResumeLayout(false);
            pnlLayout.PerformLayout();
            ((ISupportInitialize)(treeJobs)).EndInit();
            ((ISupportInitialize)(chkOnline)).EndInit();
            ((ISupportInitialize)(chkLoadJob)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
