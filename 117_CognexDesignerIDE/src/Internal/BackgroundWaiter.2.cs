/*
 * Shows a shared waiting dialog, hosted on a background dispatcher thread, for the life of the
 * IDisposable scopes it returns. If a progress operation is already active, a progress scope is
 * returned instead. Each WaitDialogScope puts its message on the dialog and shows the dialog when
 * the count of displayed scopes goes from 0 to 1. On dispose it restores the previous message, or
 * hides the dialog when the count returns to 0. Wait<T> instead creates a custom window on the
 * same dispatcher thread.
 */
using System;
using System.Composition;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.Operations;

namespace Cognex.Designer.IDE.Internal
{
	[Export(typeof(IBackgroundWaiter))]
	[Shared]
	public class BackgroundWaiter : IBackgroundWaiter, IDisposable
	{
		[ImportingConstructor]
		public BackgroundWaiter(IWindowManager windowManager, IOperationProgressManager progressManager)
		{
			this.windowManager = windowManager;
			this.progressManager = progressManager;
			this.waitingDialog = new BackgroundDialogThread<WaitingDialog>(() => new WaitingDialog());
		}

		public IDisposable Wait(string message)
		{
			// default(TimeSpan) is zero, which WaitDialogScope treats as showing at once, without
			// a delay thread.
			return this.Wait(message, default(TimeSpan));
		}

		public IDisposable Wait(string message, TimeSpan timeBeforeAppearing)
		{
			if (this.progressManager.ActiveOperation != null)
			{
				return this.progressManager.CreateScope(message, OperationTime.UNKNOWN);
			}
			WaitingDialog waitingDialog = this.waitingDialog.CreateBackgroundThreadIfNeeded();
			return new BackgroundWaiter.WaitDialogScope(this, message, waitingDialog.Dispatcher, waitingDialog, this.windowManager, timeBeforeAppearing);
		}

		public IDisposable Wait<T>(Action<T> initializationAction, Action<T> closeAction) where T : Window, new()
		{
			WaitingDialog waitingDialog = this.waitingDialog.CreateBackgroundThreadIfNeeded();
			return new BackgroundWaiter.BackgroundDialogWindowScope<T>(initializationAction, closeAction, waitingDialog.Dispatcher, this.windowManager);
		}

		public void Dispose()
		{
			this.waitingDialog.ShutDown();
		}

		private readonly IWindowManager windowManager;

		private readonly IOperationProgressManager progressManager;

		private readonly BackgroundDialogThread<WaitingDialog> waitingDialog;

		/// <summary>
		/// Count of displayed wait scopes, changed only through Interlocked in DisplayWaitDialog
		/// and SetPreviousMessage.
		/// </summary>
		private int waitingOperations;

		private class BackgroundDialogWindowScope<T> : IDisposable where T : Window, new()
		{
			public BackgroundDialogWindowScope(Action<T> initializationAction, Action<T> closeAction, Dispatcher dispatcher, IWindowManager windowManager)
			{
				this.closeAction = closeAction;
				this.dispatcher = dispatcher;
				// Invoke is synchronous, so the constructor returns only after the window has been
				// created, initialized and shown on the dialog thread, and Dispose finds window
				// set.
				dispatcher.Invoke(delegate()
				{
					this.window = Activator.CreateInstance<T>();
					initializationAction(this.window);
					windowManager.ShowCenteredDialog(this.window);
					WindowHelper.SetWindowToForeground(new WindowInteropHelper(this.window).Handle);
				});
			}

			public void Dispose()
			{
				this.dispatcher.Invoke(delegate()
				{
					this.closeAction(this.window);
				});
			}

			private readonly Action<T> closeAction;

			private readonly Dispatcher dispatcher;

			private T window;
		}

		private class WaitDialogScope : IDisposable
		{
			public WaitDialogScope(BackgroundWaiter backgroundWaiter, string message, Dispatcher dispatcher, WaitingDialog waitDialog, IWindowManager windowManager, TimeSpan timeBeforeAppearing)
			{
				this._backgroundWaiter = backgroundWaiter;
				this._message = message;
				this._dispatcher = dispatcher;
				this._waitDialog = waitDialog;
				this._windowManager = windowManager;
				this._timeBeforeAppearing = timeBeforeAppearing;
				this._readyToCompleteWaiting = new AutoResetEvent(false);
				// With a nonzero delay, a helper thread waits up to that time and shows the dialog
				// only if the scope has not been disposed first, so short waits show nothing.
				if (timeBeforeAppearing != default(TimeSpan))
				{
					this._waitThread = new Thread(new ThreadStart(this.Wait))
					{
						IsBackground = true,
						Name = string.Format("{0}-{1}", "Wait dialog scope", this._waitDialog.Message)
					};
					this._waitThread.Start();
					return;
				}
				this._dispatcher.InvokeAsync(new Action(this.DisplayWaitDialog));
			}

			private void Wait()
			{
				// Returns early when Dispose sets the event, otherwise after the timeout; the lock
				// orders the _disposed check against Dispose.
				this._readyToCompleteWaiting.WaitOne(this._timeBeforeAppearing);
				object @lock = this._lock;
				lock (@lock)
				{
					if (!this._disposed)
					{
						this._dispatcher.InvokeAsync(new Action(this.DisplayWaitDialog));
						this._displayed = true;
					}
				}
			}

			private void DisplayWaitDialog()
			{
				// Example with nested scopes A then B: A gets 1 and shows the dialog, while B gets
				// 2 and only swaps the text, keeping A's message in _oldMessage.
				int num = Interlocked.Increment(ref this._backgroundWaiter.waitingOperations);
				this._oldMessage = this._waitDialog.Message;
				this._waitDialog.Message = this._message;
				if (num == 1)
				{
					this._windowManager.ShowCenteredDialog(this._waitDialog);
					WindowHelper.SetWindowToForeground(new WindowInteropHelper(this._waitDialog).Handle);
				}
			}

			private void SetPreviousMessage()
			{
				// Continuing the example, disposing B gives 1, so A's message is restored;
				// disposing A then gives 0 and hides the dialog.
				if (Interlocked.Decrement(ref this._backgroundWaiter.waitingOperations) == 0)
				{
					this._waitDialog.Hide();
					return;
				}
				this._waitDialog.Message = this._oldMessage;
			}

			public void Dispose()
			{
				if (this._waitThread != null)
				{
					object @lock = this._lock;
					lock (@lock)
					{
						// If the helper has already finished, only Join is needed, and _displayed
						// records whether it queued the display.
						if (this._waitThread.IsAlive)
						{
							this._disposed = true;
							this._readyToCompleteWaiting.Set();
						}
					}
					// Waits for the helper so that _displayed is final before deciding whether
					// this scope must undo a display.
					this._waitThread.Join();
				}
				// Only a scope that queued DisplayWaitDialog decrements the count: immediate
				// scopes always do, delayed ones only when the helper displayed.
				if (this._waitThread == null || this._displayed)
				{
					this._dispatcher.Invoke(new Action(this.SetPreviousMessage));
				}
			}

			private readonly BackgroundWaiter _backgroundWaiter;

			private readonly string _message;

			private readonly Dispatcher _dispatcher;

			private WaitingDialog _waitDialog;

			private IWindowManager _windowManager;

			private Thread _waitThread;

			private readonly TimeSpan _timeBeforeAppearing;

			private AutoResetEvent _readyToCompleteWaiting;

			private object _lock = new object();

			private bool _displayed;

			private bool _disposed;

			private string _oldMessage;
		}
	}
}
