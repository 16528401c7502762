// Stands in for MQTTnet's managed client extension (MQTTnet.Extensions.ManagedClient): a client that, once started,
// keeps connecting to the broker (waiting the reconnect delay after each failure or loss of the link), subscribes again
// to its topics after each connect, and sends the messages queued on it when connected, each until the send succeeds.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client;
using MQTTnet.Protocol;

namespace MQTTnet.Extensions.ManagedClient
{
    public class ManagedMqttClientOptions
    {
        public MqttClientOptions ClientOptions { get; set; }

        public TimeSpan AutoReconnectDelay { get; set; } = TimeSpan.FromSeconds(5);
    }

    public class ManagedMqttClientOptionsBuilder
    {
        private readonly ManagedMqttClientOptions _options = new ManagedMqttClientOptions();

        public ManagedMqttClientOptionsBuilder WithAutoReconnectDelay(TimeSpan value)
        {
            _options.AutoReconnectDelay = value;
            return this;
        }

        public ManagedMqttClientOptionsBuilder WithClientOptions(MqttClientOptions value)
        {
            _options.ClientOptions = value;
            return this;
        }

        public ManagedMqttClientOptions Build()
        {
            if (_options.ClientOptions == null)
                throw new InvalidOperationException("The client options are not set.");
            return _options;
        }
    }

    public class ManagedMqttApplicationMessage
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public MqttApplicationMessage ApplicationMessage { get; set; }
    }

    public class ConnectingFailedEventArgs : EventArgs
    {
        public ConnectingFailedEventArgs(MqttClientConnectResult connectResult, Exception exception)
        {
            ConnectResult = connectResult;
            Exception = exception;
        }

        public MqttClientConnectResult ConnectResult { get; }

        public Exception Exception { get; }
    }

    public interface IManagedMqttClient : IDisposable
    {
        IMqttClient InternalClient { get; }

        bool IsStarted { get; }

        bool IsConnected { get; }

        event Func<MqttClientConnectedEventArgs, Task> ConnectedAsync;

        event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;

        event Func<ConnectingFailedEventArgs, Task> ConnectingFailedAsync;

        event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;

        Task StartAsync(ManagedMqttClientOptions options);

        Task StopAsync(bool cleanDisconnect = true);

        Task EnqueueAsync(ManagedMqttApplicationMessage applicationMessage);

        Task SubscribeAsync(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce);

        Task UnsubscribeAsync(string topic);
    }

    internal sealed class ManagedMqttClient : IManagedMqttClient
    {
        private readonly IMqttClient _client;
        private readonly Queue<ManagedMqttApplicationMessage> _queue = new Queue<ManagedMqttApplicationMessage>();
        private readonly Dictionary<string, MqttQualityOfServiceLevel> _subscriptions = new Dictionary<string, MqttQualityOfServiceLevel>();
        private readonly SemaphoreSlim _work = new SemaphoreSlim(0);
        private ManagedMqttClientOptions _options;
        private CancellationTokenSource _cancellation;
        private Task _loop;

        public ManagedMqttClient(IMqttClient client)
        {
            _client = client;
            _client.ConnectedAsync += e => Raise(ConnectedAsync, e);
            _client.DisconnectedAsync += e =>
            {
                _work.Release();
                return Raise(DisconnectedAsync, e);
            };
            _client.ApplicationMessageReceivedAsync += e => Raise(ApplicationMessageReceivedAsync, e);
        }

        public IMqttClient InternalClient => _client;

        public bool IsStarted => _cancellation != null;

        public bool IsConnected => _client.IsConnected;

        public event Func<MqttClientConnectedEventArgs, Task> ConnectedAsync;

        public event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;

        public event Func<ConnectingFailedEventArgs, Task> ConnectingFailedAsync;

        public event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;

        public Task StartAsync(ManagedMqttClientOptions options)
        {
            if (_cancellation != null)
                throw new InvalidOperationException("The managed client is already started.");
            _options = options ?? throw new ArgumentNullException(nameof(options));
            _cancellation = new CancellationTokenSource();
            var token = _cancellation.Token;
            _loop = Task.Run(() => MaintainConnectionAsync(token));
            return Task.FromResult(0);
        }

        public async Task StopAsync(bool cleanDisconnect = true)
        {
            var cancellation = _cancellation;
            if (cancellation == null)
                return;
            _cancellation = null;
            cancellation.Cancel();
            _work.Release();
            try
            {
                if (_loop != null)
                    await _loop.ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            if (cleanDisconnect && _client.IsConnected)
                await _client.DisconnectAsync().ConfigureAwait(false);
        }

        public Task EnqueueAsync(ManagedMqttApplicationMessage applicationMessage)
        {
            if (applicationMessage == null)
                throw new ArgumentNullException(nameof(applicationMessage));
            lock (_queue)
                _queue.Enqueue(applicationMessage);
            _work.Release();
            return Task.FromResult(0);
        }

        public async Task SubscribeAsync(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce)
        {
            lock (_subscriptions)
                _subscriptions[topic] = qualityOfServiceLevel;
            if (_client.IsConnected)
                await _client.SubscribeAsync(topic, qualityOfServiceLevel).ConfigureAwait(false);
        }

        public async Task UnsubscribeAsync(string topic)
        {
            bool known;
            lock (_subscriptions)
                known = _subscriptions.Remove(topic);
            if (known && _client.IsConnected)
                await _client.UnsubscribeAsync(topic).ConfigureAwait(false);
        }

        public void Dispose()
        {
            _cancellation?.Cancel();
            _cancellation = null;
            _client.Dispose();
        }

        private async Task MaintainConnectionAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                if (!_client.IsConnected)
                {
                    try
                    {
                        await _client.ConnectAsync(_options.ClientOptions, token).ConfigureAwait(false);
                        await SubscribeAllAsync().ConfigureAwait(false);
                    }
                    catch (Exception e) when (!token.IsCancellationRequested)
                    {
                        await Raise(ConnectingFailedAsync, new ConnectingFailedEventArgs((e as MqttConnectingFailedException)?.Result, e)).ConfigureAwait(false);
                        await DelayAsync(_options.AutoReconnectDelay, token).ConfigureAwait(false);
                        continue;
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }

                await SendQueuedAsync(token).ConfigureAwait(false);
                // Waits for a queued message or the loss of the link (or a second, to look again).
                try
                {
                    await _work.WaitAsync(TimeSpan.FromSeconds(1), token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                if (!_client.IsConnected && !token.IsCancellationRequested)
                    await DelayAsync(_options.AutoReconnectDelay, token).ConfigureAwait(false);
            }
        }

        private async Task SubscribeAllAsync()
        {
            KeyValuePair<string, MqttQualityOfServiceLevel>[] subscriptions;
            lock (_subscriptions)
                subscriptions = new List<KeyValuePair<string, MqttQualityOfServiceLevel>>(_subscriptions).ToArray();
            foreach (var subscription in subscriptions)
                await _client.SubscribeAsync(subscription.Key, subscription.Value).ConfigureAwait(false);
        }

        private async Task SendQueuedAsync(CancellationToken token)
        {
            while (_client.IsConnected && !token.IsCancellationRequested)
            {
                ManagedMqttApplicationMessage next;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                        return;
                    next = _queue.Peek();
                }
                try
                {
                    await _client.PublishAsync(next.ApplicationMessage, token).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // Kept in the queue: it is sent again once connected.
                    return;
                }
                lock (_queue)
                {
                    if (_queue.Count > 0 && _queue.Peek() == next)
                        _queue.Dequeue();
                }
            }
        }

        private static async Task DelayAsync(TimeSpan delay, CancellationToken token)
        {
            try
            {
                await Task.Delay(delay, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private static Task Raise<T>(Func<T, Task> handler, T args)
        {
            return handler != null ? handler(args) : Task.FromResult(0);
        }
    }
}
