/*
 * Keeps one controller per discovered device, keyed by the device identifier, plus one shared
 * factory and network service configured from the first device's attributes, the stored
 * credentials and the folder properties. AddControllers refreshes those services and then creates
 * the controllers it lacks. RemoveController releases one controller and tears the services down
 * once none remain, and Dispose releases them all. CreateServices checks freshly read settings
 * against the Options it built last time and rebuilds when any differ. A null SdkFactory is the
 * shared signal that the services must be built again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Diagnostics.Logging;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Controls.ViewModels;
using Newtonsoft.Json;
using System.Collections.Concurrent;


namespace Cognex.Designer.Controller.Utilities
{
    public class ControllerManager<T> : IDisposable where T : Controller
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(ControllerManager<T>));

        private readonly IAppService service;

        private readonly string _remoteAppName;

        #region construct target values for the Options properties and the options constructor

        /// <summary>
        /// The two credential keys are names in application storage, while the
        /// misconfigured-devices and remote-subnets keys are looked up in a target's attribute
        /// dictionary.
        /// </summary>
        public const string UserNameKey = "Username";               // login credentials User
        public const string PasswordKey = "Password";               // login credential Password
        public const string DiscoverMisconfiguredDevicesKey = "DiscoverMisconfiguredDevices";
        public const string RemoteSubnetsKey = "RemoteSubnets";
        public readonly string DefaultFirmwareUpdateFolder;
        public const string DefaultUserName = "admin";
        public const string DefaultPassword = "";
        public const CogNamerNetworkDeviceType DeviceType = (CogNamerNetworkDeviceType)2560;
        
        public string BackupFolder { get; set; }
        public string LogFolder { get; set; }
        public string FirmwareFolder { get; set; }

        public Factory SdkFactory { get; private set; }
        public INetworkService NetworkService { get; private set; }
        /// <summary>
        /// Keyed by each target's Identifier, so a device can hold at most one controller.
        /// </summary>
        public Dictionary<string, T> Controllers { get; private set; }

        /// <summary>
        /// A snapshot of the settings the current factory was built with, which CreateServices
        /// compares against to decide whether to rebuild.
        /// </summary>
        public OptionsViewModel Options { get; private set; }
        #endregion

        #region Methods

        public void AddControllers(IEnumerable<IDiscoveredTarget> targets)
        {
            // An empty sequence returns here, so services are neither built nor rebuilt.
            if (!targets.Any())
            {
                return;
            }

            logger.Trace("Creating controller(s)...");

            try
            {
                // Only the first target's attributes configure the shared services. A failure is
                // logged and swallowed, so controllers are still created even if the services are
                // incomplete.
                CreateServices(targets.First());
            }
            catch (Exception exception)
            {
                logger.DebugException("Error Creating controllers...serivices not fully instantiated", exception);
            }

            foreach (IDiscoveredTarget target in targets)
            {
                // Targets already present are skipped, so adding the same device twice keeps its
                // original controller.
                if (!this.Controllers.ContainsKey(target.Identifier))
                {
                    T controller = CreateController(target);

                    this.Controllers.Add(target.Identifier, controller);
                }
            }

            logger.Trace("Controller(s) created.");
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (this.Controllers != null)
            {
                // Each controller is released before the dictionary is cleared, then the shared
                // services go.
                foreach (T controller in this.Controllers.Values)
                {
                    controller.Release();
                }

                this.Controllers.Clear();
            }

            this.DisposeServices();
        }

        #endregion

        #region Diagnostic Methods



        public static void DumpControllerInfo(IDiscoveredTarget target)
        {
            foreach (string key in target.Attributes.Keys)
            {
            }
        }



        #endregion

        #region credentials object

        /// <summary>
        /// Reads the Credentials stored for this host
        /// </summary>
        /// <returns>A <see cref="NetworkCredential"/> object.</returns>
        public NetworkCredential GetCredential()
        {
            IApplicationStorage storage = this.service.GetService<IApplicationStorage>();

            // Each key falls back to its default on its own, so a stored user name with no stored
            // password yields that name paired with DefaultPassword.
            var username = storage.Exists(UserNameKey) ? storage.Get(UserNameKey) : DefaultUserName;
            var password = storage.Exists(PasswordKey) ? storage.Get(PasswordKey) : DefaultPassword;

            return new NetworkCredential(username, password);
        }

        /// <summary>
        /// Sets the Credentials for this host
        /// </summary>
        public void SetCredentials(NetworkCredential userCredentials)
        {
            IApplicationStorage storage = this.service.GetService<IApplicationStorage>();

            // These values feed the next CreateServices call, where a changed user name or
            // password triggers a rebuild of the services.
            storage.Set(UserNameKey, userCredentials.UserName);
            storage.Set(PasswordKey, userCredentials.Password);
        }

        #endregion credentials object

        public void RemoveController(IDiscoveredTarget target)
        {
            if (this.Controllers.ContainsKey(target.Identifier))
            {
                // The controller is released before it leaves the dictionary; an unknown
                // identifier does nothing here.
                this.Controllers[target.Identifier].Release();

                this.Controllers.Remove(target.Identifier);
            }

            // Removing the last controller disposes the services, and a later AddControllers
            // builds them again because SdkFactory is then null.
            if (!this.Controllers.Any())
            {
                this.DisposeServices();
            }
        }

        public void ResetTargetList()
        {
            ITargetServices targets = this.service.GetService<ITargetServices>();
            targets.Reset();
        }

        #endregion


        #region Factory and ViewModel Methods

        /// <summary>
        /// Creates an instance of a generic controller. Derived classes should 
        /// override this method to create sub-class versions.
        /// </summary>
        /// <param name="target">The <see cref="IDiscoveredTarget"/> which is 
        /// associated with this controller.</param>
        /// <returns>
        /// A <see cref="Controller"/> object.
        /// </returns>
        protected virtual T CreateController(IDiscoveredTarget target)
        {
            // A derived manager overrides this to build its own controller type with the stored
            // remote application name.
            return (T)new Controller(target, _remoteAppName);
        }

        /// <summary>
        /// Derived classes may override this method to perform the appropriate
        /// job for the type of controller being removed.
        /// </summary>
        /// <param name="controller">The <see cref="Controller"/> object which 
        /// is going to be further processed.</param>
        protected virtual void RemoveController(T controller)
        {
        }

        protected void CreateServices(IDiscoveredTarget fromThis)
        {
            logger.Trace("Creating services...");

            List<ICogNamerRemoteSubnet> remoteSubnets = new List<ICogNamerRemoteSubnet>();

            bool discoverMisconfigured = false;

            if (fromThis.Attributes.TryGetValue(DiscoverMisconfiguredDevicesKey, out var discoverMisconfiguredObj))
            {
                // The attribute is unboxed directly, so a value that is not a boxed bool throws
                // InvalidCastException, which AddControllers catches and logs.
                discoverMisconfigured = (bool)discoverMisconfiguredObj;
            }

            if (fromThis.Attributes.TryGetValue(RemoteSubnetsKey, out var remoteSubnetsSerialized))
            {
                // Entries whose address or mask fail to parse come back null and are filtered out,
                // so they never reach the subnet list.
                remoteSubnets.AddRange(JsonConvert.DeserializeObject<RemoteSubnetSerialized[]>((string)remoteSubnetsSerialized).Select(s => s?.GetRemoteSubnet()).Where(s => s != null));
            }

            string firmwareFolder = FirmwareFolder;

            string backupFolder = BackupFolder;

            string logFolder = LogFolder;

            var credential = GetCredential();

            if (this.SdkFactory != null)
            {
                // Any difference forces a rebuild. Counts and Except are checked together: old [A,
                // B] against new [A, C] has equal counts, but Except yields B, so the services are
                // disposed.
                if (this.Options.DiscoveryMisconfigured != discoverMisconfigured
                    || this.Options.BackupFolder != backupFolder
                    || this.Options.FirmwareFolder != firmwareFolder
                    || this.Options.LogFolder != logFolder
                    || this.Options.UserCredentials.UserName != credential.UserName
                    || this.Options.UserCredentials.Password != credential.Password
                    || this.Options.Subnets.Count != remoteSubnets.Count
                    || this.Options.Subnets.Except(remoteSubnets, new RemoteSubnetComparer()).Any())
                {
                    // Disposing sets SdkFactory to null, so the block below runs next and rebuilds
                    // with the new settings.
                    this.DisposeServices();
                }
            }

            if (this.SdkFactory == null)
            {
                // The backup and log folders are created when absent before the factory receives
                // them. The firmware folder is only recorded in Options.
                var path = backupFolder;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path = logFolder;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                this.SdkFactory = new Factory();

                this.Options = new OptionsViewModel
                {

                    BackupFolder = backupFolder,
                    LogFolder = logFolder,
                    UserCredentials = credential,
                    FirmwareFolder = firmwareFolder,
                    Subnets = remoteSubnets,
                    DiscoveryMisconfigured = discoverMisconfigured

                };

                this.SdkFactory.SetOptions(null, null, backupFolder, logFolder, true, false, false);

                // The network configuration is applied before the network service is created, so
                // that service starts with the current subnets and misconfigured-device setting.
                this.SdkFactory.NetworkConfiguration(this.Options.Subnets, this.Options.DiscoveryMisconfigured);

                this.NetworkService = this.SdkFactory.CreateNetworkService(DeviceType, true);
            }

            logger.Trace("Creating network device.");
        }

        private class RemoteSubnetSerialized
        {
            public string IPAddress { get; set; }
            public string Mask { get; set; }
            public bool IsActive { get; set; }
            public string Namer { get; set; }

            /// <summary>
            /// Only the address and mask are carried into the result; IsActive and Namer are not
            /// copied.
            /// </summary>
            public RemoteSubnet GetRemoteSubnet()
            {
                try
                {
                    return new RemoteSubnet
                    {
                        IPAddress = System.Net.IPAddress.Parse(IPAddress),
                        Mask = System.Net.IPAddress.Parse(Mask)
                    };
                }
                catch (Exception)
                {
                }

                // A parse failure for either address lands here, giving null for the caller's
                // filter.
                return null;
            }
        }

        private class RemoteSubnet : ICogNamerRemoteSubnet
        {
            public System.Net.IPAddress IPAddress { get; set; }
            public System.Net.IPAddress Mask { get; set; }
        }

        private class RemoteSubnetComparer : IEqualityComparer<ICogNamerRemoteSubnet>
        {
            public bool Equals(ICogNamerRemoteSubnet r1, ICogNamerRemoteSubnet r2)
            {
                // Two subnets match only when both the address and the mask are equal.
                return r1.IPAddress.Equals(r2.IPAddress) && r1.Mask.Equals(r2.Mask);
            }

            public int GetHashCode(ICogNamerRemoteSubnet r1)
            {
                // The hash sums the two hashes, so equal subnets always hash alike, as the Equals
                // rule requires.
                return r1.IPAddress.GetHashCode() + r1.Mask.GetHashCode();
            }
        }

        protected void DisposeServices()
        {
            // With no factory this does nothing, so calling it again after a teardown has no
            // effect.
            if (this.SdkFactory != null)
            {
                try
                {
                    // The network service is disposed before the factory that created it. If
                    // either call throws, the exception is swallowed; both references are still
                    // cleared and the factory is still disposed.
                    try
                    {
                        this.NetworkService?.Dispose();
                    }
                    finally
                    {
                        this.NetworkService = null;
                        // The field is cleared before Dispose runs, so the rest of the manager
                        // sees no factory even if disposal throws.
                        Factory factory = this.SdkFactory;
                        this.SdkFactory = null;
                        factory.Dispose();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion All Methods and Functions

    }
}
