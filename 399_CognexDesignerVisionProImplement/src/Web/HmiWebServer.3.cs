/*
 * Runs the project's HMI web server. When the service is enabled and its saved settings are
 * enabled, it starts the shared socket server, builds one web server with a chain of request
 * handlers, moves it to the configured port and starts listening. Disabling only stops listening,
 * and stopping closes the server. The settings object is watched so that a changed user root
 * directory reaches the live server, and the server's Url changes are raised again from here. A
 * new project turns the server on only if the project already holds a web settings file.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Diagnostics.Logging;

using IO = System.IO;

using Cognex.Designer.Core.Internal;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
	[Shared]
	[TypeName("HmiWebServer")]
	[Layer(ApplicationLayer.HMI)]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "Reviewed.")]
    internal partial class HmiWebServer : ProjectComponentContainerService, IWebHmiHttpServer, IProjectSettingHost
    {
        [Published]
        public string Address
        {
            get
            {
                // Address stays null until CreateWebServer has run, which happens only on an
                // enable with settings enabled.
                if (_webServer == null)
                {
                    return null;
                }

                // The builder keeps its other parts between calls and only the port is refreshed,
                // so the address follows a later ChangePort.
                _addressBuilder.Port = _webServer.ExternalPort;
                return _addressBuilder.ToString();
            }
        }

        /// <summary>
        /// False both when no server exists yet and when one exists but was stopped.
        /// </summary>
        public bool IsListening => _webServer?.IsListening ?? false;

        [Published]
        public string UserDirectory => _serverSettings?.UserRootDirectory;
        
        bool IWebHmiHttpServer.Enabled => ServerSettings.Enabled;

        protected override string GetServiceName() => "HmiWebServer";

        protected override void OnDisabled()
        {
            // The server object is kept, so a later OnEnabled reuses it instead of building a new
            // one.
            _webServer?.StopListening();
            OnPropertyChanged(nameof(IsListening));

            base.OnDisabled();
        }

        protected override void OnEnabled()
        {
            // With settings disabled nothing starts, but base.OnEnabled still runs.
            if (ServerSettings.Enabled)
            {
                // The socket server is handed to the web server's constructor, and it is started
                // here first if it is not already listening.
                if (!_socketServer.IsListening)
                {
                    _socketServer.Start();
                }

                CreateWebServer();

                // An existing server keeps the port it was built with. For example, a server built
                // on 8080 with settings now at 8081 gets ChangePort(8081) before StartListening.
                if (_webServer.ExternalPort != ServerSettings.Port)
                {
                    _webServer.ChangePort(ServerSettings.Port);
                }

                _webServer.StartListening();
                OnPropertyChanged(nameof(IsListening));
            }

            base.OnEnabled();
        }

        protected override void OnNewProjectStarted()
        {
            base.OnNewProjectStarted();

            var serverSettingsExists = false;

            // Whether the web settings file is present in the project decides Enabled. The setter
            // unhooks the old settings object.
            serverSettingsExists = _project.Exists(WebServerHelper.GetWebSettingFileName());

            ServerSettings = new HmiWebServerSettings { Enabled = serverSettingsExists };
        }

        protected override void OnStop()
        {
            // Unlike OnDisabled, no IsListening change is raised here.
            _webServer?.Close();
        }

        private IHttpRequestHandler CreateWwwRootRequestHandler()
        {
            // find location of dashboard.js and renderer.js file
            string[] SplitImageView = { "VisionDashboardDesktop.js", "Renderer.js", "Utils.js" };
            // Searches only the direct subfolders of the folder holding this assembly, for one
            // named HMIConstants.HmiWWWFolder.
            IO.DirectoryInfo DirectoryInfo = (new IO.FileInfo(typeof(HmiWebServer).Assembly.Location).Directory)?.GetDirectories().FirstOrDefault(d => d.Name == HMIConstants.HmiWWWFolder);

            if (DirectoryInfo == null)
            {
                // The exception leaves CreateWebServer before _webServer is assigned, so
                // _webServer stays null and OnEnabled fails with it.
                throw new Exception("SEVERE ERROR: Unable to find www folder to load webpage js files.");
            }

            var handler = new CdvpWwwRootFileHttpRequestHandler(DirectoryInfo.FullName, SplitImageView);

            return handler;
        }

        private string GetLocalIPAddress()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return "127.0.0.1";
            }

            // Try getting IPv4 from network interfaces that are up.
            IEnumerable<NetworkInterface> networkInterfaces = from n in NetworkInterface.GetAllNetworkInterfaces()

                    // Ignore network interfaces that are not up.
                where (n.OperationalStatus == OperationalStatus.Up) 
                && (from a in n.GetIPProperties().UnicastAddresses 
                where a.Address.AddressFamily == AddressFamily.InterNetwork select a).Any()
                select n;

            // Ignore loopback and virtual ethernet adapters.
            NetworkInterface[] networkAdapters = (from n in networkInterfaces
            where  !n.Name.StartsWith("Loopback") && !n.Name.StartsWith("vEthernet") select n).ToArray();

            // Prefer the adapters that are not virtual.
            foreach (NetworkInterface adapter in networkAdapters.Where(n => !n.Name.Contains("Virtual") && !n.Description.Contains("Virtual")))
            {
                // First pass: the first IPv4 address of the first adapter that is up, has IPv4, is
                // not named Loopback or vEthernet, and has no "Virtual" in its name or
                // description.
                string address = (from a in adapter.GetIPProperties().UnicastAddresses where a.Address.AddressFamily == AddressFamily.InterNetwork select a.Address.ToString()).FirstOrDefault();
                if (address != null)
                {
                    return address;
                }
            }

            // We are now going to loop through the remaining network adapters, and look for an ipaddress
            for (int index = 0; index < networkAdapters.Length; ++index)
            {
                // Second pass: in practice this reaches only the adapters that have "Virtual" in
                // their name or description, because any other adapter would already have
                // returned.
                string anyIPAddress = (from a in networkAdapters[index].GetIPProperties().UnicastAddresses where a.Address.AddressFamily == AddressFamily.InterNetwork select a.Address.ToString()).FirstOrDefault();
                if (anyIPAddress != null)
                {
                    return anyIPAddress;
                }
            }
            
            // if none of the remaining adapters had an IP, then lets try using networkInterfaces
            foreach (NetworkInterface networkInterface in networkInterfaces)
            {
                // Third pass: networkInterfaces is a deferred query that runs again here, and it
                // still includes the Loopback and vEthernet adapters that were left out by name.
                string ip = networkInterface.GetIPProperties().UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Select(a => a.Address.ToString()).FirstOrDefault();
                if (ip != null)
                {
                    return ip;
                }
            }

            return "127.0.0.1";
        }

        private void CreateWebServer()
        {
            // Only one server is built per service. Later port changes are applied through
            // ChangePort in OnEnabled.
            if (_webServer != null)
            {
                return;
            }

            List<IHttpRequestHandler> list = new List<IHttpRequestHandler>();

            // add handler for dashboard.js and renderer.js
            list.Add(CreateWwwRootRequestHandler());
            // Handler order: the www root scripts first, then the injected handlers, then the
            // resource file handler last.
            list.AddRange(_requestHandlers);
            list.Add(new ResourceFileHttpRequestHandler(_serverSettings));

            _webServer = new WebServer(ServerSettings.Port, list.ToArray(), _authenticationService, _webServiceManager, _socketServer, _runtimeMode);

            _webServer.PropertyChanged += OnWebServerPropertyChanged;
        }

        private void OnServerSettingsPropertyChanged(object a, System.ComponentModel.PropertyChangedEventArgs b)
        {
            if (_webServer == null) { return; }
            // Only UserRootDirectory is forwarded at once. A changed Port takes effect on the next
            // OnEnabled.
            if (b.PropertyName == "UserRootDirectory") _webServer.UserRootDirectory = _serverSettings.UserRootDirectory;
        }

        private void OnWebServerPropertyChanged(object a, System.ComponentModel.PropertyChangedEventArgs b)
        {
            if(b.PropertyName == "Url")
            OnPropertyChanged("Url");
        }

        [Saved]
        public HmiWebServerSettings ServerSettings
        {
            get
            {
                return _serverSettings;
            }
            set
            {
                // Unhooking stops a replaced settings object from still pushing changes into the
                // server.
                if (_serverSettings != null) _serverSettings.PropertyChanged -= OnServerSettingsPropertyChanged;
                _serverSettings = value;
                if (_serverSettings == null) return;
                _serverSettings.PropertyChanged += OnServerSettingsPropertyChanged;
                // Assigning a new object raises no property change, so its directory is copied to
                // the server directly.
                if(_webServer != null) _webServer.UserRootDirectory = _serverSettings.UserRootDirectory;
            }
        }

        public IProjectSetting GetSetting()
        {
            // The host receives the same live object, so its edits go through the subscription
            // above.
            return ServerSettings;
        }

        private static readonly ILogger Logger = LogManager.GetLogger("HmiWebServer");
    }
}
