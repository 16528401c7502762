/*
 * Runs a console helper that takes commands from standard input and writes replies to standard
 * output. Each reply is built by the shared Communication object. A CogNamerListener discovers
 * devices, and every HostsChanged event sends the full host list, projected into DeviceInfo
 * records that carry a misconfiguration verdict, capabilities and an icon name. Options, filters,
 * theme, EULA state, pinned devices and cache entries are kept as small files under one per-user
 * local application data folder. Main tidies up the last install root, starts the listener, runs
 * the command loop until it exits, then disposes the listener.
 */
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.CogNamerProvider.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

#pragma warning disable IDE1006 // Naming Styles
namespace Cognex.CogNamerProvider.Client
#pragma warning restore IDE1006 // Naming Styles
{
	class Program
	{
		static int Main(string[] args)
		{
			// Runs before the listener starts, so a leftover root from an earlier run is removed
			// and the current root is recorded first.
			CleanupLastRoot();
			// Lets GetScope's adapter cache be turned off whenever the PC's addresses change.
			NetworkChange.NetworkAddressChanged += NetworkAddressChanged;
			StartCogNamerListener();
			// The command loop runs on a task, but Main blocks on it, so the listener is stopped
			// only after the loop returns.
			Task.Factory.StartNew(CommandHandler).Wait();
            StopCogNamerListener();
            return 0;
		}

		static void CommandHandler()
		{
			while (true)
			{
				// Every character read from standard input goes to the communication object; only
				// a non-null result is treated as a complete command and dispatched.
				Command command = communication.ProcessMessageCharacter<Command>(Console.Read());

				if (command != null)
				{
					switch (command.Name)
					{
						case "refresh":
							Refresh();
							break;
						case "save-options":
							// The options are saved before they are applied, so the file is
							// written even if applying them to the listener fails.
							DiscoveryOptions optionsSave = JsonConvert.DeserializeObject<DiscoveryOptions>(command.Parameters.ToString());
							SaveOptions(optionsSave);
							UpdateCogNamerSettings(optionsSave);
							break;
						case "load-options":
							DiscoveryOptions optionsLoad = LoadOptions();
							// Reads come back as messages whose first argument names the reply,
							// which the receiving side uses to route it.
							Console.Write(communication.ConvertToMessage("options", optionsLoad));
							break;
						case "send-flash":
							string uniqueIdentity = command.Parameters.ToString();
							if (uniqueIdentity == null) break;
							// If no current host has this identity, nothing is sent and no error
							// is reported.
							SendFlash(uniqueIdentity);
							break;
						case "open-web-interface":
							string deviceAddress = command.Parameters.ToString();
							if (deviceAddress == null) break;
							OpenWebInterface(deviceAddress);
							break;
						case "set-network-settings":
							NetworkSettingsUpdateRequest updateRequest = JsonConvert.DeserializeObject<NetworkSettingsUpdateRequest>(command.Parameters.ToString());
							SetNetworkSettings(updateRequest);
							break;
						case "save-filter":
							SaveFilter(command.Parameters.ToString());
							break;
						case "load-filter":
							string filter = LoadFilter();
							Console.Write(communication.ConvertToMessage("filter", filter));
							break;
						case "save-chips-filter":
							SaveChipsFilter(command.Parameters.ToString());
							break;
						case "load-chips-filter":
							string chipsFilter = LoadChipsFilter();
							Console.Write(communication.ConvertToMessage("selectedChipsFilterItems", chipsFilter));
							break;
						case "save-theme-id":
							SaveThemeId(command.Parameters.ToString());
							break;
						case "load-theme-id":
							string themeId = LoadThemeId();
							Console.Write(communication.ConvertToMessage("themeId", themeId));
							break;
						case "get-locale":
							// Replies with the UI culture's two-letter ISO 639-1 code, such as
							// "en" or "de".
							Console.Write(communication.ConvertToMessage("locale", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName));
							break;
						case "save-devices":
							// The parameters must already be a JSON array; the cast does no
							// conversion.
							SaveDevices((JArray)command.Parameters);
							break;
						case "load-devices":
							JArray jsonArray = LoadDevices();
							Console.Write(communication.ConvertToMessage("loadDevices", jsonArray));
							break;
						case "retrieve-pc-network-settings":
							string deviceIdSettings = command.Parameters.ToString();
							Console.Write(communication.ConvertToMessage("pc-network-settings-retrieved", CapturePcNetworkSettings(deviceIdSettings)));
							break;
						case "show-licenses":
							ShowLicenses();
							break;
						case "check-eula-accepted":
							bool state = LoadEulaState();
							Console.Write(communication.ConvertToMessage("eula-state", state));
							break;
						case "accept-eula":
							SetEulaState(true);
							break;
						case "read-cache":
							CacheRequestMessage requestMessage = JsonConvert.DeserializeObject<CacheRequestMessage>(command.Parameters.ToString());
							// The reply echoes ContentType and Id, so the receiver can match it to
							// its request; Content is "not-found" when no entry exists.
							CacheMessage readResponse = new CacheMessage
							{
								ContentType = requestMessage.ContentType,
								Id = requestMessage.Id,
								Content = ReadCache(requestMessage.ContentType, requestMessage.Id)
							};
							Console.Write(communication.ConvertToMessage("cache-data", readResponse));
							break;
						case "write-cache":
							CacheMessage writeMessage = JsonConvert.DeserializeObject<CacheMessage>(command.Parameters.ToString());
							WriteCache(writeMessage.ContentType, writeMessage.Id, writeMessage.Content);
							break;
						case "stop":
						// "stop" and any unrecognized command name both end the loop, which lets
						// Main shut the listener down and exit.
						default:
							return;
					}
				}
			}
		}

		static void SetEulaState(bool accepted)
		{
			string appDataEulaFilePath = GetEulaFilePath();

			try
			{
				// The flag is stored as a JSON boolean, which is "true" or "false".
				File.WriteAllText(appDataEulaFilePath, JsonConvert.SerializeObject(accepted));
			}
			catch (Exception)
			{
				Console.Write(communication.ConvertToMessage("error", "Write EULA State"));
			}
		}

		static bool LoadEulaState()
		{
			string appDataEulaFilePath = GetEulaFilePath();

			// A first run with no file is recorded as not accepted, and that value is then read
			// back from disk.
			if (!File.Exists(appDataEulaFilePath))
			{
				SetEulaState(false);
			}

			return JsonConvert.DeserializeObject<bool>(File.ReadAllText(appDataEulaFilePath));
		}

		static void WriteCache(string contentType, string id, string content)
		{
			// The content type becomes a folder name under the app data root, so the path is
			// checked first; a value such as "..\x" resolves outside the root and is rejected.
			string cacheFolderPath = GetCacheFolderPath(contentType);
			if (!IsWithinAppDataFolder(cacheFolderPath))
			{
				Console.Write(communication.ConvertToMessage("error", "Write Cache"));
				return;
			}
			if (!Directory.Exists(cacheFolderPath))
			{
				Directory.CreateDirectory(cacheFolderPath);
			}
			// The file name is derived from the id through GetHashCode, not from the id itself, so
			// the id's text never becomes part of the path.
			string hashCode = GetHashCode(id);
			string filePath = Path.Combine(GetCacheFolderPath(contentType), hashCode);
			try
			{
				File.WriteAllText(filePath, content);
			}
			catch (Exception)
			{
				Console.Write(communication.ConvertToMessage("error", "Write Cache"));
			}
		}

		static string ReadCache(string fileAccessId, string id)
		{
			// Reads use the same folder and hash derivation as WriteCache. An out-of-root folder
			// and a missing file give the same "not-found" answer.
			string hashCode = GetHashCode(id);
			string cacheFolderPath = GetCacheFolderPath(fileAccessId);
			if (!IsWithinAppDataFolder(cacheFolderPath))
			{
				return "not-found";
			}
			string filePath = Path.Combine(cacheFolderPath, hashCode);
			if (File.Exists(filePath))
			{
				return File.ReadAllText(filePath);
			}
			return "not-found";
		}

		static string GetHashCode(string id)
		{
			var result = MD5.Calculate(Encoding.UTF8.GetBytes(id));
			return String.Format("{0:X}", result);
		}

		static void SetNetworkSettings(NetworkSettingsUpdateRequest updateRequest)
		{
			// Exactly one "network-settings-updated" reply is written per request. An empty string
			// means success, and any other text is the error.
			CogNamerDevice deviceParsing = ResolveDevice(updateRequest);

			string errMsg = "";

			if (deviceParsing != null)
			{
				try
				{
					// Each IPAddress.Parse throws on malformed or null text; that exception falls
					// through to the generic catch and is reported as the unknown error.
					listener.SendSetNetwork(deviceParsing, updateRequest.UserName, updateRequest.Password, updateRequest.HostName, updateRequest.DHCP, IPAddress.Parse(updateRequest.IPAddress), IPAddress.Parse(updateRequest.SubnetMask), IPAddress.Parse(updateRequest.DefaultGateway), IPAddress.Parse(updateRequest.DnsServer), updateRequest.DomainName, false, 1000, 3);
				}
				catch (CogNamerException ex)
				{
                    // A CogNamerException carrying NoError is still treated as success.
                    if (ex.CogNamerErrorCode != CogNamerErrorCode.NoError) {
                        errMsg = ex.Message;
                    }
				}
				catch
				{
					errMsg = "<UNKNOWN ERROR>";
				}
				Console.Write(communication.ConvertToMessage("network-settings-updated", errMsg));
			}
			else
			{
				Console.Write(communication.ConvertToMessage("network-settings-updated", "Device was not found."));
			}
		}

		static void OpenWebInterface(string address)
		{
			// Only absolute http or https URLs are opened; anything else is silently ignored.
			if (!Uri.TryCreate(address, UriKind.Absolute, out Uri uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
			{
				return;
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				// Prefixes each ampersand with the caret, the cmd.exe escape character, so
				// query-string parameters aren't treated as command separators when the shell
				// launches the URL.
				address = address.Replace("&", @"^&");
				Process.Start(new ProcessStartInfo(address) { UseShellExecute = true });
				return;
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				Process.Start("xdg-open", address);
				return;
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
			{
				// On a platform other than these three, nothing is launched.
				Process.Start("open", address);
			}
		}
		static DiscoveryOptions LoadOptions()
		{
			string appDataOptionsFilePath = GetOptionsFilePath();

			if (!File.Exists(appDataOptionsFilePath))
			{
				// A first load writes these defaults to disk and then returns them by reading the
				// file back; "neverSaved" marks that no language has been chosen yet.
				DiscoveryOptions options = new DiscoveryOptions
				{
					selectedLanguageId = "neverSaved",
					misconfiguredDiscovery = false,
					remoteSubnets = new RemoteSubnet[0],
				};
				SaveOptions(options);
			}

			return JsonConvert.DeserializeObject<DiscoveryOptions>(File.ReadAllText(appDataOptionsFilePath));
		}

		static string LoadFilter()
		{
			string filterFilePath = GetFilterFilePath();
			// LoadFilter, LoadChipsFilter and LoadThemeId share one pattern: a missing file is
			// created with a default value, then the file's text is returned as-is.
			if (!File.Exists(filterFilePath))
			{
				SaveFilter("");
			}
			return File.ReadAllText(filterFilePath);
		}

		static string LoadChipsFilter()
		{
			string chipsFilterFilePath = GetChipsFilterFilePath();
			if (!File.Exists(chipsFilterFilePath))
			{
				SaveChipsFilter("");
			}
			return File.ReadAllText(chipsFilterFilePath);
		}

		static string LoadThemeId()
		{
			string themeIdFilePath = GetThemeIdFilePath();
			if (!File.Exists(themeIdFilePath))
			{
				SaveThemeId("custom-dark");
			}
			return File.ReadAllText(themeIdFilePath);
		}

		static void SaveOptions(DiscoveryOptions options)
		{
			string appDataOptionsFilePath = GetOptionsFilePath();

			try
			{
				File.WriteAllText(appDataOptionsFilePath, JsonConvert.SerializeObject(options));
			}
			catch (Exception)
			{
				Console.Write(communication.ConvertToMessage("error", "Save Options"));
			}
		}

		static void SaveFilter(string filter)
		{
			string appDataFilterFilePath = GetFilterFilePath();
			try
			{
				File.WriteAllText(appDataFilterFilePath, filter);
			}
			catch (Exception)
			{
				Console.Write(communication.ConvertToMessage("error", "Save Filter"));
			}
		}

		static void SaveChipsFilter(string chipsFilter)
		{
			string appDataChipsFilterFilePath = GetChipsFilterFilePath();
			try
			{
				File.WriteAllText(appDataChipsFilterFilePath, chipsFilter);
			}
			catch (Exception)
			{
				Console.Write(communication.ConvertToMessage("error", "Save Chips Filter"));
			}
		}

		static void SaveThemeId(string themeId)
		{
			string appDataThemeIdFilePath = GetThemeIdFilePath();
			try
			{
				File.WriteAllText(appDataThemeIdFilePath, themeId);
			}
			catch (Exception)
			{
				Console.Write(communication.ConvertToMessage("error", "Save Theme ID"));
			}
		}

		static JArray LoadDevices()
		{
			string appDataDevicesFilePath = GetSavedDevicesFilePath();

			if (!File.Exists(appDataDevicesFilePath))
			{
				SaveDevices(new JArray());
			}
			return JsonConvert.DeserializeObject<JArray>(File.ReadAllText(appDataDevicesFilePath));
		}

		static void SaveDevices(JArray devices)
		{
			string appDataDevicesFilePath = GetSavedDevicesFilePath();

			try
			{
				// Pinned devices are stored as indented JSON and are never checked against the
				// discovered hosts.
				File.WriteAllText(appDataDevicesFilePath, JsonConvert.SerializeObject(devices, Formatting.Indented));
			}
			catch (Exception)
			{
                Console.Write(communication.ConvertToMessage("error", "Save Devices"));
			}
		}

		/// <summary>
		/// Tries the lookups in order: MAC address among the listener's current hosts, then IP plus
		/// host name, then IP alone, then host name alone. Each later step runs only if the earlier
		/// ones found nothing. Any exception, such as a malformed IP, stops the remaining steps and
		/// returns what was found so far.
		/// </summary>
		static CogNamerDevice ResolveDevice(NetworkSettingsUpdateRequest deviceInfo)
		{
			CogNamerDevice deviceToManage = null;
			try
			{
				if (!String.IsNullOrEmpty(deviceInfo.MacAddress))
				{
					deviceToManage = listener.Hosts.FirstOrDefault(d => d.MacAddress == deviceInfo.MacAddress);
				}

				if (deviceToManage == null && !String.IsNullOrEmpty(deviceInfo.IPAddress) && !String.IsNullOrEmpty(deviceInfo.HostName))
				{
					deviceToManage = CogNamerListener.ResolveDevice(IPAddress.Parse(deviceInfo.IPAddress), deviceInfo.HostName);
				}

				if (deviceToManage == null && !String.IsNullOrEmpty(deviceInfo.IPAddress))
				{
					deviceToManage = CogNamerListener.ResolveDevice(IPAddress.Parse(deviceInfo.IPAddress));
				}

				if (deviceToManage == null && !String.IsNullOrEmpty(deviceInfo.HostName))
				{
					deviceToManage = CogNamerListener.ResolveDevice(deviceInfo.HostName);
				}
			}
			catch
			{
			}
			return deviceToManage;
		}

		static string GetAppDataFolderRoot()
		{
			// DoNotVerify builds the path even when the special folder doesn't exist yet.
			// CreateDirectory then makes the folder, and does nothing if it is already there.
			string appDataFolderRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Cognex", "Device Discovery Utility");
			// Every path helper goes through here, so the root folder is created on each lookup.
			Directory.CreateDirectory(appDataFolderRoot);
			return appDataFolderRoot;
		}

		static string GetOptionsFilePath()
		{
			return Path.Combine(GetAppDataFolderRoot(), "options");
		}

		static string GetFilterFilePath()
		{
			return Path.Combine(GetAppDataFolderRoot(), "filter");
		}

		static string GetChipsFilterFilePath()
		{
			return Path.Combine(GetAppDataFolderRoot(), "chips-filter");
		}

		static string GetThemeIdFilePath()
		{
			return Path.Combine(GetAppDataFolderRoot(), "theme-id");
		}

		static string GetEulaFilePath()
		{
			return Path.Combine(GetAppDataFolderRoot(), "eula-accepted");
		}

		static string GetCacheFolderPath(string contentType)
		{
			return Path.Combine(GetAppDataFolderRoot(), contentType);
		}

		/// <summary>
		/// Both paths are made absolute and stripped of trailing separators before comparison.
		/// Appending the separator to the root keeps a sibling such as "Device Discovery Utility2"
		/// from passing as a child of "Device Discovery Utility". The comparison ignores case.
		/// </summary>
		private static bool IsWithinAppDataFolder(string path)
		{
			char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
			string root = Path.GetFullPath(GetAppDataFolderRoot()).TrimEnd(separators);
			string fullPath = Path.GetFullPath(path).TrimEnd(separators);
			return fullPath.Equals(root, StringComparison.OrdinalIgnoreCase) ||
				fullPath.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		}

		static string GetSavedDevicesFilePath()
		{
			return Path.Combine(GetAppDataFolderRoot(), "pinned-devices");
		}

		static void SendFlash(string uniqueIdentity)
		{
			try
			{
				// Matches by UniqueIdentity among the hosts known right now; a device that has
				// since dropped out is skipped.
				var dev = listener.Hosts.FirstOrDefault(x => x.UniqueIdentity == uniqueIdentity);
				if (dev != null)
				{
					listener.SendFlash(dev);
				}
			}
			catch (Exception)
			{
				Console.Write(communication.ConvertToMessage("error", "SendFlash"));
			}
		}

		/// <summary>
		/// Rebuilds the listener from scratch, which also reapplies the options saved on disk, and
		/// then asks it to rediscover.
		/// </summary>
		static void Refresh()
		{
			try
			{
				StopCogNamerListener();
				StartCogNamerListener();
				listener.Refresh();
			}
			catch (Exception)
			{
                Console.Write(communication.ConvertToMessage("error", "Refresh"));
			}
		}

		/// <summary>
		/// Null until StartCogNamerListener succeeds, and set back to null by StopCogNamerListener;
		/// methods that use it while it is null end up in their catch blocks.
		/// </summary>
		static CogNamerListener listener = null;

		/// <summary>
		/// One shared instance both assembles incoming command characters and formats every
		/// outgoing message.
		/// </summary>
		static Communication communication = new Communication();

		static void UpdateCogNamerSettings(DiscoveryOptions options)
		{
			try
			{
				// Clearing first makes the saved options replace the subnet list rather than add
				// to it. Only enabled subnets are added back. A bad address stops the loop
				// partway, leaving DiscoverMisconfiguredDevices unchanged.
				listener.RemoteSubnets.Clear();
				foreach (var remote in options.remoteSubnets.Where(r => r.enabled))
				{
					listener.RemoteSubnets.Add(new CogNamerRemoteSubnet
					{
						IPAddress = IPAddress.Parse(remote.ipAddress),
						Mask = IPAddress.Parse(remote.mask)
					});
				}

				listener.DiscoverMisconfiguredDevices = options.misconfiguredDiscovery;
			}
			catch (Exception)
			{
				Console.Write(communication.ConvertToMessage("error", "UpdateCogNamerSettings"));
			}
		}

		static void StopCogNamerListener()
		{
			try
			{
				if (listener != null)
				{
					// The handler is detached before Dispose, so a disposed listener can't raise
					// HostsChanged into this program.
					listener.HostsChanged -= Listener_HostsChanged;
					listener.Dispose();
					listener = null;
				}
			}
			catch (Exception)
			{
                Console.Write(communication.ConvertToMessage("error", "StopCogNamerListener"));
			}
		}

		static void StartCogNamerListener()
		{
			// Does nothing if a listener already exists. The handler is attached last, after the
			// saved settings are applied, so no host event is sent before the listener is fully
			// set up.
			if (listener == null)
			{
				try
				{
					listener = new CogNamerListener();

					UpdateCogNamerSettings(LoadOptions());

					listener.HostsChanged += Listener_HostsChanged;
				}
				catch (Exception)
				{
					Console.Write(communication.ConvertToMessage("error", "StartCogNamerListener"));
				}
			}
		}

		static void Listener_HostsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			try
			{
				// Each change sends the whole current host list, not just the hosts that changed.
				var devices = listener.Hosts.Select<CogNamerDevice, DeviceInfo>(d => GetModelFromDevice(d));
				Console.Write(communication.ConvertToMessage("devices", devices));
			}
			catch (Exception)
			{
				Console.Write(communication.ConvertToMessage("error", "HostChanged"));
			}
		}

		static DeviceInfo GetModelFromDevice(CogNamerDevice device)
		{
            // Falls back to the configured address, then to loopback, so the reported IP is never
            // null.
            IPAddress ipAddress = device.IPAddress ?? device.IPAddressAsConfigured ?? IPAddress.Loopback;
            CogNamerEthernetDeviceScope scope = GetScope(device);

            bool isMisconfigured =
                (scope != CogNamerEthernetDeviceScope.LocalSubnet &&
                 scope != CogNamerEthernetDeviceScope.RemoteSubnet) ||
                ipAddress.Equals(IPAddress.Any);
            return new DeviceInfo
            {
                UniqueIdentity = device.UniqueIdentity,
                HostName = device.HostName,
                IPAddress = ipAddress.ToString(),
                DHCP = device.IsDhcpEnabled,
                ModelNumber = device.ModelNumber.ToString(),
                Firmware = device.VersionString,
                MacAddress = device.MacAddress,
                SerialNumber = device.SerialNumber,
                SubnetMask = device.SubnetMask.ToString(),
                DefaultGateway = device.DefaultGateway.ToString(),
                DnsServer = device.DnsServer.ToString(),
                DomainName = device.DomainName,
                IsMisconfigured = isMisconfigured,
                MisconfiguredReason = GetMisconfiguredReason(isMisconfigured, device),
                DefaultCapabilities = GetDeviceCapabilities(device),
                IdentificationUrl = GetIdentificationUrl(device),
                NeedAuthForIdentification = GetNeedAuthForIdentification(device),
                CheckConnectAvailability = GetCheckConnectAvailability(device),
                IsSingleUserDevice = GetIsSingleUserDevice(device),
                WebFeatures = GetWebFeatures(device),
                DefaultIcon = GetDefaultIcon(device)
            };
		}

		/// <summary>
		/// Returns null for correctly configured devices. Otherwise the reason is chosen in order:
		/// the device's own address is link-local, the PC's interface is link-local, or else a
		/// subnet mismatch.
		/// </summary>
		private static string GetMisconfiguredReason(bool isMisconfigured, CogNamerDevice device)
		{
			if (!isMisconfigured)
			{
				return null;
			}

			if (device.IPAddress.IsLinkLocal())
			{
				return "deviceLinkLocal";
			}

			if (device.LocalInterface.IsLinkLocal())
			{
				return "pcLinkLocal";
			}
			return "logicalSubnetMismatch";
		}

		static CogNamerEthernetDeviceScope GetScope(CogNamerDevice device)
		{
			// A LocalSubnet scope is double-checked against the PC adapter whose IP equals the
			// device's LocalInterface. The device and PC must each lie on the other's subnet,
			// using the PC mask one way and the device mask the other. If either check fails, the
			// scope becomes Misconfigured. If no adapter matches, the scope stays as reported.
			CogNamerEthernetDeviceScope scope = device.Scope;
			if (scope.Equals(CogNamerEthernetDeviceScope.LocalSubnet))
			{
				// UseCache is switched on here and switched off by NetworkAddressChanged.
				CogNamerNetworkAdapter.UseCache = true;
				CogNamerNetworkAdapter[] cogNamerNetworkAdapters = CogNamerNetworkAdapter.GetAllNetworkAdapters();

				CogNamerNetworkAdapter correspondingAdapter = null;
				foreach (CogNamerNetworkAdapter nic in cogNamerNetworkAdapters)
				{
					if (nic.IP.Equals(device.LocalInterface))
					{
						correspondingAdapter = nic;
						break;
					}
				}
				if (correspondingAdapter != null)
				{
					bool deviceOnPCSubnet = device.IPAddress.OnSubnet(correspondingAdapter.IP, correspondingAdapter.SubnetMask);
					bool pcOnDeviceSubnet = correspondingAdapter.IP.OnSubnet(device.IPAddress, device.SubnetMask);
					if (!deviceOnPCSubnet || !pcOnDeviceSubnet)
					{
						scope = CogNamerEthernetDeviceScope.Misconfigured;
					}
				}
			}

			return scope;
		}

		static void NetworkAddressChanged(object sender, EventArgs e)
		{
			CogNamerNetworkAdapter.UseCache = false;
		}

		/// <summary>
		/// The checks run in order and the first match wins, so more specific tests must stay above
		/// broader ones; for example, IsStarfish and Is2800 come before the generic InSight family
		/// checks. Names that no branch claims fall through to DataManIconUtils.GetIcon.
		/// </summary>
		static string GetDefaultIcon(CogNamerDevice device)
		{
			if (device.IsWaferID())
			{
				return "WaferID";
			}

			if (device.IsIS3D_A1000Controller())
			{
				return "3D-A1000";
			}

			if (device.IsIS3D_L4000Controller())
			{
				return "3D-L4000";
			}

			if (device.IsMultiCamController())
			{
				return "MultiCam";
			}

			if (device.IsSoftwareController() || device.IsEmulator())
			{
				return "Software";
			}

			if (device.IsProfilerController())
			{
				return "Profiler";
			}

			if (device.IsStarfish())
			{
				return "InSight9000";
			}

			if (device.Is2800())
			{
				return "InSight2800";
			}

			if (device.IsVisionViewWebAny())
			{
				return device.IsVisionViewWebHDMI() ? "VisionViewWebHDMI" : "VisionViewWebPanel";
			}

			if (device.IsAT180())
			{
				return "ADV182";
			}

			if (device.Is3800())
			{
				return "InSight3800";
			}

			if (device.IsInSightControllerAny())
			{
				return device.IsProfilerApplication() ? "Profiler" : "MultiCam";
			}

			if (device.IsInSightAny() || device.IsInSight2dLigerAny() || device.IsInSightControllerCameraAny())
			{
				if (device.IsAdvantage())
				{
					return "Advantage";
				}

				if (device.IsInSight2800())
				{
					return "InSight2800";
				}

				if (device.IsInSight5000())
				{
					return "InSight5000";
				}

				if (device.IsInSight7000())
				{
					return "InSight7000";
				}

				if (device.IsInSight7000Gen2())
				{
					return "InSight7000Gen2";
				}

				if (device.IsInSight8000())
				{
					return "InSight8000";
				}

				if (device.IsInSight9000())
				{
					return "InSight9000";
				}

				return DataManIconUtils.GetIcon(device);
			}

			if (device.IsInSightSoftwareController())
			{
				return "Software";
			}

			if (device.IsInSight2dAny())
			{
				return "InSight9000";
			}

			if (device.InSight3dAny())
			{
				return "3D-A1000";
			}

			if (device.IsVisionViewAny())
			{
				return "VisionView";
			}

			if (device.IsSmartSensorsAny())
			{
				return "SmartSensor2800";
			}

			return DataManIconUtils.GetIcon(device);
		}

		static PcNetworkSettings CapturePcNetworkSettings(string deviceId)
		{
			// Finds an up Ethernet or Wi-Fi adapter with an IPv4 address through which the given
			// device was discovered, and reports that adapter's settings. The break leaves only
			// the inner loop, so if several adapters match, the last one wins.
			NetworkInterface networkInterface = null;
			UnicastIPAddressInformation unicastIP = null;

			NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
			if (interfaces.Length == 0)
			{
				return new PcNetworkSettings
				{
					Error = "unableToDetermineANetworkAdapterToCopy",
				};
			}

			// An unknown device id leaves networkInterface null, giving the same error as having
			// no adapters.
			CogNamerDevice deviceInList = listener.Hosts.FirstOrDefault(d => d.UniqueIdentity == deviceId);
			if (deviceInList != null)
			{
				foreach (NetworkInterface ni in interfaces.Where(ni => (ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet) && ni.OperationalStatus == OperationalStatus.Up))
				{
					foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses.Where(ua => ua.Address.AddressFamily == AddressFamily.InterNetwork))
					{
						if (deviceInList.WasDiscoveredThrough(ip.Address))
						{
							unicastIP = ip;
							networkInterface = ni;
							break;
						}
					}
				}
			}

			if (networkInterface == null)
			{
				return new PcNetworkSettings
				{
					Error = "unableToDetermineANetworkAdapterToCopy"
				};
			}

			GatewayIPAddressInformation gatewayInfo = networkInterface.GetIPProperties().GatewayAddresses.FirstOrDefault(ip => ip.Address != null && ip.Address.AddressFamily == AddressFamily.InterNetwork);

			IPAddress address = unicastIP.Address;

			// A missing mask, gateway or DNS server is reported as IPAddress.None, which prints as
			// 255.255.255.255.
			var ipv4Mask = unicastIP.IPv4Mask ?? IPAddress.None;

            PcNetworkSettings pcNetworkSettings = new PcNetworkSettings
            {
                DhcpEnabled = networkInterface.GetIPProperties().GetIPv4Properties().IsDhcpEnabled,
                IPAddress = NetworkUtilities.SetIPField(address, ipv4Mask).ToString(),
                SubnetMask = ipv4Mask.ToString(),
                DefaultGateway = (gatewayInfo?.Address ?? IPAddress.None).ToString(),
                DnsServer = (networkInterface.GetIPProperties().DnsAddresses.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork) ?? IPAddress.None).ToString(),
                DomainName = networkInterface.GetIPProperties().DnsSuffix,
            };

            return pcNetworkSettings;
        }

		private static bool SupportsWebFeatures(CogNamerDevice device)
		{
			// Keeps only the high byte of the device type as its family; for example, type 0x1234
			// gives family 0x1200, which is above 0x1100 and so counts as web-capable.
			const int DeviceFamilyMask = 0xFF00;
			return (((int)device.Type & DeviceFamilyMask) > 0x1100);
		}

		private static bool IsDeviceFamilySupported(CogNamerDevice device)
		{
			const int DeviceFamilyMask = 0xFF00;
			// For example, type 0x0A37 masks to 0x0A00, which is in this list.
			int deviceFamily = (int)device.Type & DeviceFamilyMask;
			if (deviceFamily == 0x0100) return true;
			if (deviceFamily == 0x0500) return true;
			if (deviceFamily == 0x0A00) return true;
			if (deviceFamily == 0x0B00) return true;
			if (deviceFamily == 0x0C00) return true;
			if (deviceFamily == 0x0D00) return true;
			if (deviceFamily == 0x0E00) return true;
			if (deviceFamily == 0x1000) return true;
			if (deviceFamily == 0x1100) return true;
			return false;
		}

		/// <summary>
		/// Returns null for devices outside the supported families and for web-capable ones.
		/// Otherwise the first matching branch sets the flags, and a supported device that matches
		/// no branch gets an object with every flag left at its default.
		/// </summary>
		private static DeviceCapabilities GetDeviceCapabilities(CogNamerDevice device)
		{
			if (!IsDeviceFamilySupported(device) || SupportsWebFeatures(device))
			{
				return null;
			}

			DeviceCapabilities capabilities = new DeviceCapabilities();

			if (device.IsWaferID())
			{
				capabilities.FactoryReset = true;
				capabilities.Connect = true;
				capabilities.Identify = true;
			}
			else if (device.IsDataMan())
			{
				capabilities.Connect = true;
				capabilities.Identify = true;
			}
			else if (device.IsInSight2dLigerAny())
			{
				capabilities.Connect = true;
				if (!device.Is2800() && !device.Is3800())
				{
					capabilities.Identify = true;
				}
			}
			else if (device.InSight3dAny())
			{
				capabilities.Connect = true;
				capabilities.Identify = true;
			}
			else if (device.IsInSightControllerAny())
			{
				capabilities.Connect = true;
			}
			else if (device.IsInSightAny())
			{
				capabilities.Identify = true;
			}
			else if (device.IsSmartSensorsAny())
			{
				capabilities.FactoryReset = true;
				capabilities.Connect = true;
				// Only firmware whose version starts with "23.1" loses Identify; a null version
				// string makes the comparison null, which is not true, so Identify is granted.
				if (device.VersionString?.StartsWith("23.1") != true)
				{
					capabilities.Identify = true;
				}
			}

			return capabilities;
		}

		private static string GetIdentificationUrl(CogNamerDevice device)
		{
			// WaferID and web-capable devices share this relative identification path; every other
			// device gets null.
			if (device.IsWaferID() || SupportsWebFeatures(device))
			{
				return "api/flash/flash";
			}

			return null;
		}

		private static bool GetNeedAuthForIdentification(CogNamerDevice device)
		{
			// Every device is reported as needing authentication for identification.
			return true;
		}

		private static bool GetCheckConnectAvailability(CogNamerDevice device)
		{
			return device.IsDataMan();
		}

		private static bool GetIsSingleUserDevice(CogNamerDevice device)
		{
			return device.IsSmartSensors();
		}

		private static WebFeatures GetWebFeatures(CogNamerDevice device)
		{
			string defaultIcon = GetDefaultIcon(device);

			return new WebFeatures
			{
				CacheKey = ((int)device.Type).ToString("X4") + "_" + device.VersionString,
				HasWebIcon = defaultIcon == null || defaultIcon == "WaferID",
				HasWebCapabilities = SupportsWebFeatures(device),
			};
		}

		static void ShowLicenses()
		{
			Process.Start("https://www.cognex.example/open-source");
		}

		static void CleanupLastRoot()
		{
			try
			{
				// Takes the folder four levels above the entry assembly's folder as the current
				// install root.
				string currentRoot = Path.GetFullPath(Path.Combine(
				Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
				"..", "..", "..", ".."));

				string lastRootFile = Path.Combine(GetAppDataFolderRoot(), "last-root");
				if (File.Exists(lastRootFile))
				{
					string lastRoot = File.ReadAllText(lastRootFile);
					// A previous root is deleted only if it still exists, lies under the temp
					// folder, and differs from the current root, compared without regard to case
					// after full-path normalization and trailing-separator trimming.
					if (Directory.Exists(lastRoot) &&
						lastRoot.StartsWith(Path.GetTempPath()) &&
						String.Compare(Path.GetFullPath(currentRoot).TrimEnd(Path.DirectorySeparatorChar),
									   Path.GetFullPath(lastRoot).TrimEnd(Path.DirectorySeparatorChar), StringComparison.InvariantCultureIgnoreCase) != 0)
					{
						Directory.Delete(lastRoot, true);
					}
				}

				// The current root is recorded on every start, and all failures in this method are
				// ignored so startup continues.
				File.WriteAllText(lastRootFile, currentRoot);
			}
			catch (Exception)
			{
			}
		}
	}
}
