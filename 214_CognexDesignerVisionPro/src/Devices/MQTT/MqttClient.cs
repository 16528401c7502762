using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Extensions.ManagedClient;
using System;
using System.Net;
using System.Threading.Tasks;
 
namespace Cognex.Designer.VisionPro.Devices.MQTT
{
    /// <summary>
    /// Wrapper class for managing MQTT service
    /// </summary>
    public class MqttClient
    {
        #region Public Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings">settings for MQTT device</param>
        public MqttClient(MqttClientSettings settings)
        {
            settingsMqtt = settings;
            factory = new MqttFactory();
            DisconnectTimeoutMs = 3000;
            allowUntrustedCertificates = true;

            //
            // Setup TLS options
            //
            MqttClientTlsOptionsBuilder tlsOptions = null;
            if (settings.UseTls)
            {
                tlsOptions = new MqttClientTlsOptionsBuilder()
                                .UseTls(settings.UseTls)
                                .WithAllowUntrustedCertificates(IsUntrustedCertificateAllowed)
                                .WithCertificateValidationHandler(ValidateCertificate);

                if (settings.Certificates != null && settings.Certificates.Count > 0)
                {
                    tlsOptions.WithClientCertificates(settings.Certificates);
                }
            }

            //
            // Setup client options
            //
            string password = new NetworkCredential("", settings.Password).Password;
            var clientOptions = new MqttClientOptionsBuilder()
                        .WithClientId(settings.ID)
                        .WithCredentials(settings.User, password)
                        .WithTcpServer(settings.IPAddress, settings.Port);

            if (settings.UseTls && tlsOptions != null)
            {
                clientOptions.WithTlsOptions(tlsOptions.Build());
            }

            InternalClient = new MqttFactory().CreateManagedMqttClient();
            InternalClient.ConnectingFailedAsync += ConnectingFailedAsync;

            //
            // Setup Managed options
            //
            options = new ManagedMqttClientOptionsBuilder()
                        .WithAutoReconnectDelay(System.TimeSpan.FromSeconds(30))
                        .WithClientOptions(clientOptions.Build()).Build();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the MQTT disconnect timeout
        /// </summary>
        public int DisconnectTimeoutMs { get; set; }

        /// <summary>
        /// Gets the MQTT internal client
        /// </summary>
        public IManagedMqttClient InternalClient { get; }

        /// <summary>
        /// Gets an indicator if the service is connected to the MQTT broker
        /// </summary>
        public bool IsConnected => InternalClient?.IsConnected == true;

        /// <summary>
        /// Gets or sets a value indicating whether the broker certificate is validated.
        /// </summary>
        public bool IsServerCertificateValidated { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether a unsigned certificate touch is allowed on the connection.
        /// </summary>
        public bool IsUntrustedCertificateAllowed
        {
            get => allowUntrustedCertificates;

            set
            {
                allowUntrustedCertificates = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Connect to an MQTT broker
        /// </summary>
        public void Connect()
        {
            if (!IsConnected && !InternalClient.IsStarted)
            {
                try
                {
                    logger.Info($"Connecting {settingsMqtt.ID} to broker on {settingsMqtt.IPAddress}:{settingsMqtt.Port}");

                    InternalClient.StartAsync(options)
                        .GetAwaiter()
                        .GetResult();
                }
                catch (Exception e)
                {
                    logger.Warn($"Connect to broker failed :{e.Message}, please try again.");

                    Disconnect();
                }
            }
        }

        /// <summary>
        /// Disconnect from an MQTT broker
        /// </summary>
        public void Disconnect()
        {
            if (!InternalClient.IsStarted)
            {
                return;
            }

            InternalClient.StopAsync(true).Wait(DisconnectTimeoutMs);

            if (InternalClient.IsConnected)
            {
                InternalClient.InternalClient.DisconnectAsync().Wait(DisconnectTimeoutMs);
            }

            logger.Warn($"Device - {settingsMqtt.ID} disconnected from broker {settingsMqtt.IPAddress}:{settingsMqtt.Port}");
        }

        /// <summary>
        /// Publishes the specified message as string
        /// </summary>
        /// <param name="topic">message topic</param>
        /// <param name="data">message as string</param>
        /// <param name="qosLevel">0 for QoSAtMostOnce, 1 for QoSAtLeastOnce or 2 for QoSExactlyOnce</param>
        /// <param name="retainFlag">keep the data already sent</param>
        /// <param name="contentType">content type
        ///     "json"
        ///     "BinaryFile"
        ///     "ImageFile"
        /// </param>
        /// <param name="responseTopic">response topic</param>
        public void Publish(string topic, string data, uint qosLevel = 0, bool retainFlag = false, string contentType = "", string responseTopic = "")
        {
            if (!IsConnected)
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
        /// Publishes the specified message as byte array
        /// </summary>
        /// <param name="topic">message topic</param>
        /// <param name="data">message type as byte array</param>
        /// <param name="qosLevel">0 for QoSAtMostOnce, 1 for QoSAtLeastOnce or 2 for QoSExactlyOnce</param>
        /// <param name="retainFlag">keep the data already sent</param>
        /// <param name="contentType">content type
        ///     "json"
        ///     "BinaryFile"
        ///     "ImageFile"
        /// </param>
        /// <param name="responseTopic">response topic</param>
        public void Publish(string topic, byte[] data, uint qosLevel = 0, bool retainFlag = false, string contentType = "", string responseTopic = "")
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

        /// <summary>
        /// Subscribes to the specified topic
        /// </summary>
        /// <param name="topic">message topic</param>
        public void Subscribe(string topic)
        {
            if (!InternalClient.IsConnected)
            {
                return;
            }

            InternalClient.SubscribeAsync(topic)
                .GetAwaiter()
                .GetResult();
        }

        /// <summary>
        /// Unsubscribe from the specified topic
        /// </summary>
        /// <param name="topic">message topic</param>
        public void Unsubscribe(string topic)
        {
            while (InternalClient.IsConnected)
            {
                InternalClient.UnsubscribeAsync(topic)
                    .GetAwaiter()
                    .GetResult();

                break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Connection fail handler
        /// </summary>
        private async Task ConnectingFailedAsync(ConnectingFailedEventArgs args)
        {
            await Task.Run(() =>
            {
                OnConnectingFailed();
            });
        }

        /// <summary>
        /// Logs the failed connection and disconnects from the broker.
        /// </summary>
        private void OnConnectingFailed()
        {
            logger.Warn("Connecting to broker failed.");

            Disconnect();
        }

        /// <summary>
        /// Enqueue a <see cref="MqttApplicationMessage"/> to the internal managed client so this will be sent to the broker when connected.
        /// </summary>
        /// <param name="message">the message to send</param>
        private void EnqueueMessage(MqttApplicationMessage message)
        {
            var managedMessage = new ManagedMqttApplicationMessage
            {
                ApplicationMessage = message,
            };

            //
            // Managed client will be continously attempt to send the messages until its succussful.
            //
            InternalClient.EnqueueAsync(managedMessage)
                .GetAwaiter()
                .GetResult();

        }
        #endregion

        private static readonly Cognex.Diagnostics.Logging.ILogger logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(MqttClient));

        private MqttFactory factory;

        private ManagedMqttClientOptions options;

        private MqttClientSettings settingsMqtt;

        private bool allowUntrustedCertificates;

        private bool ValidateCertificate(MqttClientCertificateValidationEventArgs args)
        {
            var x509 = args.Certificate;

            logger.Trace("Cert SSL Errors :" + args.SslPolicyErrors.ToString());
            logger.Trace("Cert Issuer :" + x509?.Issuer);
            logger.Trace("Cert Subject :" + x509?.Subject);
            logger.Trace("Cert Effective Date " + x509?.GetEffectiveDateString());
            logger.Trace("Certificate Expiration Date " + x509?.GetExpirationDateString());

            if (!IsServerCertificateValidated)
            {
                return true;
            }

            if (IsUntrustedCertificateAllowed && args.SslPolicyErrors == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors)
            {
                return true;
            }

            return args.SslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
