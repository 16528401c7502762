/*
 * Shows a WPF window that runs the BackgroundWork delegate on a task once the window has loaded,
 * and exposes ProgressMax, ProgressMessage and ProgressValue as bindable properties. Progress
 * reports from any thread reach UpdateProgress through the callback from CreateProgressCallback
 * and are moved onto the dispatcher thread. When the task ends, OnWorkCompleted allows closing,
 * closes the window on the UI thread and rethrows any task fault there.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;

namespace App.Progress
{
	internal partial class ProgressWindow : Window, INotifyPropertyChanged
	{
		private bool loadedHandlerAttached;

		private int progressMax;

		private string progressMessage;

		private int progressValue;

		private bool canClose;

		public Action BackgroundWork;

		private PropertyChangedEventHandler propertyChanged;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// The add and remove accessors swap the handler list with a compare-and-exchange
				// loop, retrying when another thread changed the field between the read and the
				// swap, so concurrent subscriptions are not lost.
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		public int ProgressMax
		{
			get
			{
				return this.progressMax;
			}
			set
			{
				this.progressMax = value;
				this.OnPropertyChanged(ResourceAccess.ResourceLookup.LYPkjinGux(1558));
			}
		}

		public string ProgressMessage
		{
			get
			{
				return this.progressMessage;
			}
			set
			{
				this.progressMessage = value;
				this.OnPropertyChanged(ResourceAccess.ResourceLookup.LYPkjinGux(1584));
			}
		}

		public int ProgressValue
		{
			get
			{
				return this.progressValue;
			}
			set
			{
				this.progressValue = value;
				this.OnPropertyChanged(ResourceAccess.ResourceLookup.LYPkjinGux(1618));
			}
		}

		public void UpdateProgress(string message, int progress)
		{
			if (!base.Dispatcher.CheckAccess())
			{
				// Invoke blocks the reporting thread until the UI thread has applied the update,
				// so updates are applied in the order they are reported.
				base.Dispatcher.Invoke(new Action(() => this.UpdateProgress(message, progress)));
				return;
			}
			this.ProgressMessage = message;
			this.ProgressValue = progress;
			// With ProgressMax 100, a report of 100 requests a close, but OnClosing cancels that
			// request while canClose is still false.
			if (this.ProgressValue >= this.ProgressMax)
			{
				base.Close();
			}
		}

		public Action<string, int> CreateProgressCallback()
		{
			return new Action<string, int>(this.ReportProgress);
		}

		private void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.propertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void OnLoaded(object sender, EventArgs e)
		{
			// BackgroundWork must be set before Loaded fires, since StartNew throws on a null
			// delegate; the continuation runs whether the work succeeds or faults.
			Task.Factory.StartNew(this.BackgroundWork).ContinueWith(new Action<Task>(this.OnWorkCompleted));
		}

		private void AttachLoadedHandler()
		{
			if (!this.loadedHandlerAttached)
			{
				// The flag keeps a repeated call from subscribing OnLoaded twice, which would
				// start the work twice.
				this.loadedHandlerAttached = true;
				base.Loaded += new RoutedEventHandler(this.OnLoaded);
			}
		}

		private void OnClosing(object sender, CancelEventArgs e)
		{
			if (!this.canClose)
			{
				e.Cancel = true;
			}
		}

		private void ReportProgress(string message, int progress)
		{
			this.UpdateProgress(message, progress);
		}

		private void OnWorkCompleted(Task t)
		{
			// canClose is set before Close so that OnClosing lets this close go through.
			this.canClose = true;
			Action close = () =>
			{
				base.Close();
				if (t.IsFaulted)
				{
					// ExceptionDispatchInfo rethrows the inner exception with its original stack
					// trace, on the UI thread after the window has closed.
					ExceptionDispatchInfo.Capture(t.Exception.InnerException).Throw();
				}
			};
			if (base.Dispatcher.CheckAccess())
			{
				close();
			}
			else
			{
				base.Dispatcher.BeginInvoke(close);
			}
		}
	}
}
