// Stands in for the server class of the maker's web-socket remoting library (Cognex.Remoting.CogSocket; it sits in
// the library because it serves the library's IRemoteResource tree). It speaks the protocol of stubs/CogSocket's
// client: one JSON text message a request {"id", "method" get/put/post/listen/unlisten, "path", "value"}, answered
// with the same "id" and a "value" or an "error" {"code", "message"}; the root's notifications go to every client as
// "notify" messages, and Post asks the clients in the same way.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cognex.Remoting.CogSocket
{
    /// <summary>How a request to the clients is made.</summary>
    public class RequestOptions
    {
        public TimeSpan ResponseTimeout { get; set; } = TimeSpan.FromSeconds(30);
    }

    public class CogSocketServer : IDisposable
    {
        private readonly int port;
        private readonly IRemoteResource root;
        private readonly Func<object, JToken> toJson;
        private readonly Func<JToken, object> fromJson;
        private readonly HttpListener listener = new HttpListener();
        private readonly ConcurrentDictionary<string, WebSocket> clients = new ConcurrentDictionary<string, WebSocket>();
        private readonly ConcurrentDictionary<long, TaskCompletionSource<JToken>> pending = new ConcurrentDictionary<long, TaskCompletionSource<JToken>>();
        private readonly CancellationTokenSource closing = new CancellationTokenSource();
        private long nextId;

        public CogSocketServer(int port, IRemoteResource root, IRemoteSerializer serializer)
            : this(port, root, v => JToken.Parse(serializer.Serialize(v)), t => serializer.Deserialize<object>(t.ToString(Formatting.None)))
        {
        }

        public CogSocketServer(int port, IRemoteResource root, JsonSerializerSettings settings)
            : this(port, root, v => JToken.FromObject(v, Newtonsoft.Json.JsonSerializer.Create(settings)), t => t.ToObject<object>(Newtonsoft.Json.JsonSerializer.Create(settings)))
        {
        }

        private CogSocketServer(int port, IRemoteResource root, Func<object, JToken> toJson, Func<JToken, object> fromJson)
        {
            this.port = port;
            this.root = root;
            this.toJson = v => v == null ? JValue.CreateNull() : toJson(v);
            this.fromJson = t => t == null || t.Type == JTokenType.Null ? null : t is JValue plain ? plain.Value : fromJson(t);
            listener.Prefixes.Add("http://localhost:" + port + "/");
            if (root is BaseResource notifying)
                notifying.Notify += (s, e) => Broadcast(new JObject { ["method"] = "notify", ["path"] = e.Path, ["value"] = this.toJson(e.Data) });
        }

        /// <summary>Listens on the port; a port that cannot be had fails with the socket error "address in use" (10048).</summary>
        public void Start()
        {
            try
            {
                listener.Start();
            }
            catch (HttpListenerException)
            {
                throw new SocketException(10048);
            }

            Task.Run(AcceptLoop);
        }

        /// <summary>Asks the client (every client when none is named) to run path with the arguments; the first answer counts.</summary>
        public async Task<object[]> Post(string path, object[] args, string clientId, RequestOptions options)
        {
            long id = Interlocked.Increment(ref nextId);
            var answer = new TaskCompletionSource<JToken>(TaskCreationOptions.RunContinuationsAsynchronously);
            pending[id] = answer;
            try
            {
                var message = new JObject { ["id"] = id, ["method"] = "post", ["path"] = path, ["value"] = new JArray((args ?? new object[0]).Select(toJson)) };
                var targets = clientId == null ? clients.Values.ToArray() : clients.TryGetValue(clientId, out var one) ? new[] { one } : new WebSocket[0];
                if (targets.Length == 0)
                    throw new InvalidOperationException("No client " + (clientId ?? string.Empty) + " is connected.");
                foreach (var socket in targets)
                    await Send(socket, message).ConfigureAwait(false);
                var timeout = (options ?? new RequestOptions()).ResponseTimeout;
                if (await Task.WhenAny(answer.Task, Task.Delay(timeout)).ConfigureAwait(false) != answer.Task)
                    throw new TimeoutException("No answer to post " + path + " within " + timeout + ".");
                var value = await answer.Task.ConfigureAwait(false);
                return value is JArray array ? array.Select(fromJson).ToArray() : new[] { fromJson(value) };
            }
            finally
            {
                pending.TryRemove(id, out _);
            }
        }

        private async Task AcceptLoop()
        {
            while (!closing.IsCancellationRequested)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return; // stopped
                }

                if (!context.Request.IsWebSocketRequest)
                {
                    context.Response.StatusCode = 400;
                    context.Response.Close();
                    continue;
                }

                var socket = (await context.AcceptWebSocketAsync(null).ConfigureAwait(false)).WebSocket;
                var _ = Task.Run(() => Serve(Guid.NewGuid().ToString(), socket));
            }
        }

        private async Task Serve(string clientId, WebSocket socket)
        {
            clients[clientId] = socket;
            var buffer = new byte[8192];
            var text = new StringBuilder();
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), closing.Token).ConfigureAwait(false);
                    if (result.MessageType == WebSocketMessageType.Close)
                        break;
                    text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    if (!result.EndOfMessage)
                        continue;
                    var reply = Answer(text.ToString());
                    text.Clear();
                    if (reply != null)
                        await Send(socket, reply).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                // the connection broke or the server stopped
            }
            finally
            {
                clients.TryRemove(clientId, out _);
                socket.Dispose();
            }
        }

        /// <summary>The reply to a request; null for an answer to one of Post's requests (it completes that request).</summary>
        private JObject Answer(string text)
        {
            CogSocketMessage message;
            try
            {
                message = JsonConvert.DeserializeObject<CogSocketMessage>(text);
            }
            catch (JsonException e)
            {
                return Error(0, 400, e.Message);
            }

            if (string.IsNullOrEmpty(message.Method))
            {
                if (pending.TryGetValue(message.Id, out var answer))
                    answer.TrySetResult(message.Value);
                return null;
            }

            try
            {
                object value = null;
                switch (message.Method.ToLowerInvariant())
                {
                    case "get": value = root.Get(message.Path ?? string.Empty); break;
                    case "put": root.Put(message.Path ?? string.Empty, fromJson(message.Value)); break;
                    case "post":
                        var args = message.Value is JArray array ? array.Select(fromJson).ToArray() : message.Value == null ? new object[0] : new[] { fromJson(message.Value) };
                        value = root.Post(message.Path ?? string.Empty, args);
                        break;
                    case "listen": root.Listen(message.Path ?? string.Empty); break;
                    case "unlisten": root.Unlisten(message.Path ?? string.Empty); break;
                    default: return Error(message.Id, 405, "Unknown method " + message.Method + ".");
                }

                return new JObject { ["id"] = message.Id, ["value"] = toJson(value) };
            }
            catch (Exception e)
            {
                return Error(message.Id, e is NotSupportedException ? 404 : 500, e.Message);
            }
        }

        private static JObject Error(long id, int code, string text)
        {
            return new JObject { ["id"] = id, ["error"] = new JObject { ["code"] = code, ["message"] = text } };
        }

        private void Broadcast(JObject message)
        {
            foreach (var socket in clients.Values)
            {
                try
                {
                    Send(socket, message);
                }
                catch (Exception)
                {
                    // a client whose connection broke is dropped by its receive loop
                }
            }
        }

        private static Task Send(WebSocket socket, JObject message)
        {
            var bytes = Encoding.UTF8.GetBytes(message.ToString(Formatting.None));
            // a web socket takes one message at a time
            lock (socket)
            {
                socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            }

            return Task.CompletedTask;
        }

        public void Dispose()
        {
            closing.Cancel();
            foreach (var socket in clients.Values)
                socket.Abort();
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
        }
    }
}
