using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using Cognex.Extensions;
using Cognex.Foundations.Mvvm.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels.SLMP
{
    /// <summary>
    /// Provides configuration parameters for SLMP.
    /// </summary>
    public class SlmpSettingsViewModel : BaseFactoryProtocolViewModel
    {
        private static readonly IPAddress DefaultPLCAddress = IPAddress.Any;

        /// <summary>
        /// Initializes an instance of <see cref="SlmpSettingsViewModel"/>.
        /// </summary>
        /// <param name="parent">Parent property provider.</param>
        /// <param name="controllerDeviceProfile">Controller device profile.</param>
        public SlmpSettingsViewModel(FactoryProtocolsViewModel parent, bool controllerDeviceProfile) : base(parent, FfpType.Slmp)
        {
            PoolIntervalRange = new InclusiveRange<int>(5, 30000);
            TimeoutRange = new InclusiveRange<int>(5, 30000);
            NetworkNumberRange = new InclusiveRange<int>(0, 239);
            HostPortRange = new InclusiveRange<int>(0, 65535);
            AvailableDestinationModules = EnumExtensions.AllValues<SlmpDestinationModuleType>();

            Addressing = new SlmpDeviceAddressingViewModel(this, controllerDeviceProfile);
            ResetToDefaultValuesCommand = new DelegateCommand(ResetToDefaultValues);

            // The reset runs before the ValidationNeeded handler is attached, so the default
            // selection on Addressing does not trigger validation during construction.
            ResetToDefaultValues();
            Addressing.ValidationNeeded += (sender, e) => NotifyValidationNeeded();
        }

        /// <summary>
        /// Resets all parameters to their default values.
        /// </summary>
        private void ResetToDefaultValues()
        {
            // This is set first so the addressing model has a configuration before the scalar
            // fields raise change notifications.
            Addressing.SelectedConfiguration = AvailableControllerConfigurations.IQ_RQL;
            HostPort = 12288;
            // IPAddress.Any is the default and has no real PLC target, so the device can report a
            // missing or invalid address until one is entered.
            PlcAddress = DefaultPLCAddress;
            TimeoutInMs = 1000;
            PollInterval = 1000;
            ShouldConnectToRemoteStation = false;
            SetPCToDefaultValues();
        }

        /// <summary>
        /// Checks if this instance is configured for the local station.
        /// </summary>
        /// <returns>True if configured with the local station values, false otherwise.</returns>
        private bool IsConfiguredForRemoteSlaveConfiguration()
        {
            // This is true for the local-station values, so a true result means the connection is
            // not to a remote station.
            return PCNumber == 0xFF && NetworkNumber == 0 && SelectedDestinationModule == SlmpDestinationModuleType.LocalStation;
        }

        /// <summary>
        /// Sets default values to predefined local PC values.
        /// </summary>
        private void SetPCToDefaultValues()
        {
            PCNumber = 0xFF;
            NetworkNumber = 0x00;
            SelectedDestinationModule = SlmpDestinationModuleType.LocalStation;
        }

        /// <summary>
        /// Gets or sets IP address.
        /// </summary>
        public IPAddress PlcAddress
        {
            get
            {
                return GetBaggedField<IPAddress>(nameof(PlcAddress));
            }
            set
            {
                SetBaggedField(value, true, nameof(PlcAddress));
            }
        }

        /// <summary>
        /// Gets prepared SLMP addressing viewmodel.
        /// </summary>
        public SlmpDeviceAddressingViewModel Addressing { get; }

        /// <summary>
        /// Gets or sets the SLMP host port.
        /// </summary>
        public int HostPort
        {
            get
            {
                return GetBaggedField<int>(nameof(HostPort));
            }
            set
            {
                // Out-of-range ports are clamped and not rejected, so a value of 200000 is stored
                // as 65535.
                SetBaggedField(HostPortRange.Clamp(value), true, nameof(HostPort));
            }
        }

        /// <summary>
        /// Port range.
        /// </summary>
        public InclusiveRange<int> HostPortRange { get; }

        /// <summary>
        /// Gets or sets whether the connection should be established to remote station or to local PLC simulator instance.
        /// </summary>
        public bool ShouldConnectToRemoteStation
        {
            get
            {
                return GetBaggedField<bool>(nameof(ShouldConnectToRemoteStation));
            }
            set
            {
                // SetBaggedField returns true only when the value changes, so the PC fields are
                // reset only on a real switch to local, not when false is assigned again.
                if (SetBaggedField(value, true, nameof(ShouldConnectToRemoteStation)) && !value)
                {
                    // Local mode always sends the fixed local-station triple, so the hidden PC
                    // fields cannot keep stale remote values.
                    SetPCToDefaultValues();
                }
            }
        }

        /// <summary>
        /// Gets or sets the PLC response timeout.
        /// </summary>
        public int TimeoutInMs
        {
            get
            {
                return GetBaggedField<int>(nameof(TimeoutInMs));
            }
            set
            {
                // Unlike HostPort, this value is not clamped to TimeoutRange here. Out-of-range
                // values reach the device and are reported back as SlmpTimeoutOutOfRange.
                SetBaggedField(value, true, nameof(TimeoutInMs));
            }
        }

        /// <summary>
        /// Timeout range.
        /// </summary>
        public InclusiveRange<int> TimeoutRange { get; }

        /// <summary>
        /// Gets or sets the interval in milliseconds of PLC polling transactions.
        /// </summary>
        public int PollInterval
        {
            get
            {
                return GetBaggedField<int>(nameof(PollInterval));
            }
            set
            {
                // This value is not clamped to PoolIntervalRange. The device reports
                // SlmpPollingrateOutOfRange instead.
                SetBaggedField(value, true, nameof(PollInterval));
            }
        }

        /// <summary>
        /// Pool interval range.
        /// </summary>
        public InclusiveRange<int> PoolIntervalRange { get; }

        /// <summary>
        /// Gets or sets the PLC network number.
        /// </summary>
        public int NetworkNumber
        {
            get
            {
                return GetBaggedField<int>(nameof(NetworkNumber));
            }
            set
            {
                // This value is not clamped to NetworkNumberRange. Device validation flags it on
                // three fields at once.
                SetBaggedField(value, true, nameof(NetworkNumber));
            }
        }

        /// <summary>
        /// Network number range.
        /// </summary>
        public InclusiveRange<int> NetworkNumberRange { get; }

        /// <summary>
        /// Gets or sets the PLC PC (CPU) number.
        /// </summary>
        public byte PCNumber
        {
            get
            {
                return GetBaggedField<byte>(nameof(PCNumber));
            }
            set
            {
                SetBaggedField(value, true, nameof(PCNumber));
            }
        }

        /// <summary>
        /// Gets or sets the selected PLC destination type.
        /// </summary>
        public SlmpDestinationModuleType SelectedDestinationModule
        {
            get
            {
                return GetBaggedField<SlmpDestinationModuleType>(nameof(SelectedDestinationModule));
            }
            set
            {
                SetBaggedField(value, true, nameof(SelectedDestinationModule));
            }
        }

        /// <summary>
        /// Gets all available destination module types.
        /// </summary>
        public IEnumerable<SlmpDestinationModuleType> AvailableDestinationModules { get; }

        /// <summary>
        /// Gets viewmodel reset command.
        /// </summary>
        public DelegateCommand ResetToDefaultValuesCommand { get; }

        /// <summary>
        /// Every property change asks for revalidation, so device errors stay current with each
        /// edit.
        /// </summary>
        protected override void OnAfterPropertyChanged(string propertyName)
        {
            NotifyValidationNeeded();
        }

        protected override void ValidateProtocolProperties(FfpValidation validationResult)
        {
            var slmpSettingsError = validationResult.SlmpSettingsError;
            if (slmpSettingsError != FfpValidation.SlmpSettingsErrorId.NoError)
            {
                var errorString = FfpValidationErrorStrings.GetLocalizedErrorString(slmpSettingsError);
                switch (slmpSettingsError)
                {
                    // A network error may come from any part of the remote station triple, so all
                    // three fields are marked.
                    case FfpValidation.SlmpSettingsErrorId.SlmpNetworkNumberOutOfRange:
                        Errors.Add("NetworkNumber", errorString);
                        Errors.Add("SelectedDestinationModule", errorString);
                        Errors.Add("PCNumber", errorString);
                        break;
                    case FfpValidation.SlmpSettingsErrorId.SlmpPlcMissingAddress:
                    case FfpValidation.SlmpSettingsErrorId.SlmpPlcAddressInvalid:
                        Errors.Add("PlcAddress", errorString);
                        break;
                    case FfpValidation.SlmpSettingsErrorId.SlmpPlcPortOutOfRange:
                        Errors.Add("HostPort", errorString);
                        break;
                    case FfpValidation.SlmpSettingsErrorId.SlmpPollingrateOutOfRange:
                        Errors.Add("PollInterval", errorString);
                        break;
                    case FfpValidation.SlmpSettingsErrorId.SlmpTimeoutOutOfRange:
                        Errors.Add("TimeoutInMs", errorString);
                        break;
                    case FfpValidation.SlmpSettingsErrorId.SlmpHasTooManyBlockMappings:
                        Errors.Add("Addressing", errorString);
                        break;
                    case FfpValidation.SlmpSettingsErrorId.SlmpInvalidConfigurationErrorPleaseReboot:
                        Errors.AddGeneralError(errorString);
                        break;
                    default:
                        Errors.AddGeneralError(errorString);
                        break;
                }
            }

            var mappedBlockError = validationResult.MappedBlockError;
            if (mappedBlockError != FfpValidation.MappedBlockErrorId.NoError)
            {
                // Block-mapping errors are shown as general errors alongside any settings error;
                // they are not tied to a field.
                var errorString = FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.MappedBlockError);
                Errors.AddGeneralError(errorString);
            }
        }

        /// <summary>
        /// Stores settings data into given protocol settings data container.
        /// </summary>
        /// <param name="settings">Protocol settings data to store to.</param>
        public override void StoreSettings(FfpSettings settings)
        {
            settings.ProtocolType = FfpType.Slmp;

            var slmpSettings = new SlmpSettings()
            {
                PlcType = Addressing.SelectedConfiguration.Id,
                PollrateMs = PollInterval,
                TimeoutMs = TimeoutInMs,
                PlcAddress = new SlmpSettings.TargetAddress()
                {
                    IpAddress = PlcAddress,
                    Family = 2,
                    Port = HostPort
                },
                RemoteAddress = new SlmpSettings.RemoteStationAddress
                {
                    ModuleIo = (int)SelectedDestinationModule,
                    DestinationStationId = 0,
                    NetworkId = NetworkNumber,
                    StationId = PCNumber
                },

                MappedBlockList = Addressing.GetMappedBlocks()
            };

            settings.SlmpSettings = slmpSettings;
        }

        /// <summary>
        /// Loads settings data from given protocol settings data container.
        /// </summary>
        /// <param name="settings">Protocol settings data to load from.</param>
        public override void LoadSettings(FfpSettings settings)
        {
            // A null container returns early and leaves AppliedSettings unchanged.
            if (settings == null)
            {
                ResetToDefaultValuesCommand.Invoke();
                return;
            }

            try
            {
                var slmpSettings = settings.SlmpSettings ?? new SlmpSettings();

                // An unknown PlcType resets everything rather than loading partial values against
                // a mismatched configuration.
                if (Addressing.AvailableConfigurations.Any(c => c.Id == slmpSettings.PlcType))
                {
                    Addressing.SelectedConfiguration = Addressing.AvailableConfigurations.First(c => c.Id == slmpSettings.PlcType);
                    PollInterval = slmpSettings.PollrateMs;
                    TimeoutInMs = slmpSettings.TimeoutMs;
                    // A null PlcAddress throws here, and the catch below then resets to defaults.
                    PlcAddress = slmpSettings.PlcAddress.IpAddress;
                    HostPort = slmpSettings.PlcAddress.Port;

                    var remoteAddress = slmpSettings.RemoteAddress;
                    // Without a remote address the PC fields keep their current values, which then
                    // decide ShouldConnectToRemoteStation.
                    if (remoteAddress != null)
                    {
                        SelectedDestinationModule = (SlmpDestinationModuleType)remoteAddress.ModuleIo;
                        NetworkNumber = remoteAddress.NetworkId;
                        PCNumber = remoteAddress.StationId;
                    }

                    // Local-station values (PC 0xFF, network 0, LocalStation module) mean remote
                    // is off. Set this after the remote fields, because turning it off runs
                    // SetPCToDefaultValues and would overwrite them.
                    ShouldConnectToRemoteStation = !IsConfiguredForRemoteSlaveConfiguration();
                    // This reads settings.SlmpSettings directly, not the local fallback. When
                    // SlmpSettings is null, PlcType 0 matching a configuration makes this throw,
                    // and the catch resets to defaults.
                    Addressing.LoadMappedBlocks(settings.SlmpSettings.MappedBlockList);
                }
                else
                {
                    ResetToDefaultValuesCommand.Invoke();
                }
            }
            catch
            {
                ResetToDefaultValuesCommand.Invoke();
            }

            // This runs on every non-null path, including after a reset, so the applied snapshot
            // reflects the incoming settings and not the values on screen.
            AppliedSettings = settings.Copy();
        }

        internal Task<bool> Broadcast(CompletableViewModel mediator)
        {
            return base.Broadcast(mediator);
        }
    }
}
