/*
 * Runs the web HMI server as a project service whose saved settings decide whether it runs, on
 * which port and from which user root directory. OnEnabled starts the app list, creates the server
 * once with its chain of request handlers, moves it to the configured port and starts listening.
 * OnDisabled only stops listening, while OnStop closes the server. Settings and server property
 * changes are forwarded through PropertyChanged handlers, so Address, IsListening and the server's
 * user root directory stay in step with them.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
    [TypeName("HmiWebServer")]
    [Shared]
    [Layer(ApplicationLayer.ApplicationServices)] 
    internal partial class HmiWebServer : ProjectComponentContainerService, IWebHmiHttpServer, IProjectSettingHost
    {
        /// <summary>
        /// Returns null until the server exists. Each read copies the server's current external
        /// port into the builder, so a port change shows up in the next value.
        /// </summary>
        [Published]
        public string Address
        {
            get
            {
                if (_server == null)
                    return null;
                _addressBuilder.Port = _server.ExternalPort;
                return _addressBuilder.ToString();
            }
        }

        [Saved]
        public HmiWebServerSettings ServerSettings
        {
            get { return _serverSettings; }
            // Moves the PropertyChanged subscription from the old settings object to the new one,
            // so only the current settings push updates. Assigning null leaves nothing subscribed,
            // and an existing server keeps its old user root directory.
            set
            {
                if (_serverSettings != null)
                    _serverSettings.PropertyChanged -= ServerSettingsPropertyChanged;
                _serverSettings = value;
                if (_serverSettings != null)
                    _serverSettings.PropertyChanged += ServerSettingsPropertyChanged;

                if (_server != null && _serverSettings != null)
                    _server.UserRootDirectory = _serverSettings.UserRootDirectory;
            }
        }

        /// <summary>
        /// Reports false while no server has been created.
        /// </summary>
        public bool IsListening => _server?.IsListening ?? false;

        [Published]
        public string UserDirectory => _serverSettings?.UserRootDirectory;

        bool IWebHmiHttpServer.Enabled => ServerSettings.Enabled;

        protected override string GetServiceName()
        {
            return "HmiWebServer";
        }

        protected override void OnDisabled()
        {
            _server?.StopListening();
            OnPropertyChanged(nameof(IsListening));
            base.OnDisabled();
        }

        /// <summary>
        /// The app list is started first because it is handed to the WebServer constructor.
        /// CreateWebServer reuses an existing server, so that server may still be on an earlier
        /// port and is moved only when its port differs from the settings.
        /// </summary>
        protected override void OnEnabled()
        {
            if (ServerSettings.Enabled)
            {
                if (!_cdvpAppList.IsListening)
                    _cdvpAppList.Start();

                CreateWebServer();
                if (_server.ExternalPort != ServerSettings.Port)
                    _server.ChangePort(ServerSettings.Port);

                // At this point, the server exists and it is on port ServerSettings.Port.
                _server.StartListening();
                OnPropertyChanged(nameof(IsListening));
            }

            base.OnEnabled();
        }

        protected override void OnNewProjectStarted()
        {
            base.OnNewProjectStarted();
            // A new project starts with the server enabled only when the startup info contains a
            // cdvp_runtime entry.
            bool useDefault = StartupInfo.Exists("cdvp_runtime");
            ServerSettings = new HmiWebServerSettings { Enabled = useDefault };
        }

        protected override void OnStop()
        {
            // Closes the server outright instead of only stopping it, as OnDisabled does.
            _server?.Close();
        }

        private IHttpRequestHandler CreateDefaultFileRequestHandler()
        {
            // The trailing asterisk lets each default document match any extension that starts
            // with .htm, such as .htm or .html.
            var defaultDocuments = new string[]{ "_Root.htm*", "index.htm*", "default.htm*" };

            // The cdvp_runtime directory sits beside the assembly.
            var dirInfo = new FileInfo(typeof(HmiWebServer).Assembly.Location).Directory?.GetDirectories().FirstOrDefault(d => d.Name == "cdvp_runtime");
            // A missing directory throws out of CreateWebServer and therefore out of OnEnabled
            // before the server is assigned.
            if (dirInfo == null)
                throw new Exception("CDVP Web Error: cannot find cdvp_runtime directory");

            return new Server.CdvpWwwRootFileHttpRequestHandler(dirInfo.FullName, defaultDocuments);
        }
        /// <summary>
        /// Picks a host to show. Example: with only the adapters lo0 and "vEthernet (Virtual
        /// Switch)" up, the first two loops skip lo0 and the first loop skips the virtual adapter,
        /// so the second loop returns the virtual adapter's first IPv4 address.
        /// </summary>
        private string GetAddress()
        {
            var hostString = "localhost";
            if (!NetworkInterface.GetIsNetworkAvailable())
                return hostString;

            // Only adapters that are up and have at least one IPv4 unicast address are considered.
            var upAdapters = NetworkInterface
                .GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
            // Adapter names starting with lo or utun are left out of the first two passes.
            var namedAdapters = upAdapters
                .Where(n => !n.Name.StartsWith("lo") && !n.Name.StartsWith("utun"))
                .ToArray();

            foreach (var adapter in namedAdapters
                .Where(n => !n.Name.Contains("Virtual") && !n.Description.Contains("Virtual")))
            {
                var firstIpv4 = adapter.GetIPProperties().UnicastAddresses.Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(a => a.Address.ToString()).FirstOrDefault();
                if (firstIpv4 != null)
                    return firstIpv4;
            }

            foreach (var adapter in namedAdapters)
            {
                var firstIpv4 = adapter.GetIPProperties().UnicastAddresses.Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(a => a.Address.ToString()).FirstOrDefault();
                if (firstIpv4 != null)
                    return firstIpv4;
            }

            // The last fallback also accepts lo and utun adapters, and the method returns
            // localhost only when none of them has an IPv4 address.
            foreach (var adapter in upAdapters)
            {
                var firstIpv4 = adapter.GetIPProperties().UnicastAddresses.Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(a => a.Address.ToString()).FirstOrDefault();
                if (firstIpv4 != null)
                    return firstIpv4;
            }
            return hostString;
        }

        private void CreateWebServer()
        {
            if (_server != null)
                return;

            // Handlers are passed in this order: the cdvp_runtime files, then the resource
            // handlers, then the handler built from the current settings.
            var requestHandlers = new List<IHttpRequestHandler>();
            requestHandlers.Add(CreateDefaultFileRequestHandler());
            requestHandlers.AddRange(ResourceFileRequestHandlers);
            requestHandlers.Add(new Implementation.Web.Server.ResourceFileHttpRequestHandler(_serverSettings));
            _server = new Server.WebServer(ServerSettings.Port, requestHandlers.ToArray(), _hmiService, _activationDelegator, _cdvpAppList, _activityLogger);

            _server.PropertyChanged += ServerPropertyChanged;
        }

        private void ServerSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only UserRootDirectory is applied to a live server. Port and Enabled take effect the
            // next time OnEnabled runs.
            if (e.PropertyName == nameof(HmiWebServerSettings.UserRootDirectory)
                && _server != null)
                _server.UserRootDirectory = _serverSettings.UserRootDirectory;
        }

        private void ServerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Re-raises the server's Address change from this service, so bindings to Address
            // update.
            if (e.PropertyName == nameof(Address))
                OnPropertyChanged(nameof(Address));
        }

        #region IProjectSettingHost

        public IProjectSetting GetSetting()
        {
            return ServerSettings;
        }

        #endregion IProjectSettingHost

        static HmiWebServer()
        {
            // The logger is created once for the type, before any instance is used.
            _logger = LogManager.GetLogger("HmiWebServer");
        }

    }
}
