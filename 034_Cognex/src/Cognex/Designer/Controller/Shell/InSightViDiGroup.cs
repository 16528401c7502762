/*
 * Groups In-Sight ViDi devices for the controller shell: it decides which discovered devices it
 * supports, labels them, hands out network services and builds each device's action list. Start
 * must run first, because it fills the backup, firmware and log folder properties and the adapter
 * info. Network services for the serial and Ethernet families are created once and then reused
 * under a lock. Actions come from a provider picked on each call by device kind and emulator flag,
 * and help guides are built from the last feature manifest owned by the shell adapter.
 */
namespace Cognex.Designer.Controller.Shell
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;

    using Cognex.CogNamer.Client;
    using Cognex.CogNamer.Client.Attributes;
    using Cognex.Designer.Controller.Shell.Internal;
    using Cognex.Designer.Controller.Shell.Properties;
    using Cognex.Designer.Controller.Utilities;
    using Cognex.Diagnostics.Logging;
    using Cognex.Explorer.Common;
    using Cognex.Explorer.Common.AppServices;
    using Cognex.SoftwareController.Common;
    using Cognex.Utilities.Sdk;

    public class InSightViDiGroup : ITargetGroupInfo
    {
        protected static readonly ILogger Logger = LogManager.GetLogger(typeof(BaseInSightViDiActionProvider));

        private AdapterInfo adapterInfo;
        private readonly UtilityActions utilityActions;
        /// <summary>
        /// Created on the first Ethernet-family request and returned for every later one; guarded
        /// by serviceLock together with the serial cache below.
        /// </summary>
        private INetworkService cachedHiPortNetworkService;
        private INetworkService cachedSerialNetworkService;
        private readonly object serviceLock;

        public const string ProductName = "In-Sight ViDi";

        public InSightViDiGroup()
        {
            this.serviceLock = new object();

            // This single instance is shared by every action provider that GetActionProvider
            // creates.
            this.utilityActions = new UtilityActions("In-Sight ViDi");
        }

        public string FirmwareFolder { get; private set; }

        public string BackupFolder { get; private set; }

        public string LogFolder { get; private set; }

        public CogNamerNetworkDeviceType FactoryType => CogNamerNetworkDeviceType.CognexSDEthernet;

        public void Start(IAppService service)
        {
            var commonAppDataFolder = service.GetService<IApplicationUserFolders>().GetPublicUserDataFolder();

            var adapterInformationHelper = new AdapterInformationHelper(new DefaultFileSystemImpl());
            // The adapter info is looked up from the folder that holds this assembly, not from the
            // user data folder.
            this.adapterInfo = adapterInformationHelper.GetAdapterInfoByAdapterFolderPath(Path.GetDirectoryName(this.GetType().Assembly.Location));

            // Backup and log folders sit under the public user data folder, while the firmware
            // folder sits under the machine-wide common application data folder.
            this.BackupFolder = Path.Combine(commonAppDataFolder, "Cognex.Designer.Controller.Shell", "Backup");
            this.FirmwareFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WibuCm", "DebugLogs");

            this.LogFolder = Path.Combine(commonAppDataFolder, "Logs");

            Logger.Info("Initialization complete.");
        }

        public void Stop(IAppService service)
        {
        }

        public bool Supports(CogNamerDevice device)
        {
            var deviceIdentifier = device.AsDeviceIdentifier();
            // A device is accepted if it is either kind; GetActionProvider tests the same two
            // kinds, so any supported device gets a provider.
            return deviceIdentifier.IsStarfish() || deviceIdentifier.IsSoftwareController();
        }

        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Method prototype required by the interface we are implementing.")]
        public string GetDisplayType(DeviceModel device)
        {
            // Emulator is checked before faulted, so a faulted emulator gets only the emulator
            // label. A device that is neither gets the plain group name with nothing appended.
            return Resources.InSightViDiGroupName + (device.AsDeviceIdentifier().IsEmulator() ? " " + Resources.EmulatorGroup : device.AsDeviceIdentifier().IsFaulted() ? " " + Resources.Faulted : string.Empty);
        }

        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Method prototype required by the interface we are implementing.")]
        public void ApplyProductSpecificInfo(DeviceModel device)
        {
            // An emulator gets the missing-license state when emulation is not licensed or the
            // licensed camera count is zero. Real devices and licensed emulators keep their
            // current state.
            if (device.AsDeviceIdentifier().IsEmulator() && (!SecurityFeature.IsEmulationAllowed || SecurityFeature.MaxCameraNumber == 0))
            {
                device.CurrentStateString = Resources.MissingLicenseFailure;
            }
        }

        public INetworkService GetNetworkService(CogNamerNetworkDeviceType deviceType, Factory factory)
        {
            // The lock makes the check-then-create step atomic, so concurrent callers asking for
            // the same family share one instance.
            lock (this.serviceLock)
            {
                if (deviceType.GetFamily() == CogNamerNetworkDeviceFamilyType.Serial)
                {
                    return this.cachedSerialNetworkService ?? (this.cachedSerialNetworkService = factory.CreateNetworkService(deviceType, true));
                }

                if (deviceType.GetFamily() == CogNamerNetworkDeviceFamilyType.Ethernet)
                {
                    return this.cachedHiPortNetworkService ?? (this.cachedHiPortNetworkService = factory.CreateNetworkService(deviceType, true));
                }
            }

            // Any other family reaches here and gets a new, uncached service of type Unknown on
            // every call, created outside the lock.
            return factory.CreateNetworkService(CogNamerNetworkDeviceType.Unknown, true);
        }

        public string GetAlertMessage(DeviceModel model)
        {
            return string.Empty;
        }

        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Method prototype required by the interface we are implementing.")]
        public ITargetAction[] GetActions(VersionedFeaturesLocator featureLocator, DeviceModel device)
        {
            BaseInSightViDiActionProvider provider = this.GetActionProvider(featureLocator, device);
            // An unsupported device gives a null provider, and a provider may return null actions.
            // Both cases fall back to an empty array, so callers never receive null.
            var actions = provider?.GetActions()?.ToArray();
            return actions ?? Array.Empty<ITargetAction>();
        }

        private BaseInSightViDiActionProvider GetActionProvider(VersionedFeaturesLocator featureLocator, DeviceModel device)
        {
            var deviceIdentifier = device.AsDeviceIdentifier();

            // Software controller is tested first, so a device that matches both kinds gets a
            // software-controller provider.
            if (deviceIdentifier.IsSoftwareController())
            {
                return deviceIdentifier.IsEmulator() ? (BaseInSightViDiActionProvider)new SwcEmulatorActionProvider(this.utilityActions, featureLocator, device) : new SwcActionProvider(this.utilityActions, featureLocator, device);
            }

            if (deviceIdentifier.IsStarfish())
            {
                return deviceIdentifier.IsEmulator() ? (BaseInSightViDiActionProvider)new StarfishEmulatorActionProvider(this.utilityActions, featureLocator, device) : new StarfishActionProvider(this.utilityActions, featureLocator, device);
            }

            // Reached only for devices that Supports would reject; GetActions turns the null
            // return into an empty action list.
            Logger.Error(string.Format("Unsupported device '{0}' of type {1}.", device.HostName, device.CogNamerDeviceType));
            return null;
        }

        public void CreateAdditionalHelpGuides(VersionedFeaturesLocator featuresLocator, string adapterDocsFolder, List<AdapterHelpItem> helpItems, List<HelpGuide> aboutItems, Func<string, string, string> getHelpPath)
        {
            // Each Last call throws if nothing matches: no manifest owned by the shell adapter, or
            // no Documentation feature in it. When several match, the last one wins.
            var documentsDirectory = featuresLocator.FeatureManifestCollection
                .Last(m => m.OwningAdapter == "Cognex.Designer.Controller.Shell")
                .Features
                .Last(f => f.Type == "Documentation")
                .Directory;

            // Both guides use the same documents directory and differ only in the title and the
            // document key passed to getHelpPath.
            AddHelpGuide(featuresLocator, helpItems, getHelpPath, "In-Sight ViDi Adapter Help", "Adapter_Document", documentsDirectory);
            AddHelpGuide(featuresLocator, helpItems, getHelpPath, "In-Sight ViDi Adapter Release Notes", "ReleaseNotes_Document", documentsDirectory);
        }

        private static void AddHelpGuide(VersionedFeaturesLocator featuresLocator, List<AdapterHelpItem> helpItems, Func<string, string, string> getHelpPath, string title, string document, string directory)
        {
            // The version is read again from the same last matching manifest that supplied the
            // documents directory.
            var adapterVersion = featuresLocator.FeatureManifestCollection
                .Last(p => p.OwningAdapter == "Cognex.Designer.Controller.Shell")
                .VersionString;

            helpItems.Add(new AdapterHelpItem
            {
                Guide = new HelpGuide
                {
                    Id = title,
                    Title = string.Format(title),
                    Category = "SoftwareController_Category",
                    Adapter = featuresLocator.Info.AdapterGroup,
                    Version = adapterVersion
                },
                HelpFile = getHelpPath(directory, document)
            });
        }
    }
}
