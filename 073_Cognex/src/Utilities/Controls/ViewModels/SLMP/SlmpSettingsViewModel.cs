/*
 * Edits the SLMP section of a factory-protocol settings object. LoadSettings copies an
 * FfpSettings' SLMP data into bagged properties and the Addressing child view model, and
 * StoreSettings writes those values back into a new SlmpSettings. Any property change calls
 * NotifyValidationNeeded, and ValidateProtocolProperties then maps the returned error ids onto the
 * properties the view marks as invalid. Null settings, an unknown PLC type, or an exception while
 * loading all invoke the reset command, which restores the default PLC type, port, timings,
 * address and local-station routing.
 */
using Cognex.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

using Cognex.Utilities.Sdk.InSightController;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Controls.ViewModels.Common.IpAddresses;
using Cognex.Foundations.Wpf.Helpers;

namespace Cognex.Utilities.Controls.ViewModels.SLMP
{
    public class SlmpSettingsViewModel : BaseFactoryProtocolViewModel
    {
        private static readonly IPAddress DefaultPlcAddress = IPAddress.Any;

        /// <summary>
        /// The constructor only wires the command and sets no defaults, so values come from
        /// LoadSettings or from invoking the reset command.
        /// </summary>
        public SlmpSettingsViewModel()
        {
            ResetToDefaultValuesCommand = new DelegateCommand(ResetToDefaultValues);
        }

        //when properties changed, trigger the revalidation of the ffp settings overall
        protected override void OnAfterPropertyChanged(string propertyName)
        {
            //notify
            NotifyValidationNeeded();
        }

        //when validation is triggered, fetch the validation results from the
        //passed 
        protected override void ValidateProtocolProperties(FfpValidation validationResult)
        {
            // The description is looked up for every error, including None, but it is only
            // recorded when the switch picks a field or a general error.
            FfpValidation.SlmpSettingsErrorId error = validationResult.SlmpSettingsError;
            string description = FfpValidationErrorStrings.GetLocalizedErrorString(error);

            switch (error)
            {
                case FfpValidation.SlmpSettingsErrorId.None:
                    break;

                case FfpValidation.SlmpSettingsErrorId.PlcAddressWasNull:
                case FfpValidation.SlmpSettingsErrorId.InvalidPlcAddress:
                    Errors.Add(nameof(PlcAddress), description);
                    break;

                case FfpValidation.SlmpSettingsErrorId.TimeoutNotPositive:
                    Errors.Add(nameof(TimeoutInMs), description);
                    break;

                case FfpValidation.SlmpSettingsErrorId.PollrateOutOfRange:
                    Errors.Add(nameof(PollInterval), description);
                    break;

                case FfpValidation.SlmpSettingsErrorId.InvalidPort:
                    Errors.Add(nameof(HostPort), description);
                    break;

                case FfpValidation.SlmpSettingsErrorId.InvalidPlcType:
                    Errors.Add(nameof(Addressing), description);
                    break;

                // The validation result does not say which routing value is wrong, so all three
                // routing fields are flagged with the same message.
                case FfpValidation.SlmpSettingsErrorId.InvalidModuleAddress:
                    Errors.Add(nameof(NetworkNumber), description);
                    Errors.Add(nameof(SelectedDestinationModule), description);
                    Errors.Add(nameof(PCNumber), description);
                    break;

                // Error ids not listed above are shown as a general error that is not tied to any
                // field.
                default:
                    Errors.AddGeneralError(description);
                    break;
            }

            string mappedBlockDescription = FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.MappedBlockError);
            FfpValidation.MappedBlockErrorId mappedBlockError = validationResult.MappedBlockError;

            // Mapped-block errors are checked separately from the SLMP error, so one validation
            // pass can report both.
            if (mappedBlockError != FfpValidation.MappedBlockErrorId.None)
                Errors.AddGeneralError(mappedBlockDescription);
        }

        public override void LoadSettings(FfpSettings settings)
        {
            // On null input the method returns early, before AppliedSettings is assigned, so the
            // previously applied copy is kept.
            if (settings is null)
            {
                ResetToDefaultValuesCommand.Invoke();
                return;
            }

            try
            {
                // A missing SLMP section is replaced with a new SlmpSettings, and its PlcType then
                // decides whether loading goes on or the values are reset.
                var smlpSettings = settings.SlmpSettings ?? new SlmpSettings();

                // A PLC type with no matching configuration resets the values, but AppliedSettings
                // is still set below from the input.
                if (!Addressing.AvailableConfigurations.Any(c => c.Id == smlpSettings.PlcType))
                    ResetToDefaultValuesCommand.Invoke();
                else
                {
                    Addressing.SelectedConfiguration = Addressing.AvailableConfigurations.First(c => c.Id == smlpSettings.PlcType);

                    PollInterval = smlpSettings.PollrateMs;
                    TimeoutInMs = smlpSettings.TimeoutMs;

                    // A null PlcAddress throws NullReferenceException here, which the catch turns
                    // into a reset.
                    PlcAddress = smlpSettings.PlcAddress.IpAddress;
                    HostPort = smlpSettings.PlcAddress.Port;

                    var remoteAddress = smlpSettings.RemoteAddress;

                    // Without a remote address the three routing fields keep their current values.
                    if (remoteAddress != null)
                    {
                        SelectedDestinationModule = (SlmpDestinationModuleType)remoteAddress.ModuleIo;
                        NetworkNumber = remoteAddress.NetworkId;
                        PCNumber = remoteAddress.StationId;
                    }

                    // The flag is true unless the routing equals the local-station triple of PC
                    // 255, network 0 and LocalStation. For example, PC 3 on network 1 gives true,
                    // so the setter leaves those values alone.
                    ShouldConnectToRemoteStation = !IsLocalStation();
                    Addressing.LoadMappedBlocks(settings.SlmpSettings.MappedBlockList);
                }
            }
            catch (Exception)
            {
                 ResetToDefaultValuesCommand.Invoke();
            }

            //save applied setting
            AppliedSettings = settings.Copy();
        }

        /// <summary>
        /// Writes into the caller's object in place, replacing its protocol type and its whole SLMP
        /// section. Addressing.SelectedConfiguration must be non-null.
        /// </summary>
        public override void StoreSettings(FfpSettings settings)
        {
            settings.ProtocolType = FfpType.Slmp;

            var ffpSettings = settings;
            var slmpSettings = new SlmpSettings();

            slmpSettings.PlcType = Addressing.SelectedConfiguration.Id;
            slmpSettings.PollrateMs = PollInterval;
            slmpSettings.TimeoutMs = TimeoutInMs;
            // The address family is always stored as IPv4.
            slmpSettings.PlcAddress = new SlmpSettings.TargetAddress() {
                IpAddress= PlcAddress, Family=(int)AddressFamily.InterNetwork, Port=HostPort
            };
            
            // DestinationStationId is always 0. Routing values are stored even when only the local
            // station is used.
            var remoteAddress = new SlmpSettings.RemoteStationAddress() { ModuleIo=(int)SelectedDestinationModule, 
                                                                    DestinationStationId=0, NetworkId=NetworkNumber };
            remoteAddress.StationId = PCNumber;

            slmpSettings.RemoteAddress = remoteAddress;

            slmpSettings.MappedBlockList = Addressing.GetMappedBlocks();

            ffpSettings.SlmpSettings = slmpSettings;
        }

        /// <summary>
        /// Lets internal callers use the protected Broadcast of the base class.
        /// </summary>
        internal Task<bool> BroadcastToOthers(CompletableViewModel viewModel) => base.Broadcast(viewModel);

        public SlmpDeviceAddressingViewModel Addressing { get; } = new SlmpDeviceAddressingViewModel();
        
        public IPAddress PlcAddress { get => GetBaggedField<IPAddress>(); set => SetBaggedField(value); }
        /// <summary>
        /// Out-of-range ports are clamped into the IP port range instead of being flagged, so a
        /// value above the range is stored as the upper bound.
        /// </summary>
        public int HostPort { get => GetBaggedField<int>(); set => SetBaggedField(HostPortRange.Clamp(value)); }
        public InclusiveRange<int> HostPortRange { get; } = Ranges.IpPortRange;

        public bool ShouldConnectToRemoteStation { get => GetBaggedField<bool>(); 
                                                            // Only when SetBaggedField returns true and the new
                                                            // value is false does the setter rewrite the routing
                                                            // to the local station. Switching to remote leaves
                                                            // the routing fields unchanged.
                                                            set { if (SetBaggedField(value) && !value) UpdateSelectedStationBasedOnIoType(); } }
        
        public int TimeoutInMs { get => GetBaggedField<int>(); set => SetBaggedField(value); }
        public Cognex.Utilities.Controls.ViewModels.Common.InclusiveRange<int> TimeoutRange { get; } = Ranges.TimeoutRange;

        public int PollInterval { get => GetBaggedField<int>(); set => SetBaggedField(value); }
        public Cognex.Utilities.Controls.ViewModels.Common.InclusiveRange<int> PoolIntervalRange { get; } = Ranges.PollIntervalRange;

        public int NetworkNumber { get => GetBaggedField<int>(); set => SetBaggedField(value); }
        public Cognex.Utilities.Controls.ViewModels.Common.InclusiveRange<int> NetworkNumberRange { get; } = Ranges.NetworkNumberRange;

        public byte PCNumber { get => GetBaggedField<byte>(); set => SetBaggedField(value); }

        public SlmpDestinationModuleType SelectedDestinationModule { get => GetBaggedField<SlmpDestinationModuleType>(); set => SetBaggedField(value); }
        /// <summary>
        /// A fixed array of every SlmpDestinationModuleType value, built once per instance.
        /// </summary>
        public IEnumerable<SlmpDestinationModuleType> AvailableDestinationModules { get; } = Enum.GetValues(typeof(SlmpDestinationModuleType)).Cast<SlmpDestinationModuleType>().ToArray();

        public DelegateCommand ResetToDefaultValuesCommand { get; }

        private void ResetToDefaultValues()
        {
            //set everything to default
            Addressing.SelectedConfiguration = AvailableControllerConfigurations.IQ_RQL;

            HostPort = 12288;
            TimeoutInMs = 1000;
            PollInterval = 1000;
            PlcAddress = DefaultPlcAddress;

            // If the flag was already false, this setter may not rewrite the routing, so the
            // explicit call below makes sure the local-station values are set.
            ShouldConnectToRemoteStation = false;

            UpdateSelectedStationBasedOnIoType();
        }

        private bool IsLocalStation()
        {
            // All three values must match exactly. Any other combination counts as a remote
            // station.
            return PCNumber == 255 && NetworkNumber == 0 && SelectedDestinationModule == SlmpDestinationModuleType.LocalStation;
        }
        
        private void UpdateSelectedStationBasedOnIoType()
        {
            PCNumber = 255;
            NetworkNumber = 0;
            SelectedDestinationModule = SlmpDestinationModuleType.LocalStation;
        }

        private void OnSettingsChanged(object sender, EventArgs e)
        {
            NotifyValidationNeeded();
        }
    }
}
