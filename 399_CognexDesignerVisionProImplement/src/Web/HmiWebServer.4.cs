/*
 * Hosts the HMI web server inside a shared project service. It keeps saved server settings, builds
 * one WebServer session with its request handlers, and reports the site address and listening
 * state. OnEnabled starts Settings if needed, creates the session once, applies any port change
 * and starts listening. OnDisabled only stops listening, while OnStop closes the session. The
 * ServerSettings setter subscribes to the settings' PropertyChanged so user root directory changes
 * reach the live session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
    [Cognex.Designer.Core.ObjectModel.Internal.Layer(ApplicationLayer.PresentationService)]
    [TypeName("HmiWebServer")]
    [Shared]
    internal partial class HmiWebServer : ProjectComponentContainerService, IWebHmiHttpServer, IProjectSettingHost
    {
        #region Fields
        private static ILogger logger = LogManager.GetLogger("HmiWebServer");
        #endregion
        #region Properties
        /// <summary>
        /// Settings for HMI web server
        /// </summary>
        [Designer.Core.Saved]
        public HmiWebServerSettings ServerSettings
        {
            // The old settings object is unsubscribed first so it no longer pushes changes here.
            // Assigning null leaves no subscription and skips the session update.
            set
            {
                if (serverSettings != null)
                    serverSettings.PropertyChanged -= OnServerSettingsChanged;
                serverSettings = value;
                if (serverSettings == null)
                    return;
                serverSettings.PropertyChanged += OnServerSettingsChanged;
                // A session that already exists gets the new directory at once, because
                // OnServerSettingsChanged only reacts to later property changes.
                if (HmiWebServerSession != null)
                    HmiWebServerSession.UserRootDirectory = serverSettings.UserRootDirectory;
            }
            get { return serverSettings; }
        }


        /// <summary>
        /// Address of HMI web site (not including file name).
        /// example - http://169.254.0.16:8080/
        /// </summary>
        [Designer.Core.Published]
        public string Address
        {
            get
            {
                // Take the host address of the machine, then append port number to it.
                if (HmiWebServerSession == null)
                    return null;
                string address = "http://" + HmiWebAddress;
                if (HmiWebServerSession.Port != 80) address += string.Format(":{0}", HmiWebServerSession.Port);

                return address;
            }
        }

        /// <summary>
        /// Indicates if whether the the server is listening to incoming connections.
        /// </summary>
        public bool IsListening => HmiWebServerSession?.IsListening ?? false;

        /// <summary>
        /// Location of users root directory. 
        /// </summary>
        [Designer.Core.Published]
        public string UserDirectory
        {
            get
            {
                // Null when no settings have been assigned.
                return serverSettings?.UserRootDirectory;
            }
        }


        /// <summary>
        /// Indicates whether or not the HMI web server is enabled for operation.
        /// </summary>
        bool IWebHmiHttpServer.Enabled => ServerSettings.Enabled;

        #endregion
        #region Methods
        /// <summary>
        /// Get service name
        /// </summary>
        protected override string GetServiceName()
        {
            return "HmiWebServer";
        }

        protected override void OnDisabled()
        {
            // The session is null until the first enable with settings enabled, so this is then a
            // no-op, but the IsListening notification is still raised.
            HmiWebServerSession?.StopListening();
            OnPropertyChanged(nameof(IsListening));
            base.OnDisabled();
        }

        protected override void OnEnabled()
        {
            // When the settings disable the server, nothing is started but base.OnEnabled still
            // runs.
            if (ServerSettings.Enabled)
            {
                // Settings is started before the session is built; the wwwroot handler created in
                // InitializeSession receives this same Settings object.
                if (!Settings.IsListening)
                    Settings.Start();
                // The session is created only on the first enable and later enables reuse it. That
                // is why the port is compared next: a session created on 8080 with settings now
                // set to 8081 gets ChangePort(8081) before StartListening.
                InitializeSession();
                if (HmiWebServerSession.Port != ServerSettings.Port)
                    HmiWebServerSession.ChangePort(ServerSettings.Port);

                HmiWebServerSession.StartListening();
                OnPropertyChanged(nameof(IsListening));
            }

            base.OnEnabled();
        }


        protected override void OnNewProjectStarted()
        {
            base.OnNewProjectStarted();
            // A new project enables the server only when StartupInfo has a "RemoteBoundaryView"
            // entry. Assigning through the property also subscribes to the new settings' changes.
            var enabled = StartupInfo.Exists("RemoteBoundaryView");
            ServerSettings = new HmiWebServerSettings
            {
                Enabled = enabled
            };
        }

        protected override void OnStop()
        {
            // Closing happens only on stop; disabling just stops listening, so the session object
            // survives for a later enable.
            HmiWebServerSession?.Close();
        }
        #endregion


        private IHttpRequestHandler CreateUserStoreRequestHandler(string route)
        {
            return new UserStoreHttpRequestHandler(serverSettings, route);
        }

        private void InitializeSession()
        {
            // Handlers are fixed when the session is created, so a user directory set afterwards
            // adds no "/rootfs" handler to an existing session.
            if (HmiWebServerSession != null) return;
            var requestHandlers = new List<IHttpRequestHandler>();
            // The list is built in a fixed order: the local wwwroot handler, then the container's
            // RequestHandlers, then the user store under "/rootfs" only when UserDirectory is
            // non-empty.
            requestHandlers.Add(HandlerForLocalCdvpWwwRoot());
            requestHandlers.AddRange(RequestHandlers);
            if (!string.IsNullOrEmpty(UserDirectory))
            {
                requestHandlers.Add(CreateUserStoreRequestHandler("/rootfs"));
            }
            HmiWebServerSession = new WebServer(ServerSettings.Port, requestHandlers.ToArray(), sessionLogger, UserWebFileNotifier);
        }

        private IHttpRequestHandler HandlerForLocalCdvpWwwRoot()
        {
            var filesToProxy = new[] { "cdvp-photoeditor.html", "require.js", "sharedResources" };
            // Looks only among the direct subdirectories of the assembly's folder for one named
            // exactly "cdvpwwwroot". When it is missing, the exception propagates out of
            // OnEnabled.
            var root = new FileInfo(typeof(HmiWebServer).Assembly.Location).Directory?.GetDirectories().FirstOrDefault(d => d.Name == "cdvpwwwroot");
            if (root == null) throw new Exception("CDVP wwroot folder could not be located");
            return new CdvpWwwRootFileHttpRequestHandler(root.FullName, Settings, filesToProxy);
        }

        private string BuildHmiWebAddress()
        {
            // Retrieve network interfaces that are up and own an IPv4 address.
            // Prefer interfaces that are not ethernet, then any interface not excluded by name,
            // then any interface at all.
            // If no network is available or no address is found, return null.
            if (!NetworkInterface.GetIsNetworkAvailable())
                return null;

            // This query is deferred, so the last loop enumerates the interfaces again and
            // re-reads their state.
            var networks = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up)
                .Where(n => n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
            // Interfaces whose names start with "VM" or "EXCLUDED_PREFIX" are dropped from the
            // first two passes.
            var filteredInterfaces = networks.Where(
                    n => !n.Name.StartsWith("VM")
                         && !n.Name.StartsWith("EXCLUDED_PREFIX"))
                .ToArray();

            // Retrieve only IPv4
            foreach (var network in filteredInterfaces.Where(
                         n => !n.Name.Contains("Ethernet")
                              && !n.Description.Contains("Ethernet")))
            {
                // First pass: with both a wireless adapter and one named "Ethernet" up, the
                // wireless adapter's first IPv4 address is returned.
                var address = network.GetIPProperties().UnicastAddresses
                    .Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(a => a.Address.ToString()).FirstOrDefault();
                if (address != null)
                    return address;
            }

            // Second pass falls back to the filtered interfaces, Ethernet ones included.
            for (var i = 0; i < filteredInterfaces.Length; i++)
            {
                var address = filteredInterfaces[i].GetIPProperties().UnicastAddresses
                    .Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(a => a.Address.ToString()).FirstOrDefault();
                if (address != null)
                    return address;
            }

            // Last pass accepts any interface that is up with an IPv4 address, including the
            // excluded names.
            foreach (var network in networks)
            {
                var address = network.GetIPProperties().UnicastAddresses
                    .Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(a => a.Address.ToString()).FirstOrDefault();
                if (address != null)
                    return address;
            }

            return null;
        }

        void OnServerSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes made before a session exists are ignored here. Only UserRootDirectory is
            // forwarded; a port change is applied at the next OnEnabled.
            if (HmiWebServerSession == null) return;
            if (e.PropertyName == "UserRootDirectory")
            {
                HmiWebServerSession.UserRootDirectory = serverSettings.UserRootDirectory;
            }
        }

        #region Implementation of IProjectSettingHost

        public IProjectSetting GetSetting()
        {
            // Returns the saved settings object itself, so the project setting and the server
            // share one instance.
            return ServerSettings;
        }

        #endregion
    }
}
