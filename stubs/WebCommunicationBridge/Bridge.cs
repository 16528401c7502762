// Stands in for the bridge library between a WPF page and the web app in its WebView2: a named bridge posts the
// page's actions as JSON web messages ({bridge, type, ...}) and hands the page's messages for that bridge to a
// handler; a communication bridge also keeps dependency properties and the page's values in step.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cognex.WebCommunicationBridge.Core
{
    /// <summary>A message the web app sends to a bridge: its id, its name and its arguments.</summary>
    public class WebMessage
    {
        public string MessageId { get; set; }
        public string Message { get; set; }
        public object Args { get; set; }
    }
}

namespace Cognex.WebCommunicationBridge.Wpf
{
    using Cognex.WebCommunicationBridge.Core;

    /// <summary>
    /// A named channel to the web app in a WebView2: calls the app's actions and hands the app's messages on this
    /// channel to the handler.
    /// </summary>
    public class WebMethodBridge<TMessage> : IDisposable where TMessage : WebMessage
    {
        private readonly WebView2 webView;
        private readonly string name;
        private readonly Func<TMessage, Task> handler;
        private bool disposed;

        public WebMethodBridge(WebView2 webView, string name, Func<TMessage, Task> handler = null)
        {
            this.webView = webView ?? throw new ArgumentNullException(nameof(webView));
            this.name = name;
            this.handler = handler;
            this.webView.WebMessageReceived += this.OnWebMessageReceived;
        }

        protected WebView2 WebView => this.webView;

        /// <summary>Calls the web app's action on this bridge with the arguments given.</summary>
        public Task CallWebActionAsync(string action, params object[] args)
        {
            return this.PostAsync(new JObject { ["type"] = "action", ["action"] = action, ["args"] = JArray.FromObject(args ?? new object[0]) });
        }

        /// <summary>Answers the web app's message with the given id.</summary>
        public Task SendMessageProcessedAsync(string messageId, string response)
        {
            return this.PostAsync(new JObject { ["type"] = "processed", ["messageId"] = messageId, ["response"] = response });
        }

        protected async Task PostAsync(JObject message)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(nameof(WebMethodBridge<TMessage>));
            }
            message["bridge"] = this.name;
            string json = message.ToString(Formatting.None);
            await this.webView.Dispatcher.InvokeAsync(async () =>
            {
                await this.webView.EnsureCoreWebView2Async();
                this.webView.CoreWebView2.PostWebMessageAsJson(json);
            }).Task.Unwrap();
        }

        /// <summary>A message of the web app on this bridge, given to the subclasses before the handler.</summary>
        protected virtual void OnMessage(JObject message)
        {
        }

        private void OnWebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            JObject message;
            try
            {
                message = JObject.Parse(e.WebMessageAsJson);
            }
            catch (JsonException)
            {
                return;
            }
            if ((string)message["bridge"] != this.name)
            {
                return;
            }
            this.OnMessage(message);
            if (this.handler != null)
            {
                var _ = this.handler(message.ToObject<TMessage>());
            }
        }

        public virtual void Dispose()
        {
            if (!this.disposed)
            {
                this.disposed = true;
                this.webView.WebMessageReceived -= this.OnWebMessageReceived;
            }
        }
    }

    /// <summary>
    /// A bridge that also keeps dependency properties of the page's control and the web app's values in step.
    /// </summary>
    public class WebCommunicationBridge<TMessage> : WebMethodBridge<TMessage> where TMessage : WebMessage
    {
        private readonly Dictionary<string, Action<JToken>> fromPage = new Dictionary<string, Action<JToken>>();
        private readonly List<IDisposable> subscriptions = new List<IDisposable>();

        public WebCommunicationBridge(WebView2 webView, string name, Func<TMessage, Task> handler = null)
            : base(webView, name, handler)
        {
        }

        /// <summary>A read-only property that the web app sets: its "propertyChanged" messages set it.</summary>
        public void AddDependencyPropertySync<T>(DependencyObject owner, DependencyPropertyKey key, string name)
        {
            this.fromPage[name] = value => owner.Dispatcher.Invoke(() => owner.SetValue(key, value.ToObject<T>()));
        }

        /// <summary>A property that the control sets: its value now and each change go to the web app.</summary>
        public void AddDependencyPropertySync<T>(DependencyObject owner, DependencyProperty property, string name, IObservable<T> changes)
        {
            this.fromPage[name] = value => owner.Dispatcher.Invoke(() => owner.SetValue(property, value.ToObject<T>()));
            this.SendProperty(name, owner.Dispatcher.Invoke(() => owner.GetValue(property)));
            this.subscriptions.Add(changes.Subscribe(new Observer<T>(v => this.SendProperty(name, v))));
        }

        private void SendProperty(string name, object value)
        {
            var _ = this.PostAsync(new JObject { ["type"] = "setProperty", ["name"] = name, ["value"] = value == null ? JValue.CreateNull() : JToken.FromObject(value) });
        }

        protected override void OnMessage(JObject message)
        {
            if ((string)message["type"] == "propertyChanged" && this.fromPage.TryGetValue((string)message["name"] ?? "", out var set))
            {
                set(message["value"]);
            }
        }

        public override void Dispose()
        {
            foreach (var subscription in this.subscriptions)
            {
                subscription.Dispose();
            }
            this.subscriptions.Clear();
            base.Dispose();
        }

        private sealed class Observer<T> : IObserver<T>
        {
            private readonly Action<T> next;
            public Observer(Action<T> next) { this.next = next; }
            public void OnNext(T value) => this.next(value);
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }
    }
}
