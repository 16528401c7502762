/*
 * Hosts the HMI web server as a project service and ties its lifecycle to saved
 * HmiWebServerSettings. OnEnabled starts the socket server and creates the web server. It then
 * applies the configured ports and begins listening. OnDisabled only stops listening, while OnStop
 * closes the server. The ServerSettings setter subscribes to the settings object, so later edits
 * to the user root directory and gateway-log flag reach the live server. HttpAddress and
 * HttpsAddress combine stored URI builders with the server's current external ports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Security;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Diagnostics.Logging;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Utils;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
    [Shared]
    [Layer(ApplicationLayer.VisionProIntegration)]
    [TypeName("HmiWebServer")]
    internal partial class HmiWebServer : ProjectComponentContainerService, IWebHmiHttpServer, IProjectSettingHost
    {
        private static readonly ILogger s_logger = LogManager.GetLogger(nameof(HmiWebServer));

        [Published]
        public string HttpAddress
        {
            get
            {
                // Stays null until OnEnabled has run with settings enabled, because that is where
                // the server gets created.
                if (_webServer == null)
                {
                    return null;
                }

                // The shared builder is changed on every read, so the result always reflects the
                // server's current external HTTP port.
                _httpUriBuilder.Port = _webServer.ExternalHttpPort;
                return _httpUriBuilder.ToString();
            }
        }

        [Published]
        public string HttpsAddress
        {
            get
            {
                if (_webServer == null)
                {
                    return null;
                }

                _httpsUriBuilder.Port = _webServer.ExternalHttpsPort;
                return _httpsUriBuilder.ToString();
            }
        }

        /// <summary>
        /// Gets whether or not the HTTP server is currently listening
        /// for incoming web requests
        /// </summary>
        public bool IsListening => _webServer?.IsListening ?? false;

        [Published]
        public string UserDirectory => ServerSettings?.UserRootDirectory;

        /// <summary>
        /// Reads ServerSettings without a null check, so settings must be assigned before this is
        /// queried.
        /// </summary>
        bool IWebHmiHttpServer.Enabled => ServerSettings.Enabled;
        bool IWebHmiHttpServer.IsHttpsEnabled => ServerSettings.EnableHttps;

        protected override string GetServiceName() => "HmiWebServer";

        protected override void OnDisabled()
        {
            // Keeps the server instance, so a later OnEnabled can reuse it without creating a new
            // one.
            _webServer?.StopListening();
            OnPropertyChanged(nameof(IsListening));

            base.OnDisabled();
        }

        protected override void OnEnabled()
        {
            // When settings are disabled, neither server is started and IsListening keeps its
            // previous value.
            if (ServerSettings.Enabled)
            {
                if (!_cogSocketServer.IsListening)
                {
                    _cogSocketServer.Start();
                }

                // Guarantees _webServer is non-null for the port checks and StartListening below.
                EnsureWebServerCreated();

                // Both ports are reapplied together if either one differs. For example, an
                // external HTTP port of 80 against a setting of 8080 also re-sends the HTTPS port
                // with the certificate password.
                if (_webServer.ExternalHttpPort != ServerSettings.HttpPort || 
                    _webServer.ExternalHttpsPort != ServerSettings.HttpsPort)
                {
                    _webServer.ChangeHttpPort(ServerSettings.HttpPort);
                    // The stored password is decrypted to plain text and then passed to the server
                    // in AES-encrypted form.
                    SecureString password = SecureStrings.DecryptString(ServerSettings.CertificatePassword);
                    _webServer.ChangeHttpsPort(ServerSettings.HttpsPort, password.ToInsecureString().GetAsAesEncrypted("sls"));
                }

                _webServer.StartListening();
                // Raised so that bindings re-read IsListening after listening starts.
                OnPropertyChanged(nameof(IsListening));
            }

            base.OnEnabled();
        }

        protected override void OnNewProjectStarted()
        {
            base.OnNewProjectStarted();
            // A new project enables the server only if the web-server project config file already
            // exists. All other settings take their defaults.
            bool httpsConfigured = _fileSystem.Exists(WebServerFilePaths.WebServerProjectConfigFile);
            ServerSettings = new HmiWebServerSettings { Enabled = httpsConfigured };
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The HTTPS flag is sent as the bool's string form, "True" or "False".
            if (_telemetryService.Enabled)
            {
                _telemetryService.Track(
                    $"{ServiceName}.Start",
                    new Dictionary<string, string> { { "Enable Https", ServerSettings.EnableHttps.ToString() } },
                    null);
            }
        }

        protected override void OnStop()
        {
            _webServer?.Close();
        }

        private IHttpRequestHandler CreateWebServerSupportFilesHandler()
        {
            string[] userDirFiles = new string[] { "p2.exe", "PortableFromSource.exe", "update.cmd" };

            // Looks for a subfolder named exactly "www-root" next to the assembly file.
            DirectoryInfo wwwRootDirectory = new FileInfo(typeof(HmiWebServer).Assembly.Location).Directory?.GetDirectories().FirstOrDefault(d => d.Name == "www-root");
            if (wwwRootDirectory == null)
            {
                // Also reached when the assembly location has no parent directory.
                throw new Exception("Unable to locate Web Server Support File Directory");
            }

            return new CdvpWwwRootFileHttpRequestHandler(wwwRootDirectory.FullName, userDirFiles);
        }

        private void OnHmiWebServerSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Edits made while no server exists are not forwarded from here.
            if (e.PropertyName == nameof(HmiWebServerSettings.UserRootDirectory) && _webServer != null)
            {
                _webServer.UserRootDirectory = ServerSettings.UserRootDirectory;
            }

            if (e.PropertyName == nameof(HmiWebServerSettings.EnableGatewayLogs))
            {
                if (_webServer != null)
                {
                    _webServer.EnableGatewayLogs = ServerSettings.EnableGatewayLogs;
                }
            }
        }

        private void OnServerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises the change under the same name, so listeners on this service are notified
            // of cache-limit updates.
            if (e.PropertyName == nameof(HmiWebServerSettings.MaxCachedDataItems))
            {
                OnPropertyChanged(nameof(HmiWebServerSettings.MaxCachedDataItems));
            }
        }

        private HmiWebServerSettings _hmiWebServerSetting;

        [Saved]
        public HmiWebServerSettings ServerSettings
        {
            get => _hmiWebServerSetting;
            set
            {
                // Unsubscribes the old settings first, so a replaced object can no longer push
                // changes to the server.
                if (_hmiWebServerSetting != null)
                {
                    _hmiWebServerSetting.PropertyChanged -= OnHmiWebServerSettingsPropertyChanged;
                }
                _hmiWebServerSetting = value;
                if (_hmiWebServerSetting != null)
                {
                    _hmiWebServerSetting.PropertyChanged += OnHmiWebServerSettingsPropertyChanged;
                    // Copies both values immediately, because the change handler only runs on
                    // later edits.
                    if (_webServer != null)
                    {
                        _webServer.UserRootDirectory = _hmiWebServerSetting.UserRootDirectory;
                        _webServer.EnableGatewayLogs = _hmiWebServerSetting.EnableGatewayLogs;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live settings instance, so edits made through it trigger the handler above.
        /// </summary>
        public IProjectSetting GetSetting() => ServerSettings;
    }
}
