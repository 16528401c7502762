/*
 * Forwards a remote host's calls to a plugin entry point loaded in this process and relays that
 * entry point's notifications back as this object's own events. Start resolves and starts the
 * entry point through the dispatcher and stores it in hostedEntryPoint. It then creates a
 * ProcessMonitor whose lost-connection event leads to Stop, and subscribes to the document,
 * locator and target-management events of whichever of those interfaces the entry point
 * implements. The help, target, locator and document members reach the entry point by casting
 * hostedEntryPoint to the matching interface, and all of them except HelpGuides expect Start to
 * have run. Stop stops the entry point on the dispatcher and then queues application shutdown.
 */
using System;
using System.AddIn.Contract;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Windows;
using Cognex.Dependency;
using Cognex.Dependency.Implementation;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Common.Report;
using Cognex.Explorer.XProc;
using Cognex.Explorer.XProc.Document;
using Cognex.Explorer.ProcHost;

namespace App.Hosting
{
	internal partial class ExplorerHostProxy : MarshalByRefObject, IHelpItemService, IHostService, ITargetManagementService, IXProcDocument, IXProc, ITargetLocatorService
	{
		/// <summary>
		/// Backing field for TargetInfoChanged; it is updated only through the compare-exchange
		/// loops in the accessors and is copied to a local before it is raised.
		/// </summary>
		private TargetChangedDelegate targetInfoChanged;

		/// <summary>
		/// Dispatcher used both to run the entry point in Start and to stop it and queue shutdown
		/// in Stop.
		/// </summary>
		private readonly IDispatcher dispatcher;

		/// <summary>
		/// Resolver that StartContext.RunEntryPoint hands the entry-point name and action to when
		/// it creates hostedEntryPoint.
		/// </summary>
		private readonly PluginLoading.IEntryPointResolver entryPointResolver;

		/// <summary>
		/// Assigned by StartContext.RunEntryPoint before the entry point's own Start is called, and
		/// null until then; every forwarding member reads it.
		/// </summary>
		private IEntryPoint hostedEntryPoint;

		/// <summary>
		/// Replaced on each Start; its HostConnectionLost event is wired to HandleHostLost, which
		/// stops this proxy.
		/// </summary>
		private ProcessMonitor hostMonitor;

		/// <summary>
		/// Backing field for InfoChanged, filled from the hosted document's PropertyChanged events
		/// through HandleDocumentPropertyChanged.
		/// </summary>
		private PropertyChangedDelegate infoChanged;

		/// <summary>
		/// Backing field for TargetsChanged, raised when the hosted locator reports a change.
		/// </summary>
		private TargetsChangedDelegate targetsChanged;

		public HelpGuide[] HelpGuides
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				IHelpItemService helpItemService = GetHelpItemService();
				// An entry point that does not implement IHelpItemService yields null here, so
				// callers get null instead of an empty array.
				if (helpItemService == null)
				{
					return null;
				}
				return (HelpGuide[])GetHelpGuides(helpItemService);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Open(string key)
		{
			// Unlike HelpGuides there is no null check, so this expects the entry point to
			// implement IHelpItemService.
			GetHelpItemService().Open(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IHelpItemService GetHelpItemService()
		{
			return hostedEntryPoint as IHelpItemService;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ITargetManagementService GetTargetManagementService()
		{
			// A hard cast rather than "as": an entry point that is not an ITargetManagementService
			// makes this throw InvalidCastException, so every target member below expects that
			// interface.
			return (ITargetManagementService)(object)hostedEntryPoint;
		}

		public event TargetChangedDelegate TargetInfoChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Lock-free add: read the field, build the combined delegate, and publish it only
				// if the field still holds what was read. For example, if another thread adds a
				// handler between the read and CompareExchange, the returned value differs from
				// expected and the loop retries on top of it, so neither handler is lost.
				TargetChangedDelegate current = targetInfoChanged;
				TargetChangedDelegate expected;
				do
				{
					expected = current;
					TargetChangedDelegate updated = (TargetChangedDelegate)Delegate.Combine(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref targetInfoChanged, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				// Same retry loop as add, with Delegate.Remove; removing a handler that was never
				// added leaves the list unchanged.
				TargetChangedDelegate current = targetInfoChanged;
				TargetChangedDelegate expected;
				do
				{
					expected = current;
					TargetChangedDelegate updated = (TargetChangedDelegate)Delegate.Remove(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref targetInfoChanged, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Supports(IDiscoveredTarget target)
		{
			return InvokeSupports(GetTargetManagementService(), target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IManagedTarget GetTarget(string targetId)
		{
			return (IManagedTarget)InvokeGetTarget(GetTargetManagementService(), targetId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TargetReport CreateReport(string targetId)
		{
			return GetTargetManagementService().CreateReport(targetId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteAction(string action, Dictionary<string, object> parameters)
		{
			GetTargetManagementService().ExecuteAction(action, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Attach(IDiscoveredTarget target)
		{
			InvokeAttach(GetTargetManagementService(), target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Detach(IDiscoveredTarget target)
		{
			InvokeDetach(GetTargetManagementService(), target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubscribeTargetInfoChanged()
		{
			// The "is" test makes this subscription optional, whereas the other target members
			// cast without checking.
			if (hostedEntryPoint is ITargetManagementService)
			{
				AddTargetInfoChangedHandler(GetTargetManagementService(), new TargetChangedDelegate(HandleTargetInfoChanged));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleTargetInfoChanged(string targetId)
		{
			// Goes through the virtual OnTargetChanged so a subclass can change how forwarded
			// target changes are raised.
			InvokeOnTargetChanged(this, targetId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnTargetChanged(string targetId)
		{
			// Copying to a local means a handler removed on another thread between the null check
			// and the call cannot turn the field null under the invocation.
			TargetChangedDelegate handler = targetInfoChanged;
			if (handler == null)
			{
				return;
			}
			InvokeTargetChanged(handler, targetId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start(IAppService appService, string entryPointName, string action, Dictionary<string, object> arguments)
		{
			StartContext context = new StartContext();
			context.owner = this;
			context.entryPoint = entryPointName;
			context.action = action;
			context.service = appService;
			context.arguments = arguments;
			// The subscriptions at the end of Start read hostedEntryPoint, which RunEntryPoint
			// assigns, so they have to come after this call.
			dispatcher.Invoke(new Action(context.RunEntryPoint));
			// The timer interval is 5000 milliseconds; the monitor is given the app service's
			// IHostInfoService to check the host.
			hostMonitor = new ProcessMonitor(new TimerImpl(new System.Timers.Timer(5000.0)), context.service.GetService<IHostInfoService>());
			hostMonitor.HostConnectionLost += new EventHandler<EventArgs>(HandleHostLost);
			SubscribeDocumentPropertyChanged();
			SubscribeTargetsChanged();
			SubscribeTargetInfoChanged();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Stop()
		{
			// The entry point is stopped on the dispatcher thread that started it, before shutdown
			// is queued, so it gets its Stop call while the application is still running.
			dispatcher.Invoke(() => InvokeEntryPointStop(hostedEntryPoint));
			// Shutdown is queued with BeginInvoke rather than run inline, and the callback
			// delegate is created once and then reused from ShutdownHelper.shutdownCallback on
			// later calls.
			BeginInvokeOnDispatcher(dispatcher, ShutdownHelper.shutdownCallback ?? (ShutdownHelper.shutdownCallback = new Action(ShutdownHelper.Instance.ShutdownApplication)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object InitializeLifetimeService()
		{
			// Returning null from InitializeLifetimeService gives this remoted object an unlimited
			// lease, so the host's reference to it does not expire while it is idle.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleHostLost(object sender, EventArgs e)
		{
			// Logs a localized message by its numeric id before stopping, then follows the same
			// path as an explicit Stop.
			LogMessage(GetLocalizedMessage(184));
			Stop();
		}

		public event PropertyChangedDelegate InfoChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				PropertyChangedDelegate current = infoChanged;
				PropertyChangedDelegate expected;
				do
				{
					expected = current;
					// Same compare-exchange retry as TargetInfoChanged, through the
					// CombineDelegates helper.
					PropertyChangedDelegate updated = (PropertyChangedDelegate)CombineDelegates(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref infoChanged, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				PropertyChangedDelegate current = infoChanged;
				PropertyChangedDelegate expected;
				do
				{
					expected = current;
					// Retries until the removal is published against an unchanged field.
					PropertyChangedDelegate updated = (PropertyChangedDelegate)RemoveDelegate(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref infoChanged, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}

		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The document members cast hostedEntryPoint with "as" but never check for null,
				// so they expect the entry point to implement IDocument.
				return (string)GetDocumentTitle(GetHostedDocument());
			}
		}

		public string ToolTip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetDocumentToolTip(GetHostedDocument());
			}
		}

		public string BusyMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetHostedDocument().BusyMessage;
			}
		}

		public XImage Icon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (XImage)GetDocumentIcon(GetHostedDocument());
			}
		}

		public bool IsRequestingAttention
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetDocumentRequestingAttention(GetHostedDocument());
			}
		}

		public bool IsActive
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetDocumentIsActive(GetHostedDocument());
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Writes straight through to the hosted document, which then raises
				// PropertyChanged as it sees fit; this proxy keeps no copy.
				GetHostedDocument().IsActive = value;
			}
		}

		public bool HasChanges
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetDocumentHasChanges(GetHostedDocument());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveChanges()
		{
			GetHostedDocument().SaveChanges();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public INativeHandleContract GetDocument()
		{
			LogMessage(GetLocalizedMessage(224));
			// The hosted content is a WPF element, so the contract is built synchronously on
			// Application.Current's dispatcher thread, where that element may be touched. The
			// result is wrapped in a NativeHandleContractInsulator before it is returned.
			return new NativeHandleContractInsulator(((System.Windows.Threading.DispatcherObject)GetApplicationCurrent()).Dispatcher.Invoke<INativeHandleContract>(new Func<INativeHandleContract>(CreateDocumentContract)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IDocument GetHostedDocument()
		{
			return hostedEntryPoint as IDocument;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleDocumentPropertyChanged(string propertyName)
		{
			OnInfoChanged(propertyName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnInfoChanged(string propertyName)
		{
			// Local copy taken for the same reason as in OnTargetChanged.
			PropertyChangedDelegate handler = infoChanged;
			if (handler == null)
			{
				return;
			}
			InvokePropertyChanged(handler, propertyName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubscribeDocumentPropertyChanged()
		{
			IDocument document = GetHostedDocument();
			// Optional: an entry point that is not an IDocument simply produces no InfoChanged
			// events.
			if (document != null)
			{
				AddDocumentPropertyChanged(document, new PropertyChangedDelegate(HandleDocumentPropertyChanged));
			}
		}

		public event TargetsChangedDelegate TargetsChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				TargetsChangedDelegate current = targetsChanged;
				TargetsChangedDelegate expected;
				do
				{
					expected = current;
					// Same retry loop as the other events, for TargetsChanged.
					TargetsChangedDelegate updated = (TargetsChangedDelegate)CombineDelegates(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref targetsChanged, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				TargetsChangedDelegate current = targetsChanged;
				TargetsChangedDelegate expected;
				do
				{
					expected = current;
					TargetsChangedDelegate updated = (TargetsChangedDelegate)RemoveDelegate(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref targetsChanged, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}

		public bool Active
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The locator members below use "as" without a null check, so they expect the
				// entry point to implement ITargetLocatorService.
				return GetTargetLocatorService().Active;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				SetLocatorActive(GetTargetLocatorService(), value);
			}
		}

		public IEnumerable<IDiscoveredTarget> DetectedTargets
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetTargetLocatorService().DetectedTargets;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Search()
		{
			GetTargetLocatorService().Search();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ITargetLocatorService GetTargetLocatorService()
		{
			return hostedEntryPoint as ITargetLocatorService;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaiseTargetsChanged()
		{
			// The null-conditional call reads the field once, so a handler list emptied
			// concurrently does not cause a null call.
			this.targetsChanged?.Invoke();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubscribeTargetsChanged()
		{
			ITargetLocatorService locator = GetTargetLocatorService();
			// Without a locator the proxy never raises TargetsChanged.
			if (locator != null)
			{
				locator.TargetsChanged += HandleTargetsChanged;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleTargetsChanged()
		{
			RaiseTargetsChanged();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private INativeHandleContract CreateDocumentContract()
		{
			// Reads the document's HostedContent, casts it to FrameworkElement and adapts it with
			// FrameworkElementAdapters.ViewToContractAdapter. It must run on the element's thread,
			// which GetDocument arranges.
			return (INativeHandleContract)ToContractAdapter(GetDocumentHostedContent(GetHostedDocument()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelpGuides(object service)
		{
			// The static helpers take and return object and cast to the concrete types inside, so
			// an argument of the wrong type fails here with InvalidCastException.
			return ((IHelpItemService)service).HelpGuides;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool InvokeSupports(object service, object target)
		{
			return ((ITargetManagementService)service).Supports((IDiscoveredTarget)target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeGetTarget(object service, object targetId)
		{
			return ((ITargetManagementService)service).GetTarget((string)targetId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeAttach(object service, object target)
		{
			((ITargetManagementService)service).Attach((IDiscoveredTarget)target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeDetach(object service, object target)
		{
			((ITargetManagementService)service).Detach((IDiscoveredTarget)target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTargetInfoChangedHandler(object service, object handler)
		{
			((ITargetManagementService)service).TargetInfoChanged += (TargetChangedDelegate)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeOnTargetChanged(object proxy, object targetId)
		{
			((ExplorerHostProxy)proxy).OnTargetChanged((string)targetId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeTargetChanged(object handler, object targetId)
		{
			((TargetChangedDelegate)handler).Invoke((string)targetId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLocalizedMessage(int id)
		{
			// Looks the message up by numeric id in the Strings.Texts table.
			return Strings.Texts.xJ7zxSbP1(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeEntryPointStop(object entryPoint)
		{
			((IEntryPoint)entryPoint).Stop();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginInvokeOnDispatcher(object dispatcher, object action)
		{
			((IDispatcher)dispatcher).BeginInvoke((Action)action);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogMessage(object message)
		{
			// Messages go to standard output only.
			Console.WriteLine((string)message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineDelegates(object first, object second)
		{
			// Delegate.Combine with a null first argument returns the second, which is how the
			// first subscriber gets stored.
			return Delegate.Combine((Delegate)first, (Delegate)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveDelegate(object source, object value)
		{
			// Delegate.Remove returns null once the last handler is removed, which is what makes
			// the null checks in the raise methods work.
			return Delegate.Remove((Delegate)source, (Delegate)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDocumentTitle(object document)
		{
			return ((IDocument)document).Title;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDocumentToolTip(object document)
		{
			return ((IDocument)document).ToolTip;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDocumentIcon(object document)
		{
			return ((IDocument)document).Icon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetDocumentRequestingAttention(object document)
		{
			return ((IDocument)document).IsRequestingAttention;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetDocumentIsActive(object document)
		{
			return ((IDocument)document).IsActive;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetDocumentHasChanges(object document)
		{
			return ((IDocument)document).HasChanges;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetApplicationCurrent()
		{
			// Gives the current WPF Application object; GetDocument takes its Dispatcher.
			return System.Windows.Application.Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokePropertyChanged(object handler, object propertyName)
		{
			((PropertyChangedDelegate)handler).Invoke((string)propertyName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDocumentPropertyChanged(object document, object handler)
		{
			((IDocument)document).PropertyChanged += (PropertyChangedDelegate)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLocatorActive(object locator, bool active)
		{
			((ITargetLocatorService)locator).Active = active;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDocumentHostedContent(object document)
		{
			return ((IDocument)document).HostedContent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToContractAdapter(object content)
		{
			// Content that is not a FrameworkElement makes this cast throw.
			return System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter((FrameworkElement)content);
		}

		/// <summary>
		/// Captures Start's arguments and the owning proxy, so that RunEntryPoint can run on the
		/// dispatcher as a parameterless Action.
		/// </summary>
		private sealed class StartContext
		{
			public ExplorerHostProxy owner;

			public string entryPoint;

			public string action;

			public IAppService service;

			public Dictionary<string, object> arguments;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public StartContext()
			{
				// Calls StartupState.Initialize before any field is used.
				InitializeLoader();
				gU6F1eEeDns33Dh6xOE(this);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void RunEntryPoint()
			{
				// The entry point is resolved from both its name and the action, and it is stored
				// on the owner before its Start is called, so that calls the owner receives while
				// Start is running find it in place.
				owner.hostedEntryPoint = (IEntryPoint)CreateEntryPoint(owner.entryPointResolver, entryPoint, action);
				// The same action string chosen for resolution is passed on to Start together with
				// the app service and arguments.
				owner.hostedEntryPoint.Start(service, action, arguments);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeLoader()
			{
				global::Runtime.Bootstrap.StartupState.Initialize();
			}

			// The obfuscator's call at the start of the constructor; its body is not in the sources, and the base
			// constructor has already run, so there is nothing for it to do.
			internal static void gU6F1eEeDns33Dh6xOE(object context)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CreateEntryPoint(object resolver, object entryPointName, object action)
			{
				// Returns whatever the resolver produces; RunEntryPoint's cast to IEntryPoint
				// throws if that is some other type.
				return ((PluginLoading.IEntryPointResolver)resolver).ResolveEntryPoint((string)entryPointName, (string)action);
			}
		}

		[Serializable]
		private sealed class ShutdownHelper
		{
			/// <summary>
			/// Created once by the static constructor; Stop builds shutdownCallback from its
			/// ShutdownApplication.
			/// </summary>
			public static readonly ShutdownHelper Instance;

			/// <summary>
			/// Filled lazily by Stop and reused on later calls instead of allocating a new Action
			/// each time.
			/// </summary>
			public static Action shutdownCallback;

			[MethodImpl(MethodImplOptions.NoInlining)]
			static ShutdownHelper()
			{
				// Initialize runs before Instance is created, and the instance constructor calls
				// it again.
				InitializeStatics();
				Instance = new ShutdownHelper();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ShutdownHelper()
			{
				InitializeStatics();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void ShutdownApplication()
			{
				// Calls Shutdown on Application.Current; since Stop queues this through
				// BeginInvoke, the shutdown takes place later on the dispatcher rather than inside
				// Stop.
				InvokeApplicationShutdown(GetCurrentApplication());
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeStatics()
			{
				global::Runtime.Bootstrap.StartupState.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetCurrentApplication()
			{
				return System.Windows.Application.Current;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InvokeApplicationShutdown(object application)
			{
				((System.Windows.Application)application).Shutdown();
			}
		}
	}
}
