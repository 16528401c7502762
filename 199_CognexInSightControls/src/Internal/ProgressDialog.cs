using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using ProgressBar = System.Windows.Forms.ProgressBar;

namespace Cognex.InSight.Controls.Internal
{
    /// <summary>
    /// Runs a <see cref="ProgressThread"/> while showing its title, message and progress; Cancel asks
    /// the thread to stop. The dialog closes itself when the thread is done (OK, or Cancel when the
    /// user cancelled); an exception the thread did not handle is shown to the user.
    /// </summary>
    public class ProgressDialog : Dialog
    {
        private readonly ProgressThread mThread;
        private readonly ProgressBar mProgressBar;
        private readonly Label mMessage;
        private readonly Button mCancel;
        private readonly Timer mTimer;
        private bool mCancelled;

        public ProgressDialog(ProgressThread thread)
        {
            mThread = thread;
            Text = thread.Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 110);

            mMessage = new Label { Location = new Point(12, 12), Size = new Size(376, 32), AutoEllipsis = true };
            mProgressBar = new ProgressBar { Location = new Point(12, 48), Size = new Size(376, 20), Minimum = 0, Maximum = 100 };
            mCancel = new Button { Text = Resources.EditControls.FileDialogCancel, Location = new Point(313, 78), Size = new Size(75, 23) };
            mCancel.Click += (sender, e) => CancelThread();
            Controls.Add(mMessage);
            Controls.Add(mProgressBar);
            Controls.Add(mCancel);
            CancelButton = mCancel;

            mTimer = new Timer { Interval = 100 };
            mTimer.Tick += (sender, e) => UpdateProgress();
        }

        /// <summary>
        /// Continuous for progress in percent; Marquee for a thread that cannot tell how far it is.
        /// </summary>
        [DefaultValue(ProgressBarStyle.Continuous)]
        public ProgressBarStyle ProgressBarStyle
        {
            get { return mProgressBar.Style; }
            set { mProgressBar.Style = value; }
        }

        [DefaultValue(true)]
        public bool CanCancel
        {
            get { return mCancel.Enabled; }
            set { mCancel.Enabled = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            mThread.ParentForm = this;
            // The thread asks its questions from its own thread: they are shown on this dialog's.
            ShowMessageBoxEventHandler show = mThread.ShowMessageBox ??
                ((text, caption, buttons, icon) => SolmetorMessageBox.Show(this, text, caption, buttons, icon));
            mThread.ShowMessageBox = (text, caption, buttons, icon) => InvokeRequired
                ? (SolmetorDialogResult)Invoke(show, text, caption, buttons, icon)
                : show(text, caption, buttons, icon);
            UpdateProgress();
            mThread.Start();
            mTimer.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing by the user while the thread runs only asks it to stop; the dialog closes
            // when it has.
            if (!mThread.Done)
            {
                e.Cancel = true;
                CancelThread();
                return;
            }
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void CancelThread()
        {
            if (!CanCancel)
                return;
            mCancelled = true;
            mCancel.Enabled = false;
            mThread.Cancel();
        }

        private void UpdateProgress()
        {
            mMessage.Text = mThread.Message;
            if (mProgressBar.Style != ProgressBarStyle.Marquee)
            {
                mProgressBar.Value = Math.Max(0, Math.Min(100, mThread.ProgressPercentage));
            }

            if (mThread.Done && mTimer.Enabled)
            {
                mTimer.Stop();
                Exception ex = mThread.UnhandledException;
                if (ex != null)
                {
                    SolmetorMessageBox.Show(this, ex.Message, mThread.Title, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
                DialogResult = mCancelled ? DialogResult.Cancel : DialogResult.OK;
            }
        }
    }
}
