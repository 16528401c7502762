/*
 * Runs a window on its own background STA thread with its own dispatcher loop, creating the thread
 * and window only on the first request. The requesting call blocks until the window exists, and
 * ShutDown stops that loop.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.Designer.IDE.Internal
{
	internal class BackgroundDialogThread<TWindow> where TWindow : Window
	{
		public BackgroundDialogThread(Func<TWindow> creator)
		{
			this.lockO = new object();
			this.creator = creator;
		}

		public TWindow CreateBackgroundThreadIfNeeded()
		{
			object obj = this.lockO;
			lock (obj)
			{
				if (this.window == null)
				{
					this.waitThreadStartedEvent = new ManualResetEvent(false);
					this.waitThread = new Thread(new ThreadStart(this.WaitThread));
					this.waitThread.SetApartmentState(ApartmentState.STA);
					this.waitThread.IsBackground = true;
					this.waitThread.Name = "Background dialog thread: " + typeof(TWindow).ToString();
					this.waitThread.Start();
					// Blocks until WaitThread has built the window, so the return below sees it; a
					// concurrent caller waits on the lock and then finds window already set.
					this.waitThreadStartedEvent.WaitOne();
				}
			}
			return this.window;
		}

		private void WaitThread()
		{
			this.dispatcher = Dispatcher.CurrentDispatcher;
			this.window = this.creator();
			this.waitThreadStartedEvent.Set();
			// Runs the message loop on this thread until InvokeShutdown, so the window must be
			// used through its dispatcher.
			Dispatcher.Run();
		}

		public void ShutDown()
		{
			Dispatcher dispatcher = this.dispatcher;
			// No thread was started yet, so there is no loop to stop.
			if (dispatcher == null)
			{
				return;
			}
			dispatcher.InvokeShutdown();
		}

		private readonly Func<TWindow> creator;

		private readonly object lockO;

		private ManualResetEvent waitThreadStartedEvent;

		private Thread waitThread;

		private TWindow window;

		private Dispatcher dispatcher;
	}
}
