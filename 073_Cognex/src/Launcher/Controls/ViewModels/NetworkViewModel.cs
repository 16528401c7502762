/*
 * A view model that reads a discovered device's current network settings, lets the user edit host
 * name, address source and static IPv4 settings, and writes them back through the network service.
 * Initialize starts DiscoverDevice, which resolves the device and copies its NetworkSettings into
 * the editable properties. Each edit to a validated property runs Validate, which fills _errors;
 * HasErrors and CanDoOperation read that dictionary, so the primary command stays disabled while
 * any error exists. OperationImplementation re-validates, builds a NetworkSettings from the edits
 * and retries ChangeNetworkSettings while the user keeps supplying credentials.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Cognex.CogNamer.Client;
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels
{
	public class NetworkViewModel : BaseSingleDeviceActionViewModel<DeviceViewModel>, INotifyDataErrorInfo
	{
        public NetworkViewModel(DeviceModel device, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
            : base(new DeviceViewModel(device), type, options, factory)
        {
        }

		/// <summary>
		/// Settings last read from the device; they seed the editable fields and supply the values
		/// sent back in Dynamic mode.
		/// </summary>
		NetworkSettings _networkSettings;

		DelegateCommand _copyFromPCCommand;

		/// <summary>
		/// Only changes to these properties mark a user edit and trigger validation in
		/// OnAfterPropertyChanged.
		/// </summary>
		static readonly string[] _validatedParameters =
		{
			nameof(HostName),
			nameof(IpAddressSource),
			nameof(Address),
			nameof(SubnetMask),
			nameof(DefaultGateway),
			nameof(DnsServer),
			nameof(Domain)
		};

		readonly string _heading = Resources.NetworkConfiguration;

		string _hostName;
		IPAddressSource _ipAddressSource;
		IPAddress _address;
		IPAddress _subnetMask;
		IPAddress _defaultGateway;
		IPAddress _dnsServer;
		string _domain;
		string _progressStatus;

		/// <summary>
		/// Last reported error code per field, where 0 means no error; a validator raises
		/// ErrorsChanged only when its new code differs from this.
		/// </summary>
		int _hostNameErrorCode;
		int _addressErrorCode;
		int _subnetMaskErrorCode;
		int _defaultGatewayErrorCode;

		/// <summary>
		/// Maps a property name to a one-message list; its count alone decides HasErrors and
		/// CanDoOperation.
		/// </summary>
		readonly Dictionary<string, ICollection<string>> _errors = new Dictionary<string, ICollection<string>>();

		public override string Heading => _heading;

		public string HostName
		{
			get { return _hostName; }
			set
			{
				// A null value is stored as an empty string, so the host name validators never see
				// null from this setter.
				if (_hostName != value)
					SetField(ref _hostName, value ?? string.Empty);
			}
		}

		public int MaxHostName
		{
			// Read from the network service on every access rather than cached.
			get { return GetNetworkService().MaxHostName; }
		}

		public IPAddressSource IpAddressSource
		{
			get => _ipAddressSource;
			set
			{
				// Reassigning the same source returns here, so no fields are reset.
				if (!SetField(ref _ipAddressSource, value))
					return;

				if (_ipAddressSource == IPAddressSource.Static)
				{
					DefaultGateway = IPAddress.Any;
					DnsServer = IPAddress.Any;

					if (_networkSettings.DhcpEnabled)
						Address = CreateAddressOnSubnet(_networkSettings);
					else
						Address = _networkSettings.IPAddress;
				}
				else if (_networkSettings.DhcpEnabled)
				{
					// Show the values currently assigned to the device
					Address = _networkSettings.IPAddress;
					SubnetMask = _networkSettings.SubnetMask;
					DefaultGateway = _networkSettings.DefaultGateway;
					DnsServer = _networkSettings.DnsServer;
				}
			}
		}

		public IPAddress Address
		{
			get => _address;
			set => SetField(ref _address, value);
		}

		public IPAddress SubnetMask
		{
			get => _subnetMask;
			set => SetField(ref _subnetMask, value);
		}

		public IPAddress DefaultGateway
		{
			get => _defaultGateway;
			set => SetField(ref _defaultGateway, value);
		}

		public IPAddress DnsServer
		{
			get => _dnsServer;
			set => SetField(ref _dnsServer, value);
		}

		public string Domain
		{
			get => _domain;
			set => SetField(ref _domain, value);
		}

		public string ProgressStatus
		{
			get => _progressStatus;
			set => SetField(ref _progressStatus, value);
		}

		public ICommand CopySettingsFromPC => _copyFromPCCommand;

		public override async Task  Initialize()
		{
			// DiscoverDevice is async void and is not awaited, so Initialize returns before
			// discovery has finished.
			await base.Initialize();

			DiscoverDevice();
		}

		/// <summary>
		/// Resolves the device on the network and loads its current network settings
		/// </summary>
		private async void DiscoverDevice()
		{
			Message = Resources.DiscoveringDevices;
			using (OperationsInProgressIndicator.CreateOperation())
			{
				// Resolves only this device. Finding no result, or finding it offline, shows a
				// message and ends the action as failed.
				var existingDeviceInNetwork = await ResolveDevices(new[] {Device.CreateModel()},
					new Progress<List<DeviceModel>>(ResolveProgress));

				if (!existingDeviceInNetwork.Any() ||
				    existingDeviceInNetwork.First().CurrentState == DeviceModel.State.Offline)
				{
					var vm = new InformationalMessageViewModel()
					{
						Message = Resources.DeviceWasntFoundPleaseCheckYourNetwork,	// Device wasn't found, please check your network cable (or make sure the device is powered up & connected)
						Heading = Heading
					};
					await Broadcast(vm);
					Complete(false);
					return;
				}

				// Applies the final resolve result to the device view model before its duplicate
				// list is checked.
				ResolveProgress(existingDeviceInNetwork);

				if (Device.DuplicateDevices.Any())
				{
					var vm = new YesNoPromptViewModel
					{
						Message = Resources.APossibleDuplicateIPProblemExistsTheAttemptTo,
						Heading = Heading
					};

					// Declining the duplicate-address prompt ends the action without loading any
					// settings.
					if (!await Broadcast(vm))
					{
						Complete(false);
						return;
					}
				}

				_networkSettings = (NetworkSettings)existingDeviceInNetwork.First().NetworkSettings;
				HostName = _networkSettings.HostName;
				IpAddressSource = _networkSettings.DhcpEnabled ? IPAddressSource.Dynamic : IPAddressSource.Static;
				Address = _networkSettings.IPAddress;
				SubnetMask = _networkSettings.SubnetMask;
				DefaultGateway = _networkSettings.DefaultGateway ?? IPAddress.None;
				DnsServer = _networkSettings.DnsServer ?? IPAddress.None;
				Domain = _networkSettings.DomainName;
			}

			// Validation runs without being awaited, so the ping-based address check can finish
			// after the message below is shown.
			Validate().IgnoreResult();

			Message =  $"{string.Format(Resources.SetNetworkConfigurationOn0, Device.HostName)}" // "Set Network Configuration on {0}"
			           + (string.IsNullOrWhiteSpace(Device.ViewModelStatus)
				              ? string.Empty
				              : $"{Environment.NewLine}{Device.ViewModelStatus}");

			PrimaryOperationCommand.RaiseCanExecuteChanged();
			_copyFromPCCommand.RaiseCanExecuteChanged();
		}

		protected override async Task OperationImplementation(INetworkService service)
		{
			// Validation is repeated because the values may have changed since the last
			// asynchronous check.
			await Validate();

			if (HasErrors)
			{
				await Broadcast(new InformationalMessageViewModel
				{
					// "The network configuration is not valid"
					Message = Resources.TheNetworkConfigurationIsNotValid,
					Heading = Heading
				});
				Complete(false);
				return;
			}

			Message = Resources.SettingNetworkConfiguration;
			var device = Device.CreateModel();
			NetworkSettings networkSettings = CreateNetworkSettings();
			// When the service's check of the new settings against the configured subnets returns
			// true, the user must confirm before anything is sent.
			if (service.CheckNetworkSettings(device, networkSettings, _options.Subnets, null))
			{
				var dlg = Broadcast(new YesNoPromptViewModel()
				{
					Message = Resources.NetworkViewModel_OperationImplementation_,
					Heading = Heading
				});

				if (!await dlg)
				{
					Complete(false);
					return;
				}
			}

			// Loops only for retries after new credentials are entered. Success sets
			// RefreshRequired and leaves the loop; any other error is shown and ends the action.
			while (true)
			{
				var resolvedDevice = await service.ChangeNetworkSettings(device, networkSettings,
					UserCredentials, new Progress<DeviceModel> (OnChangeProgress), _cancelSrc.Token, false);

				if (resolvedDevice.OperationError is null)
				{
					RefreshRequired = true;
					break;
				}

				// An SdkException with error code 3 leads to a credentials prompt. Accepting it
				// retries the change; cancelling it fails the action.
				if (resolvedDevice.OperationError is SdkException ex && ex.ErrorCode == 3)
				{
					if (await PromptForCredentials(Resources.InValidUserCredentialsToChangeTheNetworkSettings, Device))
						continue;

					Complete(false);
					return;
				}

				await Broadcast(new InformationalMessageViewModel
				{
					Message = resolvedDevice.OperationErrorMessage,
					Heading = Heading
				});
				Complete(false);
				return;
			}

			Message = Resources.SettingNetworkConfiguration;
			Complete(true);
		}

		protected override bool CanDoOperation() => _errors.Count == 0 && base.CanDoOperation();

		protected override async void OnAfterPropertyChanged(string propertyName)
		{
			if (!_validatedParameters.Contains(propertyName))
				return;

			// Assignments made while the in-progress indicator is busy are not counted as user
			// edits; DiscoverDevice loads its values inside such an operation scope.
			if (!OperationsInProgressIndicator.IsBusy)
				UserHasMadeChange = true;

			await Validate();
		}

		private void CopyFromPC()
		{
			var settings = TryCreateNetworkSettings();
			if (settings is null)
				return;

			Address = CreateAddressOnSubnet(settings);
			SubnetMask = settings.SubnetMask;
			DefaultGateway = settings.DefaultGateway ?? IPAddress.None;
			DnsServer = settings.DnsServer ?? IPAddress.None;
			Domain = settings.DomainName;
		}

		private IPAddress CreateAddressOnSubnet(NetworkSettings settings)
		{
			// Assumes IPv4, so both byte arrays have four entries, and ANDs the address with the
			// mask octet by octet.
			var addressBytes = settings.IPAddress.GetAddressBytes();
			var maskBytes = settings.SubnetMask.GetAddressBytes();
			var address = string.Empty;

			for (var i = 0; i < 4; i++)
			{
				address += (addressBytes[i] & maskBytes[i]).ToString();
				if (i != 3)
					address += ".";
			}

			return IPAddress.Parse(address);
		}

		private NetworkSettings TryCreateNetworkSettings()
		{
			ParseIpAddress(_networkSettings.IPAddress.ToString());

			NetworkInterface adapter = null;
			UnicastIPAddressInformation unicastAddress = null;

			var interfaces = NetworkInterface.GetAllNetworkInterfaces();
			if (interfaces.Length == 0)
				return null;

			// Only Ethernet and Wi-Fi adapters that are up are considered, and only their IPv4
			// unicast addresses.
			var activeInterfaces = interfaces.Where(ni =>
				(ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ||
				 ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet) &&
				ni.OperationalStatus == OperationalStatus.Up);

			foreach (var ni in activeInterfaces)
			{
				foreach (var ua in ni.GetIPProperties().UnicastAddresses
					         .Where(ua => ua.Address.AddressFamily == AddressFamily.InterNetwork))
				{
					if (!Device.WasDiscoveredThrough(ua.Address))
						continue;

					unicastAddress = ua;
					adapter = ni;
					// The break leaves only the inner loop, so if several adapters reached the
					// device, the last match is kept.
					break;
				}
			}

			if (adapter is null)
			{
				var vm = new InformationalMessageViewModel
				{
					Message = Resources.UnableToDetermineANetworkAdapterToCopy,
					Heading = Heading
				};
				// Blocks until the message is dismissed, then returns null so CopyFromPC changes
				// nothing.
				Broadcast(vm).Wait();
				return null;
			}

			var gateway = adapter.GetIPProperties().GatewayAddresses
				.FirstOrDefault(ip => ip.Address != null && ip.Address.AddressFamily == AddressFamily.InterNetwork);

			// A missing mask or gateway becomes 255.255.255.255. A missing IPv4 DNS server stays
			// null here; CopyFromPC later maps that to 255.255.255.255.
			var settings = new NetworkSettings
			{
				DhcpEnabled = adapter.GetIPProperties().GetIPv4Properties().IsDhcpEnabled,
				IPAddress = unicastAddress.Address,
				SubnetMask = unicastAddress.IPv4Mask ?? IPAddress.None,
				DefaultGateway = gateway?.Address ?? IPAddress.None,
				DnsServer = adapter.GetIPProperties().DnsAddresses
					.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork),
				DomainName = adapter.GetIPProperties().DnsSuffix
			};

			return settings;
		}

		private NetworkSettings CreateNetworkSettings()
		{
			// The host name always comes from the edit. In Dynamic mode the address fields repeat
			// the device's current values, so the edited static values are not sent.
			var isStaticIp = IpAddressSource == IPAddressSource.Static;

			var networkSettings = new NetworkSettings
			{
				HostName = _hostName
			};

			networkSettings.DhcpEnabled = !isStaticIp;
			networkSettings.IPAddress = isStaticIp ? Address : _networkSettings.IPAddress;
			networkSettings.SubnetMask = isStaticIp ? SubnetMask : _networkSettings.SubnetMask;
			networkSettings.DefaultGateway = isStaticIp ? DefaultGateway : _networkSettings.DefaultGateway;
			networkSettings.DnsServer = isStaticIp ? DnsServer : _networkSettings.DnsServer;
			networkSettings.DomainName = isStaticIp ? Domain : _networkSettings.DomainName;
			return networkSettings;
		}

		private IPAddress ParseIpAddress(string address)
		{
			if (address.IsValidIpAddress() && IPAddress.TryParse(address, out IPAddress ip))
				return ip;

			return IPAddress.Any;
		}

		private void OnChangeProgress(DeviceModel resolvedDevice)
		{
			// The status text changes only when Update reports a change, and an operation error
			// message takes precedence over the status.
			if (Device.Update(resolvedDevice))
				ProgressStatus = resolvedDevice.OperationError != null
					? resolvedDevice.OperationError.Message
					: resolvedDevice.OperationStatus;
		}

		private bool CanCopyFromPC()
		{
			return _ipAddressSource == IPAddressSource.Static;
		}

		private async Task Validate()
		{
			ValidateHostName();

			// Address, mask and gateway are checked only in Static mode; switching to Dynamic
			// drops all their errors.
			if (IpAddressSource == IPAddressSource.Static)
				await ValidateAddressSettings();
			else
				ClearAddressErrors();

			// The commands are refreshed because their CanExecute depends on _errors.
			_copyFromPCCommand.RaiseCanExecuteChanged();
			PrimaryOperationCommand.RaiseCanExecuteChanged();
		}

		private void ValidateHostName()
		{
			string error = null;
			var errorCode = 0;

			var maxHostName = GetNetworkService().MaxHostName;

			// The checks run in order and only the first failure is kept: blank is 1, too long is
			// 2, bad characters is 3, and not starting with a letter is 4.
			if (string.IsNullOrWhiteSpace(HostName))
			{
				errorCode = 1;
				error = Resources.HostNameCannotBeBlank;
			}
			else if (HostName.Length > maxHostName)
			{
				errorCode = 2;
				error = string.Format(Resources.HostNameCannotBeLongerThan0CharactersLong, maxHostName);
			}
			else if (!IsValidHostName(HostName))
			{
				errorCode = 3;
				error = string.Format(Resources.HostNameContainsInvalidCharacters);
			}
			else if (!char.IsLetter(HostName[0]))
			{
				errorCode = 4;
				error = string.Format(Resources.HostNameMustStartWithALetter);
			}

			// The stored message is replaced only when the code changes, so a message built for
			// code 2 keeps the limit it was formatted with.
			if (errorCode != _hostNameErrorCode)
			{
				_hostNameErrorCode = errorCode;

				if (_errors.ContainsKey(nameof(HostName)))
					_errors.Remove(nameof(HostName));

				if (error != null)
					_errors.Add(nameof(HostName), new List<string> {error});

				RaiseErrorsChanged(nameof(HostName));
			}
		}

		private bool IsValidHostName(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
				return false;

			if (name.Length > GetNetworkService().MaxHostName)
				return false;

			// Allows only ASCII letters, digits and hyphens; the empty case was already rejected
			// above.
			var regex = new Regex(@"^[a-zA-Z0-9-]*$");
			return regex.IsMatch(name);
		}

		private async Task ValidateAddressSettings()
		{
			// The address and mask results feed the gateway check, which is skipped unless both
			// passed.
			var addressState = await ValidateAddress();
			var subnetMaskState = ValidateSubnetMask();
			ValidateDefaultGateway(addressState, subnetMaskState);
		}

		private async Task<int> ValidateAddress()
		{
			string error = null;
			var errorCode = 0;
			var updateErrors = true;

			// Code 5 is an address that is not a valid host for the current mask; the network
			// lookups below run only if this passes.
			if (IpAddressSource == IPAddressSource.Static && !Address.IsValidHostIpAddress(SubnetMask))
			{
				errorCode = 5;
				error = Resources.IPAddressIsNotValid;
			}

			if (errorCode == 0)
			{
				var devices = await GetNetworkService().Resolve(new List<string> { Address.ToString() },
					new Progress<List<DeviceModel>>(_ => { }), _cancelSrc.Token, null, false, false, false);
				var resolvedDevices = devices as DeviceModel[] ?? devices.ToArray();

				if (resolvedDevices.Any())
				{
					// If another device answers at this address with a different MAC, the error is
					// code 3 and names that device's host name.
					if (Device.MacId != resolvedDevices[0].MacAddress)
					{
						errorCode = 3;
						error = string.Format(Resources.ThisIPAddress0IsAlreadyUsedBy1, Address, resolvedDevices[0].HostName);
					}
				}
				else
				{
					var address = Address;
					// When nothing resolves and the address differs from the device's current one,
					// a ping with a 1500 ms timeout is sent. A reply gives code 4; any exception
					// is swallowed, leaving code 0.
					if (!address.Equals(_networkSettings.IPAddress))
					{
						try
						{
							using (var ping = new Ping())
							{
								var reply = await ping.SendPingAsync(Address, 1500);

								// The address may have been edited while waiting for the reply
								if (!address.Equals(Address))
								{
									// The result of an outdated ping is discarded, so it cannot
									// overwrite the result for the newer address.
									updateErrors = false;
								}
								else if (reply.Status == IPStatus.Success)
								{
									errorCode = 4;
									error = string.Format(Resources.ThisIPAddress0WasAlreadyFoundOnTheNetwork, address);
								}
							}
						}
						catch
						{
						}
					}
				}
			}

			if (updateErrors)
			{
				// The entry is also refreshed when the code is unchanged but the text differs,
				// because the message includes the address.
				if (_addressErrorCode != errorCode ||
				    _errors.ContainsKey(nameof(Address)) && error != _errors[nameof(Address)].FirstOrDefault())
				{
					_addressErrorCode = errorCode;

					if (_errors.ContainsKey(nameof(Address)))
						_errors.Remove(nameof(Address));

					if (error != null)
						_errors.Add(nameof(Address), new List<string> { error });

					RaiseErrorsChanged(nameof(Address));
				}
			}

			return errorCode;
		}

		private int ValidateSubnetMask()
		{
			string error = null;
			var errorCode = 0;

			// The checks do not stop at the first failure, so a later failing check overwrites the
			// code and message of an earlier one. Only the code is compared below, so moving
			// between the all-zeros and all-ones cases, which share code 2, keeps the old message.
			if (SubnetMask.Equals(IPAddress.Any))
			{
				//"The Subnet Mask cannot be all zeroes"
				errorCode = 2;
				error = Resources.SubnetMaskCannotBe0000;
			}

			if (SubnetMask.Equals(IPAddress.None))
			{
				// The Subnet Mask cannot be all ones"
				errorCode = 2;
				error = Resources.SubnetMaskCannotBe255255255255;
			}

			if (!SubnetMask.IsValidSubnet())   // "The Subnet Mask is not valid."
			{
				errorCode = 5;
				error = Resources.SubNetMaskIsNotValid;
			}

			if (_subnetMaskErrorCode != errorCode)
			{
				_subnetMaskErrorCode = errorCode;

				if (_errors.ContainsKey(nameof(SubnetMask)))
					_errors.Remove(nameof(SubnetMask));

				if (error != null)
					_errors.Add(nameof(SubnetMask), new List<string> { error });

				RaiseErrorsChanged(nameof(SubnetMask));
			}

			return errorCode;
		}

		private void ValidateDefaultGateway(int addressState, int subnetMaskState)
		{
			string error = null;
			int errorCode = 0;

			// If the address or mask has an error, the code stays 0 and any earlier gateway error
			// is cleared.
			if (addressState == 0 && subnetMaskState == 0 &&
			    !NetworkExtensions.OnSubnet(DefaultGateway, Address, SubnetMask))
			{
				// "Default gateway address must be on same subnet as the IP Address"
				errorCode = 2;
				error = Resources.DefaultGatewayAddressMustBeOnSameSubnetAsTheIP;
			}

			if (_defaultGatewayErrorCode != errorCode)
			{
				if (_errors.ContainsKey(nameof(DefaultGateway)))
					_errors.Remove(nameof(DefaultGateway));

				_defaultGatewayErrorCode = errorCode;

				if (error != null)
					_errors.Add(nameof(DefaultGateway), new List<string> { error });

				RaiseErrorsChanged(nameof(DefaultGateway));
			}
		}

		private void ClearAddressErrors()
		{
			// Resets each stored code so the next Static-mode validation reports errors again from
			// a clean state.
			_addressErrorCode = 0;
			if (_errors.ContainsKey(nameof(Address)))
			{
				_errors.Remove(nameof(Address));
				RaiseErrorsChanged(nameof(Address));
			}

			_subnetMaskErrorCode = 0;
			if (_errors.ContainsKey(nameof(SubnetMask)))
			{
				_errors.Remove(nameof(SubnetMask));
				RaiseErrorsChanged(nameof(SubnetMask));
			}

			_defaultGatewayErrorCode = 0;
			if (_errors.ContainsKey(nameof(DefaultGateway)))
			{
				_errors.Remove(nameof(DefaultGateway));
				RaiseErrorsChanged(nameof(DefaultGateway));
			}

			if (_errors.ContainsKey(nameof(DnsServer)))
			{
				_errors.Remove(nameof(DnsServer));
				RaiseErrorsChanged(nameof(DnsServer));
			}
		}

		#region INotifyDataErrorInfo Implementation

		public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = null;

		/// <summary>
		/// Raised once for each property whose entry was added, removed or replaced.
		/// </summary>
		void RaiseErrorsChanged(string propertyName)
		{
			if (ErrorsChanged != null)
				ErrorsChanged(this, new DataErrorsChangedEventArgs((propertyName)));
		}

		public IEnumerable GetErrors(string propertyName)
		{
			// Returns null, not an empty list, for a null or empty name and for a property with no
			// errors.
			if (string.IsNullOrEmpty(propertyName) || !_errors.ContainsKey(propertyName))
				return null;

			return (_errors[propertyName]);
		}

		public bool HasErrors => _errors.Count > 0;

		#endregion
	}
}
