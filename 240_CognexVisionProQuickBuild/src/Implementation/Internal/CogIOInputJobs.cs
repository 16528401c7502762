/*
 * Lets the user choose either the whole application or a set of jobs from a job manager as owners.
 * The constructor fills a sorted checked list with job names and pre-checks the names in a
 * comma-separated owner string. Only after that does it attach the check handler. The radio
 * buttons turn the list on and off, and the OK button is enabled only when the choice is complete.
 * OK turns the checked names into job objects, which callers read through jobs, while
 * ApplicationSelected reports the radio choice. The form follows job manager changes until it
 * closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Controls.Resources;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	/// <summary>
	/// Used to display pending jobs during job display mode.
	/// </summary>
	public class CogIOInputJobs : Form
	{
		private bool _jobSelected = false;
		private bool _applicationSelected = false;
		private Button btnCancel;
		private Button btnOK;
		private CogJobManager _manager;
		private GroupBox grpJobs;
		private CheckedListBox checkedListBox1;
		private Button btnDeSelectAll;
		private Button btnSelectAll;
		private RadioButton radioButtonApplication;
		private RadioButton radioButtonIndividualJobs;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Filled only by btnOK_Click with the manager's job objects, looked up by name; it stays
		/// empty when the application choice is made.
		/// </summary>
		private ArrayList _selectedJobs = new ArrayList();
		public CogIOInputJobs(CogJobManager manager, string info, string currentOwners, bool application)
		{
			InitializeComponent();
			// The list is Sorted, so an item's position need not match its job index; later
			// lookups go by name for this reason.
			for (int i = 0; i < manager.JobCount; i++)
			{
				checkedListBox1.Items.Add(manager.Job(i).Name);
			}
			_manager = manager;
			_applicationSelected = application;
			// Setting this radio raises its CheckedChanged handler, which at once disables or
			// enables the job list to match.
			radioButtonApplication.Checked = application;
			radioButtonApplication.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "Rk_applicationString");
			btnCancel.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOInputJobsCancel");
			btnOK.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOInputJobsOK");
			btnSelectAll.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOInputJobsSelectAll");
			btnDeSelectAll.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOInputJobsDeSelectAll");
			Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOInputJobs");
			if (application == false && currentOwners != string.Empty)
			{
				char SplitChar = ',';
				string[] owners = currentOwners.Split(SplitChar);

				for (int i = 0; i < owners.Length; i++)
				{
					// Names must match exactly: with jobs JobA and JobC and currentOwners
					// "JobA,JobB", only JobA is checked, and JobB is skipped because IndexOf
					// returns -1.
					int index = this.checkedListBox1.Items.IndexOf(owners[i]);
					if (index >= 0)
						this.checkedListBox1.SetItemChecked(index, true);
				}

				// _jobSelected is true only when the dialog opened with jobs already checked.
				_jobSelected = (checkedListBox1.CheckedIndices.Count > 0);
			}
			// The handler is attached only after the pre-checking above, so those SetItemChecked
			// calls do not change the OK button.
			checkedListBox1.ItemCheck += new ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
			// Setting this radio runs radioButtonIndividualJobs_CheckedChanged, which enables OK
			// only if some job is already checked.
			radioButtonIndividualJobs.Checked = !application;
			radioButtonIndividualJobs.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOInputJobsIndividualJobs");
			// Subscribed here and removed in CogIOInputJobs_FormClosed, so the manager stops
			// calling into the form once it has closed.
			_manager.Changed += new CogChangedEventHandler(CogJobManager_Changed);
			FormClosed += new FormClosedEventHandler(CogIOInputJobs_FormClosed);
		}
		void CogJobManager_Changed(object sender, CogChangedEventArgs e)
		{
			// Manager events can arrive on another thread, so the call is re-sent through Invoke
			// and the form's Enabled property is set only on its own thread.
			if (this.InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(CogJobManager_Changed), new object[] { sender, e });
			}
			else
			{
				// The switch compares StateFlags as a whole value, so it reacts only when the
				// flags equal exactly one of the two listed values.
				switch (e.StateFlags)
				{
					case 262144L:
					case 4194304L:
						// The form stays usable only while I/O is off and no jobs are running.
						this.Enabled = !_manager.IOEnable && _manager.JobsRunningState == CogJobsRunningStateConstants.None;
						break;
				}
			}
		}
		void CogIOInputJobs_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A new delegate for the same method and target compares equal, so this removes the
			// subscription made in the constructor.
			_manager.Changed -= new CogChangedEventHandler(CogJobManager_Changed);
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIOInputJobs));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.grpJobs = new System.Windows.Forms.GroupBox();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.btnDeSelectAll = new System.Windows.Forms.Button();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.radioButtonApplication = new System.Windows.Forms.RadioButton();
			this.radioButtonIndividualJobs = new System.Windows.Forms.RadioButton();
			this.grpJobs.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(184, 289);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(30, 289);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// grpJobs
			// 
			this.grpJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpJobs.Controls.Add(this.btnSelectAll);
			this.grpJobs.Controls.Add(this.btnDeSelectAll);
			this.grpJobs.Controls.Add(this.checkedListBox1);
			this.grpJobs.Location = new System.Drawing.Point(2, 36);
			this.grpJobs.Name = "grpJobs";
			this.grpJobs.Size = new System.Drawing.Size(288, 235);
			this.grpJobs.TabIndex = 6;
			this.grpJobs.TabStop = false;
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectAll.AutoSize = true;
			this.btnSelectAll.Location = new System.Drawing.Point(83, 24);
			this.btnSelectAll.MaximumSize = new System.Drawing.Size(92, 23);
			this.btnSelectAll.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
			this.btnSelectAll.TabIndex = 8;
			this.btnSelectAll.Text = "Select All";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnDeSelectAll
			// 
			this.btnDeSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDeSelectAll.AutoSize = true;
			this.btnDeSelectAll.Location = new System.Drawing.Point(176, 24);
			this.btnDeSelectAll.MaximumSize = new System.Drawing.Size(108, 23);
			this.btnDeSelectAll.MinimumSize = new System.Drawing.Size(94, 23);
			this.btnDeSelectAll.Name = "btnDeSelectAll";
			this.btnDeSelectAll.Size = new System.Drawing.Size(94, 23);
			this.btnDeSelectAll.TabIndex = 7;
			this.btnDeSelectAll.Text = "Deselect All";
			this.btnDeSelectAll.Click += new System.EventHandler(this.btnDeSelectAll_Click);
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.HorizontalScrollbar = true;
			this.checkedListBox1.Location = new System.Drawing.Point(1, 50);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(283, 184);
			this.checkedListBox1.Sorted = true;
			this.checkedListBox1.TabIndex = 6;
			this.checkedListBox1.ThreeDCheckBoxes = true;
			// 
			// radioButtonApplication
			// 
			this.radioButtonApplication.Location = new System.Drawing.Point(8, 4);
			this.radioButtonApplication.Name = "radioButtonApplication";
			this.radioButtonApplication.Size = new System.Drawing.Size(272, 24);
			this.radioButtonApplication.TabIndex = 7;
			this.radioButtonApplication.CheckedChanged += new System.EventHandler(this.radioButtonApplication_CheckedChanged);
			// 
			// radioButtonIndividualJobs
			// 
			this.radioButtonIndividualJobs.AutoSize = true;
			this.radioButtonIndividualJobs.Location = new System.Drawing.Point(8, 32);
			this.radioButtonIndividualJobs.MaximumSize = new System.Drawing.Size(276, 24);
			this.radioButtonIndividualJobs.MinimumSize = new System.Drawing.Size(100, 24);
			this.radioButtonIndividualJobs.Name = "radioButtonIndividualJobs";
			this.radioButtonIndividualJobs.Size = new System.Drawing.Size(100, 24);
			this.radioButtonIndividualJobs.TabIndex = 9;
			this.radioButtonIndividualJobs.CheckedChanged += new System.EventHandler(this.radioButtonIndividualJobs_CheckedChanged);
			// 
			// CogIOInputJobs
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 319);
			this.Controls.Add(this.radioButtonIndividualJobs);
			this.Controls.Add(this.radioButtonApplication);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpJobs);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(100, 100);
			this.Name = "CogIOInputJobs";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Owner Selection";
			this.grpJobs.ResumeLayout(false);
			this.grpJobs.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < checkedListBox1.Items.Count; i++)
			{
				checkedListBox1.SetItemChecked(i, true);
			}
			btnOK.Enabled = true;
		}

		private void btnDeSelectAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < checkedListBox1.Items.Count; i++)
			{
				checkedListBox1.SetItemChecked(i, false);
			}
			btnOK.Enabled = false;
		}
		/// <summary>
		/// The argument is true when the application-wide choice is active, so true disables the
		/// list and both bulk buttons and clears the list's selection.
		/// </summary>
		private void EnableJobSelections(bool enabled)
		{
			if (enabled)
				checkedListBox1.SelectedItem = null;
			checkedListBox1.Enabled = !enabled;
			btnSelectAll.Enabled = !enabled;
			btnDeSelectAll.Enabled = !enabled;
		}

		private void radioButtonApplication_CheckedChanged(object sender, EventArgs e)
		{
			EnableJobSelections(radioButtonApplication.Checked);
			btnOK.Enabled = true;
		}

		private void radioButtonIndividualJobs_CheckedChanged(object sender, EventArgs e)
		{
			EnableJobSelections(!radioButtonIndividualJobs.Checked);
			// Switching to individual jobs allows OK only when at least one job is checked
			// already.
			btnOK.Enabled = (checkedListBox1.CheckedIndices.Count > 0);
		}
		public bool ApplicationSelected
		{
			get
			{
				return this.radioButtonApplication.Checked;
			}
		}

		public ArrayList jobs
		{
			get
			{
				return _selectedJobs;
			}
		}
		/// <summary>
		/// ItemCheck fires before the state changes, so CheckedIndices still holds the old count.
		/// Unchecking when the count is 1 leaves none checked and disables OK; checking when the
		/// count is 0 enables it.
		/// </summary>
		private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// Check if adding the first item to check
			if (checkedListBox1.CheckedIndices.Count == 0 && e.NewValue == CheckState.Checked)
				btnOK.Enabled = true;
			else if (checkedListBox1.CheckedIndices.Count == 1 && e.NewValue == CheckState.Unchecked)
				btnOK.Enabled = false;
			else
				btnOK.Enabled = true;
		}

		/// <summary>
		/// Checked names become jobs through the manager's lookup by name; nothing is added when
		/// the application radio is checked.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!this.radioButtonApplication.Checked)
			{
				foreach (Object q in checkedListBox1.CheckedItems)
				{
					this._selectedJobs.Add(_manager.Job(q.ToString()));
				}
			}

		}
	}
}
