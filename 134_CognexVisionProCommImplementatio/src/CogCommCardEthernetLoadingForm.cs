/*
 * Shows a borderless wait dialog that the user cannot close while a caller-supplied WorkerAction
 * runs on a BackgroundWorker thread. The caller sets WaitMessage, Argument and WorkerAction before
 * the form is shown. The Shown handler starts the worker with Argument. The completion handler
 * stores e.Result in Result and sets DialogResult to OK, or to Abort when the work was cancelled
 * or threw, in which case Result is left unchanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionPro.Comm.Implementation;

namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    internal partial class CogCommCardEthernetLoadingForm : Form
    {
        private BackgroundWorker mBackWorker;
        private string mWaitMessage;

        public CogCommCardEthernetLoadingForm()
        {
            InitializeComponent();
        }

        public string WaitMessage
        {
            get { return mWaitMessage; }
            // Updates the label as well as the field, so the message can be set before or after
            // the form is shown.
            set { this.lblWaitMessage.Text = value; this.mWaitMessage = value; }
        }

        public Object Result { get; set; }

        public Object Argument { get; set; }

        public Action<Object, DoWorkEventArgs> WorkerAction { get; set; }

        private void BackgroundThread_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                this.DialogResult = DialogResult.Abort;
                return;
            }
            this.Result = e.Result;
            this.DialogResult = DialogResult.OK;
        }

        private void IOConfiguratorLoadingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Refuses only closes started by the user, so the wait cannot be dismissed while the
            // work runs.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private void IOConfiguratorLoadingForm_Shown(object sender, EventArgs e)
        {
            this.mBackWorker = new BackgroundWorker();
            this.mBackWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundThread_RunWorkerCompleted);
            this.mBackWorker.DoWork += new DoWorkEventHandler(this.WorkerAction);
            this.mBackWorker.RunWorkerAsync(this.Argument);
        }
    }
}
