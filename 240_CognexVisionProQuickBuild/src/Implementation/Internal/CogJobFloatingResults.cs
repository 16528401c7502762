// A job's floating results window: one row a tool of the job's tool group (and the group itself) with the result,
// message and times of its last run, brought up to date after each run of the job. No part held it: written from its
// caller (240's job form), beside the manager's floating results.
using System;
using System.Windows.Forms;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogJobFloatingResults : Form
    {
        private readonly ListView mList = new ListView();
        private readonly ToolTip mToolTip = new ToolTip();
        private CogJob mJob;

        public CogJobFloatingResults(CogJob job, bool showToolTips)
        {
            Size = new System.Drawing.Size(520, 300);
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            mList.Dock = DockStyle.Fill;
            mList.View = View.Details;
            mList.FullRowSelect = true;
            foreach (string column in new string[] { "Tool", "Result", "Message", "Processing (ms)", "Total (ms)" })
                mList.Columns.Add(column, column == "Message" ? 200 : 80);
            Controls.Add(mList);
            ShowToolTips(showToolTips);
            Subject = job;
        }

        /// <summary>The job whose results are shown (null: none).</summary>
        public CogJob Subject
        {
            get { return mJob; }
            set
            {
                if (mJob != null) mJob.Ran -= Job_Ran;
                mJob = value;
                if (mJob != null)
                {
                    mJob.Ran += Job_Ran;
                    Text = mJob.Name;
                }
                ShowResults();
            }
        }

        /// <summary>While the job runs the list is only read (it is refreshed after each run).</summary>
        public bool SubjectInUse { get; set; }

        public void ShowToolTips(bool show)
        {
            mToolTip.Active = show;
            mToolTip.SetToolTip(mList, show ? "The result of each tool's last run" : null);
        }

        private void Job_Ran(object sender, CogJobActionEventArgs e)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(ShowResults));
            else
                ShowResults();
        }

        private void ShowResults()
        {
            mList.BeginUpdate();
            mList.Items.Clear();
            ICogTool tool = mJob == null ? null : mJob.VisionTool;
            if (tool != null)
            {
                AddRow(tool);
                CogToolGroup group = tool as CogToolGroup;
                if (group != null && group.Tools != null)
                    foreach (ICogTool subTool in group.Tools)
                        AddRow(subTool);
            }
            mList.EndUpdate();
        }

        private void AddRow(ICogTool tool)
        {
            ICogRunStatus status = tool.RunStatus;
            ListViewItem item = new ListViewItem(tool.Name);
            item.SubItems.Add(status == null ? "" : status.Result.ToString());
            item.SubItems.Add(status == null ? "" : status.Message);
            item.SubItems.Add(status == null ? "" : status.ProcessingTime.ToString("F2"));
            item.SubItems.Add(status == null ? "" : status.TotalTime.ToString("F2"));
            mList.Items.Add(item);
        }

        protected override void OnClosed(EventArgs e)
        {
            Subject = null;
            base.OnClosed(e);
        }
    }
}
