using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Cognex.VisionPro;

namespace Cognex.VisionPro.ToolGroup.Implementation
{
	/// <summary>
	/// An edit control for CogToolGroup. This control is not intended
	/// for general use; it's only meant to be inserted into a floating window.
	/// </summary>
	internal class CogFloatingResultsEdit : CogEditControlBaseV2
	{
		#region Private member variables

		private DataGrid dataGrid1;
		/// <summary>
		/// The table name must match the style's MappingName and the grid's DataMember set below,
		/// or the column styles are not applied.
		/// </summary>
		DataTable dataTable_ = new DataTable("TGECResultsTable");
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the subject whose events are currently wired. Subject already returns the new
		/// value when InitializeFromSubject runs, so this field is what lets the old subject be
		/// unhooked.
		/// </summary>
		CogToolGroup subject_;
		CogToolCollection tools_;	// kept in sync with the subject

		Cognex.VisionPro.Implementation.CogSyncObject _sync;

		#endregion

		#region Construction

		/// <summary>
		/// Constructs a new empty control.
		/// </summary>
		public CogFloatingResultsEdit() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // localize header text
            // datatable does not specify language and charset, just call the static function here.
            DataSet ds = new DataSet();
            DataGridTableStyle dgTableStyle = new DataGridTableStyle();
            // Add data columns
            dataTable_.Columns.Add(
                new DataColumn("Index",
                typeof(System.Int32)))  ;
            // Column order here must match the seven-value row array built in UpdateGrid; adding
            // or reordering a column means changing both.
            DataGridColumnStyle IndexCol =
                new DataGridTextBoxColumn();
            IndexCol.Width = 35;
            IndexCol.MappingName = "Index";
            IndexCol.HeaderText = "N";
            IndexCol.Alignment = HorizontalAlignment.Center;
            dgTableStyle.GridColumnStyles.Add(IndexCol);
            dataTable_.Columns.Add(
                new DataColumn("ToolName",
                typeof(System.String)))  ;
            DataGridColumnStyle ToolNameCol =
                new DataGridTextBoxColumn();
            ToolNameCol.Width = 175;
            ToolNameCol.MappingName = "ToolName";
            ToolNameCol.HeaderText = CogLocalizer.GetString(typeof(Implementation.Resources.CogResourceKeys), "RktoolNameColumnHeaderText");
            ToolNameCol.Alignment = HorizontalAlignment.Left;
            dgTableStyle.GridColumnStyles.Add(ToolNameCol);
            dataTable_.Columns.Add(
                new DataColumn("RunStatus",
                typeof(System.String))) ;
            DataGridColumnStyle runStatusResultCol =
                new DataGridTextBoxColumn();
            runStatusResultCol.Width = 120;
            runStatusResultCol.MappingName = "RunStatus";
            runStatusResultCol.HeaderText = CogLocalizer.GetString(typeof(Implementation.Resources.CogResourceKeys), "RkrunStatusColumnHeaderText");
            runStatusResultCol.Alignment = HorizontalAlignment.Left;
            dgTableStyle.GridColumnStyles.Add(runStatusResultCol);
            dataTable_.Columns.Add(
                new DataColumn("ProcessingTime",
                typeof(System.Double)));
            DataGridColumnStyle processingTimeCol =
                new DataGridTextBoxColumn();
            processingTimeCol.Width = 175;
            processingTimeCol.MappingName = "ProcessingTime";
            processingTimeCol.HeaderText = CogLocalizer.GetString(typeof(Implementation.Resources.CogResourceKeys), "RkprocessingTimeColumnHeaderText");
            processingTimeCol.Alignment = HorizontalAlignment.Center;
            dgTableStyle.GridColumnStyles.Add(processingTimeCol);
            dataTable_.Columns.Add(
                new DataColumn("TotalTime",
                typeof(double)));
            DataGridColumnStyle totalTimeCol =
                new DataGridTextBoxColumn();
            totalTimeCol.Width = 175;
            totalTimeCol.MappingName = "TotalTime";
            totalTimeCol.HeaderText = CogLocalizer.GetString(typeof(Implementation.Resources.CogResourceKeys), "RktotalTimeColumnHeaderText");
            totalTimeCol.Alignment = HorizontalAlignment.Center;
            dgTableStyle.GridColumnStyles.Add(totalTimeCol);
            dataTable_.Columns.Add(
                new DataColumn("ErrorType",
                typeof(System.String)));
            DataGridColumnStyle exceptionCol =
                new DataGridTextBoxColumn();
            exceptionCol.Width = 225;
            exceptionCol.MappingName = "ErrorType";
            exceptionCol.HeaderText = CogLocalizer.GetString(typeof(Implementation.Resources.CogResourceKeys), "RkerrorTypeColumnHeaderText");
            exceptionCol.Alignment = HorizontalAlignment.Left;
            dgTableStyle.GridColumnStyles.Add(exceptionCol);
            dataTable_.Columns.Add(
                new DataColumn("ErrorString",
                typeof(System.String)));
            DataGridColumnStyle errorStringCol =
                new DataGridTextBoxColumn();
            errorStringCol.Width = 300;
            errorStringCol.MappingName = "ErrorString";
            errorStringCol.HeaderText = CogLocalizer.GetString(typeof(Implementation.Resources.CogResourceKeys), "RkerrorStringColumnHeaderText");
            errorStringCol.Alignment = HorizontalAlignment.Left;
            dgTableStyle.GridColumnStyles.Add(errorStringCol);
            // Make a dataset containing a datatable
            ds.Tables.Clear();
            // The table sits in a DataSet so DataMember can select it by name.
            ds.Tables.Add(dataTable_);
            // Set the table style's datagridstyle to the one you created above
            dgTableStyle.MappingName = "TGECResultsTable";
            
            // Sets the DataSource and DataMember properties of the control
            dataGrid1.DataSource = ds;
            dataGrid1.DataMember = "TGECResultsTable";
            dataGrid1.TableStyles.Clear();
            dataGrid1.TableStyles.Add(dgTableStyle);
		}

		#endregion

		#region Subject and initialize-from-subject

		/// <summary>
		/// Gets or sets the CogToolGroup object that this control will operate on.
		/// </summary>
		public CogToolGroup Subject
		{
			get
			{
				return (CogToolGroup) GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		/// <summary>
		/// Called when the subject changes. Rewires the subject's events and
		/// initializes the display state from the subject.
		/// </summary>
		protected override void InitializeFromSubject()
		{
            // Unhook from the previous subject and collection while the fields still point at
            // them.
            if (subject_ != null)
            {
                subject_.Running -= new EventHandler(subject_Running);
                subject_.Ran -= new EventHandler(subject_Ran);
            }

            if (tools_ != null)
            {
                tools_.Clearing -= new EventHandler(tools_Clearing);
                tools_.Cleared -= new EventHandler(tools_Cleared);
                tools_.InsertedItem -= new CogCollectionInsertEventHandler(tools__InsertedItem);
                tools_.RemovedItem -= new CogCollectionRemoveEventHandler(tools__RemovedItem);
                tools_.ReplacedItem -= new CogCollectionReplaceEventHandler(tools__ReplacedItem);
            }

            // Must run before tools_ is replaced, so the Ran handlers come off the old
            // collection's tools.
            UnsinkIndividualToolRunEvents();

            subject_ = Subject;
            tools_ = (subject_ != null) ? subject_.Tools : null;

            // UpdateGrid reads subject_, so the fields are assigned first. A null subject leaves
            // the grid empty.
            UpdateGrid();

            if (subject_ != null)
            {
                subject_.Running += new EventHandler(subject_Running);
                subject_.Ran += new EventHandler(subject_Ran);
            }

            if (tools_ != null)
            {
                tools_.Clearing += new EventHandler(tools_Clearing);
                tools_.Cleared += new EventHandler(tools_Cleared);
                tools_.InsertedItem += new CogCollectionInsertEventHandler(tools__InsertedItem);
                tools_.RemovedItem += new CogCollectionRemoveEventHandler(tools__RemovedItem);
                tools_.ReplacedItem += new CogCollectionReplaceEventHandler(tools__ReplacedItem);
            }

            // Each tool gets exactly one tool_Ran handler. Adding again without first removing
            // would add a second handler.
            SinkIndividualToolRunEvents();

            base.InitializeFromSubject();
		}

		#endregion

		/// <summary>
		/// Gets or sets the sync object used
		/// </summary>
		public Cognex.VisionPro.Implementation.CogSyncObject ToolSyncObject
		{
			get
			{
				return _sync;
			}
			set
			{
				_sync = value;
			}
		}
		#region Private member functions

        // suppress unessary events when the tool group is running
        private void subject_Running(object sender, EventArgs e)
        {
            // Per-tool handlers are removed for the whole group run, so the grid is rebuilt once
            // on Ran rather than once per tool.
            UnsinkIndividualToolRunEvents();
        }

        // The tool group just ran. Update the display. 
        private void subject_Ran(object sender, EventArgs e)
        {
            // Since this event arrives in a tool thread, we may need to cross threads:
            if (InvokeRequired)
            {
                // The tool thread is held until the UI thread finishes, polling every 300 ms.
                // EndInvoke rethrows any exception from the UI-side call on this thread.
                IAsyncResult ar = BeginInvoke(new EventHandler(subject_Ran), new object[2] { sender, e });

                // Note: on the compact framework, this wait will hang if the 
                //		 called function calls MessageBox.Show()
                while (!ar.IsCompleted && !ar.AsyncWaitHandle.WaitOne(300, false)) ;
                EndInvoke(ar);
                return;
            }

            // While the tool thread waits on the invoke, the UI thread is recorded as the sync
            // owner. Code that compares ThreadID, such as the object editor's Refresh, then
            // proceeds without TryLock. The previous owner is restored in finally even if the
            // update throws.
            int synctid = 0;
            if (_sync != null)
            {
                synctid = _sync.ThreadID;
                _sync.ThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            try
            {
                UpdateGrid();
                // Pairs with the removal in subject_Running, restoring one handler per tool after
                // each group run.
                SinkIndividualToolRunEvents();
            }
            finally
            {
                if (_sync != null)
                {
                    _sync.ThreadID = synctid;
                }
            }
        }

        // an individual tool just ran. Update the display.
        private void tool_Ran(object sender, EventArgs e)
        {
            // Since this event arrives in a tool thread, we may need to cross threads:
            if (InvokeRequired)
            {
                IAsyncResult ar = BeginInvoke(new EventHandler(tool_Ran), new object[2] { sender, e });

                // Note: on the compact framework, this wait will hang if the 
                //		 called function calls MessageBox.Show()
                while (!ar.IsCompleted && !ar.AsyncWaitHandle.WaitOne(300, false)) ;
                EndInvoke(ar);
                return;
            }

            // Same ownership handoff as subject_Ran, but handlers stay as they are because a
            // single tool's run did not remove them.
            int synctid = 0;
            if (_sync != null)
            {
                synctid = _sync.ThreadID;
                _sync.ThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            try
            {
                UpdateGrid();
            }
            finally
            {
                if (_sync != null)
                {
                    _sync.ThreadID = synctid;
                }
            }
        }

        // Unsink run events so as not to generate unnecessary events during the operation.
        private void tools_Clearing(object sender, EventArgs e)
        {
            // Handlers must come off while the tools are still in the collection; after clearing
            // there is nothing left to enumerate.
            UnsinkIndividualToolRunEvents();
        }

        // Update grid after tools clear.
        private void tools_Cleared(object sender, EventArgs e)
        {
            UpdateGrid();
            SinkIndividualToolRunEvents();
        }

        // Update grid after tool inserted.
        private void tools__InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            ((ICogTool)e.Value).Ran += new EventHandler(tool_Ran);
            // Only the new tool is wired; the others already carry their handler.
            UpdateGrid();
        }

        // Update grid after tool removed.
        private void tools__RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            ((ICogTool)e.Value).Ran -= new EventHandler(tool_Ran);
            UpdateGrid();
        }

        // Update grid after tool replaced.
        private void tools__ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            ((ICogTool)e.OldValue).Ran -= new EventHandler(tool_Ran);
            ((ICogTool)e.NewValue).Ran += new EventHandler(tool_Ran);
            // The outgoing tool is detached and the incoming one attached, keeping one handler per
            // tool in the collection.
            UpdateGrid();
        }

        // Copy the tool information into the grid.
        private void UpdateGrid()
        {
            // Since this event arrives in a tool thread, we may need to cross threads:
            if (InvokeRequired)
            {
                // Collection events may also arrive on a non-UI thread, so the rebuild is
                // marshalled and waited for in the same way.
                IAsyncResult ar = BeginInvoke(new MethodInvoker(UpdateGrid));

                // Note: on the compact framework, this wait will hang if the 
                //		 called function calls MessageBox.Show()
                while (!ar.IsCompleted && !ar.AsyncWaitHandle.WaitOne(300, false)) ;
                EndInvoke(ar);
                return;
            }

            // Rows are cleared before the null check, so a missing subject shows an empty grid
            // rather than stale rows.
            dataTable_.Rows.Clear();

            if (subject_ == null)
                return;

            CogToolCollection tools = subject_.Tools;
            for (int i = 0; i < tools.Count; i++)
            {
                ICogTool tool = tools[i];
                ICogRunStatus status = tool.RunStatus;

                Exception ex = status.Exception;
                // Index is zero-based. Times are rounded to two places, for example 12.3456 shows
                // as 12.35. A tool without an exception gets empty strings in both error columns.
                dataTable_.Rows.Add(new object[7] {
                                                  i,
                                                  tool.Name,
                                                  status.Result.ToString(),
                                                  Math.Round(status.ProcessingTime, 2),
                                                  Math.Round(status.TotalTime, 2),
                                                  ex != null ? ex.GetType().Name : "",
                                                  ex != null ? ex.Message : ""
                                                  });
            }
        }

        // sinks the Ran event for each of our tools
        private void SinkIndividualToolRunEvents()
        {
            SinkIndividualToolRunEvents(null);
        }
        /// <summary>
        /// Every tool except excludeTool is wired; null excludes none.
        /// </summary>
        private void SinkIndividualToolRunEvents(ICogTool excludeTool)
        {
            if (tools_ != null)
            {
                foreach (ICogTool tool in tools_)
                {
                    // A tool already subscribed gets a second handler, so callers remove handlers
                    // before calling this.
                    if (tool != excludeTool)
                        tool.Ran += tool_Ran;
                }
            }
        }

        // unsinks the Ran event for each of our tools
        private void UnsinkIndividualToolRunEvents()
        {
            UnsinkIndividualToolRunEvents(null);
        }
        private void UnsinkIndividualToolRunEvents(ICogTool excludeTool)
        {
            if (tools_ != null)
            {
                foreach (ICogTool tool in tools_)
                {
                    if (tool != excludeTool)
                        tool.Ran -= tool_Ran;
                }
            }
        }
        #endregion
		#region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clearing the subject runs InitializeFromSubject with null, detaching every handler
            // from the group, its collection and its tools. This happens only on explicit
            // disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Clear out the subject so we get cleaned up properly.
                SetSubjectAndInitialize(null);
            }
            base.Dispose(disposing);
        }


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogFloatingResultsEdit));
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.AccessibleDescription = resources.GetString("dataGrid1.AccessibleDescription");
            this.dataGrid1.AccessibleName = resources.GetString("dataGrid1.AccessibleName");
            this.dataGrid1.AllowNavigation = false;
            this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataGrid1.Anchor")));
            this.dataGrid1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataGrid1.BackgroundImage")));
            this.dataGrid1.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dataGrid1.CaptionFont")));
            this.dataGrid1.CaptionText = resources.GetString("dataGrid1.CaptionText");
            this.dataGrid1.CaptionVisible = false;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataGrid1.Dock")));
            this.dataGrid1.Enabled = ((bool)(resources.GetObject("dataGrid1.Enabled")));
            this.dataGrid1.Font = ((System.Drawing.Font)(resources.GetObject("dataGrid1.Font")));
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataGrid1.ImeMode")));
            this.dataGrid1.Location = ((System.Drawing.Point)(resources.GetObject("dataGrid1.Location")));
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ParentRowsVisible = false;
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataGrid1.RightToLeft")));
            this.dataGrid1.Size = ((System.Drawing.Size)(resources.GetObject("dataGrid1.Size")));
            this.dataGrid1.TabIndex = ((int)(resources.GetObject("dataGrid1.TabIndex")));
            this.dataGrid1.Visible = ((bool)(resources.GetObject("dataGrid1.Visible")));
            // 
            // CogFloatingResultsEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGrid1);
            this.Name = "CogFloatingResultsEdit";
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion
	}
}
