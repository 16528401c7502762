using System;
using System.AddIn.Pipeline;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Internal;
using Cognex.Explorer.ViewModels;
using Cognex.Explorer.Views;
using Cognex.Explorer.XProc;
using Cognex.Explorer.XProc.Document;
using Cognex.Explorer.XProcess.HostServices;
using NLog;

namespace Cognex.Explorer.XProcess
{
	/// <summary>
	/// Presents a document that lives in a separately hosted service through the host's document
	/// interfaces. Until the service has started, the getters fall back to local defaults. Once it
	/// is loaded, they forward to the remote document.
	/// </summary>
	internal sealed class XProcDocumentAdapter : ICloseableDocument, IDocument
	{
		private readonly IXProcService xProcessService;
		private readonly string defaultTitle;
		/// <summary>
		/// Set only by OnLoaded after a successful start and cleared again on close. Every
		/// forwarding member checks it before reaching the remote document.
		/// </summary>
		private bool isLoaded;
		private readonly XProcEventHandler<string> infoChangedHandler;
		private FrameworkElement loadedContent;
		private static readonly Logger log;
		/// <summary>
		/// Holds the exception thrown by Start in Initialize. While it is set, GetView shows an
		/// error view and Close raises Closing at once.
		/// </summary>
		private Exception loadException;
		/// <summary>
		/// Records a Close call that arrived before loading finished, so that OnLoaded completes
		/// the close instead of marking the document loaded.
		/// </summary>
		private bool isClosingRequested;
		private EventHandler<CloseRequestedEventArgs> _CloseRequested;
		private EventHandler _Closing;
		private PropertyChangedDelegate _PropertyChanged;
		/// <summary>
		/// Keeps the active state assigned before loading; OnLoaded copies it to the remote
		/// document once that document is reachable.
		/// </summary>
		private bool isComponentActive;
		/// <summary>
		/// Serializes Close against OnLoaded so that isLoaded and isClosingRequested are read and
		/// changed as one consistent step.
		/// </summary>
		private readonly object closeLock = new object();

		public string Title
		{
			get
			{
				if (isLoaded)
				{
					return GetXProcDocument().Title;
				}
				return defaultTitle;
			}
		}

		public string ToolTip
		{
			get
			{
				if (!isLoaded)
				{
					return string.Empty;
				}
				return GetXProcDocument().ToolTip;
			}
		}

		public XImage Icon
		{
			get
			{
				if (!isLoaded)
				{
					return null;
				}
				return GetXProcDocument().Icon;
			}
		}

		public bool IsRequestingAttention
		{
			get
			{
				if (isLoaded)
				{
					return GetXProcDocument().IsRequestingAttention;
				}
				return false;
			}
		}

		public string BusyMessage
		{
			get
			{
				if (!isLoaded)
				{
					return string.Empty;
				}
				return GetXProcDocument().BusyMessage;
			}
		}

		public bool CanClose => true;

		public bool IsActive
		{
			get
			{
				if (!isLoaded)
				{
					return isComponentActive;
				}
				return GetXProcDocument().IsActive;
			}
			set
			{
				// Failures from the remote call are logged and swallowed, so assigning IsActive
				// never throws to the caller.
				try
				{
					if (isLoaded)
					{
						GetXProcDocument().IsActive = value;
					}
					else
					{
						isComponentActive = value;
					}
				}
				catch (Exception exception)
				{
					log.Error(exception, "Unable to update the active state of the document.", Array.Empty<object>());
				}
			}
		}

		public bool HasChanges
		{
			get
			{
				// Also requires a running service, so after the hosted process exits this reports
				// no changes instead of calling into the stopped service.
				if (isLoaded && xProcessService.IsRunning)
				{
					return GetXProcDocument().HasChanges;
				}
				return false;
			}
		}

		public FrameworkElement HostedContent => GetView();

		public XProcDocumentAdapter(IXProcService service, string defaultTitle, IMainWindow mainWindow)
		{
			if (service == null)
			{
				throw new ArgumentNullException("service");
			}
			xProcessService = service;
			this.defaultTitle = defaultTitle;
			service.Exited += Service_Exited;
			infoChangedHandler = new XProcEventHandler<string>(InfoChangedHandlerCallback);
			// Registers a window host service that holds RaiseCloseRequested, which gives the
			// hosted side a route to raise CloseRequested on this adapter.
			service.AddHostService(typeof(IWindowHostService), new WindowHostService(service, mainWindow, RaiseCloseRequested));
			// Starts the service on a pool thread so construction does not block. Initialize
			// catches its own exceptions, so the OnLoaded continuation runs whether or not Start
			// succeeded.
			Task.Factory.StartNew(Initialize).ContinueWith(OnLoaded);
		}

		public event EventHandler<CloseRequestedEventArgs> CloseRequested
		{
			add
			{
				// Lock-free subscription: the new list is combined from a snapshot and published
				// with CompareExchange, retrying whenever another thread changed the field in
				// between. All three events use this pattern.
				EventHandler<CloseRequestedEventArgs> eventHandler = _CloseRequested;
				EventHandler<CloseRequestedEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<CloseRequestedEventArgs> value2 = (EventHandler<CloseRequestedEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _CloseRequested, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<CloseRequestedEventArgs> eventHandler = _CloseRequested;
				EventHandler<CloseRequestedEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<CloseRequestedEventArgs> value2 = (EventHandler<CloseRequestedEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _CloseRequested, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public event EventHandler Closing
		{
			add
			{
				EventHandler eventHandler = _Closing;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _Closing, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _Closing;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _Closing, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public event PropertyChangedDelegate PropertyChanged
		{
			add
			{
				PropertyChangedDelegate propertyChangedDelegate = _PropertyChanged;
				PropertyChangedDelegate propertyChangedDelegate2;
				do
				{
					propertyChangedDelegate2 = propertyChangedDelegate;
					PropertyChangedDelegate value2 = (PropertyChangedDelegate)Delegate.Combine(propertyChangedDelegate2, value);
					propertyChangedDelegate = Interlocked.CompareExchange(ref _PropertyChanged, value2, propertyChangedDelegate2);
				}
				while ((object)propertyChangedDelegate != propertyChangedDelegate2);
			}
			remove
			{
				PropertyChangedDelegate propertyChangedDelegate = _PropertyChanged;
				PropertyChangedDelegate propertyChangedDelegate2;
				do
				{
					propertyChangedDelegate2 = propertyChangedDelegate;
					PropertyChangedDelegate value2 = (PropertyChangedDelegate)Delegate.Remove(propertyChangedDelegate2, value);
					propertyChangedDelegate = Interlocked.CompareExchange(ref _PropertyChanged, value2, propertyChangedDelegate2);
				}
				while ((object)propertyChangedDelegate != propertyChangedDelegate2);
			}
		}

		public void SaveChanges()
		{
			GetXProcDocument().SaveChanges();
		}

		private FrameworkElement GetView()
		{
			// Views are chosen in priority order: load error, still loading, service no longer
			// running, a non-empty busy message, and finally the remote document's own view.
			if (loadException != null)
			{
				return new DocumentExceptionView
				{
					DataContext = new DocumentExceptionViewModel(Strings.AProblemOccurredWhenStarting, loadException)
				};
			}
			if (!isLoaded)
			{
				return new DocumentLoadingView
				{
					CurrentMessage = Strings.Loading
				};
			}
			if (!xProcessService.IsRunning)
			{
				return new DocumentExceptionView
				{
					DataContext = new DocumentExceptionViewModel(Strings.DocumentView_ServiceTerminatedUnexpectedly)
				};
			}
			string busyMessage = BusyMessage;
			if (!string.IsNullOrEmpty(busyMessage))
			{
				return new DocumentLoadingView
				{
					CurrentMessage = busyMessage
				};
			}
			// The remote view is converted only once and cached, so later calls hand back the same
			// element.
			if (loadedContent != null)
			{
				return loadedContent;
			}
			return loadedContent = (FrameworkElement)FrameworkElementAdapters.ContractToViewAdapter(GetXProcDocument().GetDocument());
		}

		private IXProcDocument GetXProcDocument()
		{
			// The document contract is fetched from the service on every call rather than being
			// stored.
			return xProcessService.GetService<IXProcDocument>();
		}

		private void Service_Exited(object sender, EventArgs e)
		{
			// Raises the status notification when the hosted process exits, then unsubscribes so
			// this handler runs at most once.
			InfoChangedHandlerCallback("HostProcess Task Status");
			xProcessService.Exited -= Service_Exited;
		}

		private void OnLoaded(Task previous)
		{
			lock (closeLock)
			{
				// A close requested during loading is finished here. The info handler is disposed,
				// the service is stopped with a 15000 argument, Closing is raised and the request
				// flag is reset.
				if (isClosingRequested)
				{
					infoChangedHandler.Dispose();
					xProcessService?.Stop(15000);
					isLoaded = false;
					CloseRaised();
					isClosingRequested = false;
				}
				else if (loadException == null)
				{
					isLoaded = true;
					GetXProcDocument().InfoChanged += infoChangedHandler.Callback;
					GetXProcDocument().IsActive = isComponentActive;
				}
			}
			// Raised outside the lock and on every path, whether the load succeeded, failed or was
			// closed, so listeners re-read their state after loading settles.
			InfoChangedHandlerCallback("HostProcess Task Status");
			InfoChangedHandlerCallback("Document Task was loaded");
			InfoChangedHandlerCallback("Document Task is not loaded");
			InfoChangedHandlerCallback("Document Task is closed");
		}

		public Task Close()
		{
			// Runs on a pool thread under closeLock. After a failed load, Closing is raised at
			// once; while still loading, the close is deferred to OnLoaded; when loaded, the
			// handler is detached and disposed, the service stopped and Closing raised.
			return Task.Run(delegate
			{
				lock (closeLock)
				{
					if (!isLoaded && loadException != null)
					{
						CloseRaised();
					}
					else if (!isLoaded)
					{
						isClosingRequested = true;
					}
					else
					{
						try
						{
							log.Info(string.Format("Document {0} is Shutting Down. IsServiceRunning: {1}", xProcessService.IsRunning ? GetXProcDocument().Title : defaultTitle, xProcessService.IsRunning));
							// The remote document is touched only while the service runs. After an
							// exit the unsubscribe is skipped, but the handler is still disposed
							// and Stop is still called.
							if (xProcessService.IsRunning)
							{
								GetXProcDocument().InfoChanged -= infoChangedHandler.Callback;
							}
							infoChangedHandler.Dispose();
							xProcessService.Stop(15000);
							isLoaded = false;
							CloseRaised();
						}
						catch (Exception exception)
						{
							// Errors are logged and not rethrown, so the returned task completes
							// normally. Closing is not raised if a step before it failed.
							log.Error(exception, "Close Task encountered an unexpected error!", Array.Empty<object>());
						}
					}
				}
			});
		}

		private void CloseRaised()
		{
			_Closing?.Invoke(this, EventArgs.Empty);
		}

		private void RaiseCloseRequested(bool force)
		{
			_CloseRequested?.Invoke(this, new CloseRequestedEventArgs(force));
		}

		/// <summary>
		/// Forwards a property name to listeners. A Title change is followed by a second
		/// notification for the status name.
		/// </summary>
		private void InfoChangedHandlerCallback(string name)
		{
			_PropertyChanged?.Invoke(name);
			if (name == "Title")
			{
				_PropertyChanged?.Invoke("HostProcess Task Status");
			}
		}

		static XProcDocumentAdapter()
		{
			log = LogManager.GetCurrentClassLogger();
		}

		private void Initialize()
		{
			try
			{
				xProcessService.Start();
			}
			catch (Exception ex)
			{
				// Capturing the exception, rather than letting it escape, lets the continuation
				// run and GetView show the error view.
				loadException = ex;
			}
		}
	}
}
