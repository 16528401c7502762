// Stands in for MQTTnet's client options, TLS options, their builders and the client's event arguments (the members
// part 214's MQTT client and device use).
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace MQTTnet.Client
{
    public class MqttClientOptions
    {
        public string ClientId { get; set; } = Guid.NewGuid().ToString("N");

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Server { get; set; }

        public int? Port { get; set; }

        public bool CleanSession { get; set; } = true;

        public TimeSpan KeepAlivePeriod { get; set; } = TimeSpan.FromSeconds(15);

        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(10);

        public MqttClientTlsOptions TlsOptions { get; set; } = new MqttClientTlsOptions();
    }

    public class MqttClientTlsOptions
    {
        public bool UseTls { get; set; }

        public bool AllowUntrustedCertificates { get; set; }

        public Func<MqttClientCertificateValidationEventArgs, bool> CertificateValidationHandler { get; set; }

        public List<X509Certificate2> ClientCertificates { get; set; } = new List<X509Certificate2>();
    }

    public class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions _options = new MqttClientOptions();

        public MqttClientOptionsBuilder WithClientId(string value)
        {
            _options.ClientId = value ?? string.Empty;
            return this;
        }

        public MqttClientOptionsBuilder WithCredentials(string username, string password)
        {
            _options.UserName = username;
            _options.Password = password;
            return this;
        }

        public MqttClientOptionsBuilder WithTcpServer(string server, int? port = null)
        {
            _options.Server = server;
            _options.Port = port;
            return this;
        }

        public MqttClientOptionsBuilder WithTlsOptions(MqttClientTlsOptions tlsOptions)
        {
            _options.TlsOptions = tlsOptions ?? new MqttClientTlsOptions();
            return this;
        }

        public MqttClientOptions Build()
        {
            if (string.IsNullOrEmpty(_options.Server))
                throw new InvalidOperationException("A server must be set.");
            return _options;
        }
    }

    public class MqttClientTlsOptionsBuilder
    {
        private readonly MqttClientTlsOptions _options = new MqttClientTlsOptions { UseTls = true };

        public MqttClientTlsOptionsBuilder UseTls(bool useTls = true)
        {
            _options.UseTls = useTls;
            return this;
        }

        public MqttClientTlsOptionsBuilder WithAllowUntrustedCertificates(bool value = true)
        {
            _options.AllowUntrustedCertificates = value;
            return this;
        }

        public MqttClientTlsOptionsBuilder WithCertificateValidationHandler(Func<MqttClientCertificateValidationEventArgs, bool> handler)
        {
            _options.CertificateValidationHandler = handler;
            return this;
        }

        public MqttClientTlsOptionsBuilder WithClientCertificates(IEnumerable<X509Certificate2> certificates)
        {
            _options.ClientCertificates = new List<X509Certificate2>(certificates ?? new X509Certificate2[0]);
            return this;
        }

        public MqttClientTlsOptions Build()
        {
            return _options;
        }
    }

    public class MqttClientCertificateValidationEventArgs : EventArgs
    {
        public MqttClientCertificateValidationEventArgs(X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            Certificate = certificate;
            Chain = chain;
            SslPolicyErrors = sslPolicyErrors;
        }

        public X509Certificate Certificate { get; }

        public X509Chain Chain { get; }

        public SslPolicyErrors SslPolicyErrors { get; }
    }

    /// <summary>The broker's answer to a connect (the CONNACK return code of MQTT 3.1.1).</summary>
    public class MqttClientConnectResult
    {
        public int ResultCode { get; set; }

        public bool IsSessionPresent { get; set; }

        public string ReasonString { get; set; }
    }

    public class MqttClientConnectedEventArgs : EventArgs
    {
        public MqttClientConnectedEventArgs(MqttClientConnectResult connectResult)
        {
            ConnectResult = connectResult;
        }

        public MqttClientConnectResult ConnectResult { get; }
    }

    public class MqttClientDisconnectedEventArgs : EventArgs
    {
        public MqttClientDisconnectedEventArgs(bool clientWasConnected, Exception exception)
        {
            ClientWasConnected = clientWasConnected;
            Exception = exception;
        }

        public bool ClientWasConnected { get; }

        public Exception Exception { get; }
    }

    public class MqttCommunicationException : Exception
    {
        public MqttCommunicationException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    public class MqttConnectingFailedException : MqttCommunicationException
    {
        public MqttConnectingFailedException(string message, MqttClientConnectResult result)
            : base(message)
        {
            Result = result;
        }

        public MqttClientConnectResult Result { get; }
    }
}
