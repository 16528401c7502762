/*
 * Windows Forms dialog that acts as the view for a batch validation run. It lists the jobs to
 * validate, collects the report folder, name, timestamp and format choices, and shows each job's
 * status and the overall progress. User events go to a BatchRunController created in the
 * constructor, and the controller drives the dialog back through the IBatchRunView members, which
 * set control text, colours and Enabled flags. The grid is bound to a BindingList of JobDataItem
 * rows that UpdateJobList rebuilds from job definitions. Include-checkbox edits go back to the
 * controller as a bool array in row order. BrowseForJobs reads Display and InSight, so both must
 * be assigned before jobs are added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren.Net.Implementation;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Validation.Resources;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.Validation.BatchRun
{
    using Validation = Cognex.InSight.Validation.Resources.Validation;

    public class BatchRunDialog : Dialog, IBatchRunView, IJobLoadingDialog, IHaveLayoutConstraints
    {
        private readonly BatchRunController mController;
        /// <summary>
        /// Grid rows, bound as the grid's DataSource. Row i corresponds to the index passed to
        /// UpdateJobState and to position i in the array sent to OnJobCheckedChanged, so the order
        /// must stay aligned with the controller's job list.
        /// </summary>
        private readonly BindingList<JobDataItem> mSelectedJobsDataItems = new BindingList<JobDataItem>();
        /// <summary>
        /// UI context captured at construction and used to post deferred grid commits back to the
        /// UI thread; the Post in the dirty-state handler relies on it being non-null.
        /// </summary>
        private readonly SynchronizationContext mSyncContext;

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.Button btnPauseDone;
        private Cognex.InSight.Controls.UI.Button btnRunStop;
        private System.Windows.Forms.Label lblReportFolder;
        private System.Windows.Forms.Label lblReportName;
        private System.Windows.Forms.Label lblReportFormat;
        private Cognex.InSight.Controls.UI.DropDownList cboReportFormat;
        private Cognex.InSight.Controls.UI.Button btnAddJobs;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar pbrProgress;
        private System.Windows.Forms.Label lblSelectedJobs;
        private Cognex.InSight.Controls.UI.Button btnRemoveAll;
        private Cognex.InSight.Controls.UI.Button btnRemoveJobs;
        private Cognex.InSight.Controls.UI.DropDownList cboReportFolder;
        private Cognex.InSight.Controls.UI.DropDownList cboReportName;
        private Cognex.InSight.Controls.UI.Button btnBrowse;
        private Cognex.InSight.Controls.UI.Button btnIncludeAll;
        private Cognex.InSight.Controls.UI.Button btnExcludeAll;
        private Cognex.InSight.Controls.UI.Button btnCredentials;
        private Cognex.InSight.Controls.UI.CheckBox chkAppendTimestamp;
        private Cognex.InSight.Controls.UI.Button btnLoadJob;
        private System.Windows.Forms.DataGridView dgvSelectedJobs;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvSelectedJobs_Include;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSelectedJobs_Job;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSelectedJobs_Location;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSelectedJobs_Status;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel pnlJobs;
        private System.Windows.Forms.TableLayoutPanel pnlBottom;

        public BatchRunDialog()
        {
            // Captured before any controls or the controller are created, so later posts go to the
            // thread that built the dialog.
            mSyncContext = SynchronizationContext.Current;
            InitializeComponent();
            InitializeDropDowns();
            // The dialog passes itself twice, once as the batch-run view and once as the
            // job-loading dialog.
            mController = new BatchRunController(this, this);
            FormClosing += BatchRunDialog_FormClosing;

            // With auto-generation off, only the four designer columns appear, each bound to a
            // JobDataItem property through its DataPropertyName.
            dgvSelectedJobs.AutoGenerateColumns = false;
            dgvSelectedJobs.DataSource = mSelectedJobsDataItems;
        }

        private void InitializeDropDowns()
        {
            cboReportFormat.Items.Add(Validation.PlainText);
            cboReportFormat.Items.Add(Validation.Xml);
            cboReportFormat.Items.Add(Validation.Html);
            cboReportFormat.SelectedIndexChanged += cboReportFormat_SelectedIndexChanged;
        }

        private void BatchRunDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            dgvSelectedJobs.DataSource = null; // workaround for a weird telerik problem
            // The rows are emptied before the controller is told about the close.
            mSelectedJobsDataItems.Clear();
            mController.OnClose();
        }

        #region IBatchRunDialog Members

        /// <summary>
        /// Resets the dialog for a new session: it drops any old rows, lets the controller restore
        /// saved options (which reach the controls through SetReport and the MRU setters), then
        /// recomputes which controls are enabled.
        /// </summary>
        public void Init()
        {
            mSelectedJobsDataItems.Clear();
            mController.LoadOptions();
            mController.UpdateControls();
        }

        /// <summary>
        /// InSight, Display and ValControl store nothing in the dialog; each get and set goes
        /// straight to the controller.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        public SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        public ValidationControl ValControl
        {
            get { return mController.ValControl; }
            set { mController.ValControl = value; }
        }

        #endregion IBatchRunDialog Members

        #region Window Events

        /// <summary>
        /// Runs after the dirty-state handler returns. Committing pushes the checkbox value into
        /// the bound JobDataItem, so UpdateCheckedItems reads the new Include state and not the
        /// previous one.
        /// </summary>
        private void CommitChangesCallback(object state)
        {
            dgvSelectedJobs.CommitEdit(DataGridViewDataErrorContexts.Commit);
            UpdateCheckedItems();
        }

        private void btnRunStop_Click(object sender, EventArgs e)
        {
            mController.OnRunStopClick();
        }

        private void btnPauseDone_Click(object sender, EventArgs e)
        {
            mController.OnPauseResumeCloseClick();
        }

        private void btnAddJobs_Click(object sender, EventArgs e)
        {
            mController.OnAddJobsClick();
        }

        private void btnRemoveJobs_Click(object sender, EventArgs e)
        {
            mController.OnRemoveJobsClick();
        }

        private void btnRemoveAllJobs_Click(object sender, EventArgs e)
        {
            mController.OnRemoveAllJobsClick();
        }

        private void btnLoadJob_Click(object sender, EventArgs e)
        {
            mController.OnLoadJobClicked();
        }

        private void btnPauseResumeClose_Click(object sender, EventArgs e)
        {
            mController.OnPauseResumeCloseClick();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            mController.OnBrowseClick();
        }

        /// <summary>
        /// Wired to TextChanged, so every keystroke updates the controller's folder. Selection and
        /// leaving the box also call OnFolderSelected with the final text.
        /// </summary>
        private void cboReportFolder_TextUpdate(object sender, EventArgs e)
        {
            mController.ReportFolder = cboReportFolder.Text;
        }

        private void cboReportFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnFolderSelected(cboReportFolder.Text);
        }

        /// <summary>
        /// Leaving the box reports the typed folder to the controller even when no list entry was
        /// picked.
        /// </summary>
        private void cboReportFolder_Leave(object sender, EventArgs e)
        {
            mController.OnFolderSelected(cboReportFolder.Text);
        }

        private void cboReportFolder_KeyDown(object sender, KeyEventArgs e)
        {
            mController.OnFolderKeyDown(e.KeyCode);
        }

        /// <summary>
        /// Same pattern as the folder box: text changes update the base name, while selection and
        /// Leave call OnBaseNameSelected.
        /// </summary>
        private void cboReportName_TextUpdate(object sender, EventArgs e)
        {
            mController.ReportBaseName = cboReportName.Text;
        }

        private void cboReportName_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnBaseNameSelected(cboReportName.Text);
        }

        private void cboReportName_Leave(object sender, EventArgs e)
        {
            mController.OnBaseNameSelected(cboReportName.Text);
        }

        private void cboReportName_KeyDown(object sender, KeyEventArgs e)
        {
            mController.OnNameKeyDown(e.KeyCode);
        }

        private void chkAppendTimestamp_CheckedChanged(object sender, EventArgs e)
        {
            mController.AddTimestamp = chkAppendTimestamp.Checked;
        }

        /// <summary>
        /// The cast depends on the item order added in InitializeDropDowns (plain text, XML, HTML)
        /// matching the BatchRunReportFormat values; SetReport casts back the other way.
        /// </summary>
        private void cboReportFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.ReportFormat = (BatchRunReportFormat)cboReportFormat.SelectedIndex;
        }

        /// <summary>
        /// The bound items are changed directly. UpdateCheckedItems then resets the bindings so the
        /// grid redraws the checkboxes, and it sends the new states to the controller.
        /// </summary>
        private void btnIncludeAll_Click(object sender, EventArgs e)
        {
            foreach (var item in mSelectedJobsDataItems)
                item.Include = true;

            UpdateCheckedItems();
        }

        private void btnExcludeAll_Click(object sender, EventArgs e)
        {
            foreach (var item in mSelectedJobsDataItems)
                item.Include = false;

            UpdateCheckedItems();
        }

        private void btnCredentials_Click(object sender, EventArgs e)
        {
            mController.OnCredentialsClicked();
        }

        #endregion Window Events

        #region Grid Events

        /// <summary>
        /// A checkbox click makes the cell dirty before its value is committed. Posting defers the
        /// commit to a later UI message instead of committing inside the grid's own event.
        /// </summary>
        private void dgvSelectedJobs_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            mSyncContext.Post(CommitChangesCallback, null);
        }

        /// <summary>
        /// Selection changes can change which buttons apply, such as removing jobs, so the
        /// controller recomputes every Enabled flag.
        /// </summary>
        private void dgvSelectedJobs_SelectionChanged(object sender, EventArgs e)
        {
            mController.UpdateControls();
        }

        #endregion Grid Events

        #region IBatchRunView Members

        /// <summary>
        /// The indices come in the order of the grid's SelectedRows collection, which is not
        /// necessarily ascending. The result is empty when nothing is selected.
        /// </summary>
        int[] IBatchRunView.SelectedJobsIndices
        {
            get
            {
                List<int> selected = new List<int>();

                foreach (DataGridViewRow item in dgvSelectedJobs.SelectedRows)
                    selected.Add(item.Index);

                return selected.ToArray();
            }
        }

        /// <summary>
        /// Opens at the folder currently typed in the box. It returns null on cancel so the
        /// controller can tell that no folder was chosen.
        /// </summary>
        string IBatchRunView.BrowseForFolder()
        {
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                folderDialog.SelectedPath = cboReportFolder.Text;
                return folderDialog.ShowDialog() == DialogResult.OK ? folderDialog.SelectedPath : null;
            }
        }

        /// <summary>
        /// Returns an empty list when the user cancels. Otherwise each job starts included and
        /// records whether the current browse node is on the job server.
        /// </summary>
        List<BatchJobDefinition> IBatchRunView.BrowseForJobs()
        {
            using (var addFileDialog = new Cognex.InSight.Controls.FileDialog(Display.Edit.FileDialogDeviceEnumerator, Display.Edit.FileDialogCurrentDevice, Display.Edit.FileDialogJobServer, InSight.Sensor.ProcessorConstants.MaxFileNameLength))
            {
                addFileDialog.Filter = Validation.JobFilesJobjob;

                // The sensor's host name is passed to the file dialog along with the device
                // enumerator, the current device and the job server taken from Display.Edit.
                DialogResult result = addFileDialog.SelectMultipleFiles(InSight.Sensor.HostName);
                var jobs = new List<BatchJobDefinition>(0);

                if (result == DialogResult.OK)
                {
                    string[] path = addFileDialog.FileNames;
                    string[] displayPath = addFileDialog.FileNamesForDisplay;

                    // FileNames and FileNamesForDisplay are read as parallel arrays, with entry i
                    // of each describing the same file.
                    for (int i = 0; i < path.Length; i++)
                    {
                        var job = new BatchJobDefinition
                                      {
                                          Path = CheckForLocal(path[i]),
                                          DisplayPath = displayPath[i],
                                          Include = true,
                                          JobServer = addFileDialog.IsCurrentNodeOnJobServer
                                      };

                        // A display path equal to the real path is dropped, so UpdateJobList falls
                        // back to Path and only a distinct display path is kept.
                        if (job.Path == job.DisplayPath)
                            job.DisplayPath = null;

                        jobs.Add(job);
                    }
                }

                return jobs;
            }
        }

        /// <summary>
        /// Copies the controller's report settings into the controls. Setting them raises the
        /// change handlers, which write the same values back to the controller.
        /// </summary>
        void IBatchRunView.SetReport()
        {
            cboReportFolder.Text = mController.ReportFolder;
            cboReportName.Text = mController.ReportBaseName;
            chkAppendTimestamp.Checked = mController.AddTimestamp;
            cboReportFormat.SelectedIndex = (int)mController.ReportFormat;
        }

        /// <summary>
        /// The bar and the label are shown or hidden together. ProgressBar throws if
        /// percentComplete lies outside its Minimum..Maximum range.
        /// </summary>
        void IBatchRunView.UpdateStatus(bool visible, int percentComplete, string message)
        {
            pbrProgress.Visible = visible;
            lblStatus.Visible = visible;
            lblStatus.Text = message;
            pbrProgress.Value = percentComplete;
        }

        /// <summary>
        /// Maps a job state to a localized status text and a pair of colours for the Status cell.
        /// States without a case, including READY, get an empty message and the default colours.
        /// </summary>
        void IBatchRunView.UpdateJobState(int index, BatchJobState state)
        {
            string message = string.Empty;
            Color backgroundColor = Color.Black;
            Color foregroundColor = Color.White;

            switch (state)
            {
                case BatchJobState.LOADING:
                    message = Validation.LoadingJob;
                    backgroundColor = Color.Blue;
                    break;

                case BatchJobState.VALIDATING:
                    message = Validation.ValidatingJob;
                    backgroundColor = Color.Blue;
                    break;

                case BatchJobState.PASSED:
                    message = Validation.Passed;
                    foregroundColor = Color.FromArgb(64, 255, 64);
                    break;

                case BatchJobState.FAILED:
                    message = Validation.Failed;
                    foregroundColor = Color.Red;
                    backgroundColor = Color.White;
                    break;

                case BatchJobState.EXCLUDED:
                    message = Validation.Skipped;
                    break;

                case BatchJobState.NOT_FOUND:
                    message = Validation.JobNotFound;
                    foregroundColor = Color.Yellow;
                    break;

                case BatchJobState.NOT_LOADED:
                    message = Validation.JobNotLoaded;
                    foregroundColor = Color.Yellow;
                    break;

                case BatchJobState.NO_VALIDATION_CONFIGURATION:
                    message = Validation.NotATestrunJob;
                    foregroundColor = Color.Yellow;
                    break;

                case BatchJobState.STOPPED:
                    message = Validation.StoppedByOperator;
                    foregroundColor = Color.Yellow;
                    break;

                case BatchJobState.PAUSED:
                    message = Validation.Paused;
                    foregroundColor = Color.Yellow;
                    break;

                case BatchJobState.READY:
                default:
                    break;
            }

            // An index beyond the current rows is ignored, so a stale index after the list shrinks
            // changes nothing. Cells[3] is the Status column, the fourth in the designer's column
            // order.
            if (index < mSelectedJobsDataItems.Count)
            {
                mSelectedJobsDataItems[index].Status = message;
                dgvSelectedJobs.Rows[index].Cells[3].Style.ForeColor = backgroundColor;
                dgvSelectedJobs.Rows[index].Cells[3].Style.BackColor = foregroundColor;

                // Every state except LOADING moves the current cell to that row's checkbox column,
                // which scrolls the grid to the job being reported.
                if (state != BatchJobState.LOADING)
                    dgvSelectedJobs.CurrentCell = dgvSelectedJobs.Rows[index].Cells[0];

                // The selection highlight is cleared after each update, so only the status colours
                // stand out.
                dgvSelectedJobs.ClearSelection();
            }
        }

        /// <summary>
        /// The two buttons change meaning with the run state. While running the pair is Stop/Pause,
        /// while pausing or paused it is Stop/Resume, and otherwise it is Run/Close. The click
        /// handlers always call the same controller methods, which decide what the button means.
        /// </summary>
        void IBatchRunView.UpdateRunButtons(BatchRunState state)
        {
            switch (state)
            {
                case BatchRunState.RUNNING:
                    btnRunStop.Text = Validation.AmpStop;
                    btnPauseDone.Text = Validation.AmpPause;
                    break;

                case BatchRunState.PAUSING:
                case BatchRunState.PAUSED:
                    btnRunStop.Text = Validation.AmpStop;
                    btnPauseDone.Text = Validation.AmpResume;
                    break;

                case BatchRunState.READY:
                case BatchRunState.STOPPING:
                case BatchRunState.STOPPED:
                case BatchRunState.COMPLETE:
                case BatchRunState.REPORTED:
                default:
                    btnRunStop.Text = Validation.AmpRun;
                    btnPauseDone.Text = Validation.AmpClose;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds every row from the definitions and then reapplies each job's stored Result, so
        /// statuses survive adds and removals.
        /// </summary>
        void IBatchRunView.UpdateJobList(List<BatchJobDefinition> jobs)
        {
            mSelectedJobsDataItems.Clear();

            for (int i = 0; i < jobs.Count; i++)
            {
                BatchJobDefinition job = jobs[i];
                string fullPath = string.IsNullOrEmpty(job.DisplayPath) ? job.Path : job.DisplayPath;
                string[] fields = fullPath.Split('/', '\\');
                string jobName = fields.Length > 0 ? fields[fields.Length - 1] : string.Empty;
                string location = fullPath.Substring(0, fullPath.Length - jobName.Length - 1);

                var item = new JobDataItem { Include = job.Include, Job = jobName, Location = location };
                // The row must be added before UpdateJobState runs, because that method only
                // touches indices below the current row count.
                mSelectedJobsDataItems.Add(item);

                ((IBatchRunView)this).UpdateJobState(i, job.Result);
            }
        }

        /// <summary>
        /// Shows the credentials dialog with the current credentials. On cancel the original object
        /// comes back unchanged.
        /// </summary>
        TelvarenUserCredentials IBatchRunView.GetCredentials(TelvarenUserCredentials orig)
        {
            using (var frm = new BatchRunReportCredentialsDialog())
            {
                frm.Icon = Icon;
                frm.UserCredentials = orig;
                return frm.ShowDialog() == DialogResult.OK ? frm.UserCredentials : orig;
            }
        }

        /// <summary>
        /// Calls Form.Close, which raises FormClosing and so unbinds the grid and notifies the
        /// controller through BatchRunDialog_FormClosing.
        /// </summary>
        void IBatchRunView.Close()
        {
            Close();
        }

        /// <summary>
        /// This property and the other Enabled properties below each read or write the Enabled flag
        /// of exactly one control, with no other logic.
        /// </summary>
        bool IBatchRunView.JobsListEnabled
        {
            get
            {
                return dgvSelectedJobs.Enabled;
            }
            set
            {
                dgvSelectedJobs.Enabled = value;
            }
        }

        bool IBatchRunView.AddJobsEnabled
        {
            get
            {
                return btnAddJobs.Enabled;
            }
            set
            {
                btnAddJobs.Enabled = value;
            }
        }

        bool IBatchRunView.RemoveJobsEnabled
        {
            get
            {
                return btnRemoveJobs.Enabled;
            }
            set
            {
                btnRemoveJobs.Enabled = value;
            }
        }

        bool IBatchRunView.RemoveAllJobsEnabled
        {
            get
            {
                return btnRemoveAll.Enabled;
            }
            set
            {
                btnRemoveAll.Enabled = value;
            }
        }

        bool IBatchRunView.ReportFolderEnabled
        {
            get
            {
                return cboReportFolder.Enabled;
            }
            set
            {
                cboReportFolder.Enabled = value;
            }
        }

        bool IBatchRunView.BrowseReportFolderEnabled
        {
            get
            {
                return btnBrowse.Enabled;
            }
            set
            {
                btnBrowse.Enabled = value;
            }
        }

        bool IBatchRunView.ReportNameEnabled
        {
            get
            {
                return cboReportName.Enabled;
            }
            set
            {
                cboReportName.Enabled = value;
            }
        }

        bool IBatchRunView.AddTimestampEnabled
        {
            get
            {
                return chkAppendTimestamp.Enabled;
            }
            set
            {
                chkAppendTimestamp.Enabled = value;
            }
        }

        bool IBatchRunView.ReportFormatEnabled
        {
            get
            {
                return cboReportFormat.Enabled;
            }
            set
            {
                cboReportFormat.Enabled = value;
            }
        }

        bool IBatchRunView.RunStopEnabled
        {
            get
            {
                return btnRunStop.Enabled;
            }
            set
            {
                btnRunStop.Enabled = value;
            }
        }

        bool IBatchRunView.PauseDoneEnabled
        {
            get
            {
                return btnPauseDone.Enabled;
            }
            set
            {
                btnPauseDone.Enabled = value;
            }
        }

        bool IBatchRunView.IncludeAllEnabled
        {
            get
            {
                return btnIncludeAll.Enabled;
            }
            set
            {
                btnIncludeAll.Enabled = value;
            }
        }

        bool IBatchRunView.ExcludeAllEnabled
        {
            get
            {
                return btnExcludeAll.Enabled;
            }
            set
            {
                btnExcludeAll.Enabled = value;
            }
        }

        bool IBatchRunView.CredentialsEnabled
        {
            get
            {
                return btnCredentials.Enabled;
            }
            set
            {
                btnCredentials.Enabled = value;
            }
        }

        bool IBatchRunView.LoadJobEnabled
        {
            get
            {
                return btnLoadJob.Enabled;
            }
            set
            {
                btnLoadJob.Enabled = value;
            }
        }

        /// <summary>
        /// Refills the recent-folders list without the controller seeing the intermediate changes.
        /// </summary>
        void IBatchRunView.SetMruReportFolders(string[] paths)
        {
            // Both handlers are detached so that clearing, adding and selecting items does not
            // send partial or empty text to the controller.
            cboReportFolder.SelectedIndexChanged -= cboReportFolder_SelectedIndexChanged;
            cboReportFolder.TextChanged -= cboReportFolder_TextUpdate;
            cboReportFolder.Items.SafeClear();
            cboReportFolder.Items.AddRange(paths);
            // When paths are present, the first one is both selected and shown as the text. With
            // no paths the list is empty and the text is left as it was.
            if (cboReportFolder.Items.Count > 0)
            {
                cboReportFolder.SelectedIndex = 0;
                cboReportFolder.Text = cboReportFolder.Items[0].Text;
            }
            // The handlers are reattached in the reverse order of their removal, so later user
            // edits reach the controller again.
            cboReportFolder.TextChanged += cboReportFolder_TextUpdate;
            cboReportFolder.SelectedIndexChanged += cboReportFolder_SelectedIndexChanged;
        }

        /// <summary>
        /// Same detach, refill, select-first and reattach sequence as the folder list, applied to
        /// the recent report names.
        /// </summary>
        void IBatchRunView.SetMruReportNames(string[] names)
        {
            cboReportName.SelectedIndexChanged -= cboReportName_SelectedIndexChanged;
            cboReportName.TextChanged -= cboReportName_TextUpdate;
            cboReportName.Items.SafeClear();
            cboReportName.Items.AddRange(names);
            if (cboReportName.Items.Count > 0)
            {
                cboReportName.SelectedIndex = 0;
                cboReportName.Text = cboReportName.Items[0].Text;
            }
            cboReportName.TextChanged += cboReportName_TextUpdate;
            cboReportName.SelectedIndexChanged += cboReportName_SelectedIndexChanged;
        }

        #endregion IBatchRunView Members

        private string CheckForLocal(string path)
        {
            if (path.StartsWith("ftp://", StringComparison.InvariantCultureIgnoreCase))
            {
                // Only IPv4 entries from the host lookup are compared. The scheme check ignores
                // case.
                IPAddress[] localAddress = Array.FindAll(Dns.GetHostEntry(string.Empty).AddressList, a => a.AddressFamily == AddressFamily.InterNetwork);
                foreach (IPAddress addr in localAddress)
                {
                    // Each address must appear between slashes, which stops one address from
                    // matching inside a longer one. Only the first matching address is replaced.
                    if (path.Contains("/" + addr + "/"))
                        return path.Replace("/" + addr + "/", "/127.0.0.1/");
                }
            }

            return path;
        }

        /// <summary>
        /// Collects the Include value of every row in row order and hands the array to the
        /// controller.
        /// </summary>
        private void UpdateCheckedItems()
        {
            // Updating the BindingList to see if some job changed check-box value.
            mSelectedJobsDataItems.ResetBindings();

            // The array length equals the row count, so index i maps to row i and to the
            // controller's job i.
            var currentCheckedValues = new bool[mSelectedJobsDataItems.Count];

            for (int i = 0; i < mSelectedJobsDataItems.Count; i++)
            {
                // If any row is null, the method returns without notifying the controller, and no
                // partial array is sent.
                if (mSelectedJobsDataItems[i] == null)
                    return;
                currentCheckedValues[i] = mSelectedJobsDataItems[i].Include;
            }
            mController.OnJobCheckedChanged(currentCheckedValues);
        }

        // Making sure that the window buttons and icons are seen.
        protected override SpecificDialogOptions GetDialogOptions()
        {
            // The dialog supplies its own Run/Stop and Pause/Close buttons, so the base dialog's
            // standard accept, cancel and OK/Cancel panel are left out.
            return new SpecificDialogOptions
            {
                AllowMinimizeAndMaximize = true,
                ExcludeAcceptButton = true,
                ExcludeCancelButton = true,
                ExcludeOkayCancelPanel = true
            };
        }

        /// <summary>
        /// Asks the layout system to autosize this dialog's buttons so their localized captions
        /// fit.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }

        /// <summary>
        /// Only the designer's component container is disposed here before the base class runs; the
        /// controls are disposed through the base Dispose call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchRunDialog));
            this.btnBrowse = new Cognex.InSight.Controls.UI.Button();
            this.cboReportFolder = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboReportName = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblReportFolder = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkAppendTimestamp = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblReportFormat = new System.Windows.Forms.Label();
            this.cboReportFormat = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblReportName = new System.Windows.Forms.Label();
            this.btnCredentials = new Cognex.InSight.Controls.UI.Button();
            this.dgvSelectedJobs = new System.Windows.Forms.DataGridView();
            this.dgvSelectedJobs_Include = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvSelectedJobs_Job = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSelectedJobs_Location = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSelectedJobs_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnLoadJob = new Cognex.InSight.Controls.UI.Button();
            this.btnAddJobs = new Cognex.InSight.Controls.UI.Button();
            this.btnIncludeAll = new Cognex.InSight.Controls.UI.Button();
            this.btnExcludeAll = new Cognex.InSight.Controls.UI.Button();
            this.btnRemoveJobs = new Cognex.InSight.Controls.UI.Button();
            this.btnRemoveAll = new Cognex.InSight.Controls.UI.Button();
            this.lblSelectedJobs = new System.Windows.Forms.Label();
            this.pbrProgress = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnPauseDone = new Cognex.InSight.Controls.UI.Button();
            this.btnRunStop = new Cognex.InSight.Controls.UI.Button();
            this.pnlJobs = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReportFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReportName)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendTimestamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReportFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCredentials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLoadJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIncludeAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExcludeAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPauseDone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRunStop)).BeginInit();
            this.pnlJobs.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            // 
            // 
            // 
            this.btnBrowse.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnBrowse.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnBrowse.RootElement.Padding")));
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // cboReportFolder
            // 
            this.cboReportFolder.AllowDrop = true;
            resources.ApplyResources(this.cboReportFolder, "cboReportFolder");
            this.pnlJobs.SetColumnSpan(this.cboReportFolder, 2);
            this.cboReportFolder.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboReportFolder.Name = "cboReportFolder";
            // 
            // 
            // 
            this.cboReportFolder.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboReportFolder.SelectedTextValue = ((string)(null));
            this.cboReportFolder.SuspendSelectionEvents = false;
            this.cboReportFolder.TextChanged += new System.EventHandler(this.cboReportFolder_TextUpdate);
            this.cboReportFolder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboReportFolder_KeyDown);
            this.cboReportFolder.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboReportFolder_SelectedIndexChanged);
            this.cboReportFolder.Leave += new System.EventHandler(this.cboReportFolder_Leave);
            // 
            // cboReportName
            // 
            this.cboReportName.AllowDrop = true;
            resources.ApplyResources(this.cboReportName, "cboReportName");
            this.pnlJobs.SetColumnSpan(this.cboReportName, 2);
            this.cboReportName.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboReportName.Name = "cboReportName";
            // 
            // 
            // 
            this.cboReportName.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboReportName.SelectedTextValue = ((string)(null));
            this.cboReportName.SuspendSelectionEvents = false;
            this.cboReportName.TextChanged += new System.EventHandler(this.cboReportName_TextUpdate);
            this.cboReportName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboReportName_KeyDown);
            this.cboReportName.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboReportName_SelectedIndexChanged);
            this.cboReportName.Leave += new System.EventHandler(this.cboReportName_Leave);
            // 
            // lblReportFolder
            // 
            resources.ApplyResources(this.lblReportFolder, "lblReportFolder");
            this.pnlJobs.SetColumnSpan(this.lblReportFolder, 2);
            this.lblReportFolder.Name = "lblReportFolder";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.pnlJobs.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkAppendTimestamp, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblReportFormat, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboReportFormat, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkAppendTimestamp
            // 
            resources.ApplyResources(this.chkAppendTimestamp, "chkAppendTimestamp");
            this.chkAppendTimestamp.Name = "chkAppendTimestamp";
            this.chkAppendTimestamp.CheckedChanged += new System.EventHandler(this.chkAppendTimestamp_CheckedChanged);
            // 
            // lblReportFormat
            // 
            resources.ApplyResources(this.lblReportFormat, "lblReportFormat");
            this.lblReportFormat.Name = "lblReportFormat";
            // 
            // cboReportFormat
            // 
            this.cboReportFormat.AllowDrop = true;
            resources.ApplyResources(this.cboReportFormat, "cboReportFormat");
            this.cboReportFormat.AutoCompleteDisplayMember = "0";
            this.cboReportFormat.DisplayMember = "0";
            this.cboReportFormat.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboReportFormat.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboReportFormat.Name = "cboReportFormat";
            // 
            // 
            // 
            this.cboReportFormat.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboReportFormat.SelectedTextValue = ((string)(null));
            this.cboReportFormat.SuspendSelectionEvents = false;
            // 
            // lblReportName
            // 
            resources.ApplyResources(this.lblReportName, "lblReportName");
            this.pnlJobs.SetColumnSpan(this.lblReportName, 2);
            this.lblReportName.Name = "lblReportName";
            // 
            // btnCredentials
            // 
            resources.ApplyResources(this.btnCredentials, "btnCredentials");
            this.btnCredentials.Name = "btnCredentials";
            // 
            // 
            // 
            this.btnCredentials.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCredentials.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnCredentials.RootElement.Padding")));
            this.btnCredentials.Click += new System.EventHandler(this.btnCredentials_Click);
            // 
            // dgvSelectedJobs
            // 
            this.dgvSelectedJobs.AllowUserToAddRows = false;
            this.dgvSelectedJobs.AllowUserToDeleteRows = false;
            this.dgvSelectedJobs.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvSelectedJobs, "dgvSelectedJobs");
            this.dgvSelectedJobs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSelectedJobs.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSelectedJobs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSelectedJobs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelectedJobs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvSelectedJobs_Include,
            this.dgvSelectedJobs_Job,
            this.dgvSelectedJobs_Location,
            this.dgvSelectedJobs_Status});
            this.pnlJobs.SetColumnSpan(this.dgvSelectedJobs, 2);
            this.dgvSelectedJobs.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dgvSelectedJobs.Name = "dgvSelectedJobs";
            this.dgvSelectedJobs.RowHeadersVisible = false;
            this.dgvSelectedJobs.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.pnlJobs.SetRowSpan(this.dgvSelectedJobs, 5);
            this.dgvSelectedJobs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSelectedJobs.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvSelectedJobs_CurrentCellDirtyStateChanged);
            this.dgvSelectedJobs.SelectionChanged += new System.EventHandler(this.dgvSelectedJobs_SelectionChanged);
            // 
            // dgvSelectedJobs_Include
            // 
            this.dgvSelectedJobs_Include.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvSelectedJobs_Include.DataPropertyName = "Include";
            resources.ApplyResources(this.dgvSelectedJobs_Include, "dgvSelectedJobs_Include");
            this.dgvSelectedJobs_Include.Name = "dgvSelectedJobs_Include";
            this.dgvSelectedJobs_Include.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dgvSelectedJobs_Job
            // 
            this.dgvSelectedJobs_Job.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvSelectedJobs_Job.DataPropertyName = "Job";
            this.dgvSelectedJobs_Job.FillWeight = 40F;
            resources.ApplyResources(this.dgvSelectedJobs_Job, "dgvSelectedJobs_Job");
            this.dgvSelectedJobs_Job.Name = "dgvSelectedJobs_Job";
            this.dgvSelectedJobs_Job.ReadOnly = true;
            // 
            // dgvSelectedJobs_Location
            // 
            this.dgvSelectedJobs_Location.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvSelectedJobs_Location.DataPropertyName = "Location";
            this.dgvSelectedJobs_Location.FillWeight = 40F;
            resources.ApplyResources(this.dgvSelectedJobs_Location, "dgvSelectedJobs_Location");
            this.dgvSelectedJobs_Location.Name = "dgvSelectedJobs_Location";
            this.dgvSelectedJobs_Location.ReadOnly = true;
            // 
            // dgvSelectedJobs_Status
            // 
            this.dgvSelectedJobs_Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvSelectedJobs_Status.DataPropertyName = "Status";
            this.dgvSelectedJobs_Status.FillWeight = 20F;
            resources.ApplyResources(this.dgvSelectedJobs_Status, "dgvSelectedJobs_Status");
            this.dgvSelectedJobs_Status.Name = "dgvSelectedJobs_Status";
            this.dgvSelectedJobs_Status.ReadOnly = true;
            // 
            // btnLoadJob
            // 
            resources.ApplyResources(this.btnLoadJob, "btnLoadJob");
            this.btnLoadJob.Name = "btnLoadJob";
            // 
            // 
            // 
            this.btnLoadJob.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnLoadJob.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnLoadJob.RootElement.Padding")));
            this.btnLoadJob.Click += new System.EventHandler(this.btnLoadJob_Click);
            // 
            // btnAddJobs
            // 
            resources.ApplyResources(this.btnAddJobs, "btnAddJobs");
            this.btnAddJobs.Name = "btnAddJobs";
            // 
            // 
            // 
            this.btnAddJobs.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAddJobs.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddJobs.RootElement.Padding")));
            this.btnAddJobs.Click += new System.EventHandler(this.btnAddJobs_Click);
            // 
            // btnIncludeAll
            // 
            resources.ApplyResources(this.btnIncludeAll, "btnIncludeAll");
            this.btnIncludeAll.Name = "btnIncludeAll";
            // 
            // 
            // 
            this.btnIncludeAll.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnIncludeAll.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnIncludeAll.RootElement.Padding")));
            this.btnIncludeAll.Click += new System.EventHandler(this.btnIncludeAll_Click);
            // 
            // btnExcludeAll
            // 
            resources.ApplyResources(this.btnExcludeAll, "btnExcludeAll");
            this.btnExcludeAll.Name = "btnExcludeAll";
            // 
            // 
            // 
            this.btnExcludeAll.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnExcludeAll.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnExcludeAll.RootElement.Padding")));
            this.btnExcludeAll.Click += new System.EventHandler(this.btnExcludeAll_Click);
            // 
            // btnRemoveJobs
            // 
            resources.ApplyResources(this.btnRemoveJobs, "btnRemoveJobs");
            this.btnRemoveJobs.Name = "btnRemoveJobs";
            // 
            // 
            // 
            this.btnRemoveJobs.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRemoveJobs.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRemoveJobs.RootElement.Padding")));
            this.btnRemoveJobs.Click += new System.EventHandler(this.btnRemoveJobs_Click);
            // 
            // btnRemoveAll
            // 
            resources.ApplyResources(this.btnRemoveAll, "btnRemoveAll");
            this.btnRemoveAll.Name = "btnRemoveAll";
            // 
            // 
            // 
            this.btnRemoveAll.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRemoveAll.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRemoveAll.RootElement.Padding")));
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAllJobs_Click);
            // 
            // lblSelectedJobs
            // 
            resources.ApplyResources(this.lblSelectedJobs, "lblSelectedJobs");
            this.lblSelectedJobs.Name = "lblSelectedJobs";
            // 
            // pbrProgress
            // 
            resources.ApplyResources(this.pbrProgress, "pbrProgress");
            this.pbrProgress.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.pbrProgress.Name = "pbrProgress";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Name = "lblStatus";
            // 
            // btnPauseDone
            // 
            resources.ApplyResources(this.btnPauseDone, "btnPauseDone");
            this.btnPauseDone.Name = "btnPauseDone";
            // 
            // 
            // 
            this.btnPauseDone.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnPauseDone.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnPauseDone.RootElement.Padding")));
            this.btnPauseDone.Click += new System.EventHandler(this.btnPauseResumeClose_Click);
            // 
            // btnRunStop
            // 
            resources.ApplyResources(this.btnRunStop, "btnRunStop");
            this.btnRunStop.Name = "btnRunStop";
            // 
            // 
            // 
            this.btnRunStop.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRunStop.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRunStop.RootElement.Padding")));
            this.btnRunStop.Click += new System.EventHandler(this.btnRunStop_Click);
            // 
            // pnlJobs
            // 
            resources.ApplyResources(this.pnlJobs, "pnlJobs");
            this.pnlJobs.Controls.Add(this.pnlBottom, 0, 13);
            this.pnlJobs.Controls.Add(this.tableLayoutPanel1, 0, 12);
            this.pnlJobs.Controls.Add(this.lblSelectedJobs, 0, 0);
            this.pnlJobs.Controls.Add(this.lblReportFolder, 0, 8);
            this.pnlJobs.Controls.Add(this.btnCredentials, 2, 11);
            this.pnlJobs.Controls.Add(this.cboReportName, 0, 11);
            this.pnlJobs.Controls.Add(this.cboReportFolder, 0, 9);
            this.pnlJobs.Controls.Add(this.lblReportName, 0, 10);
            this.pnlJobs.Controls.Add(this.btnAddJobs, 2, 1);
            this.pnlJobs.Controls.Add(this.btnExcludeAll, 1, 6);
            this.pnlJobs.Controls.Add(this.btnRemoveJobs, 2, 2);
            this.pnlJobs.Controls.Add(this.btnRemoveAll, 2, 3);
            this.pnlJobs.Controls.Add(this.btnLoadJob, 2, 4);
            this.pnlJobs.Controls.Add(this.dgvSelectedJobs, 0, 1);
            this.pnlJobs.Controls.Add(this.btnIncludeAll, 0, 6);
            this.pnlJobs.Controls.Add(this.btnBrowse, 2, 9);
            this.pnlJobs.Name = "pnlJobs";
            // 
            // pnlBottom
            // 
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlJobs.SetColumnSpan(this.pnlBottom, 3);
            this.pnlBottom.Controls.Add(this.pbrProgress, 0, 1);
            this.pnlBottom.Controls.Add(this.btnPauseDone, 2, 1);
            this.pnlBottom.Controls.Add(this.btnRunStop, 1, 1);
            this.pnlBottom.Controls.Add(this.lblStatus, 0, 0);
            this.pnlBottom.Name = "pnlBottom";
            // 
            // BatchRunDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlJobs);
            this.Name = "BatchRunDialog";
            this.RootElement.AccessibleDescription = resources.GetString("BatchRunDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("BatchRunDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("BatchRunDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("BatchRunDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("BatchRunDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("BatchRunDialog.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("BatchRunDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("BatchRunDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("BatchRunDialog.RootElement.TextOrientation")));
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReportFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReportName)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendTimestamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReportFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCredentials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLoadJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIncludeAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExcludeAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPauseDone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRunStop)).EndInit();
            this.pnlJobs.ResumeLayout(false);
            this.pnlJobs.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
