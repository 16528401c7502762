/*
 * Exposes an MQTT client as a scriptable device: the saved properties hold the broker address,
 * credentials and TLS certificate paths, and InternalConnect turns them into an MqttClient on
 * first use. Passwords arrive as plain text, are held as a SecureString together with an encrypted
 * string form, and are handed to the client settings only as SecureString. The Publish, Subscribe
 * and Unsubscribe methods first check that the client is connected and turn any exception into a
 * logged false result. The broker's connect, disconnect, failure and message events are forwarded
 * to the script points built in the constructor. InternalDisconnect unhooks and disposes the
 * client and clears it, so the next connect builds a fresh one from the current settings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Devices;
using Cognex.Designer.Scripting;
using Cognex.Designer.Utils;
using Cognex.Designer.UI.Utils.Interop;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
using MQTTnet.Extensions.ManagedClient;
using MQTTnet.Client;

namespace Cognex.Designer.VisionPro.Devices.MQTT
{
    [TypeName("MQTTClientDevice")]
    [DisplayName(typeof (Cognex.Designer.VisionPro.Properties.Resources), "MqttClient")]
    [Parameter(1f, "ID", "ID", typeof (string), "UniqueNameOrID123")]
    [Parameter(1.1f, "IpAddress", "IPAddress", typeof (string), "127.0.0.1")]
    [Parameter(1.2f, "Port", "Port", typeof (int), 1883)]
    [Parameter(2f, "User", "UserName", typeof (string), "")]
    [Parameter(2.1f, "Password", "Password", typeof (string), "", "password")]
    [Parameter(3f, "UseTls", "UseTLS", typeof (bool), false)]
    [Parameter(3.1f, "RootCertificatePath", "RootCertificatePath", typeof (string), "", "filepath")]
    [Parameter(3.2f, "ClientCertificatePath", "ClientCertificatePath", typeof (string), "", "filepath")]
    [Parameter(3.4f, "CertPassword", "ClientCertificatePassword", typeof (string), "", "password")]
    public partial class MqttClientDevice : ScriptableDevice, IDeviceDescription, IInternalObjectAccess
    {
        #region Constants
        private static readonly ILogger Log = LogManager.GetLogger(typeof(MqttClientDevice));

        public static string Category;
        public static string DriverName;
        public static string NodePath;
        public static string ReferenceFilename;
        #endregion

#region Only Used Internally
        /// <summary>
        /// Built once in the constructor and returned by GetScriptPoints; the handlers look up
        /// entries by the names given here.
        /// </summary>
        private readonly ScriptablePoint[] _scriptPoints;
        /// <summary>
        /// Encrypted form of the certificate password; setting it through CertPasswordEncd also
        /// refreshes _certSecurePassword.
        /// </summary>
        private string _certPasswordEncd;
        private SecureString _certSecurePassword;
        /// <summary>
        /// Certificates loaded for the current client; rebuilt, and the old ones reset, each time a
        /// new client is created.
        /// </summary>
        private List<X509Certificate2> _certs;
        private string _clientCertificatePath;
        /// <summary>
        /// Set only while InternalConnect runs, so a nested or repeated call during that time
        /// returns at once.
        /// </summary>
        private bool _connecting;
        private string _id;
        private string _ipAddress;
        /// <summary>
        /// Nullable so that "never set" can be told apart from false; only a value that was set is
        /// pushed onto a newly built client.
        /// </summary>
        private bool? _isServerCertificateValidated;
        private bool? _isUntrustedServerCertificateAllowed;

        /// <summary>
        /// Null until the first successful build in InternalConnect and again after
        /// InternalDisconnect.
        /// </summary>
        private MqttClient _mqttClient;
        private int _port;
        private string _pwEncd = "";
        private SecureString _pwSecure;
        private int _reconnectDelaySecs = 3;
        private string _rootCertificatePath;
        private bool _useTls;
        private string _user;
        #endregion

        public MqttClientDevice()
        {
            // Script point names here must match the strings passed to RunScript in the event
            // handlers; MessageReceived takes an MqttMessage and ConnectingFailed takes the
            // Exception.
            var messageReceived = new ScriptablePoint("MessageReceived", "Message Received",
                Cognex.Designer.VisionPro.Properties.Resources.ScriptCalledWheneverSubscribedMessageIsReceived,
                new[] { new ArgumentDescriptor("message", typeof (MqttMessage)) }, null, false);
            var connected = new ScriptablePoint("Connected", "Connected",
                Cognex.Designer.VisionPro.Properties.Resources.ScriptCalledWheneverConnectedEventIsReceived, false);
            var disconnected = new ScriptablePoint("Disconnected", "Disconnected",
                Cognex.Designer.VisionPro.Properties.Resources.ScriptCalledWheneverDisconnectedEventIsReceived, false);
            var connectingFailed = new ScriptablePoint("ConnectingFailed", "Connecting Failed",
                Cognex.Designer.VisionPro.Properties.Resources.ScriptCalledWheneverConnectingFailedEventIsReceived,
                new[] { new ArgumentDescriptor("exception", typeof (Exception)) }, null, false);

            _scriptPoints = new[] { messageReceived, connected, disconnected, connectingFailed };
        }

#region Getter / Setter
        [Saved]
        public string CertPassword
        {
            // Null or empty input is ignored and leaves the stored password as it was, so clearing
            // the field in the editor does not remove a saved password.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    CertPasswordSecure = new SecureString();
                    for (var i = 0; i < value.Length; i++)
                        CertPasswordSecure.AppendChar(value[i]);

                    // Going through the CertPasswordEncd setter decrypts the value back into
                    // CertPasswordSecure, so the SecureString built above is replaced by the
                    // decrypted copy.
                    CertPasswordEncd = SecureStrings.EncryptString(CertPasswordSecure);
                }
            }
            // The plain-text password is never read back; only CertPasswordEncd returns the stored
            // secret, in its encrypted form.
            get { return ""; }
        }

        [Saved]
        public string CertPasswordEncd
        {
            get { return _certPasswordEncd; }
            set
            {
                _certPasswordEncd = value;
                // Loading a saved encrypted string rebuilds the SecureString used when the client
                // certificate is opened.
                CertPasswordSecure = SecureStrings.DecryptString(_certPasswordEncd);
            }
        }

        [Saved]
        [Published]
        public string ClientCertificatePath
        {
            get { return _clientCertificatePath; }
            set
            {
                _clientCertificatePath = value;
                // A path to an existing file switches TLS on; a path that does not exist, or
                // clearing the path, leaves UseTls as it was.
                if (File.Exists(_clientCertificatePath))
                    UseTls = true;
                OnPropertyChanged("ClientCertificatePath");
            }
        }

        public string Description
        {
            get
            {
                var sb = new StringBuilder();

                sb.AppendLine("Id: " + ID);
                sb.AppendLine("IP: " + IpAddress);
                sb.AppendLine($"Port: {Port}");
                sb.AppendLine($"UseTls: {UseTls}");
                sb.AppendLine("User: " + User);

                return sb.ToString();
            }
        }


        [Saved]
        [Published]
        public string ID
        {
            get { return _id; }
            // The setter is private, so ID is changed from outside only by reconnecting through
            // the base class, as in ReconnectWithNewId.
            private set
            {
                _id = value;
                OnPropertyChanged("ID");
            }
        }

        [Published]
        [Saved]
        public string IpAddress
        {
            get { return _ipAddress; }
            set
            {
                _ipAddress = value;
                OnPropertyChanged("IpAddress");
            }
        }

        [Published]
        [Saved]
        public bool IsServerCertificateValidated
        {
            // With no client yet, a set value is kept and applied when the client is built.
            get { return _mqttClient?.IsServerCertificateValidated ?? _isServerCertificateValidated ?? default(bool); }
            set
            {
                // The value is stored even while a client exists so that it survives the next
                // client rebuild.
                _isServerCertificateValidated = value;
                if (_mqttClient != null)
                {
                    _mqttClient.IsServerCertificateValidated = value;
                }
                OnPropertyChanged("IsServerCertificateValidated");
            }
        }

        [Published]
        [Saved]
        public bool IsUntrustedServerCertificateAllowed
        {
            // Same as IsServerCertificateValidated: without a client, writes are kept and applied
            // when the client is built.
            get { return _mqttClient?.IsUntrustedCertificateAllowed ?? _isUntrustedServerCertificateAllowed ?? default(bool); }
            set
            {
                _isUntrustedServerCertificateAllowed = value;
                if (_mqttClient != null)
                {
                    _mqttClient.IsUntrustedCertificateAllowed = value;
                }
                OnPropertyChanged("IsUntrustedServerCertificateAllowed");
            }
        }

        [Saved]
        public string Password
        {
            // Same rules as CertPassword: empty input is ignored and the value ends up in
            // PasswordSecure through the PasswordEncd setter.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    PasswordSecure = new SecureString();
                    for (var i = 0; i < value.Length; i++)
                        PasswordSecure.AppendChar(value[i]);

                    PasswordEncd = (string) SecureStrings.EncryptString(PasswordSecure);
                }
            }
            // Always empty, so the plain-text broker password is never exposed; PasswordEncd holds
            // the encrypted copy.
            get { return ""; }
        }

        [Saved]
        public string PasswordEncd
        {
            get { return _pwEncd; }
            set
            {
                _pwEncd = value;
                PasswordSecure = SecureStrings.DecryptString(_pwEncd);
            }
        }

        [Published]
        [Saved]
        public int Port
        {
            get { return _port; }
            set
            {
                _port = value;
                OnPropertyChanged("Port");
            }
        }

        [Saved]
        [Published]
        public int ReconnectDelaySecs
        {
            get { return _reconnectDelaySecs; }
            set
            {
                // An unchanged value returns early, so no PropertyChanged is raised.
                if (value == _reconnectDelaySecs)
                    return;
                _reconnectDelaySecs = value;
                OnPropertyChanged("ReconnectDelaySecs");
            }
        }

        [Saved]
        [Published]
        public string RootCertificatePath
        {
            get { return _rootCertificatePath; }
            set
            {
                _rootCertificatePath = value;
                // Same rule as ClientCertificatePath: an existing root certificate file turns TLS
                // on but never off.
                if (File.Exists(_rootCertificatePath))
                    UseTls = true;
                OnPropertyChanged("RootCertificatePath");
            }
        }


        [Saved]
        public string User
        {
            get { return _user; }
            set
            {
                _user = value;
                OnPropertyChanged("User");
            }
        }

        [Published]
        [Saved]
        public bool UseTls
        {
            get { return _useTls; }
            set
            {
                _useTls = value;
                OnPropertyChanged("UseTls");
            }
        }

        /// <summary>
        /// Readable only inside this class; other code in the assembly can set it but not read it
        /// back.
        /// </summary>
        internal SecureString CertPasswordSecure
        {
            private get { return _certSecurePassword; }
            set
            {
                _certSecurePassword = value;
                OnPropertyChanged("CertPasswordSecure");
            }
        }

        internal SecureString PasswordSecure
        {
            private get { return _pwSecure; }
            set
            {
                _pwSecure = value;
                OnPropertyChanged("PasswordSecure");
            }
        }
#endregion

        #region Interface
        public override bool CanReconnect()
        {
            return true;
        }
        /// <summary>
        /// Returns null when no client has been built or after a disconnect.
        /// </summary>
        public object GetInternalObject()
        {
            return _mqttClient;
        }

        [Published]
        public bool Publish(string topic, string payload)
        {
            try
            {
                // A disconnected device returns false here without attempting to send and without
                // logging.
                if (!InternalCheck())
                    return false;

                // The fixed arguments after the payload are passed unchanged on every call; the
                // same call shape is used by PublishBytes.
                _mqttClient.Publish(topic, payload, uint.MinValue, false, "", "");


                return true;
            }
            catch (Exception e)
            {
                // Errors thrown by the client are logged and turned into a false result rather
                // than propagating to the script.
                Log.ErrorException(e.Message, e);
                return false;
            }
        }

        [Published]
        public bool PublishBytes(string topic, byte[] payload)
        {
            try
            {
                if (!InternalCheck())
                    return false;

                // Same call as Publish but with a byte array payload, for binary content.
                _mqttClient.Publish(topic, payload, uint.MinValue, false, "", "");

                return true;
            }

            catch (Exception e)
            {
                Log.ErrorException(e.Message, e);
                return false;
            }
        }

        public override void Reconnect(Dictionary<string, object> newParameters)
        {
            // The current ID overwrites any ID in the given parameters, so a plain reconnect keeps
            // the device's identity; the caller's dictionary is modified.
            newParameters["ID"] = ID;
            base.Reconnect(newParameters);
        }

        [Published]
        public void ReconnectWithNewId(string newId)
        {
            // Only the ID is passed, unlike Reconnect, which adds the current ID to the caller's
            // parameters.
            var prs = new Dictionary<string, object>();
            prs["ID"] = newId;
            base.Reconnect(prs);
        }

        [Published]
        public bool Subscribe(string topicFilter)
        {
            try
            {
                if (!InternalCheck())
                    return false;

                // Returns true once the call returns without throwing; a false result means either
                // no connection or an exception that was logged.
                _mqttClient.Subscribe(topicFilter);
                return true;
            }
            catch (Exception e)
            {
                Log.ErrorException(e.Message, e);
                return false;
            }
        }

        [Published]
        public bool Unsubscribe(string topicFilter)
        {
            try
            {
                if (!InternalCheck())
                    return false;

                // Same pattern as Subscribe: false when disconnected or on a logged exception.
                _mqttClient.Unsubscribe(topicFilter);
                return true;
            }
            catch (Exception e)
            {
                Log.ErrorException(e.Message, e);
                return false;
            }
        }
#endregion
        protected override ScriptablePoint[] GetScriptPoints()
        {
            return _scriptPoints;
        }

        protected override string GetUID()
        {
            // For example, ID "Cam1" gives "MQTTClientDevice_Cam1", so two devices with the same
            // ID share a UID.
            return string.Format("MQTTClientDevice_{0}", (object) ID);
        }

        /// <summary>
        /// Used as the gate for every published action, so they only act while the underlying
        /// client reports a connection.
        /// </summary>
        protected override bool InternalCheck()
        {
            return InternalIsConnected();
        }

        #region Connect / Disconnect
        protected override void InternalConnect()
        {
            // Repeated connect calls while the link is up do nothing.
            if (InternalIsConnected())
                return;

            if (_connecting)
                return;

            try
            {
                _connecting = true;

                // When validation fails, the method returns without building a client; the finally
                // block still clears _connecting.
                if (!ValidateParameters())
                    return;

                // An existing client is reused, so changed settings take effect only after
                // InternalDisconnect has cleared _mqttClient.
                if (_mqttClient == null)
                {
                    // The certificates of the previous client are released, so a new client
                    // never gets them.
                    if (_certs != null)
                        foreach (X509Certificate2 oldCert in _certs)
                            oldCert.Reset();
                    _certs = null;

                    // Set up TLC/SSL
                    if (_useTls)
                    {
                        // The list is created only when a certificate path is set, so with TLS on
                        // and no paths the settings receive no certificates.
                        if (_rootCertificatePath?.Length > 0 || _clientCertificatePath?.Length > 0)
                            _certs = new List<X509Certificate2>();

                        // The root certificate is always loaded without a password.
                        if (_rootCertificatePath?.Length > 0)
                            AddCertificate(_rootCertificatePath, false);

                        // The client certificate gets the password only when one is stored;
                        // AddCertificate repeats that check.
                        if (_clientCertificatePath?.Length > 0)
                            AddCertificate(_clientCertificatePath, CertPasswordSecure?.Length > 0);
                    }

                    // Configure settings
                    MqttClientSettings settings = new MqttClientSettings
                    {
                        ID = ID,
                        IPAddress = IpAddress,
                        Port = Port,
                        UseTls = _useTls,
                        Certificates = _certs,
                        User = User,
                        Password = PasswordSecure
                    };

                    // The certificate flags are applied after construction, and only if they were
                    // set, so otherwise the client keeps its own defaults.
                    _mqttClient = new MqttClient(settings);
                    if (_isServerCertificateValidated.HasValue)
                        _mqttClient.IsServerCertificateValidated = _isServerCertificateValidated.Value;
                    if (_isUntrustedServerCertificateAllowed.HasValue)
                        _mqttClient.IsUntrustedCertificateAllowed = _isUntrustedServerCertificateAllowed.Value;
                    // Handlers are attached once per new client and detached in
                    // InternalDisconnect, so a reused client does not get duplicate handlers.
                    _mqttClient.InternalClient.ConnectingFailedAsync += OnConnectingFailed;
                    _mqttClient.InternalClient.ConnectedAsync += OnConnected;
                    _mqttClient.InternalClient.DisconnectedAsync += OnDisconnected;
                    _mqttClient.InternalClient.ApplicationMessageReceivedAsync += OnMessageReceived;
                }

                // Also reached for a reused client that exists but is not connected, for example
                // after a failed attempt.
                if (!_mqttClient.IsConnected)
                    _mqttClient.Connect();
            }
            catch (Exception e)
            {
                // Connect errors are only logged; the ConnectingFailed script is driven by the
                // client's own event, not by this catch.
                Log.ErrorException(e.Message, e);
            }
            finally
            {
                _connecting = false;
            }
        }
        
        /// <summary>
        /// Requires _certs to be non-null; InternalConnect creates the list whenever either path is
        /// non-empty, which is the only case in which this is called.
        /// </summary>
        private void AddCertificate(string path, bool password)
        {
            // A missing file is logged and skipped, so connecting goes ahead without that
            // certificate.
            if (!File.Exists(path))
            {
                Log.Error("Certificate file not found at " + path);
                return;
            }
            
            try
            {
                X509Certificate2 cert = null;

                // The password is used only when the caller asks for it and a non-empty one is
                // stored; otherwise the file is opened without one.
                if (CertPasswordSecure != null && CertPasswordSecure.Length > 0 && password)
                    cert = new X509Certificate2(path, CertPasswordSecure);
                else
                    cert = new X509Certificate2(path);
                if (cert != null)
                    _certs.Add(cert);
            }
            catch (Exception e)
            {
                // A file that cannot be loaded, for example because of a wrong password, is logged
                // and skipped rather than stopping the connect.
                Log.ErrorException("Unable to add certificate: " + e.Message, e);
            }
        }
        #endregion
        #region Disconnect/Cleanup
        protected override void InternalDisconnect()
        {
            if (_mqttClient != null)
            {
                // Disconnect is called before the handlers are removed, so the Disconnected script
                // can still fire for this shutdown.
                _mqttClient.Disconnect();
                _mqttClient.InternalClient.ConnectedAsync -= OnConnected;
                _mqttClient.InternalClient.DisconnectedAsync -= OnDisconnected;
                _mqttClient.InternalClient.ConnectingFailedAsync -= OnConnectingFailed;
                _mqttClient.InternalClient.ApplicationMessageReceivedAsync -= OnMessageReceived;
            }

            try
            {
                if (_mqttClient != null)
                {
                    // Only the inner client is disposed here; the wrapper is dropped by clearing
                    // the field below.
                    var client = _mqttClient.InternalClient;
                    client?.Dispose();
                }
            }
            catch (Exception e)
            {
                Log.ErrorException(e.Message, e);
            }

            // Clearing the field makes the next InternalConnect build a new client with the
            // current settings and certificates.
            _mqttClient = null;
        }
        #endregion

        protected override bool InternalIsConnected()
        {
            // With no client this reports false, which also makes InternalCheck and every
            // published action fail.
            return _mqttClient?.InternalClient.IsConnected ?? false;
        }

        #region Events

        private async Task OnConnected(MqttClientConnectedEventArgs arg)
        {
            // Connection up
            await Task.Run(() =>
            {
                // The script runs before NotifyConnected, so it finishes before the base class is
                // told the connection is up.
                RunScript("Connected");
                NotifyConnected();
            });
        }

        private async Task OnConnectingFailed(ConnectingFailedEventArgs arg)
        {
            // Connection down
            await Task.Run(() =>
            {
                try
                {
                    // The exception from the event args is passed as the script argument declared
                    // for ConnectingFailed.
                    RunScript("ConnectingFailed", arg.Exception);
                    // The reason string may be missing, in which case only the fixed prefix is
                    // logged with the exception.
                    Log.ErrorException("Connecting failed: " + arg.ConnectResult?.ReasonString, arg.Exception);

                }
                catch (Exception e)
                {
                    // Script or logging errors are caught here so they do not escape into the
                    // client's event handling.
                    Log.ErrorException(e.Message, e);
                }
            });
 
        }

        private async Task OnDisconnected(MqttClientDisconnectedEventArgs arg)
        {
            // Connection down
            await Task.Run(() =>
            {
                // The order matches OnConnected: script first, then the base class notification.
                RunScript("Disconnected");
                NotifyDisconnected();
            });

        }

        private async Task OnMessageReceived(MqttApplicationMessageReceivedEventArgs arg)
        {
            await Task.Run(() =>
            {
                // Selected fields of the received message are copied into an MqttMessage, the type
                // declared as the MessageReceived script argument.
                MqttMessage mqttMessage = new MqttMessage();
                    mqttMessage.PacketIdentifier = arg.PacketIdentifier;
                            mqttMessage.PayloadSegment = arg.ApplicationMessage.PayloadSegment;
                    mqttMessage.Topic = arg.ApplicationMessage.Topic;
                    mqttMessage.ResponseTopic = arg.ApplicationMessage.ResponseTopic;
                    mqttMessage.Retain = arg.ApplicationMessage.Retain;
                    mqttMessage.ContentType = arg.ApplicationMessage.ContentType;

                // Each message runs the script on a thread-pool task, and the client's handler
                // waits for it to finish.
                RunScript("MessageReceived", mqttMessage);
            }
          );
        }
        #endregion
    }
}
