/*
 * Holds the SLMP connection settings in bagged fields and moves them between an FfpSettings object
 * and the bindable properties. LoadSettings copies values from settings.SlmpSettings only when its
 * PlcType matches one of Addressing's available configurations; otherwise, and on null settings or
 * any exception, it invokes ResetToDefaultValuesCommand. StoreSettings builds a new SlmpSettings
 * from the current properties. OnAfterPropertyChanged and OnAddressingChanged both call
 * NotifyValidationNeeded, and ValidateProtocolProperties turns the resulting FfpValidation error
 * ids into Errors entries keyed by the property each id concerns.
 */
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Sdk.InSightController;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Cognex.Utilities.Controls.ViewModels.SLMP
{
    /// <summary>
    /// View model of the SLMP protocol settings.
    /// </summary>
    public partial class SlmpSettingsViewModel : BaseFactoryProtocolViewModel
    {
        private static readonly IPAddress DefaultPlcAddress = IPAddress.Any;

        /// <summary>
        /// Gets the SLMP device addressing.
        /// </summary>
        public SlmpDeviceAddressingViewModel Addressing => addressing;

        /// <summary>
        /// Gets or sets the address of PLC.
        /// </summary>
        public IPAddress PlcAddress
        {
            get => GetBaggedField<IPAddress>();
            set => SetBaggedField(value);
        }

        /// <summary>
        /// Gets or sets the host port.
        /// </summary>
        /// <value>
        /// The host port.
        /// </value>
        public int HostPort
        {
            get => GetBaggedField<int>();
            // Only HostPort is clamped on set, so a value above PortMaxValue is stored as
            // PortMaxValue; TimeoutInMs, PollInterval and NetworkNumber store whatever they
            // receive and rely on validation to flag out-of-range values.
            set => SetBaggedField(HostPortRange.Clamp(value));
        }

        /// <summary>
        /// Gets the host port range.
        /// </summary>
        public InclusiveRange<int> HostPortRange { get; } = new InclusiveRange<int>(
            SlmpSettings.PortMinValue,
            SlmpSettings.PortMaxValue);

        /// <summary>
        /// Gets or sets a value indicating whether the connection is routed to a remote station.
        /// </summary>
        public bool ShouldConnectToRemoteStation
        {
            get => GetBaggedField<bool>();
            set
            {
                // Returns early when SetBaggedField returns false or the new value is true, so
                // only a change to false resets PCNumber, NetworkNumber and
                // SelectedDestinationModule to the local-station values.
                if (!SetBaggedField(value) || value)
                {
                    return;
                }

                ResetRemoteStationAddress();
            }
        }

        /// <summary>
        /// Gets or sets the timeout [ms].
        /// </summary>
        public int TimeoutInMs
        {
            get => GetBaggedField<int>();
            set => SetBaggedField(value);
        }

        /// <summary>
        /// Gets the acceptable range of TimeoutInMs.
        /// </summary>
        public InclusiveRange<int> TimeoutRange { get; } = new InclusiveRange<int>(
            SlmpSettings.TimeoutMinValue,
            SlmpSettings.TimeoutMaxValue);

        /// <summary>
        /// Gets or sets the polling interval in milliseconds.
        /// </summary>
        public int PollInterval
        {
            get => GetBaggedField<int>();
            set => SetBaggedField(value);
        }

        /// <summary>
        /// Gets the pool interval range.
        /// </summary>
        public InclusiveRange<int> PoolIntervalRange { get; } = new InclusiveRange<int>(
            SlmpSettings.PollratemsMinValue,
            SlmpSettings.PollratemsMaxValue);

        /// <summary>
        /// Gets or sets the network number.
        /// </summary>
        public int NetworkNumber
        {
            get => GetBaggedField<int>();
            set => SetBaggedField(value);
        }

        /// <summary>
        /// Gets NetworkNumberRange range
        /// </summary>
        public InclusiveRange<int> NetworkNumberRange { get; } = new InclusiveRange<int>(1, 239);

        /// <summary>
        /// Gets or sets PCNumber.
        /// </summary>
        public byte PCNumber
        {
            get => GetBaggedField<byte>();
            set => SetBaggedField(value);
        }

        /// <summary>
        /// Gets or sets the selected type of destination.
        /// </summary>
        public SlmpDestinationModuleType SelectedDestinationModule
        {
            get => GetBaggedField<SlmpDestinationModuleType>();
            set => SetBaggedField(value);
        }

        /// <summary>
        /// Gets SlmpDestinationModuleType.
        /// </summary>
        public IEnumerable<SlmpDestinationModuleType> AvailableDestinationModules { get; } = new[]
        {
            SlmpDestinationModuleType.LocalStation,
            SlmpDestinationModuleType.DisableHeader,
            SlmpDestinationModuleType.ForwardToMultiDropStation,
        };

        /// <summary>
        /// Gets the reset to default values command.
        /// </summary>
        public DelegateCommand ResetToDefaultValuesCommand { get; } = new DelegateCommand();

        /// <summary>
        /// Restores defaults field by field; HostPort still passes through the clamp in its setter.
        /// </summary>
        private void ResetToDefaultValuesCommandCallback()
        {
            Addressing.SelectedConfiguration = AvailableControllerConfigurations.IQ_RQL;
            HostPort = 12288;
            TimeoutInMs = 1000;
            PollInterval = 1000;
            PlcAddress = DefaultPlcAddress;
            ShouldConnectToRemoteStation = false;
            // Called explicitly because the ShouldConnectToRemoteStation setter resets the address
            // only when its value changes; if the flag was already false, the remote fields could
            // otherwise keep non-local values.
            ResetRemoteStationAddress();
        }

        /// <summary>
        /// True only when all three fields hold exactly the values written by
        /// ResetRemoteStationAddress. LoadSettings uses it to derive ShouldConnectToRemoteStation,
        /// so a loaded StationId of 255 with NetworkId 1 counts as remote and turns the flag on.
        /// </summary>
        private bool IsLocalStation()
        {
            return PCNumber == 255
                && NetworkNumber == 0
                && SelectedDestinationModule == SlmpDestinationModuleType.LocalStation;
        }

        /// <summary>
        /// These three values are the ones IsLocalStation checks for, so changing one here requires
        /// changing it there as well.
        /// </summary>
        private void ResetRemoteStationAddress()
        {
            PCNumber = 255;
            NetworkNumber = 0;
            SelectedDestinationModule = SlmpDestinationModuleType.LocalStation;
        }

        /// <summary>
        /// Changes inside Addressing trigger the same revalidation as changes to this view model's
        /// own properties.
        /// </summary>
        private void OnAddressingChanged(object sender, EventArgs e)
        {
            NotifyValidationNeeded();
        }

        /// <inheritdoc/>
        protected override void OnAfterPropertyChanged(string propertyName)
        {
            NotifyValidationNeeded();
        }

        /// <inheritdoc/>
        protected override void ValidateProtocolProperties(FfpValidation validationResult)
        {
            // The message is looked up once from the SLMP error id and reused by whichever case
            // matches; for SettingsValid it is fetched but never added.
            string errorMessage = FfpValidationErrorStrings
                .GetLocalizedErrorString(validationResult.SlmpSettingsError);

            // Validate acceptable errors
            switch (validationResult.SlmpSettingsError)
            {
                case FfpValidation.SlmpSettingsErrorId.SettingsValid:
                    break;

                case FfpValidation.SlmpSettingsErrorId.TimeoutOutOfRange:
                    Errors.Add(nameof(TimeoutInMs), errorMessage);
                    break;

                case FfpValidation.SlmpSettingsErrorId.PollRateOutOfRange:
                    Errors.Add(nameof(PollInterval), errorMessage);
                    break;

                case FfpValidation.SlmpSettingsErrorId.PortOutOfRange:
                    Errors.Add(nameof(HostPort), errorMessage);
                    break;

                case FfpValidation.SlmpSettingsErrorId.PlcTypeNotSupported:
                    Errors.Add(nameof(Addressing), errorMessage);
                    break;

                case FfpValidation.SlmpSettingsErrorId.PlcAddressNotAssigned:
                case FfpValidation.SlmpSettingsErrorId.PlcAddressInvalid:
                    Errors.Add(nameof(PlcAddress), errorMessage);
                    break;

                // The error id does not say which part of the remote address is wrong, so all
                // three related properties are marked.
                case FfpValidation.SlmpSettingsErrorId.RemoteStationAddressOutOfRange:
                    Errors.Add(nameof(NetworkNumber), errorMessage);
                    Errors.Add(nameof(SelectedDestinationModule), errorMessage);
                    Errors.Add(nameof(PCNumber), errorMessage);
                    break;

                // Any SLMP error id not listed above is reported as a general error rather than
                // against a property.
                default:
                    Errors.AddGeneralError(errorMessage);
                    break;
            }

            // Validate mapped block error
            switch (validationResult.MappedBlockError)
            {
                case FfpValidation.MappedBlockErrorId.MappedBlockValid:
                    break;

                default:
                    // Mapped block errors are checked independently of the SLMP error, so both can
                    // be reported at once, and a mapped block error is always reported as a
                    // general error.
                    string mappedError = FfpValidationErrorStrings
                        .GetLocalizedErrorString(validationResult.MappedBlockError);
                    Errors.AddGeneralError(mappedError);
                    break;
            }
        }

        /// <inheritdoc/>
        public override void LoadSettings(FfpSettings settings)
        {
            // On null input the defaults are applied and AppliedSettings is left unchanged.
            if (settings == null)
            {
                ResetToDefaultValuesCommand.Invoke();
                return;
            }

            try
            {
                // A missing SlmpSettings is replaced by a new default instance, whose PlcType then
                // decides between loading and resetting.
                SlmpSettings smlpSettings = settings.SlmpSettings ?? new SlmpSettings();
                // Any guarantees the following First finds a match, so First cannot throw here.
                if (Addressing.AvailableConfigurations.Any(c => c.Id == smlpSettings.PlcType))
                {
                    Addressing.SelectedConfiguration = Addressing.AvailableConfigurations
                        .First(c => c.Id == smlpSettings.PlcType);

                    PollInterval = smlpSettings.PollrateMs;
                    TimeoutInMs = smlpSettings.TimeoutMs;
                    PlcAddress = smlpSettings.PlcAddress.IpAddress;
                    HostPort = smlpSettings.PlcAddress.Port;
                    SlmpSettings.RemoteStationAddress destAddress = smlpSettings.RemoteAddress;
                    // When RemoteAddress is null, the remote fields keep their current values and
                    // IsLocalStation is evaluated on those.
                    if (destAddress != null)
                    {
                        // ModuleIo is cast straight to the enum, without checking it against
                        // AvailableDestinationModules.
                        SelectedDestinationModule = (SlmpDestinationModuleType)destAddress.ModuleIo;
                        NetworkNumber = destAddress.NetworkId;
                        PCNumber = destAddress.StationId;
                    }

                    // Derived after the remote fields are set, so setting it to false here cannot
                    // overwrite the loaded values, because they already equal the local-station
                    // values.
                    ShouldConnectToRemoteStation = !IsLocalStation();
                    Addressing.LoadMappedBlocks(settings.SlmpSettings.MappedBlockList);
                }
                else
                {
                    ResetToDefaultValuesCommand.Invoke();
                }
            }
            catch (Exception)
            {
                // Properties assigned before the exception are overwritten by the defaults, so a
                // failed load never leaves a partly loaded state.
                ResetToDefaultValuesCommand.Invoke();
            }

            // The copy is taken from the input even when the defaults were applied instead, so
            // AppliedSettings can differ from the displayed values.
            AppliedSettings = settings.Copy();
        }

        /// <inheritdoc/>
        public override void StoreSettings(FfpSettings settings)
        {
            settings.ProtocolType = FfpType.Slmp;

            var ffpSettings = settings;
            // RemoteAddress is always written, and ShouldConnectToRemoteStation itself is not
            // stored; on the next load it is recomputed from these remote fields.
            var newSlmpSettings = new SlmpSettings
            {
                PlcType = Addressing.SelectedConfiguration.Id,
                PollrateMs = PollInterval,
                TimeoutMs = TimeoutInMs,
                PlcAddress = new SlmpSettings.TargetAddress
                {
                    IpAddress = PlcAddress,
                    Family = 2,
                    Port = HostPort,
                },
                RemoteAddress = new SlmpSettings.RemoteStationAddress
                {
                    ModuleIo = (int)SelectedDestinationModule,
                    DestinationStationId = 0,
                    NetworkId = NetworkNumber,
                    StationId = PCNumber,
                },
                MappedBlockList = Addressing.GetMappedBlocks(),
            };

            // The whole SlmpSettings object is replaced; apart from ProtocolType, the rest of
            // settings is left as it was.
            ffpSettings.SlmpSettings = newSlmpSettings;
        }
    }
}
