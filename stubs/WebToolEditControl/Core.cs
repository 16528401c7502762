// Stands in for the web tool-edit control library: a web app is a folder (its index.html) beside the program; each
// page control shows one route of it in its WebView2. The manager registers the controls, gives each its bridge,
// hands it to its app's tool service, keeps the state the pages report, and broadcasts to all pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Cognex.WebCommunicationBridge.Core;
using Cognex.WebCommunicationBridge.Wpf;
using Microsoft.Web.WebView2.Wpf;
using Newtonsoft.Json.Linq;

namespace Cognex.WebToolEditControl.Core
{
    /// <summary>A message of a tool-edit page.</summary>
    public class WebEditControlMessage : WebMessage
    {
    }

    /// <summary>A text of the pages that the host replaces, by its key.</summary>
    public class LocalizationOverride
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>A hotkey of the pages that the host sets, by its id.</summary>
    public class HotkeyOverride
    {
        public string Id { get; set; }
        public string Key { get; set; }
    }

    /// <summary>A WPF control that shows a page of a web app.</summary>
    public interface IWebComponent : IDisposable
    {
        event EventHandler ContentInitialized;
        WebView2 WebView { get; }
        void OnContentInitialized();
        void RegisterAdditionalProperties(WebCommunicationBridge<WebEditControlMessage> bridge);
    }

    /// <summary>What the manager gives a registered control: its tool and its release.</summary>
    public interface IWebComponentHandler : IDisposable
    {
        Task AssignToolAsync(string toolId);
        Task<string> GetToolId();
    }

    /// <summary>A registered control as its app's services see it.</summary>
    public interface IComponentWrapper
    {
        Guid WrapperId { get; }
        IWebComponent Component { get; }
    }

    /// <summary>An app's service that answers the tool messages of its pages.</summary>
    public interface IToolService
    {
        void Register(IComponentWrapper wrapper);
        void Unregister(IComponentWrapper wrapper);
    }

    /// <summary>A control of a tool service and the bridge the service talks to it on.</summary>
    public class CommunicationRegistration
    {
        public CommunicationRegistration(IComponentWrapper wrapper, WebMethodBridge<WebEditControlMessage> methods)
        {
            this.Wrapper = wrapper;
            this.Methods = methods;
        }

        public IComponentWrapper Wrapper { get; }
        public WebMethodBridge<WebEditControlMessage> Methods { get; }
    }

    /// <summary>A change of a tool's state, as its page reports it.</summary>
    public class StateChangedArgs : EventArgs
    {
        public StateChangedArgs(string toolId, object state)
        {
            this.ToolId = toolId;
            this.State = state;
        }

        public string ToolId { get; }
        public object State { get; }
    }

    /// <summary>The state of each tool of an app, as its pages report it.</summary>
    public class ApplicationState
    {
        private readonly Dictionary<string, object> states = new Dictionary<string, object>();
        private readonly List<IObserver<StateChangedArgs>> observers = new List<IObserver<StateChangedArgs>>();

        public IObservable<StateChangedArgs> StateChanged => new Observable(this);

        /// <summary>The tool's last state, or null when none is known.</summary>
        public object GetState(string toolId)
        {
            lock (this.states)
            {
                return toolId != null && this.states.TryGetValue(toolId, out var state) ? state : null;
            }
        }

        internal void SetState(string toolId, object state)
        {
            IObserver<StateChangedArgs>[] current;
            lock (this.states)
            {
                this.states[toolId] = state;
                current = this.observers.ToArray();
            }
            var args = new StateChangedArgs(toolId, state);
            foreach (var observer in current)
            {
                observer.OnNext(args);
            }
        }

        private sealed class Observable : IObservable<StateChangedArgs>
        {
            private readonly ApplicationState owner;
            public Observable(ApplicationState owner) { this.owner = owner; }

            public IDisposable Subscribe(IObserver<StateChangedArgs> observer)
            {
                lock (this.owner.states) { this.owner.observers.Add(observer); }
                return new Unsubscriber(() => { lock (this.owner.states) { this.owner.observers.Remove(observer); } });
            }
        }

        private sealed class Unsubscriber : IDisposable
        {
            private Action action;
            public Unsubscriber(Action action) { this.action = action; }
            public void Dispose() { this.action?.Invoke(); this.action = null; }
        }
    }

    /// <summary>An app's state: what its pages report, and the navigation the host asks of them.</summary>
    public interface IStateService
    {
        ApplicationState ApplicationState { get; }
        Task ExecuteNavigationAction(string toolId, string action, object[] args);
    }

    public static class TaskExtensions
    {
        /// <summary>Lets a task run on without waiting for it; its failure is observed and dropped.</summary>
        public static void Forget(this Task task)
        {
            task?.ContinueWith(t => { var _ = t.Exception; }, TaskContinuationOptions.OnlyOnFaulted);
        }
    }

    /// <summary>Hosts the pages of the web apps: registers their controls and broadcasts to them.</summary>
    public class ComponentManager
    {
        public static ComponentManager Instance { get; } = new ComponentManager();

        private readonly Dictionary<string, Func<IToolService>> toolServiceFactories = new Dictionary<string, Func<IToolService>>();
        private readonly Dictionary<string, StateService> stateServices = new Dictionary<string, StateService>();
        private readonly List<Func<IWebComponent, Task>> initializationCallbacks = new List<Func<IWebComponent, Task>>();
        private readonly List<ComponentHandler> handlers = new List<ComponentHandler>();
        private JObject locale, hotkeys;
        private bool hotkeysEnabled = true;

        private ComponentManager()
        {
        }

        /// <summary>The factory of the tool service that each control of the app is handed to.</summary>
        public void AddToolService(Func<IToolService> factory, string applicationDirectory)
        {
            this.toolServiceFactories[applicationDirectory] = factory;
        }

        /// <summary>A callback run for each control as its page starts (also for controls made later).</summary>
        public void AddComponentInitializationCallback(Func<IWebComponent, Task> callback)
        {
            this.initializationCallbacks.Add(callback);
        }

        public IStateService GetStateService(string applicationDirectory)
        {
            lock (this.stateServices)
            {
                if (!this.stateServices.TryGetValue(applicationDirectory, out var service))
                {
                    this.stateServices[applicationDirectory] = service = new StateService(this, applicationDirectory);
                }
                return service;
            }
        }

        public Task SetLocale(string language, params LocalizationOverride[] localizationOverrides)
        {
            this.locale = new JObject { ["language"] = language, ["overrides"] = JArray.FromObject(localizationOverrides ?? new LocalizationOverride[0]) };
            return this.BroadcastAsync(h => h.SendAsync("setLocale", this.locale));
        }

        public Task BroadcastKeyDownEvent(string toolId, string pressedKey)
        {
            return this.BroadcastAsync(h => h.SendAsync("keyDown", toolId, pressedKey));
        }

        public Task OverrideHotkeySettings(HotkeyOverride[] customHotkeySettings)
        {
            this.hotkeys = new JObject { ["hotkeys"] = JArray.FromObject(customHotkeySettings ?? new HotkeyOverride[0]) };
            return this.BroadcastAsync(h => h.SendAsync("overrideHotkeys", this.hotkeys));
        }

        public Task EnableAllHotkeys(bool hotkeysEnabled)
        {
            this.hotkeysEnabled = hotkeysEnabled;
            return this.BroadcastAsync(h => h.SendAsync("enableHotkeys", hotkeysEnabled));
        }

        /// <summary>
        /// Registers a control that shows the page at the route of the app in the folder named, beside the program.
        /// </summary>
        public IWebComponentHandler RegisterUserControl<T>(T control, string applicationDirectory, string route, string pageName)
            where T : IWebComponent
        {
            var handler = new ComponentHandler(this, control, applicationDirectory, route, pageName);
            lock (this.handlers) { this.handlers.Add(handler); }
            return handler;
        }

        internal IEnumerable<ComponentHandler> Handlers(string applicationDirectory = null)
        {
            lock (this.handlers)
            {
                return this.handlers.Where(h => applicationDirectory == null || h.ApplicationDirectory == applicationDirectory).ToArray();
            }
        }

        internal void Remove(ComponentHandler handler)
        {
            lock (this.handlers) { this.handlers.Remove(handler); }
        }

        private Task BroadcastAsync(Func<ComponentHandler, Task> send)
        {
            return Task.WhenAll(this.Handlers().Where(h => h.IsStarted).Select(send));
        }

        /// <summary>Starts a control's page: its bridge, its services, the settings so far and the callbacks.</summary>
        internal async Task StartAsync(ComponentHandler handler)
        {
            if (this.toolServiceFactories.TryGetValue(handler.ApplicationDirectory, out var factory))
            {
                handler.ToolService = factory();
                handler.ToolService.Register(handler);
            }
            if (this.locale != null) await handler.SendAsync("setLocale", this.locale);
            if (this.hotkeys != null) await handler.SendAsync("overrideHotkeys", this.hotkeys);
            await handler.SendAsync("enableHotkeys", this.hotkeysEnabled);
            foreach (var callback in this.initializationCallbacks.ToArray())
            {
                await callback(handler.Component);
            }
        }

        internal void OnState(ComponentHandler handler, string toolId, object state)
        {
            ((StateService)this.GetStateService(handler.ApplicationDirectory)).ApplicationState.SetState(toolId, state);
        }

        private sealed class StateService : IStateService
        {
            private readonly ComponentManager manager;
            private readonly string applicationDirectory;

            public StateService(ComponentManager manager, string applicationDirectory)
            {
                this.manager = manager;
                this.applicationDirectory = applicationDirectory;
            }

            public ApplicationState ApplicationState { get; } = new ApplicationState();

            /// <summary>Asks the app's pages that show the tool to take the navigation action.</summary>
            public Task ExecuteNavigationAction(string toolId, string action, object[] args)
            {
                return Task.WhenAll(this.manager.Handlers(this.applicationDirectory)
                    .Where(h => h.IsStarted && h.ToolId == toolId)
                    .Select(h => h.SendAsync("navigate", toolId, action, args)));
            }
        }
    }

    /// <summary>A registered control: it loads its page when the control is loaded and talks to it on its bridge.</summary>
    internal sealed class ComponentHandler : IWebComponentHandler, IComponentWrapper
    {
        private readonly ComponentManager manager;
        private readonly string route;
        private readonly string pageName;
        private WebCommunicationBridge<WebEditControlMessage> bridge;

        public ComponentHandler(ComponentManager manager, IWebComponent component, string applicationDirectory, string route, string pageName)
        {
            this.manager = manager;
            this.Component = component;
            this.ApplicationDirectory = applicationDirectory;
            this.route = route;
            this.pageName = pageName;
            if (component.WebView.IsLoaded)
            {
                this.Start().Forget();
            }
            else
            {
                component.WebView.Loaded += this.OnLoaded;
            }
        }

        public Guid WrapperId { get; } = Guid.NewGuid();
        public IWebComponent Component { get; }
        public string ApplicationDirectory { get; }
        public string ToolId { get; private set; }
        public bool IsStarted => this.bridge != null;
        internal IToolService ToolService { get; set; }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.Component.WebView.Loaded -= this.OnLoaded;
            this.Start().Forget();
        }

        private async Task Start()
        {
            var webView = this.Component.WebView;
            await webView.EnsureCoreWebView2Async();
            string index = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.ApplicationDirectory, "index.html");
            webView.Source = new Uri(new Uri(index).AbsoluteUri + this.route);
            this.bridge = new WebCommunicationBridge<WebEditControlMessage>(webView, this.pageName, this.OnMessage);
            this.Component.RegisterAdditionalProperties(this.bridge);
            if (this.ToolId != null)
            {
                await this.SendAsync("assignTool", this.ToolId);
            }
            await this.manager.StartAsync(this);
        }

        private Task OnMessage(WebEditControlMessage message)
        {
            switch (message.Message)
            {
                case "contentInitialized":
                    this.Component.WebView.Dispatcher.Invoke(this.Component.OnContentInitialized);
                    break;
                case "stateChanged":
                    var args = message.Args as JObject;
                    this.manager.OnState(this, (string)args?["toolId"] ?? this.ToolId, args?["state"]?.ToString());
                    break;
            }
            return Task.CompletedTask;
        }

        internal Task SendAsync(string action, params object[] args)
        {
            return this.bridge == null ? Task.CompletedTask : this.bridge.CallWebActionAsync(action, args);
        }

        public Task AssignToolAsync(string toolId)
        {
            this.ToolId = toolId;
            return this.SendAsync("assignTool", toolId);
        }

        public Task<string> GetToolId() => Task.FromResult(this.ToolId);

        public void Dispose()
        {
            this.Component.WebView.Loaded -= this.OnLoaded;
            this.ToolService?.Unregister(this);
            this.bridge?.Dispose();
            this.bridge = null;
            this.manager.Remove(this);
        }
    }
}
