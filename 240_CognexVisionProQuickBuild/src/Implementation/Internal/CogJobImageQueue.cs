// A job's image queue window: the images the job holds (oldest first), the selected one shown in a display; the list
// follows the job's image events. No part held it: written from its caller (240's job form).
using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogJobImageQueue : Form
    {
        private readonly CogJob mJob;
        private readonly ListBox mList = new ListBox();
        private readonly Cognex.VisionPro.Display.CogDisplay mDisplay = new Cognex.VisionPro.Display.CogDisplay();
        private readonly ToolTip mToolTip = new ToolTip();

        public CogJobImageQueue(CogJob job)
        {
            mJob = job;
            Text = job == null ? "Image Queue" : job.Name + " Image Queue";
            Size = new System.Drawing.Size(640, 420);
            ShowInTaskbar = false;
            mList.Dock = DockStyle.Left;
            mList.Width = 140;
            mList.SelectedIndexChanged += delegate { ShowSelected(); };
            mDisplay.Dock = DockStyle.Fill;
            Controls.Add(mDisplay);
            Controls.Add(mList);
            if (mJob != null)
            {
                mJob.ImageAvailable += Job_QueueChanged;
                mJob.ImageRemoved += Job_QueueChanged;
                mJob.ImageQueueFlushed += Job_QueueChanged;
            }
            ShowQueue();
        }

        public bool ShowToolTips
        {
            get { return mToolTip.Active; }
            set
            {
                mToolTip.Active = value;
                mToolTip.SetToolTip(mList, value ? "The images queued in the job; select one to show it" : null);
            }
        }

        private void Job_QueueChanged(object sender, CogJobActionEventArgs e)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(ShowQueue));
            else
                ShowQueue();
        }

        private void ShowQueue()
        {
            int selected = mList.SelectedIndex;
            int count = mJob == null ? 0 : mJob.ImageQueueCount;
            mList.BeginUpdate();
            mList.Items.Clear();
            for (int i = 0; i < count; i++)
                mList.Items.Add("Image " + (i + 1));
            mList.EndUpdate();
            if (count > 0)
                mList.SelectedIndex = Math.Min(Math.Max(selected, 0), count - 1);
            else
                ShowSelected();
        }

        private void ShowSelected()
        {
            ICogImage image = null;
            try
            {
                if (mJob != null && mList.SelectedIndex >= 0)
                    image = mJob.Image(mList.SelectedIndex, false);
            }
            catch (Exception)
            {
                image = null;
            }
            mDisplay.Image = image;
        }

        protected override void OnClosed(EventArgs e)
        {
            if (mJob != null)
            {
                mJob.ImageAvailable -= Job_QueueChanged;
                mJob.ImageRemoved -= Job_QueueChanged;
                mJob.ImageQueueFlushed -= Job_QueueChanged;
            }
            base.OnClosed(e);
        }
    }
}
