using System;
using System.Threading;
using System.Windows.Forms;
using Cognex.Explorer.Diagnostics;

namespace Cognex.Explorer
{
    /// <summary>
    /// Watches the explorer's main window (ExplorerForm starts it with its handle and 3000 ms once the first idle pass
    /// has run, and stops it when the form closes): every period a background thread asks the window's thread to
    /// answer and, where the answer has not come within the period, writes to the explorer's trace that the window
    /// does not respond, as TimerStarvation does for the message loop's timers.
    /// </summary>
    internal class ExplorerWatchdog
    {
        private readonly IntPtr mHandle;
        private readonly int mPeriod;
        private readonly ManualResetEvent mStop = new ManualResetEvent(false);
        private Thread mThread;

        public ExplorerWatchdog(IntPtr handle, int period)
        {
            mHandle = handle;
            mPeriod = period;
        }

        public void Start()
        {
            mStop.Reset();
            mThread = new Thread(Watch) { IsBackground = true, Name = "ExplorerWatchdog" };
            mThread.Start();
        }

        public void Stop()
        {
            mStop.Set();
        }

        private void Watch()
        {
            var answered = new ManualResetEvent(true);
            while (!mStop.WaitOne(mPeriod))
            {
                Control window = Control.FromHandle(mHandle);
                if (window == null || window.IsDisposed)
                {
                    return;
                }
                if (!answered.WaitOne(0))
                {
                    SolmetorTrace.Ise.Error.TraceMessage("Explorer window did not respond in " + mPeriod / 1000 + " seconds.");
                    continue;
                }
                answered.Reset();
                try
                {
                    window.BeginInvoke((MethodInvoker)(() => answered.Set()));
                }
                catch (InvalidOperationException)
                {
                    // The window's handle is gone: the form is closing.
                    return;
                }
            }
        }
    }
}
