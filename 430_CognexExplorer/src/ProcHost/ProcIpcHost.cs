/*
 * Exposes one loaded entry point, held in m_EntryPoint, to another process through remoting by
 * implementing several service interfaces and forwarding each member to the entry point cast to
 * the matching interface. Start must run first: it loads and starts the entry point on the
 * dispatcher, starts host monitoring, and wires the entry point's events onto this object's own
 * events so remote subscribers receive them. Emulator handlers are added when an emulator starts
 * or opens a configuration, and removed when it stops. Stop, called directly or after the host
 * connection is lost, stops the entry point and then shuts down the WPF application.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows;
using Cognex.Dependency;
using Cognex.Dependency.Implementation;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Common.Emulator;
using Cognex.Explorer.Common.Report;
using Cognex.Explorer.XProc;
using Cognex.Explorer.XProc.Document;

namespace Cognex.Explorer.ProcHost
{
	/// <summary>
	/// Inherits MarshalByRefObject, so remote callers hold a proxy and every call runs in this
	/// process.
	/// </summary>
	internal class ProcIpcHost : MarshalByRefObject, IHelpItemService, IHostService, ITargetManagementService, IXProcDocument, IXProc, IEmulator, ITargetLocatorService
	{
		private readonly IDispatcher m_Dispatcher;

		/// <summary>
		/// Readonly, so it is assigned only during construction; Start uses it to turn the entry
		/// point name and action into the object stored in m_EntryPoint.
		/// </summary>
		private readonly IEntryPointLoader m_EntryPointLoader;

		/// <summary>
		/// Null until Start loads it; the private accessors cast it again on every call.
		/// </summary>
		private IEntryPoint m_EntryPoint;

		private ProcessMonitor m_ProcessMonitor;

		/// <summary>
		/// Returns null both before Start and when the entry point is not a help service; Open
		/// below does not check this.
		/// </summary>
		public HelpGuide[] HelpGuides
		{
			get
			{
				IHelpItemService helpItemService = this.HelpItemService;
				if (helpItemService == null)
				{
					return null;
				}
				return helpItemService.HelpGuides;
			}
		}

		public void Open(string id)
		{
			this.HelpItemService.Open(id);
		}

		private IHelpItemService HelpItemService
		{
			get
			{
				return this.m_EntryPoint as IHelpItemService;
			}
		}

		/// <summary>
		/// Unlike the other accessors this uses a hard cast, so an entry point without the
		/// interface throws InvalidCastException, and before Start the forwarding members below
		/// throw NullReferenceException.
		/// </summary>
		private ITargetManagementService TargetManagementService
		{
			get
			{
				return (ITargetManagementService)this.m_EntryPoint;
			}
		}

		public event TargetChangedDelegate TargetInfoChanged;

		public bool Supports(IDiscoveredTarget target)
		{
			return this.TargetManagementService.Supports(target);
		}

		public IManagedTarget GetTarget(string identifier)
		{
			return this.TargetManagementService.GetTarget(identifier);
		}

		public TargetReport CreateReport(string identifier)
		{
			return this.TargetManagementService.CreateReport(identifier);
		}

		public void ExecuteAction(string actionName, Dictionary<string, object> arguments)
		{
			this.TargetManagementService.ExecuteAction(actionName, arguments);
		}

		public void Attach(IDiscoveredTarget target)
		{
			this.TargetManagementService.Attach(target);
		}

		public void Detach(IDiscoveredTarget target)
		{
			this.TargetManagementService.Detach(target);
		}

		private void SubscribeEntryPointEvent()
		{
			IEntryPoint entryPoint = this.m_EntryPoint;
			// The type check comes first because TargetManagementService would throw for any other
			// entry point.
			if (!(entryPoint is ITargetManagementService))
			{
				return;
			}
			this.TargetManagementService.TargetInfoChanged += new TargetChangedDelegate(this.OnTargetInfoChanged);
		}

		private void OnTargetInfoChanged(string info)
		{
			this.OnTargetChanged(info);
		}

		protected virtual void OnTargetChanged(string propertyname)
		{
			// The event is copied to a local before the null check, so a handler removed on
			// another thread between check and call cannot leave a null to invoke; the other On
			// methods use the same pattern.
			TargetChangedDelegate targetInfoChanged = this.TargetInfoChanged;
			if (targetInfoChanged != null)
			{
				targetInfoChanged(propertyname);
			}
		}

		public event PropertyChangedDelegate InfoChanged;

		/// <summary>
		/// Document is null before Start or when the entry point is not an IDocument, so these
		/// document members then throw NullReferenceException.
		/// </summary>
		public string Title
		{
			get
			{
				return this.Document.Title;
			}
		}

		public string ToolTip
		{
			get
			{
				return this.Document.ToolTip;
			}
		}

		public string BusyMessage
		{
			get
			{
				return this.Document.BusyMessage;
			}
		}

		public XImage Icon
		{
			get
			{
				return this.Document.Icon;
			}
		}

		public bool IsRequestingAttention
		{
			get
			{
				return this.Document.IsRequestingAttention;
			}
		}

		public bool IsActive
		{
			get
			{
				return this.Document.IsActive;
			}
			set
			{
				this.Document.IsActive = value;
			}
		}

		public bool HasChanges
		{
			get
			{
				return this.Document.HasChanges;
			}
		}

		public void SaveChanges()
		{
			this.Document.SaveChanges();
		}

		public INativeHandleContract GetDocument()
		{
			Console.WriteLine(LoadResourceString(300));
			// HostedContent lives on the WPF UI thread, so the adapter is built inside
			// Application.Current.Dispatcher.Invoke, which blocks until it returns; the content
			// must be a FrameworkElement or the cast throws.
			return new NativeHandleContractInsulator(Application.Current.Dispatcher.Invoke<INativeHandleContract>(() => FrameworkElementAdapters.ViewToContractAdapter((FrameworkElement)this.Document.HostedContent)));
		}

		private IDocument Document
		{
			get
			{
				return this.m_EntryPoint as IDocument;
			}
		}

		private void OnDocumentInfoChanged(string o)
		{
			this.OnInfoChanged(o);
		}

		protected virtual void OnInfoChanged(string propertyName)
		{
			PropertyChangedDelegate infoChanged = this.InfoChanged;
			if (infoChanged == null)
			{
				return;
			}
			infoChanged(propertyName);
		}

		private void AttachDocumentHandlers()
		{
			IDocument document = this.Document;
			if (document == null)
			{
				return;
			}
			// Document changes are forwarded through InfoChanged, while PropertyChanged carries
			// emulator changes.
			document.PropertyChanged += new PropertyChangedDelegate(this.OnDocumentInfoChanged);
		}

		public void Start(IAppService service, string entryPoint, string action, Dictionary<string, object> arguments)
		{
			// Invoke runs synchronously, so the entry point is loaded and started before the steps
			// below, which read m_EntryPoint through the accessors and would see null if run
			// earlier.
			this.m_Dispatcher.Invoke(delegate()
			{
				this.m_EntryPoint = this.m_EntryPointLoader.Load(entryPoint, action);
				this.m_EntryPoint.Start(service, action, arguments);
			});
			// The monitor polls with a 5000 ms timer and the host info service from the supplied
			// service; on a lost host connection this process writes a console message and stops
			// itself.
			this.m_ProcessMonitor = new ProcessMonitor(new TimerImpl(new global::System.Timers.Timer(5000.0)), service.GetService<IHostInfoService>());
			this.m_ProcessMonitor.HostConnectionLost += new EventHandler<EventArgs>(delegate(object o, EventArgs args)
			{
				Console.WriteLine(LoadResourceString(382));
				this.Stop();
			});
			// Each of these three subscribes only if the entry point implements the matching
			// interface, so any combination of services works.
			this.AttachDocumentHandlers();
			this.SubscribeTargetsChangedEvent();
			this.SubscribeEntryPointEvent();
		}

		public void Stop()
		{
			// The entry point is stopped synchronously first; shutdown is only queued with
			// BeginInvoke, so Stop returns to its caller before the application exits.
			this.m_Dispatcher.Invoke(delegate()
			{
				this.m_EntryPoint.Stop();
			});
			this.m_Dispatcher.BeginInvoke(delegate()
			{
				Application.Current.Shutdown();
			});
		}

		/// <summary>
		/// A null lease means remoting never expires this object, so proxies stay valid as long as
		/// the process runs.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		public event StatusChangedDelegate StatusChanged;

		public event PropertyChangedDelegate PropertyChanged;

		public event ConfigurationWindowClosedDelegate ConfigurationWindowClosed;

		public event ProcessExitedDelegate ProcessExited;

		/// <summary>
		/// IsRunning and Status fall back to false and null when the entry point is not an
		/// emulator; the other emulator members use Emulator without a check.
		/// </summary>
		public bool IsRunning
		{
			get
			{
				IEmulator emulator = this.Emulator;
				if (emulator == null)
				{
					return false;
				}
				return emulator.IsRunning;
			}
		}

		public string Status
		{
			get
			{
				IEmulator emulator = this.Emulator;
				if (emulator == null)
				{
					return null;
				}
				return emulator.Status;
			}
		}

		public string Identifier
		{
			get
			{
				return this.Emulator.Identifier;
			}
		}

		public void Start(string emulatorConfig)
		{
			// Handlers are attached before the emulator starts so events it raises while starting
			// are forwarded; each call adds them again, so two starts without an IEmulator.Stop
			// between them deliver every event twice.
			this.EmulatorHandlers();
			this.OnStatusChanged(LoadResourceString(422));
			this.Emulator.Start(emulatorConfig);
			PropertyChangedDelegate propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(LoadResourceString(460));
			}
			this.OnStatusChanged(LoadResourceString(482));
		}

		private void EmulatorHandlers()
		{
			IEmulator emulator = this.Emulator;
			emulator.StatusChanged += new StatusChangedDelegate(this.OnStatusChanged);
			emulator.ConfigurationWindowClosed += new ConfigurationWindowClosedDelegate(this.OnConfigurationWindowClosed);
			emulator.ProcessExited += new ProcessExitedDelegate(this.ProcIpcHost_ProcessExited);
			emulator.PropertyChanged += new PropertyChangedDelegate(this.OnPropertyChanged);
		}

		private void DetachEmulatorHandlers()
		{
			IEmulator emulator = this.Emulator;
			// Removing a new delegate for the same method drops one matching subscription;
			// removing one that was never added does nothing.
			emulator.ProcessExited -= new ProcessExitedDelegate(this.ProcIpcHost_ProcessExited);
			emulator.StatusChanged -= new StatusChangedDelegate(this.OnStatusChanged);
			emulator.ConfigurationWindowClosed -= new ConfigurationWindowClosedDelegate(this.OnConfigurationWindowClosed);
			emulator.PropertyChanged -= new PropertyChangedDelegate(this.OnPropertyChanged);
		}

		private void ProcIpcHost_ProcessExited(int exitCode, string message)
		{
			this.OnProcessExited(exitCode, message);
		}

		private void StartNewConfig()
		{
			// Detaching first removes one earlier registration of each handler, so a single prior
			// attach is replaced rather than doubled.
			this.DetachEmulatorHandlers();
			this.EmulatorHandlers();
		}

		/// <summary>
		/// Explicit implementation, reached only through an IEmulator reference; calling Stop on
		/// the class itself runs the process-wide Stop instead.
		/// </summary>
		void IEmulator.Stop()
		{
			this.OnStatusChanged(LoadResourceString(518));
			this.Emulator.Stop();
			PropertyChangedDelegate propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(LoadResourceString(460));
			}
			this.OnStatusChanged(LoadResourceString(566));
			// Handlers are removed only after the emulator has stopped, so events it raises while
			// stopping are still forwarded.
			this.DetachEmulatorHandlers();
		}

		public void OpenConfiguration(string configName)
		{
			// Subscribes before the emulator opens the configuration, so events such as
			// ConfigurationWindowClosed are forwarded.
			this.StartNewConfig();
			this.Emulator.OpenConfiguration(configName);
		}

		public void Initialize(EmulatorInfo info)
		{
			this.Emulator.Initialize(info);
		}

		public Dictionary<string, string> Configurations => this.Emulator.Configurations;

		public bool Exclusive => this.Emulator.Exclusive;

		public string ExclusiveMessage => this.Emulator.ExclusiveMessage;

		public string CurrentConfiguration => this.Emulator.CurrentConfiguration;

		public void Refresh() => this.Emulator.Refresh();

		private IEmulator Emulator
		{
			get
			{
				return this.m_EntryPoint as IEmulator;
			}
		}

		protected virtual void OnStatusChanged(string statusmessage)
		{
			StatusChangedDelegate statusChanged = this.StatusChanged;
			if (statusChanged == null)
			{
				return;
			}
			statusChanged(statusmessage);
		}

		protected virtual void OnConfigurationWindowClosed(string result)
		{
			ConfigurationWindowClosedDelegate configurationWindowClosed = this.ConfigurationWindowClosed;
			if (configurationWindowClosed == null)
			{
				return;
			}
			configurationWindowClosed(result);
		}

		protected virtual void OnPropertyChanged(string propertyname)
		{
			PropertyChangedDelegate propertyChanged = this.PropertyChanged;
			if (propertyChanged == null)
			{
				return;
			}
			propertyChanged(propertyname);
		}

		protected virtual void OnProcessExited(int exitCode, string message)
		{
			ProcessExitedDelegate processExited = this.ProcessExited;
			if (processExited == null)
			{
				return;
			}
			processExited(exitCode, message);
		}

		public event TargetsChangedDelegate TargetsChanged;

		/// <summary>
		/// Active, DetectedTargets and Search use the accessor without a check, so they need an
		/// entry point that is a target locator.
		/// </summary>
		public bool Active
		{
			get
			{
				return this.TargetLocatorService.Active;
			}
			set
			{
				this.TargetLocatorService.Active = value;
			}
		}

		public IEnumerable<IDiscoveredTarget> DetectedTargets
		{
			get
			{
				return this.TargetLocatorService.DetectedTargets;
			}
		}

		public void Search()
		{
			this.TargetLocatorService.Search();
		}

		private ITargetLocatorService TargetLocatorService
		{
			get
			{
				return this.m_EntryPoint as ITargetLocatorService;
			}
		}

		private void OnTargetsChanged()
		{
			TargetsChangedDelegate targetsChanged = this.TargetsChanged;
			if (targetsChanged == null)
			{
				return;
			}
			targetsChanged();
		}

		private void SubscribeTargetsChangedEvent()
		{
			ITargetLocatorService targetLocatorService = this.TargetLocatorService;
			if (targetLocatorService == null)
			{
				return;
			}
			targetLocatorService.TargetsChanged += new TargetsChangedDelegate(this.OnDeviceTargetsChanged);
		}

		private void OnDeviceTargetsChanged()
		{
			this.OnTargetsChanged();
		}

		/// <summary>
		/// Passes the id to ol99ukmDA and returns its result; every console, status and property
		/// text this class produces itself comes from here.
		/// </summary>
		private static string LoadResourceString(int id)
		{
			return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
		}
	}
}
