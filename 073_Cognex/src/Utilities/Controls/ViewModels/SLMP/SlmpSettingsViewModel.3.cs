/*
 * View model for the SLMP protocol settings page, keeping PLC type, PLC address, port, poll
 * interval, timeout and remote-station fields in bagged properties. LoadSettings copies an
 * FfpSettings into these properties, or falls back to defaults. StoreSettings builds a fresh
 * SlmpSettings from them. Every property change, and every ValidationNeeded event raised by
 * Addressing, calls NotifyValidationNeeded. ValidateProtocolProperties then turns the returned
 * error ids into entries in Errors, keyed by property name or added as general errors. Turning the
 * remote-station switch off puts network, PC number and module back to the local-station triple
 * that IsLocalStation recognises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using Cognex.Foundations.Mvvm.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Controls.ViewModels.Factory;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels.SLMP
{
    public class SlmpSettingsViewModel : BaseFactoryProtocolViewModel
    {
        private static readonly IPAddress DefaultPlcAddress = IPAddress.Any;

        /// <summary>
        /// Addressing must exist before ResetToDefaultValues runs, because the reset assigns
        /// Addressing.SelectedConfiguration.
        /// </summary>
        public SlmpSettingsViewModel()
        {
            Addressing = new SlmpDeviceAddressingViewModel();
            Addressing.ValidationNeeded += OnAddressingValidationNeeded;
            ResetToDefaultValuesCommand = new DelegateCommand(ResetToDefaultValues);
            PlcAddress = IPAddress.Any;
            ResetToDefaultValues();
        }

        /// <summary>
        /// Runs after every bagged property change, so each setter call, including the many made by
        /// a reset or load, asks for fresh validation.
        /// </summary>
        protected override void OnAfterPropertyChanged(string propertyName)
        {
            NotifyValidationNeeded();
        }

        /// <summary>
        /// The two switches are independent, so one result can report both an SLMP settings error
        /// and a mapped-block error at once.
        /// </summary>
        protected override void ValidateProtocolProperties(FfpValidation validationResult)
        {
            switch (validationResult.SlmpSettingsError)
            {
                case FfpValidation.SlmpSettingsErrorId.None:
                    break;
                case FfpValidation.SlmpSettingsErrorId.UknownError:
                    Errors.Add("SlmpSettingsError", FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError));
                    break;
                case FfpValidation.SlmpSettingsErrorId.TimeoutRangeError:
                    Errors.Add(nameof(TimeoutInMs), FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError));
                    break;
                case FfpValidation.SlmpSettingsErrorId.PollPeriodRangeError:
                    Errors.Add(nameof(PollInterval), FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError));
                    break;
                case FfpValidation.SlmpSettingsErrorId.InvalidPlcAddress:
                case FfpValidation.SlmpSettingsErrorId.PlcAddressUnreachable:
                    Errors.Add(nameof(PlcAddress), FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError));
                    break;
                case FfpValidation.SlmpSettingsErrorId.ControllerPortAlreadyUsed:
                    Errors.Add(nameof(HostPort), FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError));
                    break;
                // A bad station number cannot be pinned to one field, so the same message is
                // attached to all three remote-station inputs.
                case FfpValidation.SlmpSettingsErrorId.BadStationNumber:
                    Errors.Add(nameof(NetworkNumber), FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError));
                    Errors.Add(nameof(SelectedDestinationModule), FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError));
                    Errors.Add(nameof(PCNumber), FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError));
                    break;
                // These errors, and any id not listed, have no single matching field, so they are
                // shown as general errors.
                case FfpValidation.SlmpSettingsErrorId.RemoteNotSupportedByPlcType:
                case FfpValidation.SlmpSettingsErrorId.ConnectionCheckFailed:
                default:
                    Errors.AddGeneralError(FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError));
                    break;
            }

            // Every mapped-block error ends up as a general error, because the block rows are held
            // in Addressing rather than here.
            switch (validationResult.MappedBlockError)
            {
                case FfpValidation.MappedBlockErrorId.None:
                    break;
                case FfpValidation.MappedBlockErrorId.UnknownError:
                    Errors.AddGeneralError(FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.MappedBlockError));
                    break;
                case FfpValidation.MappedBlockErrorId.OutputAddressOutOfRange:
                case FfpValidation.MappedBlockErrorId.InputAddressOutOfRange:
                    Errors.AddGeneralError(FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.MappedBlockError));
                    break;
                default:
                    Errors.AddGeneralError(FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.MappedBlockError));
                    break;
            }
        }

        /// <summary>
        /// A null argument resets to defaults and returns before AppliedSettings is touched. Every
        /// other path, including a failed load, finishes by recording AppliedSettings.
        /// </summary>
        public override void LoadSettings(FfpSettings settings)
        {
            if (settings is null)
            {
                ResetToDefaultValuesCommand.Invoke();
                return;
            }

            try
            {
                var smlpSettings = settings.SlmpSettings ?? new SlmpSettings();

                // A PLC type outside AvailableConfigurations is not partly applied; all fields
                // revert to defaults instead.
                if (!Addressing.AvailableConfigurations.Any(c => c.Id == smlpSettings.PlcType))
                {
                    ResetToDefaultValuesCommand.Invoke();
                }
                else
                {
                    Addressing.SelectedConfiguration = Addressing.AvailableConfigurations.First(c => c.Id == smlpSettings.PlcType);

                    PollInterval = smlpSettings.PollrateMs;

                    TimeoutInMs = smlpSettings.TimeoutMs;

                    PlcAddress = smlpSettings.PlcAddress.IpAddress;
                    // HostPort clamps on set, so a stored port outside HostPortRange is loaded as
                    // the nearest bound.
                    HostPort = smlpSettings.PlcAddress.Port;

                    var remoteAddress = smlpSettings.RemoteAddress;
                    // When no remote address is stored, the remote-station fields keep their
                    // current values.
                    if (remoteAddress is not null)
                    {
                        SelectedDestinationModule = (SlmpDestinationModuleType)remoteAddress.ModuleIo;
                        NetworkNumber = remoteAddress.NetworkId;
                        PCNumber = remoteAddress.StationId;
                    }

                    // This must follow the remote-field assignments. With 255/0/LocalStation the
                    // switch becomes false. A switch to false only calls ResetRemoteStation when
                    // the value changes, and that rewrites the same triple.
                    ShouldConnectToRemoteStation = !IsLocalStation();

                    Addressing.LoadMappedBlocks(settings.SlmpSettings.MappedBlockList);
                }
            }
            catch (Exception)
            {
                // Any exception during loading replaces the values applied so far with the
                // defaults.
                ResetToDefaultValuesCommand.Invoke();
            }

            // Even after a reset to defaults, AppliedSettings holds a copy of the settings that
            // were passed in.
            AppliedSettings = settings.Copy();
        }

        /// <summary>
        /// Replaces settings.SlmpSettings completely. The remote address is always written, and
        /// holds the local-station triple when the remote switch is off.
        /// </summary>
        public override void StoreSettings(FfpSettings settings)
        {
            settings.ProtocolType = FfpType.Slmp;

            var slmpSettings = new SlmpSettings()
            {
                PlcType = Addressing.SelectedConfiguration.Id,
                PollrateMs = PollInterval,
                TimeoutMs = TimeoutInMs,
                PlcAddress = new SlmpSettings.TargetAddress
                {
                    IpAddress = PlcAddress,
                    Family = ((int)AddressFamily.InterNetwork),
                    Port = HostPort
                },
                RemoteAddress = new SlmpSettings.RemoteStationAddress
                {
                    ModuleIo = ((int)SelectedDestinationModule),
                    DestinationStationId = 0,
                    NetworkId = NetworkNumber,
                    StationId = PCNumber
                },
                MappedBlockList = Addressing.GetMappedBlocks()
            };

            settings.SlmpSettings = slmpSettings;
        }

        public SlmpDeviceAddressingViewModel Addressing { get; }

        public IPAddress PlcAddress
        {
            get => GetBaggedField<IPAddress>();
            set => SetBaggedField(value);
        }

        public int HostPort
        {
            get => GetBaggedField<int>();
            // Out-of-range ports are replaced by the nearest bound before being stored.
            set => SetBaggedField(HostPortRange.Clamp(value));
        }

        public InclusiveRange<int> HostPortRange { get; } = HostPortDefaults.Range;

        public bool ShouldConnectToRemoteStation
        {
            get => GetBaggedField<bool>();
            set
            {
                // Setting true, or setting an unchanged value, leaves the remote fields alone.
                // Only a real change to false clears them.
                var changed = SetBaggedField(value);
                if (!changed || value)
                {
                    return;
                }

                ResetRemoteStation();
            }
        }

        public int TimeoutInMs
        {
            get => GetBaggedField<int>();
            // Unlike HostPort, the timeout and poll interval are not clamped; out-of-range values
            // are left for validation to report as range errors.
            set => SetBaggedField(value);
        }

        public InclusiveRange<int> TimeoutRange { get; } = TimeoutDefaults.Range;

        public int PollInterval
        {
            get => GetBaggedField<int>();
            set => SetBaggedField(value);
        }

        public InclusiveRange<int> PoolIntervalRange { get; } = PollIntervalDefaults.Range;

        public int NetworkNumber
        {
            get => GetBaggedField<int>();
            set => SetBaggedField(value);
        }

        public InclusiveRange<int> NetworkNumberRange { get; } = NetworkNumberDefaults.Range;

        public byte PCNumber
        {
            get => GetBaggedField<byte>();
            set => SetBaggedField(value);
        }

        public SlmpDestinationModuleType SelectedDestinationModule
        {
            get => GetBaggedField<SlmpDestinationModuleType>();
            set => SetBaggedField(value);
        }

        public IEnumerable<SlmpDestinationModuleType> AvailableDestinationModules { get; } = SlmpDestinationModuleType.LocalStation.GetValues();

        public DelegateCommand ResetToDefaultValuesCommand { get; }

        private void ResetToDefaultValues()
        {
            Addressing.SelectedConfiguration = AvailableControllerConfigurations.IQ_RQL;

            PlcAddress = DefaultPlcAddress;
            ShouldConnectToRemoteStation = false;
            HostPort = 12288;
            PollInterval = 1000;
            TimeoutInMs = 1000;
            // An explicit call is needed because setting the switch to false only resets the
            // remote fields when it was previously true.
            ResetRemoteStation();
        }

        /// <summary>
        /// All three values must match for the station to count as local; for example, PC number
        /// 255 with network 1 counts as remote.
        /// </summary>
        private bool IsLocalStation() => PCNumber == 255 && NetworkNumber == 0 && SelectedDestinationModule == SlmpDestinationModuleType.LocalStation;

        /// <summary>
        /// Writes exactly the triple that IsLocalStation tests for, so after this the station
        /// counts as local.
        /// </summary>
        private void ResetRemoteStation()
        {
            NetworkNumber = 0;
            PCNumber = 255;
            SelectedDestinationModule = SlmpDestinationModuleType.LocalStation;
        }

        /// <summary>
        /// Forwards validation requests from Addressing, so changes to the PLC configuration or
        /// mapped blocks also trigger validation.
        /// </summary>
        private void OnAddressingValidationNeeded(object sender, EventArgs e)
        {
            NotifyValidationNeeded();
        }
    }
}
