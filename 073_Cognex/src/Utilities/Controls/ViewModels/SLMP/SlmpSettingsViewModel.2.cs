/*
 * Edits SLMP protocol settings for a controller: PLC network address and port, timeout, poll
 * interval, an optional remote station address and the device addressing held by a child view
 * model. LoadSettings copies an FfpSettings object into bagged properties and falls back to
 * defaults when input is missing, unknown or throws, while StoreSettings writes the current values
 * back into a fresh SlmpSettings. Every property change asks for validation, and
 * ValidateProtocolProperties turns the returned error ids into per-property or general error
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Cognex.Foundations.Mvvm.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels.SLMP
{
    public class SlmpSettingsViewModel : BaseFactoryProtocolViewModel
    {
        public SlmpDeviceAddressingViewModel Addressing { get; }

        #region Network Settings
        public IPAddress PlcAddress
        {
            get { return GetBaggedField<IPAddress>(nameof(PlcAddress)); }
            set { SetBaggedField(value, true, nameof(PlcAddress)); }
        }

        public int HostPort
        {
            get { return GetBaggedField<int>(nameof(HostPort)); }
            set
            {
                // Out-of-range input is clamped rather than rejected, so a value above
                // HostPortRange's upper bound is stored as that bound.
                var validValue = HostPortRange.Clamp(value);
                SetBaggedField(validValue, true, nameof(HostPort));
            }
        }

        public InclusiveRange<int> HostPortRange { get; } = InclusiveRange<int>.SlmpRange;

        public bool ShouldConnectToRemoteStation
        {
            get { return GetBaggedField<bool>(nameof(ShouldConnectToRemoteStation)); }
            set
            {
                // The remote station fields are reset only when SetBaggedField returns true and
                // the new value is false; setting true, or a call that returns false, leaves them
                // untouched.
                if (!SetBaggedField(value, true, nameof(ShouldConnectToRemoteStation)) || value)
                    return;

                DefaultRemoteStationAddress();
            }
        }

        public int TimeoutInMs
        {
            get { return GetBaggedField<int>(nameof(TimeoutInMs)); }
            set { SetBaggedField(value, true, nameof(TimeoutInMs)); }
        }

        public InclusiveRange<int> TimeoutRange { get; } = new InclusiveRange<int>(0, 300000);

        public int PollInterval
        {
            get { return GetBaggedField<int>(nameof(PollInterval)); }
            set { SetBaggedField(value, true, nameof(PollInterval)); }
        }

        public InclusiveRange<int> PoolIntervalRange { get; } = new InclusiveRange<int>(0, 60000);

        #endregion

        #region Remote Station Address Sttings

        public int NetworkNumber
        {
            get { return GetBaggedField<int>(nameof(NetworkNumber)); }
            set { SetBaggedField(value, true, nameof(NetworkNumber)); }
        }

        public InclusiveRange<int> NetworkNumberRange { get; } = new InclusiveRange<int>(0, 255);

        public byte PCNumber
        {
            get { return GetBaggedField<byte>(nameof(PCNumber)); }
            set { SetBaggedField(value, true, nameof(PCNumber)); }
        }

        public SlmpDestinationModuleType SelectedDestinationModule
        {
            get { return GetBaggedField<SlmpDestinationModuleType>(nameof(SelectedDestinationModule)); }
            set { SetBaggedField(value, true, nameof(SelectedDestinationModule)); }
        }

        public IEnumerable<SlmpDestinationModuleType> AvailableDestinationModules { get; } = Enum.GetValues(typeof(SlmpDestinationModuleType)).Cast<SlmpDestinationModuleType>();

        #endregion

        #region Commands
        public DelegateCommand ResetToDefaultValuesCommand { get; }

        /// <summary>
        /// Restores factory values for every setting, including the addressing configuration.
        /// </summary>
        private void ResetToDefaults()
        {
            Addressing.SelectedConfiguration = AvailableControllerConfigurations.IQ_RQL;
            HostPort = 12288;
            TimeoutInMs = 1000;
            PollInterval = 1000;
            PlcAddress = IPAddress.Any;
            // This setter only resets the remote fields when it returns true, so the explicit call
            // below is still needed when the flag was already false.
            ShouldConnectToRemoteStation = false;
            DefaultRemoteStationAddress();
        }
        #endregion

        protected override void OnAfterPropertyChanged(string propertyName)
        {
            // Any property change in this view model triggers a validation request.
            NotifyValidationNeeded();
        }

        /// <summary>
        /// Only one SLMP error id arrives per result, but a mapped block error can be reported
        /// alongside it.
        /// </summary>
        protected override void ValidateProtocolProperties(FfpValidation validationResult)
        {
            FfpValidation.SlmpSettingsErrorId slmpError = validationResult.SlmpSettingsError;
            if (slmpError != FfpValidation.SlmpSettingsErrorId.NoError)
            {
                string slmpErrorString = FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError);
                switch (slmpError)
                {
                    case FfpValidation.SlmpSettingsErrorId.SlmpIpAddressError:
                    case FfpValidation.SlmpSettingsErrorId.SlmpPlcAddressError:
                        Errors.Add(nameof(PlcAddress), slmpErrorString);
                        break;

                    case FfpValidation.SlmpSettingsErrorId.SlmpPollingRateValueError:
                        Errors.Add(nameof(PollInterval), slmpErrorString);
                        break;

                    case FfpValidation.SlmpSettingsErrorId.SlmpPortValueError:
                        Errors.Add(nameof(HostPort), slmpErrorString);
                        break;

                    // A network error cannot be tied to one field, so all three remote station
                    // fields are flagged with the same message.
                    case FfpValidation.SlmpSettingsErrorId.SlmpNetworkError:
                        Errors.Add(nameof(NetworkNumber), slmpErrorString);
                        Errors.Add(nameof(SelectedDestinationModule), slmpErrorString);
                        Errors.Add(nameof(PCNumber), slmpErrorString);
                        break;

                    case FfpValidation.SlmpSettingsErrorId.SlmpStationError:
                        Errors.Add(nameof(PCNumber), slmpErrorString);
                        break;

                    case FfpValidation.SlmpSettingsErrorId.SlmpTimeoutError:
                        Errors.Add(nameof(TimeoutInMs), slmpErrorString);
                        break;

                    // Error ids with no matching property are shown as general errors.
                    default:
                        Errors.AddGeneralError(slmpErrorString);
                        break;
                }
            }

            FfpValidation.MappedBlockErrorId mappedBlockError = validationResult.MappedBlockError;
            if (mappedBlockError != FfpValidation.MappedBlockErrorId.NoError)
            {
                string mappedBlockErrorString = FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.MappedBlockError);
                Errors.AddGeneralError(mappedBlockErrorString);
            }
        }

        /// <summary>
        /// A null argument resets to defaults and returns without updating AppliedSettings, whereas
        /// every other path ends by copying the given settings into AppliedSettings.
        /// </summary>
        public override void LoadSettings(FfpSettings settings)
        {
            if (settings == null)
            {
                ResetToDefaultValuesCommand.Invoke();
                return;
            }

            try
            {
                // Missing SLMP settings are replaced by a new SlmpSettings instance, whose PlcType
                // must still match an available configuration for anything to load.
                SlmpSettings slmpSettings = settings.SlmpSettings ?? new SlmpSettings();
                if (Addressing.AvailableConfigurations.Any(c => c.Id == slmpSettings.PlcType))
                {
                    Addressing.SelectedConfiguration = Addressing.AvailableConfigurations.First(
                        c => c.Id == slmpSettings.PlcType);

                    PollInterval = slmpSettings.PollrateMs;
                    TimeoutInMs = slmpSettings.TimeoutMs;
                    PlcAddress = slmpSettings.PlcAddress.IpAddress;
                    HostPort = slmpSettings.PlcAddress.Port;

                    SlmpSettings.RemoteStationAddress remoteAddress = slmpSettings.RemoteAddress;
                    // Without a remote address the three remote fields keep whatever values they
                    // already hold.
                    if (remoteAddress != null)
                    {
                        SelectedDestinationModule = (SlmpDestinationModuleType)remoteAddress.ModuleIo;
                        NetworkNumber = remoteAddress.NetworkId;
                        PCNumber = remoteAddress.StationId;
                    }

                    // The flag is derived from the loaded fields: for example a loaded PCNumber of
                    // 3 makes it true, while 255, 0 and LocalStation make it false, which then
                    // rewrites the same default values.
                    ShouldConnectToRemoteStation = !ShouldAutoPopulateRemoteStationFields();

                    // Mapped blocks are loaded last, after the configuration they belong to has
                    // been selected.
                    Addressing.LoadMappedBlocks(settings.SlmpSettings.MappedBlockList);
                }
                else
                {
                    ResetToDefaultValuesCommand.Invoke();
                }
            }
            catch (Exception)
            {
                ResetToDefaultValuesCommand.Invoke();
            }

            AppliedSettings = settings.Copy();
        }

        /// <summary>
        /// The existing SlmpSettings on the argument is replaced, not merged, and the protocol type
        /// is forced to SLMP.
        /// </summary>
        public override void StoreSettings(FfpSettings settings)
        {
            settings.ProtocolType = FfpType.SLMP;
            settings.SlmpSettings = new SlmpSettings
            {
                PlcType = Addressing.SelectedConfiguration.Id,
                PollrateMs = PollInterval,
                TimeoutMs = TimeoutInMs,
                PlcAddress = new SlmpSettings.TargetAddress { IpAddress = PlcAddress, Family = 2, Port = HostPort },
                RemoteAddress = new SlmpSettings.RemoteStationAddress
                {
                    ModuleIo = (int)SelectedDestinationModule,
                    DestinationStationId = 0,
                    NetworkId = NetworkNumber,
                    StationId = PCNumber
                },
                MappedBlockList = Addressing.GetMappedBlocks()
            };
        }

        /// <summary>
        /// The reset command must exist before LoadSettings can be called, because every fallback
        /// path there invokes it.
        /// </summary>
        public SlmpSettingsViewModel()
        {
            ResetToDefaultValuesCommand = new DelegateCommand(ResetToDefaults);

            Addressing = CreateChildViewModel<SlmpDeviceAddressingViewModel>();
            // Validation requests from the child view model are forwarded, so edits to addressing
            // also revalidate these settings.
            Addressing.ValidationNeeded += (s, e) => NotifyValidationNeeded();
        }

        /// <summary>
        /// Writes the values that ShouldAutoPopulateRemoteStationFields treats as the default
        /// remote station address.
        /// </summary>
        private void DefaultRemoteStationAddress()
        {
            PCNumber = 255;
            NetworkNumber = 0;
            SelectedDestinationModule = SlmpDestinationModuleType.LocalStation;
        }

        /// <summary>
        /// Returns true only when all three remote fields equal the values set by
        /// DefaultRemoteStationAddress; changing any one of them makes it false.
        /// </summary>
        private bool ShouldAutoPopulateRemoteStationFields()
        {
            return PCNumber == 255 && NetworkNumber == 0 && SelectedDestinationModule == SlmpDestinationModuleType.LocalStation;
        }
    }
}
