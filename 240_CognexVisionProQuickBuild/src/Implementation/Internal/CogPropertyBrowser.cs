// The window from which a job's queues are given a new entry: the property tree of the job's tool group and the
// buttons that add the selected property to the user queue or to the real-time queue (each can be hidden). No part
// held it: written from its callers (240's job queue editors), alongside CogJobPropertyBrowser.
using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogPropertyBrowser : Form
    {
        public delegate void CogAddToQueueEventHandler(object sender, EventArgs e);

        public event CogAddToQueueEventHandler AddUserQueueEvent;

        public event CogAddToQueueEventHandler AddRealTimeQueueEvent;

        private readonly Cognex.VisionPro.Implementation.Internal.CogPropertyGrid mGrid = new Cognex.VisionPro.Implementation.Internal.CogPropertyGrid();
        private readonly Button mAddUser = new Button();
        private readonly Button mAddRealTime = new Button();

        public CogPropertyBrowser()
        {
            Size = new System.Drawing.Size(480, 480);
            StartPosition = FormStartPosition.CenterParent;
            mGrid.Dock = DockStyle.Fill;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            Button close = new Button();
            close.Text = "Close";
            close.DialogResult = DialogResult.Cancel;
            mAddUser.Text = "Add to User Queue";
            mAddRealTime.Text = "Add to Real-Time Queue";
            foreach (Button button in new Button[] { close, mAddRealTime, mAddUser })
            {
                button.AutoSize = true;
                buttons.Controls.Add(button);
            }
            mAddUser.Click += delegate { if (AddUserQueueEvent != null) AddUserQueueEvent(this, EventArgs.Empty); };
            mAddRealTime.Click += delegate { if (AddRealTimeQueueEvent != null) AddRealTimeQueueEvent(this, EventArgs.Empty); };
            CancelButton = close;
            Controls.Add(mGrid);
            Controls.Add(buttons);
        }

        /// <summary>The property tree; its selected property is what the add buttons add.</summary>
        public Cognex.VisionPro.Implementation.Internal.CogPropertyGrid grid
        {
            get { return mGrid; }
        }

        public object Subject
        {
            get { return mGrid.Subject; }
            set { mGrid.Subject = value; }
        }

        public void ShowUserQueueButton(bool show)
        {
            mAddUser.Visible = show;
        }

        public void ShowRealTimeQueueButton(bool show)
        {
            mAddRealTime.Visible = show;
        }
    }
}
