using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Scripting;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Extensions.ManagedClient;

namespace Cognex.Designer.VisionPro.Devices.MQTT
{

    [TypeName("MQTTClientDevice")]
    [DisplayName(typeof(Resources), "MqttClient")]
    [Parameter(1.0f, "ID", "ID", typeof(string), "UniqueNameOrID123")]
    [Parameter(1.1f, "IpAddress", "IPAddress", typeof(string), "127.0.0.1")]
    [Parameter(1.2f, "Port", "Port", typeof(int), 1883)]
    [Parameter(2.0f, "User", "UserName", typeof(string), "")]
    [Parameter(2.1f, "Password", "Password", typeof(string), "","password")]
    [Parameter(3.0f, "UseTls", "UseTLS", typeof(bool), false)]
    [Parameter(3.1f, "RootCertificatePath", "RootCertificatePath", typeof(string), "", "filepath")]
    [Parameter(3.2f, "ClientCertificatePath", "ClientCertificatePath", typeof(string), "", "filepath")]
    [Parameter(3.4f, "CertPassword", "ClientCertificatePassword", typeof(string), "", "password")]
    public class MqttClientDevice : ScriptableDevice, IDeviceDescription, IInternalObjectAccess
    {
        #region Public Methods

        public static string Category;
        public static string DriverName;
        public static string NodePath;
        public static string ReferenceFilename;

        public override bool CanReconnect()
        {
            return true;
        }


        public object GetInternalObject()
        {
            return this._client;
        }


        /// <summary>
        /// Publish a MQTT message containing only a string payload
        /// </summary>
        /// <param name="topic">MQTT topic</param>
        /// <param name="payload">Message body</param>
        /// <returns>True if the message was handed off to the device successfully</returns>
        [Published]
        public bool Publish(string topic, string payload)
        {
            // Returns false while disconnected; true only means the message was handed to the
            // client, not that the broker received it.
            if (!InternalCheck()) return false;
            _client.Publish(topic, payload);
            return true;
        }

        /// <summary>
        /// Publish a MQTT message containing only a byte array as payload
        /// </summary>
        /// <param name="topic">MQTT topic</param>
        /// <param name="payload">Message body</param>
        /// <returns>True if the message was handed off to the device successfully</returns>
        [Published]
        public bool PublishBytes(string topic, byte[] payload)
        {
            if (!InternalCheck()) return false;
            _client.Publish(topic, payload);
            return true;
        }

        /// <summary>
        /// Reconnects the device with the new properties specified, keeping the current id.
        /// </summary>
        /// <param name="newParameters">The new parameters.</param> 
        public override void Reconnect(Dictionary<string, object> newParameters)
        {
            // The current ID overwrites any ID in the new parameters, so this path can never
            // rename the device; ReconnectWithNewId exists to do that.
            newParameters[Name.ID] = this.ID;
            base.Reconnect(newParameters);
        }

        /// <summary>
        /// Reconnects with a new id.
        /// </summary>
        /// <param name="newId">The new id.</param>
        [Published]
        public void ReconnectWithNewId(string newId)
        {
            Dictionary<string, object> newProperties = new Dictionary<string, object>();
            newProperties[Name.ID] = newId;
            // Only the ID is passed in, and base.Reconnect is called directly so that the override
            // above does not put the old ID back.
            base.Reconnect(newProperties);
        }

        /// <summary>
        /// Subscribes to the specified topic filter.
        /// </summary>
        /// <param name="topicFilter">The topic filter.</param>
        /// <returns>True if subscription was successful.</returns>
        [Published]
        public bool Subscribe(string topicFilter)
        {
            // A subscription requested while disconnected is refused and returns false.
            if (!InternalCheck()) return false;
            _client.Subscribe(topicFilter);
            return true;
        }

        /// <summary>
        /// Unsubscribes from the specified topic filter.
        /// </summary>
        /// <param name="topicFilter">The topic filter.</param>
        /// <returns>True if unsubscribed successfully from given topic</returns>
        [Published]
        public bool Unsubscribe(string topicFilter)
        {
            if (!InternalCheck()) return false;
            _client.Unsubscribe(topicFilter);
            return true;
        }

        #endregion

        #region Protected Methods

        protected override ScriptablePoint[] GetScriptPoints() { return _scriptPoints; }

        protected override string GetUID()
        {
            //ID of the device must be unique
            return string.Format("ID : {0}", ID);
        }

        protected override bool InternalCheck()
        {
            return this.InternalIsConnected();

        }

        protected override void InternalConnect()
        {
            if (InternalIsConnected())
            {
                return;
            }

            // This guard keeps a second connect request from starting while ConnectMqttClient is
            // still running; ConnectMqttClient checks the same flag again.
            if (!this._connecting)
            {
                ConnectMqttClient();
            }
        }

        protected override void InternalDisconnect()
        {
            // The handlers are removed before the client is disposed, so no connect, disconnect or
            // message callback can reach this device after it has been torn down.
            if (this._client != null)
            {
                this._client.Disconnect();
                ((IManagedMqttClient)this._client.InternalClient).ConnectedAsync -= this.OnConnected;
                this._client.InternalClient.DisconnectedAsync -= this.OnDisconnected;
                this._client.InternalClient.ConnectingFailedAsync -= this.OnConnectingFailed;
                this._client.InternalClient.ApplicationMessageReceivedAsync -= this.OnMessageReceived;
            }
            // Errors while disposing are logged and swallowed, so _client is still set to null and
            // the next connect creates a fresh client.
            try
            {
                if (this._client != null && this._client.InternalClient != null)
                {
                    ((IManagedMqttClient)this._client.InternalClient).Dispose();
                }
            }
            catch (Exception e)
            {
                _clogger.ErrorException(e.Message, e);
            }

            // Clearing the client is what makes ConnectMqttClient build a new one with the current
            // settings.
            this._client = null;
        }

        protected override bool InternalIsConnected()
        {
            if (this._client != null)
            {
                // Connection state comes from the underlying client, so it can change at any time
                // on the client's own threads.
                return this._client.InternalClient.IsConnected;
            }

            return false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Opens a client connection.
        /// </summary>
        private void ConnectMqttClient()
        {
            if (this._connecting)
            {
                return;
            }

            // The flag is cleared in the finally block, so an early return from failed validation
            // or an exception can never leave the device stuck in the connecting state.
            this._connecting = true;

            try
            {
                // Failed validation only logs a warning and returns, so the caller sees no
                // exception and the device simply stays disconnected.
                if (!ValidateParameters())
                {
                    return;
                }

                // An existing client is reused, so changed settings only take effect after
                // InternalDisconnect has set _client to null.
                if (this._client == null)
                {
                    MqttClientSettings converter;

                    // if we are using TLS, get the client certificates
                    if (this._certs != null)
                    {
                        foreach (X509Certificate2 oldCert in this._certs)
                        {
                            oldCert.Reset();
                        }
                    }
                    this._certs = null;
                    if (UseTls && (RootCertificatePath.Length > 0 || ClientCertificatePath.Length > 0))
                    {
                        this._certs = new List<X509Certificate2>();
                        // The root certificate is always loaded without a password, and a missing
                        // file is only logged, so the client can still be created with fewer
                        // certificates.
                        LoadCertificate(RootCertificatePath, false);
                        if (ClientCertificatePath.Length > 0)
                        {
                            // The client certificate is opened with the password only when one is
                            // stored; LoadCertificate checks the same condition again.
                            LoadCertificate(ClientCertificatePath, ((CertPasswordSecure != null) && (CertPasswordSecure.Length > 0)));
                        }
                    }

                    // Populate the configuration settings for the client
                    converter = new MqttClientSettings()
                    {
                        ID = this.ID,
                        IPAddress = this.IpAddress,
                        Port = this.Port,
                        UseTls = this.UseTls,
                        Certificates = this._certs,
                        User = this.User,
                        Password = PasswordSecure
                    };

                    //  Create MQTT client
                    _client = new MqttClient(converter);
                    if (this._isServerCertificateValidated.HasValue)
                    {
                        this._client.IsServerCertificateValidated = this._isServerCertificateValidated.Value;
                    }
                    if (this._isUntrustedServerCertificateAllowed.HasValue)
                    {
                        this._client.IsUntrustedCertificateAllowed = this._isUntrustedServerCertificateAllowed.Value;
                    }
                    // The handlers are attached once, only for a newly created client, so
                    // reconnecting through the same client never adds duplicate handlers;
                    // InternalDisconnect removes them.
                    this._client.InternalClient.ConnectedAsync += this.OnConnected;
                    this._client.InternalClient.ConnectingFailedAsync += this.OnConnectingFailed;
                    this._client.InternalClient.ApplicationMessageReceivedAsync += this.OnMessageReceived;
                    this._client.InternalClient.DisconnectedAsync += this.OnDisconnected;
                }

                if (!this._client.IsConnected)
                {
                    this._client.Connect();
                }
            }
            catch (Exception e)
            {
                // Connection errors are only logged here; the caller gets no exception and no
                // result.
                _clogger.ErrorException(e.Message, e);

            }
            finally
            {
                this._connecting = false;
            }
        }

        /// <summary>
        /// Loads a certificate from the specified path.
        /// </summary>
        /// <param name="certPath">File path to the certificate.</param>
        /// <param name="useCertPassword">Whether the certificate password is used to open the file.</param>
        private void LoadCertificate(string certPath, bool useCertPassword)
        {
            // A missing file is logged and skipped, not thrown, so connecting goes on without that
            // certificate.
            if (!File.Exists(certPath))
            {
                _clogger.Error("Certificate File not found: " + certPath);
                return;
            }

            try
            {
                X509Certificate2 cert = null;

                // Even when useCertPassword is true, an empty password falls back to opening the
                // file without one.
                if ((CertPasswordSecure != null) && (CertPasswordSecure.Length > 0) && useCertPassword)
                {
                    cert = new X509Certificate2(certPath, CertPasswordSecure);
                }
                else
                {
                    cert = new X509Certificate2(certPath);
                }

                if (cert != null)
                {
                    _certs.Add(cert);
                }
            }
            catch (Exception e)
            {
                // A file that cannot be parsed or opened, for example because of a wrong password,
                // is logged and left out of _certs.
                _clogger.ErrorException("Certificate Loading Exception: " + e.Message, e);
            }
        }

        #endregion

        #region Event Handlers

        async Task OnConnected(MqttClientConnectedEventArgs arg)
        {
            // this code is run when the Mqtt client connects to the broker on another thread.
            await System.Threading.Tasks.Task.Run(this.HandleConnected);
        }

        async Task OnConnectingFailed(ConnectingFailedEventArgs arg)
        {
            // this code is run when the Mqtt client fails to connect to the broker on another thread.
            await System.Threading.Tasks.Task.Run(() =>
            {
                // The Error script runs before logging; ConnectResult can be null when no reply
                // came from the broker, hence the null-conditional.
                RunScript("Error", new Exception[] { arg.Exception });
                _clogger.ErrorException("FAILED TO CONNECT: " + (arg.ConnectResult?.ReasonString), arg.Exception);
            });
        }

        async Task OnDisconnected(MqttClientDisconnectedEventArgs arg)
        {
            await System.Threading.Tasks.Task.Run(this.HandleDisconnected);
        }

        /// <summary>
        /// Handles a message received from the broker.
        /// </summary>
        /// <param name="arg">The <see cref="MqttApplicationMessageReceivedEventArgs" /> instance containing the event data.</param>
        async Task OnMessageReceived(MqttApplicationMessageReceivedEventArgs arg)
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                // The payload segment is passed on as-is, without being copied into a new array.
                MqttMessage m = new MqttMessage()
                {
                    PacketIdentifier = arg.PacketIdentifier,
                    PayloadSegment = arg.ApplicationMessage.PayloadSegment,
                    Topic = arg.ApplicationMessage.Topic,
                    ResponseTopic = arg.ApplicationMessage.ResponseTopic,
                    Retain = arg.ApplicationMessage.Retain,
                    ContentType = arg.ApplicationMessage.ContentType
                };

                RunScript(Name.MESSAGE_RECEIVED, new MqttMessage[] { m });
            });
        }
        #endregion

        #region Private Variables

        private static readonly Cognex.Diagnostics.Logging.ILogger _clogger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(MqttClientDevice));

        private readonly ScriptablePoint[] _scriptPoints = new ScriptablePoint[]
        {
            new ScriptablePoint(Name.MESSAGE_RECEIVED, Resources.ScriptCalledWheneverMessageIsReceived, new string[] { Name.TOPIC, Name.PAYLOAD }, new bool[] { false, false }, new Type[] { typeof(MqttMessage) }),
            new ScriptablePoint(Name.CONNECTED, Resources.ScriptCalledWheneverConnectedEventIsReceived,null),
            new ScriptablePoint(Name.DISCONNECTED, Resources.ScriptCalledWheneverDisconnectedEventIsReceived, null),
            new ScriptablePoint("Error", Resources.ScriptCalledWheneverExceptionIsThrown, new string[] { "Exception" }, new bool[] { false }, new Type[] { typeof(Exception) })
        }; 

        private string _certPassword;
        private SecureString _certPasswordSecure;
        private List<X509Certificate2> _certs;
        private string _ClientCertificatePath;
        private bool _connecting;
        private string _id;
        private string _ipAddress;
        private string _password;
        private MqttClient _client;
        private int _port;
        private int _reconnectDelay;
        private string _rootCertificatePath;
        private SecureString _SecurePassword;
        private string _user;
        private bool _useTls;
        private bool? _isServerCertificateValidated;
        private bool? _isUntrustedServerCertificateAllowed;

        #endregion

        #region Public Device Properties

        /// <summary>
        /// The default password to use for the client certificate file
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        [Saved]
        public string CertPassword
        {
            get
            {
                // The plain password is never returned; only the encrypted form in
                // CertPasswordEncd is persisted and read back, so the clear text does not reach
                // saved settings.
                return "";
            }

            set
            {
                // An empty or null value is ignored, so loading a saved blank field never clears a
                // password that was restored from the encrypted form.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                this.CertPasswordSecure = new SecureString();

                for (int i = 0; i < value.Length; i++)
                {
                    this.CertPasswordSecure.AppendChar(value[i]);
                }

                // Storing the encrypted form runs the CertPasswordEncd setter, which decrypts it
                // again and replaces CertPasswordSecure with the decrypted copy.
                this.CertPasswordEncd = SecureStrings.EncryptString(this.CertPasswordSecure);
            }
        }

        /// <summary>
        /// The encrypted string used to store the client certificate file password.
        /// </summary>
        [Saved]
        public string CertPasswordEncd
        {
            get
            {
                return _certPassword;
            }

            set
            {
                _certPassword = value;
                // Restoring the encrypted value from saved settings is the only way the
                // certificate password gets back into memory, because CertPassword always reads as
                // empty.
                this.CertPasswordSecure = SecureStrings.DecryptString(_certPassword);
            }
        }

        /// <summary>
        /// Gets or sets the device certificate file used for TLS handshaking when mutual authentication is enabled between the client and MQTT broker
        /// </summary>
        /// <value>
        /// The path to the device certificate file.
        /// </value>
        [Saved]
        [Published]
        public string ClientCertificatePath
        {
            get
            {
                return this._ClientCertificatePath;
            }

            set
            {
                this._ClientCertificatePath = value;
                // A path to an existing file switches TLS on, but clearing the path or pointing it
                // at a missing file never switches TLS off again.
                if (File.Exists(this._ClientCertificatePath))
                {
                    this.UseTls = true;
                }

                this.OnPropertyChanged(Name.CLIENT_CERTIFICATE_PATH);
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// A string describing the operation of the device.
        /// </value>
        public string Description
        {
            get
            {
                StringBuilder b = new StringBuilder();
                b.AppendLine("ID : " + ID);
                b.AppendLine("IP address = " + IpAddress);
                b.AppendLine(string.Format("{0} = {1}", Name.PORT, this.Port));
                b.AppendLine(string.Format("{0} = {1}", Name.USE_TLS, this.UseTls));
                b.AppendLine("User : " + this.User);
                return b.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        [Published]
        [Saved]
        public string ID
        {
            get
            {
                return this._id;
            }

            private set
            {
                this._id = value;
                this.OnPropertyChanged(Name.ID);
            }
        }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>
        /// The IP address.
        /// </value>
        [Published]
        [Saved]
        public string IpAddress
        {
            get
            {
                return this._ipAddress;
            }

            set
            {
                this._ipAddress = value;
                this.OnPropertyChanged(Name.IP_ADDRESS);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether certificate MQTT broker certificate expiration and revocation are checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if certificate MQTT broker expiration and revocation are checked; otherwise, <c>false</c>.
        /// </value>
        [Saved]
        [Published]
        public bool IsServerCertificateValidated
        {
            get
            {
                // The client's value is read when a client exists; otherwise the stored value,
                // or false if none was set.
                return this._client?.IsServerCertificateValidated ?? this._isServerCertificateValidated ?? false;
            }

            set
            {
                // The value is stored and applied to the client when one is created.
                this._isServerCertificateValidated = value;
                if (this._client != null)
                {
                    this._client.IsServerCertificateValidated = value;
                }
                this.OnPropertyChanged(Name.SERVER_CERTIFICATE_IS_VALIDATED);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether untrusted certificate is allowed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if untrusted certificate is allowed; otherwise, <c>false</c>.
        /// </value>
        [Saved]
        [Published]
        public bool IsUntrustedServerCertificateAllowed
        {
            get
            {
                // Without a client, reads the stored value, or false if none was set.
                return this._client?.IsUntrustedCertificateAllowed ?? this._isUntrustedServerCertificateAllowed ?? false;
            }

            set
            {
                // The setting is stored and applied to the client when one is created.
                this._isUntrustedServerCertificateAllowed = value;
                if (this._client != null)
                {
                    this._client.IsUntrustedCertificateAllowed = value;
                }
                this.OnPropertyChanged(Name.UNTRUSTED_CERTIFICATE_IS_ALLOWED);
            }
        }

        /// <summary>
        /// The password used to authenticate with the MQTT broker
        /// </summary>
        [Saved]
        public string Password
        {
            get
            {
                // The clear password is never handed back; persistence relies on PasswordEncd,
                // which is restored through its setter on load.
                return "";
            }

            set
            {
                // A null or empty value is skipped, so a blank saved field leaves the password
                // restored from PasswordEncd in place.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                this.PasswordSecure = new SecureString();

                for (int i = 0; i < value.Length; i++)
                {
                    this.PasswordSecure.AppendChar(value[i]);
                }

                // Assigning PasswordEncd decrypts the value again, so PasswordSecure ends up
                // holding the decrypted copy, not the one built above.
                this.PasswordEncd = SecureStrings.EncryptString(this.PasswordSecure);
            }
        }

        /// <summary>
        /// The encrypted string used to store the password.
        /// </summary>
        [Saved]
        public string PasswordEncd
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                // Every stored value, including one loaded from saved settings, is decrypted here;
                // this is what makes the password available to ConnectMqttClient after a restart.
                this.PasswordSecure = (SecureString)SecureStrings.DecryptString(_password);
            }
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>
        /// The port number of the remote MQTT server.
        /// </value>
        [Published]
        [Saved]
        public int Port
        {
            get
            {
                return this._port;
            }

            set
            {
                this._port = value;
                this.OnPropertyChanged(Name.PORT);
            }
        }

        /// <summary>
        /// Gets or sets the delay between reconnection attempts
        /// </summary>
        [Published]
        [Saved]
        public int ReconnectDelaySecs
        {
            get
            {
                return this._reconnectDelay;
            }

            set
            {
                // An unchanged value raises no change notification.
                if (value == this._reconnectDelay) return;
                this._reconnectDelay = value;
                OnPropertyChanged("Reconnect_delay");
            }
        }

        /// <summary>
        /// Gets or sets the path to the root CA certificate file.
        /// </summary>
        /// <value>
        /// The root certificate path.
        /// </value>
        [Saved]
        [Published]
        public string RootCertificatePath
        {
            get
            {
                return this._rootCertificatePath;
            }

            set
            {
                this._rootCertificatePath = value;

                // As with the client certificate, a path to an existing file turns TLS on, and
                // nothing here turns it back off.
                if (File.Exists(this._rootCertificatePath))
                {
                    this.UseTls = true;
                }

                this.OnPropertyChanged(Name.ROOT_CERTIFICATE_PATH);
            }
        }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>
        /// The user.
        /// </value>
        [Saved]
        public string User
        {
            get
            {
                return this._user;
            }

            set
            {
                this._user = value;
                this.OnPropertyChanged(Name.USER);
            }
        }

        /// <summary>
        /// Whether the client will attempt to authenticate with TLS
        /// </summary>
        [Saved]
        [Published]
        public bool UseTls
        {
            get
            {
                return this._useTls;
            }

            set
            {
                this._useTls = value;
                this.OnPropertyChanged(Name.USE_TLS);
            }
        }

        #endregion

        #region Local Device Properties

        /// <summary>
        /// The certificate password in the SecureString form
        /// </summary>
        /// <value>
        /// The certificate password secure.
        /// </value>
        internal SecureString CertPasswordSecure
        {
            private get
            {
                return this._certPasswordSecure;
            }

            set
            {
                this._certPasswordSecure = value;
                this.OnPropertyChanged("1.2");
            }
        }

        /// <summary>
        /// The password in the SecureString form.
        /// </summary>
        /// <value>
        /// The secure password.
        /// </value>
        internal SecureString PasswordSecure
        {
            private get
            {
                return this._SecurePassword;
            }

            set
            {
                this._SecurePassword = value;
                this.OnPropertyChanged("4.2");
            }
        }
        #endregion

        #region API Methods

        /// <summary>
        /// Validates the parameters for the MQTT client.
        /// </summary>
        private bool ValidateParameters()
        {
            var sb = new StringBuilder(Resources.MqttErrorValidatingConnectionParameters);
            var validated = true;

            if (this.IpAddress == null || this.IpAddress.Length < 7)
            {
                sb.Append(Resources.IPAddressNotConfiguredCorrectly);
                validated = false;
            }

            if (this.Port <= 0)
            {
                sb.Append(Resources.PortMustBeGreaterThanZero);
                validated = false;
            }

            if (string.IsNullOrEmpty(this.ID))
            {
                sb.Append(Resources.IDMustBeEntered);
                validated = false;
            }

            if (string.IsNullOrEmpty(this.User))
            {
                sb.Append(Resources.UserMustBeEntered);
                validated = false;
            }

            // Only a null password fails; a SecureString that exists but is empty passes this
            // check.
            if (this.PasswordSecure == null)
            {
                sb.Append(Resources.PasswordMustBeEntered);
                validated = false;
            }

            if (!validated)
            {
                _clogger.Warn(sb.ToString());
            }

            return validated;
        }

        #endregion


        #region Event Methods
        /// <summary>
        /// Runs the connected script and notifies that the device is connected.
        /// </summary>
        private void HandleConnected()
        {
            RunScript(Name.CONNECTED, null);
            this.NotifyConnected();
        }

        private void HandleDisconnected()
        {
            RunScript(Name.DISCONNECTED, null);
            this.NotifyDisconnected();
        }

        #endregion
    }

}
