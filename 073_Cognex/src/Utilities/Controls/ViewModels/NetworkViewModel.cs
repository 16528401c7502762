/*
 * Runs the network-configuration dialog for one discovered device. Initialize starts a background
 * pass that resolves the device, may load its secure-connection settings, and copies its current
 * NetworkSettings into the editable properties. The user edits those properties and can pull
 * values from the PC adapter the device was found through. The primary operation then validates
 * them, builds a NetworkSettings with ToNetworkSettings and sends it through the network service,
 * prompting for credentials and retrying after authentication failures. The networkSettings field
 * keeps the device's values as read at start and is the baseline for DHCP mode, so it must be set
 * before IpAddressSource changes or the operation runs.
 */
namespace Cognex.Utilities.Controls.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Cognex.Foundations.Mvvm.Common;
    using Cognex.Foundations.Wpf.UserSettings;
    using Cognex.Mvvm;
    using Cognex.Utilities.Controls.ViewModels.Common;
    using Cognex.Utilities.Controls.ViewModels.Extensions;
    using Cognex.Utilities.Controls.ViewModels.Properties;
    using Cognex.Utilities.Sdk;
    using Cognex.Utilities.Sdk.InSightController;
    using Cognex.Utilities.Sdk.Internal;

    /// <summary>
    /// View model for network configuration.
    /// </summary>
    public class NetworkViewModel : ValidationDebouncingViewModel
    {
        /// <summary>
        /// Command used to copy the network settings from a PC
        /// </summary>
        private readonly DelegateCommand copySettingsFromPcCommand;

        /// <summary>
        /// The service used for resolving InSight cameras with default credentials.
        /// </summary>
        private readonly ISecureConnectionConfigurationService secureConfigService;

        /// <summary>
        /// Backing field for the network settings.
        /// </summary>
        private NetworkSettings networkSettings;

        /// <summary>
        /// Backing field for the secure service settings.
        /// </summary>
        private InSightControllerSecureConnectionSettings secureConnectionSettings;

        /// <summary>
        /// Backing field for the heading.
        /// </summary>
        private readonly string heading = Resources.NetworkConfiguration;

        /// <summary>
        /// Backing field for the host name.
        /// </summary>
        private string hostName;

        /// <summary>
        /// Backing field for the IP Source.
        /// </summary>
        private IpAddressSource ipAddressSource;

        /// <summary>
        /// Backing field for the device ip address.
        /// </summary>
        private IPAddress address;

        /// <summary>
        /// Backing field for the device subnet mask.
        /// </summary>
        private IPAddress subnetMask;

        /// <summary>
        /// Backing field for the device default gateway.
        /// </summary>
        private IPAddress defaultGateway;

        /// <summary>
        /// Back field for the device DNS server.
        /// </summary>
        private IPAddress dnsServer;

        /// <summary>
        /// Back Field for the device Domain
        /// </summary>
        private string domain;

        /// <summary>
        /// Gets the view model heading.
        /// </summary>
        public override string Heading => this.heading;

        /// <summary>
        /// Gets or sets the device host name.
        /// </summary>
        public string HostName
        {
            get => this.hostName;
            set
            {
                // Checked before SetField so an unchanged value raises no notification.
                if (this.hostName != value)
                {
                    // A null value is stored as an empty string, so later length checks and
                    // indexing in ValidateHostName never see null.
                    this.SetField(ref this.hostName, value ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the maximum host name size
        /// </summary>
        public int MaxHostName { get => this.GetNetworkService().MaxHostName; }

        /// <summary>
        /// Gets or sets the IP address assignment state of the device.
        /// </summary>
        public IpAddressSource IpAddressSource
        {
            get => this.ipAddressSource;
            set
            {
                // SetField reports whether the value changed; when it did not, the field defaults
                // below are left alone.
                if (!this.SetField(ref this.ipAddressSource, value))
                {
                    return;
                }

                if (this.ipAddressSource == IpAddressSource.Static)
                {
                    // Assign defaults
                    this.DefaultGateway = IPAddress.Any;
                    this.DnsServer = IPAddress.Any;

                    // When the device currently uses DHCP, the address comes from
                    // NetworkUtilities.SetIPField applied to the device's address and mask instead
                    // of the plain DHCP lease.
                    if (this.networkSettings.DhcpEnabled)
                    {
                        this.Address = NetworkUtilities.SetIPField(this.networkSettings.IPAddress, this.networkSettings.SubnetMask);
                    }
                    else
                    {
                        this.Address = this.networkSettings.IPAddress;
                    }

                    return;
                }

                // Switching back to DHCP restores the device's read values only if the device
                // itself is on DHCP; for a statically configured device the edited fields stay as
                // typed.
                if (!this.networkSettings.DhcpEnabled)
                {
                    return;
                }

                // This setter dereferences networkSettings, so it must already hold the device's
                // settings; OneTimeBackgroundInitialize assigns it before setting IpAddressSource.
                this.Address = this.networkSettings.IPAddress;
                this.SubnetMask = this.networkSettings.SubnetMask;

                this.DefaultGateway = this.networkSettings.DefaultGateway;

                this.DnsServer = this.networkSettings.DnsServer;
            }
        }

        /// <summary>
        /// Gets or sets the device IP address.
        /// </summary>
        public IPAddress Address
        {
            get => this.address;
            set => this.SetField(ref this.address, value);
        }

        /// <summary>
        /// Gets or sets the device subnet mask.
        /// </summary>
        public IPAddress SubnetMask
        {
            get => this.subnetMask;
            set => this.SetField(ref this.subnetMask, value);
        }

        /// <summary>
        /// Gets or sets the device default gateway.
        /// </summary>
        public IPAddress DefaultGateway
        {
            get => this.defaultGateway;
            set => this.SetField(ref this.defaultGateway, value);
        }

        /// <summary>
        /// Gets or sets the device DNS Server.
        /// </summary>
        public IPAddress DnsServer
        {
            get => this.dnsServer;
            set => this.SetField(ref this.dnsServer, value);
        }

        /// <summary>
        /// Gets or sets the device Domain
        /// </summary>
        public string Domain
        {
            get => this.domain;
            set => this.SetField(ref this.domain, value);
        }

        /// <summary>
        /// Gets the command used to copy the network settings from a PC.
        /// </summary>
        public ICommand CopySettingsFromPC => this.copySettingsFromPcCommand;

        /// <summary>
        /// Called to initialize the view model.
        /// </summary>
        /// <returns>Task that will be complete when view model is initialized.</returns>
        public override async Task Initialize()
        {
            // The base initialization is awaited first so its state is ready before discovery
            // starts.
            await base.Initialize().ConfigureAwait(true);

            // Called without await on an async void method, so Initialize returns while discovery
            // is still running and exceptions from it are not observed by the caller.
            this.OneTimeBackgroundInitialize();
        }

        /// <summary>
        /// Background operation to initialize the view model.
        /// </summary>
        private async void OneTimeBackgroundInitialize()
        {
            this.Message = Resources.DiscoveringDevices;

            // The operation is disposed on every path out of this block, including the early
            // returns, so the in-progress indicator always ends.
            using (this.OperationsInProgressIndicator.CreateOperation())
            {
                var deviceModel = this.Device.CreateModel();

                // Resolution reports intermediate lists through ResolveProgress; the final list is
                // also passed to it after the checks below.
                var outList = await this.ResolveDevices(new[] { deviceModel }, new Progress<List<DeviceModel>>(this.ResolveProgress)).ConfigureAwait(true);

                // An empty result or a first device that does not support this action ends the
                // dialog with Complete(false) after an informational message.
                if (!outList.Any() || !this.IsActionSupported(outList.First(), true))
                {
                    await this.Broadcast(
                        new InformationalMessageViewModel
                        {
                            Message = Resources.DeviceWasntFoundPleaseCheckYourNetwork,
                            Heading = this.Heading
                        }).ConfigureAwait(true);

                    this.Complete(false);
                    return;
                }

                this.ClearErrorsIfActionSupported(outList, persistChangesToProperties: true);
                this.ResolveProgress(outList);

                // Duplicate devices prompt the user; answering no ends the dialog without loading
                // any settings.
                if (this.Device.DuplicateDevices.Any())
                {
                    var continueResetting = await this.Broadcast(
                        new YesNoPromptViewModel
                        {
                            Message = Resources.APossibleDuplicateIPProblemExistsTheAttemptTo,
                            Heading = this.Heading
                        }).ConfigureAwait(true);

                    if (!continueResetting)
                    {
                        this.Complete(false);
                        return;
                    }
                }

                // Secure settings are fetched only for devices the service supports; otherwise
                // secureConnectionSettings stays null and ConfirmCertificateChange never prompts.
                if (this.secureConfigService.Supports(deviceModel))
                {
                    this.secureConnectionSettings = await this.secureConfigService.GetSettings(
                        new InSightControllerSecureConnectionSettings
                        {
                            Device = deviceModel
                        },
                        new Progress<InSightController>(this.OnInSightProgress),
                        this._cancelSrc.Token).ConfigureAwait(true);
                }

                // Must be assigned before IpAddressSource below, because that setter reads
                // networkSettings.
                this.networkSettings = outList.First().NetworkSettings;

                this.HostName = this.networkSettings.HostName;

                // Setting IpAddressSource may run the setter's defaults; the assignments after it
                // overwrite those defaults with the device's real values, so this order must be
                // kept.
                this.IpAddressSource = this.networkSettings.DhcpEnabled ?
                    IpAddressSource.Dhcp : IpAddressSource.Static;
                this.Address = this.networkSettings.IPAddress;
                this.SubnetMask = this.networkSettings.SubnetMask;

                this.DefaultGateway = this.networkSettings.DefaultGateway ?? IPAddress.None;
                this.DnsServer = this.networkSettings.DnsServer ?? IPAddress.None;
                this.Domain = this.networkSettings.DomainName;
            }

            // Reached only when loading succeeded; the early returns inside the using block skip
            // this message and MarkRevalidate.
            this.Message = string.Format(Resources.SetNetworkConfigurationOn0, this.Device.HostName);
            if (!string.IsNullOrWhiteSpace(this.Device.ViewModelStatus))
            {
                this.Message += Environment.NewLine + this.Device.ViewModelStatus;
            }

            this.MarkRevalidate(false);
        }

        /// <summary>
        /// Called to change the settings on the device.
        /// </summary>
        /// <returns>A task with the operation status on completion.</returns>
        protected override async Task<SingleOperationStatus> OperationImplementationWithExplicitStatus(INetworkService service)
        {
            DeviceModel deviceToChange = null;
            NetworkSettings settings = null;

            // Validation runs again here so errors are current even if debounced validation has
            // not finished.
            await this.Validate().ConfigureAwait(true);
            if (this.HasErrors)
            {
                await this.Broadcast(
                    new InformationalMessageViewModel
                    {
                        Heading = this.Heading,
                        Message = Resources.TheNetworkConfigurationIsNotValid
                    }).ConfigureAwait(true);

                this.Complete(false);
                // Invalid input ends the dialog and reports Complete, not Cancelled.
                return SingleOperationStatus.Complete;
            }

            this.Message = Resources.SettingNetworkConfiguration;

            deviceToChange = this.Device.CreateModel();

            settings = this.ToNetworkSettings();

            // When the service's check on the new settings against the configured subnets returns
            // true, the user must confirm before anything is sent.
            if (service.CheckNetworkSettings(deviceToChange, settings, this._options.Subnets, null))
            {
                var proceed = await this.Broadcast(
                    new YesNoPromptViewModel
                    {
                        Message = Resources.NetworkViewModel_OperationImplementation_,
                        Heading = this.Heading
                    }).ConfigureAwait(true);

                if (!proceed)
                {
                    this.Complete(false);
                    return SingleOperationStatus.Complete;
                }
            }

            // Declining the certificate prompt returns Cancelled without calling Complete, unlike
            // the other exits.
            if (!await this.ConfirmCertificateChange().ConfigureAwait(true))
            {
                return SingleOperationStatus.Cancelled;
            }

            string password = "", username = "";

            // Persisted credentials are used for the first attempt; when none are stored, blank
            // credentials are sent and an authentication failure leads to the prompt below.
            if (UserPersistService.TryGetUserCredentials(ref username, ref password))
            {
                this.UserCredentials.UserName = username;
                this.UserCredentials.Password = password;
                password = null;
            }
            else
            {
                this.UserCredentials.UserName = "";
                this.UserCredentials.Password = "";
            }

            // The loop repeats only after an authentication failure with new credentials entered;
            // success, a declined prompt or any other error leaves it.
            while (true)
            {
                var modelResult = await service.ChangeNetworkSettings(deviceToChange, settings, this.UserCredentials,
                    new Progress<DeviceModel>(this.OnDeviceProgress), this._cancelSrc.Token, false).ConfigureAwait(true);

                if (modelResult.OperationError == null)
                {
                    // Only a change without error sets RefreshRequired.
                    this.RefreshRequired = true;
                    break;
                }

                if (modelResult.OperationError is SdkException ex && ex.ErrorCode == 3) // Need to get the user's credentials
                {
                    // Stored credentials are removed once they fail, so the next run does not
                    // reuse them.
                    UserPersistService.DeleteUserCredentials();

                    if (!await this.PromptForCredentials(new DeviceViewModel(modelResult, null, null), Resources.AuthenticationFailure).ConfigureAwait(true))
                    {
                        this.Complete(false);
                        return SingleOperationStatus.Complete;
                    }

                    this.Message = Resources.SettingNetworkConfiguration;
                    continue;
                }

                // Any other error shows the message the service reported and ends the dialog
                // unsuccessfully.
                await this.Broadcast(
                    new InformationalMessageViewModel
                    {
                        Message = modelResult.OperationErrorMessage,
                        Heading = this.Heading
                    }).ConfigureAwait(true);
                this.Complete(false);
                return SingleOperationStatus.Complete;
            }

            this.Message = Resources.SettingNetworkConfiguration;
            // Complete(true) is reached only after a successful change.
            this.Complete(true);

            return SingleOperationStatus.Complete;
        }

        /// <summary>
        /// Copies the network settings of the PC adapter into the view model.
        /// </summary>
        private void OnCopySettingsFromPc()
        {
            // Null means no adapter could be matched (a message has already been shown) or the PC
            // has no network interfaces.
            var settings = this.GetPcNetworkSettings();

            if (settings == null)
            {
                return;
            }

            // Address is derived with SetIPField from the PC adapter's address and mask rather
            // than copied; HostName and IpAddressSource are left unchanged.
            this.Address = NetworkUtilities.SetIPField(settings.IPAddress, settings.SubnetMask);
            this.SubnetMask = settings.SubnetMask;
            this.DefaultGateway = settings.DefaultGateway ?? IPAddress.None;
            this.DnsServer = settings.DnsServer ?? IPAddress.None;
            this.Domain = settings.DomainName;
        }

        /// <summary>
        /// Reads the settings of the PC adapter through which the device was discovered.
        /// </summary>
        private NetworkSettings GetPcNetworkSettings()
        {
            this.StringToIPAddressConverter(this.networkSettings.IPAddress.ToString());

            NetworkInterface nic = null;
            UnicastIPAddressInformation adapterInfo = null;

            // Every adapter on the PC is listed; only Ethernet and Wi-Fi adapters that are up are
            // then considered.
            var nics = NetworkInterface.GetAllNetworkInterfaces();

            if (nics.Length == 0)
            {
                return null;
            }

            var candidates = nics.Where(candidate =>
                (candidate.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || candidate.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                && candidate.OperationalStatus == OperationalStatus.Up);

            // Each IPv4 unicast address is tested with WasDiscoveredThrough; the break leaves only
            // the inner loop, so when addresses on several adapters match, the last matching
            // adapter is the one used.
            foreach (var candidateNic in candidates)
            {
                var unicastAddresses = candidateNic.GetIPProperties().UnicastAddresses
                    .Where(unicast => unicast.Address.AddressFamily == AddressFamily.InterNetwork);

                foreach (var unicastAddress in unicastAddresses)
                {
                    if (this.Device.WasDiscoveredThrough(unicastAddress.Address))
                    {
                        adapterInfo = unicastAddress;
                        nic = candidateNic;
                        break;
                    }
                }
            }

            if (nic == null)
            {
                // Broadcast is waited on synchronously here because this method is not async.
                this.Broadcast(
                    new InformationalMessageViewModel
                    {
                        Message = Resources.UnableToDetermineANetworkAdapterToCopy,
                        Heading = this.Heading
                    }).Wait();

                return null;
            }

            // Only IPv4 gateways are taken; the first one found is used.
            var gatewayIpAddressInformation = nic.GetIPProperties().GatewayAddresses
                    .Where(ip => ip.Address != null && ip.Address.AddressFamily == AddressFamily.InterNetwork).FirstOrDefault();


            var networkSettings = new NetworkSettings
            {
                DhcpEnabled = nic.GetIPProperties().GetIPv4Properties().IsDhcpEnabled,
                IPAddress = adapterInfo.Address,
                SubnetMask = adapterInfo.IPv4Mask ?? IPAddress.None,
                DefaultGateway = gatewayIpAddressInformation?.Address ?? IPAddress.None,
                DnsServer = nic.GetIPProperties().DnsAddresses.Where(ip => ip.AddressFamily == AddressFamily.InterNetwork).FirstOrDefault(),
                DomainName = nic.GetIPProperties().DnsSuffix,
            };

            return networkSettings;
        }

        private NetworkSettings ToNetworkSettings()
        {
            // In DHCP mode only HostName and DhcpEnabled come from the UI; every address field is
            // copied from the device's read settings, so edits made while DHCP is selected are not
            // sent.
            var isStatic = this.IpAddressSource == IpAddressSource.Static;

            var networkSettings = new NetworkSettings
            {
                HostName = this.HostName,
                DhcpEnabled = !isStatic,
                IPAddress = isStatic ? this.Address : this.networkSettings.IPAddress,
                SubnetMask = isStatic ? this.SubnetMask : this.networkSettings.SubnetMask,
                DefaultGateway = isStatic ? this.DefaultGateway : this.networkSettings.DefaultGateway,
                DnsServer = isStatic ? this.DnsServer : this.networkSettings.DnsServer,
                DomainName = isStatic ? this.Domain : this.networkSettings.DomainName
            };

            return networkSettings;
        }

        private IPAddress StringToIPAddressConverter(String _ipAddressString)
        {
            IPAddress ipAddress;

            // Both the extension check and TryParse must pass; anything else, including an empty
            // string, yields 0.0.0.0.
            if (Cognex.Utilities.Controls.ViewModels.Extensions.Net.IsValidIpAddress(_ipAddressString)
                && IPAddress.TryParse(_ipAddressString, out ipAddress))
            {
                return ipAddress;
            }

            return IPAddress.Any;

        }

        private void OnDeviceProgress(DeviceModel m)
        {
            // The status text changes only when Device.Update accepts the model; an error message
            // takes priority over the status string.
            if (this.Device.Update(m))
            {
                this.ProgressStatus = m.OperationError != null ? m.OperationError.Message : m.OperationStatus;
            }
        }

        private void OnInSightProgress(InSightController m)
        {
            // Same rule as OnDeviceProgress: the controller's error message is shown in place of
            // its status when present.
            this.ProgressStatus = m.Status.Error != null ? m.Status.Error.Message : m.Status.Status;
        }

        /// <summary>
        /// Property used to identify properties to be validated.
        /// </summary>
        protected override string[] PropertyNamesToValidate => new string[]
        {
            nameof(this.HostName),
            nameof(this.IpAddressSource),
            nameof(this.Address),
            nameof(this.SubnetMask),
            nameof(this.DefaultGateway),
            nameof(this.DnsServer),
            nameof(this.Domain),
        };

        /// <summary>
        /// Invalidates the given network settings. Only tested ones are checked.
        /// </summary>
        protected override async Task Validate()
        {
            // All errors are cleared and every validated property is notified first, so messages
            // from the previous pass disappear before new ones are added.
            this.Errors.ClearErrors();
            this.Errors.RaiseErrorChanged(this.PropertyNamesToValidate);

            this.ValidateHostName();

            // Address fields are checked only in Static mode; in DHCP mode their error displays
            // are just refreshed, which after the clear above leaves them empty.
            if (this.IpAddressSource == IpAddressSource.Static)
            {
                await this.ValidateStaticAddressSettings().ConfigureAwait(true);
            }
            else
            {
                this.RaiseNetworkErrorsChanged();
            }
        }

        /// <summary>
        /// Raises the can execute changed event of the commands.
        /// </summary>
        protected override void RaiseCanExecuteChanged()
        {
            // The primary command is cast to BaseDelegateCommand to reach RaiseCanExecuteChanged,
            // which ICommand does not expose.
            this.copySettingsFromPcCommand.RaiseCanExecuteChanged();
            ((BaseDelegateCommand)this.PrimaryOperationCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Validates host name.
        /// </summary>
        private void ValidateHostName()
        {
            string error = null;

            // Checks run in order and the first failure sets the message; blank input is rejected
            // first, so HostName[0] below always has a character.
            if (string.IsNullOrWhiteSpace(this.HostName))
            {
                error = Resources.HostNameCannotBeBlank;
            }
            else if (this.HostName.Length > this.MaxHostName)
            {
                error = string.Format(Resources.HostNameCannotBeLongerThan0CharactersLong, this.MaxHostName);
            }
            else if (!this.GetNetworkService().IsHostNameValid(this.HostName))
            {
                error = Resources.HostNameContainsInvalidCharacters;
            }
            else if (!char.IsLetter(this.HostName[0]))
            {
                error = Resources.HostNameMustStartWithALetter;
            }

            if (!string.IsNullOrWhiteSpace(error))
            {
                this.Errors.Add(nameof(this.HostName), error);

                this.Errors.RaiseErrorChanged(new[] { nameof(this.HostName) });
            }
        }

        /// <summary>
        /// Validates the static address settings.
        /// </summary>
        private async Task ValidateStaticAddressSettings()
        {
            // The IP check is awaited first because it may resolve and ping the address; its
            // result and the mask result decide whether the gateway is checked.
            var hostIpAddressValid = await this.ValidateIpAddress().ConfigureAwait(true);

            var subnetMaskValid = this.ValidateSubnetMask();

            this.ValidateDefaultGateway(hostIpAddressValid, subnetMaskValid);

            this.ValidateDomain();
        }

        /// <summary>
        /// Validates IP addresss
        /// </summary>
        /// <returns>Validation status.</returns>
        private async Task<bool> ValidateIpAddress()
        {
            string error = null;
            bool raiseError = true;

            var networkService = this.GetNetworkService();

            // A host address that fails the extension check against the mask (passing the
            // service's rule on zero addresses) is rejected before any network traffic.
            if (this.IpAddressSource == IpAddressSource.Static
                && !Extensions.Net.IsValidHostIpAddress(this.Address, this.SubnetMask, networkService.IsZeroIpValid))
            {
                error = Resources.IPAddressIsNotValid;
            }
            else
            {
                // The address is resolved as a device; the progress callback is empty because only
                // the final list is used.
                var devices = await networkService.Resolve(
                    new List<string> { this.Address.ToString() },
                    new Progress<List<DeviceModel>>(outList =>
                    {
                    }),
                    this._cancelSrc.Token,
                    null,
                    false,
                    false,
                    false).ConfigureAwait(true);

                var resolvedDevices = devices as DeviceModel[] ?? devices.ToArray();
                if (resolvedDevices.Any())
                {
                    // A device found at this address with a different MAC than the one being
                    // configured means the address is taken; the device itself answering is not an
                    // error.
                    if (this.Device.MacId != resolvedDevices[0].MacAddress)
                    {
                        error = string.Format(Resources.ThisIPAddress0IsAlreadyUsedBy1, this.Address, resolvedDevices[0].HostName);
                    }
                }
                else
                {
                    var pingedAddress = this.Address;

                    // The ping is skipped when the address is the device's current one, since the
                    // device would answer it.
                    if (!pingedAddress.Equals(this.networkSettings.IPAddress))
                    {
                        try
                        {
                            // A reply within 1500 ms means another host already uses the address.
                            using (var ping = new Ping())
                            {
                                var pingReply = await ping.SendPingAsync(this.Address, 1500).ConfigureAwait(true);

                                // pingedAddress was captured before the await; if Address was
                                // edited during the ping, the reply belongs to a stale value and
                                // no error is raised.
                                if (pingedAddress.Equals(this.Address))
                                {
                                    if (pingReply.Status == IPStatus.Success)
                                    {
                                        error = string.Format(Resources.ThisIPAddress0WasAlreadyFoundOnTheNetwork, pingedAddress);
                                    }
                                }
                                else
                                {
                                    // The address was changed while waiting for the reply.
                                    raiseError = false;
                                }
                            }
                        }
                        catch { }
                    }
                }
            }

            // Errors are added only when raiseError is still set, so a stale ping result never
            // marks the newer address.
            if (raiseError && !string.IsNullOrWhiteSpace(error))
            {
                this.Errors.Add(nameof(this.Address), error);

                this.Errors.RaiseErrorChanged(new[] { nameof(this.Address) });
            }

            return string.IsNullOrWhiteSpace(error);
        }

        /// <summary>
        /// Validates subsetMask.
        /// </summary>
        private bool ValidateSubnetMask()
        {
            string error = null;

            // The three checks are independent, so when several fail, the message from the last
            // failing check is the one kept.
            if (this.SubnetMask.Equals(IPAddress.Any))
            {
                error = Resources.SubnetMaskCannotBe0000;
            }

            if (this.SubnetMask.Equals(IPAddress.None))
            {
                error = Resources.SubnetMaskCannotBe255255255255;
            }

            if (!this.SubnetMask.IsValidSubnet())
            {
                error = Resources.SubNetMaskIsNotValid;
            }

            if (!string.IsNullOrWhiteSpace(error))
            {
                this.Errors.Add(nameof(this.SubnetMask), error);

                this.Errors.RaiseErrorChanged(new[] { nameof(this.SubnetMask) });
            }

            return string.IsNullOrWhiteSpace(error);
        }

        private void ValidateDefaultGateway(bool hostIpAddressValid, bool subnetMaskValid)
        {
            string error = null;

            // The gateway is compared with the subnet only when both the address and the mask
            // passed, so a bad address or mask never adds a gateway error as well.
            if (hostIpAddressValid && subnetMaskValid)
            {
                if (!this.DefaultGateway.OnSubnet(this.Address, this.SubnetMask))
                {
                    error = Resources.DefaultGatewayAddressMustBeOnSameSubnetAsTheIP;
                }
            }

            if (!string.IsNullOrWhiteSpace(error))
            {
                this.Errors.Add(nameof(this.DefaultGateway), error);

                this.Errors.RaiseErrorChanged(new[] { nameof(this.DefaultGateway) });
            }
        }

        private void ValidateDomain()
        {
            string error = null;
            // An empty or null domain is accepted without further checks.
            if (!string.IsNullOrEmpty(this.Domain))
            {
                if (this.Domain.Length > 255)
                {
                    error = string.Format(Resources.DomainNameExceedsMaxLengthOf0Characters, 255);
                }
                else
                {
                    var domainNameRegEx = new Regex("^[-0-9a-zA-Z.]+$");
                    var domainLabelStartRegEx = new Regex("^[a-zA-Z0-9]{1}");
                    var domainLabelEndRegEx = new Regex("[a-zA-Z0-9]{1}$");
                    // Each dot-separated label is checked in turn and the first failure stops the
                    // loop. Example: "a..b" gives the labels "a", "" and "b"; the empty label
                    // fails the start check.
                    var tags = this.Domain.Split('.');

                    for (var i = 0; i < tags.Length; i++)
                    {
                        var tag = tags[i];

                        if (tag.Length > 63)
                        {
                            error = string.Format(Resources.DomainLabel0ExceedsMaxLengthOf1Characters, tag, 63);
                            break;
                        }

                        // The start pattern tests only the first character, so "-lab" fails here
                        // before the character-set check.
                        if (!domainLabelStartRegEx.IsMatch(tag))
                        {
                            error = Resources.DomainLabelMustStartWithAlphaNumeric;
                            break;
                        }

                        if (!(domainNameRegEx.IsMatch(tag)))
                        {
                            error = Resources.DomainLabelContainsInvalidCharacters;
                            break;
                        }

                        if (tag.Contains("--"))
                        {
                            error = Resources.DomainCannotContainAdjacentHyphens;
                            break;
                        }

                        // Example: "my-" passes the start, character and double-hyphen checks but
                        // fails here because it ends with a hyphen.
                        if (!(domainLabelEndRegEx.IsMatch(tag)))
                        {
                            error = Resources.DomainLabelMustEndWithAlphaNumeric;
                            break;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(error))
            {
                this.Errors.Add(nameof(this.Domain), error);

                this.Errors.RaiseErrorChanged(new[] { nameof(this.Domain) });
            }
        }

        /// <summary>
        /// raisesErrors for the input validation
        /// </summary>
        private void RaiseNetworkErrorsChanged()
        {
            // Notifies the address-related properties so their displays refresh after Validate
            // cleared all errors in DHCP mode.
            this.Errors.RaiseErrorChanged(new[] { nameof(this.Address), nameof(this.SubnetMask), nameof(this.DefaultGateway), nameof(this.DnsServer), nameof(this.Domain) });
        }

        /// <summary>
        /// Asks the user to confirm a change that may invalidate the device certificate.
        /// </summary>
        /// <returns>True if the change may proceed.</returns>
        private async Task<bool> ConfirmCertificateChange()
        {
            bool result = true;

            // A prompt is possible only when secure settings were loaded, HTTPS for the web HMI is
            // on and certificate text is present; otherwise the change proceeds.
            if (this.secureConnectionSettings != null && this.secureConnectionSettings.HttpsForWebHmi)
            {
                var certificateText = this.secureConnectionSettings.Certificate?.Cert;

                if (certificateText != null)
                {
                    // Candidate names are the host name, combined with Domain when Domain is not
                    // blank, and the new address as text.
                    var targetHostName = string.IsNullOrWhiteSpace(this.Domain)
                                             ? this.HostName
                                             : this.HostName + "" + this.Domain;
                    var targetAddress = this.Address.ToString();
                    var targets = new[] { targetHostName, targetAddress };

                    var certificate = new X509Certificate2();
                    // The certificate text is converted to bytes as ASCII and imported to read its
                    // Subject.
                    certificate.Import(Encoding.ASCII.GetBytes(certificateText));

                    // If the subject contains any candidate, no prompt appears. Example: HostName
                    // "cam01" with subject "CN=cam01" proceeds silently; otherwise the user's yes
                    // or no becomes the result.
                    if (!targets.Any(target => certificate.Subject.Contains("" + target)))
                    {
                        result = await this.Broadcast(new YesNoPromptViewModel
                        {
                            Message = Resources.ThisChangeMayResultInYourCertificateBecomingInvalidWouldYouLikeToContinue,
                            Heading = this.Heading
                        }).ConfigureAwait(true);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets a value indicating whether a static address is selected.
        /// </summary>
        private bool IsStaticAddressSource()
        {
            // Reads the backing field directly, so it reflects the current selection without going
            // through the property.
            return this.ipAddressSource == IpAddressSource.Static;
        }

    }
}
