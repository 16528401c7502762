/*
 * Shows a shared waiting dialog, or a window the caller supplies, on a separate STA thread with
 * its own dispatcher, so the dialog stays responsive while the calling thread is busy. The thread
 * and the one shared dialog are created on the first Wait call, and InitThread blocks until
 * ThreadMain has set both. Each Wait returns a handle whose constructor shows a window through
 * Dispatcher.Invoke and whose Dispose closes or hides it on that same thread. Message waits that
 * overlap share the one dialog, and a static list restores the earlier message when an inner wait
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Internal
{
    [Export(typeof(IBackgroundWaiter))]
    [Shared]
    public class BackgroundWaiter : IBackgroundWaiter, IDisposable
    {
        /// <summary>
        /// Signalled by ThreadMain once mDispatcher and mWaitingDialog are assigned, so InitThread
        /// returns only after both can be used.
        /// </summary>
        private ManualResetEvent mInitMutex;
        private Thread mThread;
        private Cognex.Designer.UI.Utils.Throbber.WaitingDialog2 mWaitingDialog;
        private Dispatcher mDispatcher;
        private readonly IWindowManager mWindowManager;

        [ImportingConstructor]
        public BackgroundWaiter(IWindowManager windowManager)
        {
            mWindowManager = windowManager;
        }

        private void InitThread()
        {
            mInitMutex = new ManualResetEvent(false);

            mThread = new Thread(ThreadMain);
            mThread.IsBackground = true;
            mThread.Name = "BackgroundWaiter";
            // WPF windows need an STA thread, and IsBackground keeps the running dispatcher loop
            // from holding the process open.
            mThread.SetApartmentState(ApartmentState.STA);
            mThread.Start();

            mInitMutex.WaitOne();
        }

        private void ThreadMain()
        {
            mDispatcher = Dispatcher.CurrentDispatcher;
            // The dialog is created here so that it belongs to the dispatcher thread, and all
            // later use of it goes through mDispatcher.
            mWaitingDialog = new Cognex.Designer.UI.Utils.Throbber.WaitingDialog2();
            mInitMutex.Set();
            // Runs the message loop until Dispose calls InvokeShutdown.
            Dispatcher.Run();
        }

        public IDisposable Wait(string message)
        {
            // A zero TimeSpan makes the Waiter show the dialog at once instead of starting a delay
            // thread.
            return this.Wait(message, new TimeSpan());
        }

        public IDisposable Wait(string message, TimeSpan timeBeforeAppearing)
        {
            if (mDispatcher == null)
            {
                InitThread();
            }

            return new Waiter(message, mDispatcher, mWaitingDialog, this.mWindowManager, timeBeforeAppearing);
        }

        public void Dispose()
        {
            if (mDispatcher == null)
            {
                return;
            }

            // Stops Dispatcher.Run in ThreadMain so the thread can exit; if no Wait ever started
            // the thread, this method does nothing.
            mDispatcher.InvokeShutdown();
        }

        public IDisposable Wait<T>(Action<T> initializationAction, Action<T> closeAction)
            where T : Window, new()
        {
            if (mDispatcher == null)
            {
                InitThread();
            }

            return new WindowWaiter<T>(initializationAction, closeAction, mDispatcher, mWindowManager);
        }

        private class Waiter : IDisposable
        {
            private readonly string mMessage;
            private readonly Dispatcher mDispatcher;
            private Cognex.Designer.UI.Utils.Throbber.WaitingDialog2 mWaiter;
            private readonly IWindowManager mWindowManager;
            private Thread mWorker;
            private readonly TimeSpan mTimeBeforeAppearing;
            private AutoResetEvent mDisposalEvent;
            private object mDisposalLock;
            /// <summary>
            /// Set by ThreadMain2 after a delayed Show has run, and Dispose closes only when this
            /// is true or there was no delay.
            /// </summary>
            private bool mDisposededWhileCreating;
            /// <summary>
            /// Set by Dispose while the delay thread is still alive, so a wait that ends before its
            /// delay is never shown.
            /// </summary>
            private bool mClosedIt;
            // Waiters whose dialog is shown, in show order; used only on the dispatcher thread.
            private static readonly List<Waiter> sShownWaiters = new List<Waiter>();

            public Waiter(string message, Dispatcher d, Cognex.Designer.UI.Utils.Throbber.WaitingDialog2 waiter, IWindowManager windowManager, TimeSpan timeBeforeAppearing)
            {
                mDisposalLock = new object();
                this.mMessage = message;
                mDispatcher = d;
                this.mWaiter = waiter;
                this.mWindowManager = windowManager;
                mTimeBeforeAppearing = timeBeforeAppearing;

                if (mTimeBeforeAppearing != new TimeSpan())
                {
                    mDisposededWhileCreating = false;
                    mClosedIt = false;

                    mWorker = new Thread(ThreadMain2);
                    mWorker.Name = "Waiter_ThreadMain2";
                    mDisposalEvent = new AutoResetEvent(false);

                    mWorker.Start();
                    return;
                }

                // Invoke blocks until Show has run, so the dialog is already visible when the
                // constructor returns.
                mDispatcher.Invoke(() => this.Show());
            }

            private void ThreadMain2()
            {
                // Returns when the delay elapses or when Dispose signals; the result is ignored
                // because mClosedIt, read under the lock, decides what happens.
                mDisposalEvent.WaitOne(mTimeBeforeAppearing);
                // The lock keeps Show and the check in Dispose from interleaving. Either Dispose
                // marks the wait closed before it shows, or Dispose waits until Show and the flag
                // are both done.
                lock (mDisposalLock)
                {
                    if (!mClosedIt)
                    {
                        mDispatcher.Invoke(() => this.Show());
                        mDisposededWhileCreating = true;
                    }
                }
            }

            private void Show()
            {
                sShownWaiters.Add(this);
                mWaiter.Message = this.mMessage;
                mWindowManager.ShowCentered(mWaiter);
                WindowHelper.SetWindowToForeground(new WindowInteropHelper(mWaiter).Handle);
            }

            private void Close()
            {
                sShownWaiters.Remove(this);
                // Example: waits A "Loading" and then B "Saving" share the dialog. Disposing B
                // leaves A, so the message goes back to "Loading", and disposing A then hides the
                // dialog.
                Waiter remaining = sShownWaiters.FindLast(w => w.mWaiter == mWaiter);
                if (remaining != null)
                {
                    // Another wait is still active, so keep the dialog and show its message.
                    mWaiter.Message = remaining.mMessage;
                    return;
                }

                mWaiter.Hide();
            }

            public void Dispose()
            {
                if (mWorker != null)
                {
                    lock (mDisposalLock)
                    {
                        if (this.mWorker.IsAlive)
                        {
                            mClosedIt = true;
                            mDisposalEvent.Set();
                        }
                    }

                    // Join makes sure ThreadMain2 has finished before mDisposededWhileCreating is
                    // read below.
                    mWorker.Join();
                }

                if (mWorker == null || mDisposededWhileCreating)
                {
                    mDispatcher.Invoke(() => this.Close()); // Close must wait until the opening is done.
                }
            }
        }

        private class WindowWaiter<T> : IDisposable where T : Window, new()
        {
            private T mDisplayWindow;
            private readonly Action<T> mCloseAction;
            private readonly Dispatcher mDispatcher;

            public WindowWaiter(Action<T> initializationAction, Action<T> closeAction, Dispatcher d, IWindowManager windowManager)
            {
                mCloseAction = closeAction;
                mDispatcher = d;
                mDispatcher.Invoke(
                    () =>
                    {
                        // Created inside Invoke so that the window belongs to the dispatcher
                        // thread; closeAction later runs on that thread too.
                        mDisplayWindow = new T();
                        initializationAction(mDisplayWindow);
                        windowManager.ShowCentered(mDisplayWindow);
                        WindowHelper.SetWindowToForeground(new WindowInteropHelper(mDisplayWindow).Handle);
                    });
            }

            public void Dispose()
            {
                mDispatcher.Invoke(() => this.Close());
            }

            private void Close()
            {
                mCloseAction(mDisplayWindow);
            }
        }
    }
}
