/*
 * Wraps an MQTTnet managed client so callers can connect to a broker, publish, subscribe and
 * disconnect through blocking calls. The constructor turns the settings into client options,
 * including optional TLS with a custom certificate check. It then wraps them in managed options
 * with a 30-second auto-reconnect delay. Connect starts the managed client once, and both a thrown
 * start and a connecting-failed event lead to Disconnect, which stops it within a timeout.
 * Publish, Subscribe and Unsubscribe act only while the client reports a live connection, and
 * published messages go through the managed client's queue.
 */
namespace Cognex.Designer.VisionPro.Devices.MQTT
{
    using Cognex.Diagnostics.Logging;
    using MQTTnet;
    using MQTTnet.Client;
    using MQTTnet.Extensions.ManagedClient;
    using System;
    using System.Net;
    using System.Net.Security;
    using System.Net.Sockets;
    using System.Security.Authentication;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading.Tasks;

    public class MqttClient
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(MqttClient));
        private MqttFactory _factory;
        private ManagedMqttClientOptions _managedMqttClientOptions;
        private MqttClientSettings _settings;
        /// <summary>
        /// Milliseconds that each of Disconnect's two waits may block. It is 3000 by default and
        /// can be changed through DisconnectTimeoutMs.
        /// </summary>
        private int _disconnectTimeoutMs;
        private readonly IManagedMqttClient _managedMqttClient;

        public MqttClient(MqttClientSettings settings)
        {
            _factory = new MqttFactory();
            _disconnectTimeoutMs = 3000;

            MqttClientOptionsBuilder mqttClientOptions = new MqttClientOptionsBuilder()
                .WithClientId(settings.ID)
                .WithCredentials(settings.User, new NetworkCredential("", settings.Password).Password)
                .WithTcpServer(settings.IPAddress, settings.Port, AddressFamily.Unspecified);

            if (settings.UseTls)
            {
                // Property initializers run before this body, so IsUntrustedCertificateAllowed
                // still holds its default of true when read here. Later changes to it only affect
                // ValidateTLS, which reads it on each handshake.
                MqttClientTlsOptionsBuilder builder = new MqttClientTlsOptionsBuilder().UseTls(settings.UseTls).WithAllowUntrustedCertificates(this.IsUntrustedCertificateAllowed);
                builder.WithCertificateValidationHandler(b => this.ValidateTLS(b));
                // Client certificates are attached only when the list exists and holds at least
                // one entry. With a null or empty list, no client certificate is offered.
                if (settings.Certificates != null)
                {
                    if (settings.Certificates.Count > 0)
                        builder.WithClientCertificates(settings.Certificates);
                }

                mqttClientOptions.WithTlsOptions(builder.Build());
            }

            // While started, the managed client waits 30 seconds between reconnect attempts.
            _managedMqttClientOptions = new ManagedMqttClientOptionsBuilder()
                  .WithAutoReconnectDelay(TimeSpan.FromSeconds(30))
                  .WithClientOptions(mqttClientOptions.Build())
                  .Build();

            _managedMqttClient = _factory.CreateManagedMqttClient();

            // Each failed connection attempt runs CloseClient on a thread-pool task, which stops
            // the managed client through Disconnect.
            this._managedMqttClient.ConnectingFailedAsync += async (b) => await ConnectingFailedAsync(b);

            _settings = settings;
        }

        private async Task ConnectingFailedAsync(ConnectingFailedEventArgs b)
        {
            await Task.Run(() => CloseClient());
        }

        private void CloseClient()
        {
            _logger.Warn("Connection failed, closing client.");
            Disconnect();
        }

        public int DisconnectTimeoutMs
        {
            get
            {
                return this._disconnectTimeoutMs;
            }
            set
            {
                this._disconnectTimeoutMs = value;
            }
        }

        public IManagedMqttClient InternalClient
        {
            get
            {
                return this._managedMqttClient;
            }
        }

        public bool IsConnected
        {
            get
            {
                if (_managedMqttClient != null)
                    return InternalClient.IsConnected;

                return false;
            }
        }

        /// <summary>
        /// When true, ValidateTLS accepts a server certificate only if the handshake reported no
        /// policy errors. When false, any certificate not already accepted by the untrusted-chain
        /// rule passes.
        /// </summary>
        public bool IsServerCertificateValidated
        {
            get;
            set;
        } = true;

        public bool IsUntrustedCertificateAllowed
        {
            get;
            set;
        } = true;

        public void Connect()
        {
            try
            {
                // Nothing happens when the client is already connected or already started, so
                // repeated calls do not restart it.
                if (!InternalClient.IsConnected)
                {
                    if (!InternalClient.IsStarted)
                    {
                        _logger.Info($"'{_settings.ID}' {_settings.IPAddress}:{_settings.Port} Connecting to broker.");
                        // StartAsync is waited on synchronously, and GetResult rethrows its
                        // original exception into the catch below.
                        InternalClient.StartAsync(_managedMqttClientOptions).GetAwaiter().GetResult();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Warn("Connecting failed: " + ex.Message + ", closing client.");
                // This stops the client only if the start had got far enough to mark it started.
                Disconnect();
            }
        }

        public void Disconnect()
        {
            // An unstarted client needs no stopping, so the method returns without logging.
            if (!InternalClient.IsStarted)
            {
                return;
            }

            // The wait result is not checked, so after the timeout the method moves on even if
            // stopping is still in progress.
            InternalClient.StopAsync(cleanDisconnect: true).Wait(_disconnectTimeoutMs);

            // If the client still reports a connection after the stop wait, the underlying MQTT
            // client is disconnected directly with a second wait of the same length. With the
            // default 3000 ms, the call can therefore block about 6000 ms.
            if (InternalClient.IsConnected)
            {
                Task task = InternalClient.InternalClient.DisconnectAsync();
                task.Wait(DisconnectTimeoutMs);
            }

            _logger.Warn($"'{_settings.ID}' {_settings.IPAddress}:{_settings.Port} Client is already stopped.");
        }

        private bool ValidateTLS(MqttClientCertificateValidationEventArgs b)
        {
            X509Certificate certificate = b.Certificate;

            _logger.Trace("b.SslPolicyErrors: " + b.SslPolicyErrors.ToString());

            _logger.Trace($"Certificate Issuer: {certificate?.Issuer}");
            _logger.Trace($"Certificate Subject: {certificate?.Subject}");
            _logger.Trace($"Certificate Effective: {certificate?.GetEffectiveDateString()}");
            _logger.Trace($"Certificate Expiration: {certificate?.GetExpirationDateString()}");

            // SslPolicyErrors is a flags value, so this match needs chain errors alone. For
            // example, chain errors combined with a name mismatch fail this test and fall through
            // to the next one.
            if (IsUntrustedCertificateAllowed && b.SslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors)
                return true;

            // With validation on, only a handshake with no errors passes. With it off, the final
            // line accepts every remaining certificate.
            if (IsServerCertificateValidated)
                return b.SslPolicyErrors == SslPolicyErrors.None;

            return true;
        }

        /// <summary>
        /// The QoS number is cast directly to MQTTnet's enum, where 0, 1 and 2 mean at most once,
        /// at least once and exactly once.
        /// </summary>
        public void Publish(string topic,
                            string data,
                            uint qosLevel = 0,
                            bool retainFlag = false,
                            string contentType = "",
                            string responseTopic = "")
        {
            // While disconnected, the message is dropped without error instead of being queued by
            // the managed client.
            if (!InternalClient.IsConnected)
            {
                return;
            }

            var message = new MqttApplicationMessageBuilder()
                .WithTopic(topic)
                .WithPayload(data)
                .WithRetainFlag(retainFlag)
                .WithQualityOfServiceLevel((MQTTnet.Protocol.MqttQualityOfServiceLevel)qosLevel)
                .WithResponseTopic(responseTopic)
                .WithContentType(contentType)
                .Build();

            EnqueueMessage(message);
        }

        /// <summary>
        /// Same as the string overload, except the payload bytes are used as given.
        /// </summary>
        public void Publish(string topic,
                            byte[] data,
                            uint qosLevel = 0,
                            bool retainFlag = false,
                            string contentType = "",
                            string responseTopic = "")
        {
            if (!InternalClient.IsConnected)
            {
                return;
            }

            var message = new MqttApplicationMessageBuilder()
                .WithTopic(topic)
                .WithPayload(data)
                .WithRetainFlag(retainFlag)
                .WithQualityOfServiceLevel((MQTTnet.Protocol.MqttQualityOfServiceLevel)qosLevel)
                .WithResponseTopic(responseTopic)
                .WithContentType(contentType)
                .Build();

            EnqueueMessage(message);
        }

        public void Subscribe(string topic)
        {
            // Subscribing while disconnected does nothing and reports nothing, so a topic
            // requested then is not subscribed later.
            if (!InternalClient.IsConnected)
            {
                return;
            }

            InternalClient.SubscribeAsync(topic).GetAwaiter().GetResult();
        }

        public void Unsubscribe(string topic)
        {
            // Unsubscribing while disconnected is likewise skipped without any report.
            if (InternalClient.IsConnected)
            {
                InternalClient.UnsubscribeAsync(topic).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Wraps the message for the managed client's outgoing queue. EnqueueAsync is waited on, so
        /// the call returns once the message is queued, which does not itself mean the broker has
        /// it.
        /// </summary>
        private void EnqueueMessage(MqttApplicationMessage message)
        {
            ManagedMqttApplicationMessage msg = new ManagedMqttApplicationMessage
            {
                ApplicationMessage = message
            };

            InternalClient.EnqueueAsync(msg).GetAwaiter().GetResult();
        }
    }
}
