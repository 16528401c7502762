using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PELRIVO
{
    /// <summary>
    /// The progress dialog under which clcExe runs the licence tool: it starts the process it is given when shown, fills
    /// the result with the tool's output, error output and exit code, and closes when the tool exits. No part held it:
    /// written from its caller (clcExe.RunCSLCwithForm). It waits for the tool without a time limit, as no source gives one.
    /// </summary>
    internal class ProgressForm : Form
    {
        private readonly ProcessStartInfo mStartInfo;
        private readonly clcResult mResult;

        public ProgressForm(ProcessStartInfo startInfo, clcResult result)
        {
            mStartInfo = startInfo ?? throw new ArgumentNullException(nameof(startInfo));
            mResult = result ?? throw new ArgumentNullException(nameof(result));

            string format = global::PELRIVO.Properties.Resources.ProgressFormText;
            Label label = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = format == null ? "" : string.Format(format, Path.GetFileNameWithoutExtension(startInfo.FileName)),
            };
            ProgressBar bar = new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee };
            Controls.Add(label);
            Controls.Add(bar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 90);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Task.Run(() => RunTool()).ContinueWith(t =>
            {
                if (t.Exception != null)
                {
                    mResult.StdError = t.Exception.GetBaseException().Message;
                    mResult.ExitCode = -1;
                }
                BeginInvoke(new MethodInvoker(Close));
            });
        }

        /// <summary>Runs the tool to its end; both output streams are read at once so that neither pipe fills.</summary>
        private void RunTool()
        {
            using (Process process = Process.Start(mStartInfo))
            {
                Task<string> error = mStartInfo.RedirectStandardError ? process.StandardError.ReadToEndAsync() : Task.FromResult<string>(null);
                string output = mStartInfo.RedirectStandardOutput ? process.StandardOutput.ReadToEnd() : null;
                process.WaitForExit();
                mResult.StdOut = output;
                mResult.StdError = error.Result;
                mResult.ExitCode = process.ExitCode;
            }
        }
    }
}
