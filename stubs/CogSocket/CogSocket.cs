// Stand-in for the client class of the maker's web-socket remoting library (Cognex.Remoting.CogSocket).
// Each request is one JSON text message (CogSocketMessage: "id", "method" get/post/put, "path", "value") on a web
// socket; the device answers with the same "id" and a "value", or an "error" {"code", "message"}. Values carry "$type" names
// registered with JsonSerializer.TypeNameBinder, so the caller gets its own classes back.
// Events: "listen"/"unlisten" requests name an event (path); the device then sends "event" messages with that path and
// the arguments as "value", which go to the listeners.
using System;
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cognex.Remoting.CogSocket
{
    public class CogSocket : IDisposable
    {
        private readonly Uri _uri;
        private readonly Newtonsoft.Json.JsonSerializer _serializer;
        private readonly ClientWebSocket _socket = new ClientWebSocket();
        private readonly ConcurrentDictionary<long, TaskCompletionSource<JToken>> _pending = new ConcurrentDictionary<long, TaskCompletionSource<JToken>>();
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
        private readonly CancellationTokenSource _closing = new CancellationTokenSource();
        private long _nextId;
        private readonly ConcurrentDictionary<string, CogSocketEventHandler> _listeners = new ConcurrentDictionary<string, CogSocketEventHandler>();

        public CogSocket(string uri, JsonSerializerSettings settings, X509CertificateCollection clientCertificates)
        {
            _uri = new Uri(uri);
            settings = settings ?? new JsonSerializerSettings();
            if (settings.SerializationBinder == null || settings.SerializationBinder is Newtonsoft.Json.Serialization.DefaultSerializationBinder)
                settings.SerializationBinder = JsonSerializer.TypeNameBinder;
            if (settings.TypeNameHandling == TypeNameHandling.None)
                settings.TypeNameHandling = TypeNameHandling.Auto;
            _serializer = Newtonsoft.Json.JsonSerializer.Create(settings);
            if (clientCertificates != null)
                _socket.Options.ClientCertificates = clientCertificates;
            MessageTimeout = TimeSpan.FromSeconds(30);
        }

        /// <summary>The serializer form of the constructor: a JsonRemoteSerializer's settings name the callers' classes.</summary>
        public CogSocket(string uri, IRemoteSerializer serializer)
            : this(uri, serializer, null)
        {
        }

        public CogSocket(string uri, IRemoteSerializer serializer, X509CertificateCollection clientCertificates)
            : this(uri, (serializer as JsonRemoteSerializer)?.Settings, clientCertificates)
        {
        }

        /// <summary>How long a request waits for its answer before CogSocketMessageTimeoutException.</summary>
        public TimeSpan MessageTimeout { get; set; }

        /// <summary>The other name of MessageTimeout: how long a request waits for its answer.</summary>
        public TimeSpan ResponseTimeout
        {
            get { return MessageTimeout; }
            set { MessageTimeout = value; }
        }

        /// <summary>Raised with each text message received, before it is matched to its request.</summary>
        public event EventHandler<MessagePayloadPreviewEventArgs> PreviewMessage;

        /// <summary>Raised once the connection has closed or broken.</summary>
        public event EventHandler Closed;

        public bool Connected
        {
            get { return _socket.State == WebSocketState.Open; }
        }

        public async Task Connect()
        {
            try
            {
                await _socket.ConnectAsync(_uri, _closing.Token).ConfigureAwait(false);
            }
            catch (Exception e) when (!(e is CogSocketException))
            {
                throw new CogSocketException("Could not connect to " + _uri + ": " + e.Message, e);
            }
            var receiving = Task.Run(ReceiveLoop);
        }

        public Task<object> Get(string path)
        {
            return GetAsync(path, CancellationToken.None);
        }

        public async Task<object> GetAsync(string path, CancellationToken cancel)
        {
            return ToObject(await Request("get", path, null, cancel).ConfigureAwait(false));
        }

        public Task<object> Post(string path, object value)
        {
            return PostAsync(path, value, CancellationToken.None);
        }

        public async Task<object> PostAsync(string path, object arguments, CancellationToken cancel)
        {
            return ToObject(await Request("post", path, arguments, cancel).ConfigureAwait(false));
        }

        public Task<object> Put(string path, object value)
        {
            return PutAsync(path, value, CancellationToken.None);
        }

        public async Task<object> PutAsync(string path, object value, CancellationToken cancel)
        {
            return ToObject(await Request("put", path, value, cancel).ConfigureAwait(false));
        }

        /// <summary>Asks the device for the named event ("listen" request, path = event name); each "event" message
        /// with that path then goes to the handler with its value as the arguments.</summary>
        public async Task<object> AddListener(string eventName, CogSocketEventHandler handler)
        {
            _listeners.AddOrUpdate(eventName, handler, (name, old) => old + handler);
            return ToObject(await Request("listen", eventName, null, CancellationToken.None).ConfigureAwait(false));
        }

        /// <summary>Drops the handler (all of the event's handlers when null); the device is told once none is left.</summary>
        public async Task<object> RemoveListener(string eventName, CogSocketEventHandler handler)
        {
            CogSocketEventHandler left = null;
            if (handler != null && _listeners.TryGetValue(eventName, out var current))
                left = current - handler;
            if (left != null)
            {
                _listeners[eventName] = left;
                return null;
            }
            _listeners.TryRemove(eventName, out _);
            return ToObject(await Request("unlisten", eventName, null, CancellationToken.None).ConfigureAwait(false));
        }

        private async Task<JToken> Request(string method, string path, object value, CancellationToken cancel)
        {
            long id = Interlocked.Increment(ref _nextId);
            var message = new CogSocketMessage { Id = id, Method = method, Path = path };
            if (value != null)
                message.Value = JToken.FromObject(value, _serializer);
            var answer = new TaskCompletionSource<JToken>(TaskCreationOptions.RunContinuationsAsynchronously);
            _pending[id] = answer;
            try
            {
                await Send(JsonConvert.SerializeObject(message), cancel).ConfigureAwait(false);
                var done = await Task.WhenAny(answer.Task, Task.Delay(MessageTimeout, cancel)).ConfigureAwait(false);
                cancel.ThrowIfCancellationRequested();
                if (done != answer.Task)
                    throw new CogSocketMessageTimeoutException("No answer to " + method + " " + path + " within " + MessageTimeout + ".");
                return await answer.Task.ConfigureAwait(false);
            }
            finally
            {
                TaskCompletionSource<JToken> removed;
                _pending.TryRemove(id, out removed);
            }
        }

        private async Task Send(string text, CancellationToken cancel)
        {
            await _sendLock.WaitAsync(cancel).ConfigureAwait(false);
            try
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                await _socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, cancel).ConfigureAwait(false);
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                throw new CogSocketSendException("The message could not be sent: " + e.Message, e);
            }
            finally
            {
                _sendLock.Release();
            }
        }

        private async Task ReceiveLoop()
        {
            var buffer = new byte[8192];
            var text = new StringBuilder();
            try
            {
                while (_socket.State == WebSocketState.Open)
                {
                    var result = await _socket.ReceiveAsync(new ArraySegment<byte>(buffer), _closing.Token).ConfigureAwait(false);
                    if (result.MessageType == WebSocketMessageType.Close)
                        break;
                    text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    if (!result.EndOfMessage)
                        continue;
                    PreviewMessage?.Invoke(this, new MessagePayloadPreviewEventArgs(text.ToString(), true));
                    Dispatch(text.ToString());
                    text.Clear();
                }
            }
            catch (Exception)
            {
                // the socket closed or broke: the waiting requests fail below
            }
            foreach (var answer in _pending.Values)
                answer.TrySetException(new CogSocketException("The connection to " + _uri + " closed."));
            Closed?.Invoke(this, EventArgs.Empty);
        }

        private void Dispatch(string text)
        {
            CogSocketMessage message;
            try
            {
                message = JsonConvert.DeserializeObject<CogSocketMessage>(text);
            }
            catch (JsonException)
            {
                return;
            }
            if (message != null && message.Method == "event" && message.Path != null)
            {
                if (_listeners.TryGetValue(message.Path, out var handler))
                    handler(this, new CogSocketEventArgs(message.Path, ToObject(message.Value)));
                return;
            }
            TaskCompletionSource<JToken> answer;
            if (message == null || !_pending.TryGetValue(message.Id, out answer))
                return;
            if (message.Error != null)
                answer.TrySetException(new CogSocketErrorResponseReceivedException(message.Error.Code, message.Error.Message) { AdditionalData = ToObject(message.Error.Data) });
            else
                answer.TrySetResult(message.Value);
        }

        /// <summary>The answer as the caller's object: a registered class, a plain value, or object[] for an array.</summary>
        private object ToObject(JToken value)
        {
            if (value == null || value.Type == JTokenType.Null)
                return null;
            var array = value as JArray;
            if (array != null)
            {
                var items = new object[array.Count];
                for (int i = 0; i < items.Length; i++)
                    items[i] = ToObject(array[i]);
                return items;
            }
            var result = value.ToObject<object>(_serializer);
            var plain = result as JValue;
            return plain != null ? plain.Value : result;
        }

        public void Dispose()
        {
            _closing.Cancel();
            _socket.Abort();
            _socket.Dispose();
        }
    }

    /// <summary>A text message as it arrives on the socket.</summary>
    public class MessagePayloadPreviewEventArgs : EventArgs
    {
        public MessagePayloadPreviewEventArgs(string payload)
        {
            Payload = payload;
        }

        public MessagePayloadPreviewEventArgs(string payload, bool isIncoming)
        {
            Payload = payload;
            IsIncoming = isIncoming;
        }

        public string Payload { get; }

        /// <summary>True for a message received, false for one sent.</summary>
        public bool IsIncoming { get; }
    }

    /// <summary>Handles an event message that the device sends to a listener.</summary>
    public delegate void CogSocketEventHandler(object sender, CogSocketEventArgs e);

    /// <summary>The event's name and the arguments the device sent with it.</summary>
    public class CogSocketEventArgs : EventArgs
    {
        public CogSocketEventArgs(string eventName, object args)
        {
            EventName = eventName;
            Args = args;
        }

        public string EventName { get; }

        public object Args { get; }
    }
}
