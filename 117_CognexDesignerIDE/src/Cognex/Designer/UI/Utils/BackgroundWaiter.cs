/*
 * Shows a waiting dialog on its own background STA thread with its own dispatcher, so the dialog
 * stays responsive while the calling thread is busy. The first Wait call starts that thread and
 * blocks until the dispatcher and dialog exist. Each Wait returns a handle that shows the dialog
 * with its message when created. Disposing the handle either hides the dialog or brings back the
 * message of the newest handle still open. All dialog work goes through Dispatcher.Invoke, so the
 * shared list of shown messages is touched on one thread only, and Dispose shuts that dispatcher
 * down.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

namespace Cognex.Designer.UI.Utils
{
    [Export(typeof(IBackgroundWaiter))]
    [Shared]
    public class BackgroundWaiter : IBackgroundWaiter, IDisposable
    {
        private ManualResetEvent thisThreadWasInitiated;
        private Thread staThread;
        private WaitingDialog2 waitingDialog;
        private Dispatcher dispatcher;
        private readonly IWindowManager windowManager;

        private void OpenStaThread()
        {
            this.thisThreadWasInitiated = new ManualResetEvent(false);

            this.staThread = new Thread(OpenStaThreadSta) { IsBackground = true };
            this.staThread.Name = "currentThread";
            // WPF windows need an STA thread, and the apartment state must be set before Start.
            this.staThread.SetApartmentState(ApartmentState.STA);
            this.staThread.Start();

            // Blocks until OpenStaThreadSta has set dispatcher and waitingDialog; without this
            // wait, Wait could pass null to WaitingMessage.
            this.thisThreadWasInitiated.WaitOne();
        }

        private void OpenStaThreadSta()
        {
            this.dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

            this.waitingDialog = new WaitingDialog2();

            this.thisThreadWasInitiated.Set();

            // Runs the message loop on this thread until InvokeShutdown is called from Dispose.
            Dispatcher.Run();
        }

        public IDisposable Wait(string message)
        {
            // Only the first call starts the thread; later calls reuse the same dispatcher and
            // dialog.
            if (dispatcher == null)
            {
                OpenStaThread();
            }

            return new WaitingMessage(message, dispatcher, waitingDialog, windowManager);
        }

        private class WaitingMessage : IDisposable
        {
            private readonly string message;
            private readonly Dispatcher dispatcher;
            private WaitingDialog2 waitingDialog;
            private IWindowManager windowManager;
            // Messages whose dialog is shown, in show order; used only on the dialog's thread.
            private static readonly List<WaitingMessage> shownMessages = new List<WaitingMessage>();

            public WaitingMessage(string message, Dispatcher dispatcher, WaitingDialog2 waitingDialog, IWindowManager windowManager)
            {
                this.waitingDialog = waitingDialog;
                this.message = message;
                this.dispatcher = dispatcher;
                this.windowManager = windowManager;
                // Invoke is synchronous, so the dialog is already shown when the constructor
                // returns.
                dispatcher.Invoke(() =>
                {
                    shownMessages.Add(this);
                    this.waitingDialog.Message = this.message;
                    this.windowManager.ShowCentered(this.waitingDialog);
                    WindowHelper.SetWindowToForeground(new WindowInteropHelper(this.waitingDialog).Handle);
                });
            }

            public void Dispose()
            {
                this.dispatcher.Invoke(() =>
                {
                    shownMessages.Remove(this);
                    // Example: if handles A and B are shown in that order and A is disposed, B
                    // remains and the dialog shows B's message; disposing B then finds none and
                    // hides the dialog.
                    WaitingMessage remaining = shownMessages.FindLast(w => w.waitingDialog == this.waitingDialog);
                    if (remaining != null)
                    {
                        // Another wait is still active, so keep the dialog and show its message.
                        this.waitingDialog.Message = remaining.message;
                        return;
                    }

                    this.waitingDialog.Hide();
                });
            }
        }

        public void Dispose()
        {
            this.dispatcher?.InvokeShutdown();
        }
    }
}
