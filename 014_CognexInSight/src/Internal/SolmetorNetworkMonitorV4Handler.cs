/*
 * Implements version 4 of a UDP device-discovery and configuration protocol for a network monitor:
 * incoming packets are checked for the protocol magic, their headers are parsed, and they are
 * dispatched to handlers that build SolmetorHostSensor objects, raise OnPacketReceived and fill
 * the monitor's host cache. Outgoing commands are built as CogNamerRecordList records and sent
 * through SendCommandEx, either to a given endpoint or as a subnet broadcast. Request/response
 * exchanges register a CogNamerResponse in mWaitingMessages before sending. HandleResponsePacket,
 * running on the receive path, matches each reply to a waiter by command, probe flag and MAC
 * address, then signals that waiter's event. Both sides take a lock on that list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Internal.Hardware;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Net;
using Cognex.InSight.Net.Attributes;
using Cognex.InSight.Net.Internal;
using Cognex.InSight.Scripting;

namespace Cognex.InSight.Internal {

	internal class SolmetorNetworkMonitorV4Handler : INetworkMonitorProtocolHandler {
		#region Constructors

		/// <summary>
		/// Both collaborators are kept for the handler's lifetime: the monitor supplies scope,
		/// remote subnets and the host cache, and the interface does the actual sending.
		/// </summary>
		public SolmetorNetworkMonitorV4Handler(INetworkMonitor netMonitor, INetworkMonitorNetworkInterface netInterface) {
			mNetMonitor = netMonitor;
			mNetInterface = netInterface;
		}
		#endregion // Constructors

		#region Fields

		private readonly INetworkMonitor mNetMonitor;
		private readonly INetworkMonitorNetworkInterface mNetInterface;
		/// <summary>
		/// Requests still waiting for a reply; it is shared between sending threads and the receive
		/// path, and every access locks on the list itself.
		/// </summary>
		private readonly List<CogNamerResponse> mWaitingMessages = new List<CogNamerResponse>();
		private AutoResetEvent mResponseReceivedEvent = new AutoResetEvent(false);
		#endregion // Fields

		#region Handle Packet

		/// <summary>
		/// UDP port used whenever a command is sent to the limited broadcast address rather than as
		/// a subnet broadcast.
		/// </summary>
		const int NamerPort = 1069;

		const int FlexibleNamerProtocolVersion = 4;
		const int NamerMagic4 = 0x43474E4D; // 'CGNM'

		// An enum for the command types
		internal enum NamerCommand {
			NOOP,       // When dealing with v4 command packets, 0 is a NOOP
			Hello,
			Identify,
			IPRequest,
			IPAssign,
			FactoryReset,
			SetAttribute,
			Flash,
			QueryCache,
			RestartSystem,
			GetAttribute,
		};

		[Flags]
		internal enum NamerFlags {
			None = 0,
			SupportsCommandProbe = 0x20,
			Broadcast = 0x40,
			Response = 0x80,
		};

		/// <summary>
		/// Returns false when version 4 is not in the monitor's scope, when the packet is shorter
		/// than 8 bytes, when the magic does not match, or when parsing throws. Once the header
		/// parses it returns true, even when the type is not 4 or the command has no handler.
		/// Header layout: 4-byte magic in network order, type byte, flags byte, then the command as
		/// a varint.
		/// </summary>
		public bool HandlePacket(SolmetorNetworkMonitorNetworkInterface.Packet p) {
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.Version4) == 0)
				return false;

			var reader = p.Reader;

			if (p.Length < 8)
				return false;

			var magic = IPAddress.NetworkToHostOrder(p.Reader.ReadInt32());
			if (NamerMagic4 != magic)
				return false;

			try {
				int type = reader.ReadByte();
				var flags = (NamerFlags)reader.ReadByte();
				var cmd = CogNamerPacket.ReadVarInt(reader);

				if (FlexibleNamerProtocolVersion == type) {

					// Replies go to the waiting requests; requests that carry the probe flag are
					// never dispatched here, and only Hello, IPRequest and Identify requests are
					// handled.
					if ((flags & NamerFlags.Response) != 0) {
						HandleResponsePacket((NamerCommand)cmd, flags, p);
					} else if ((flags & NamerFlags.SupportsCommandProbe) == 0) {
						switch ((NamerCommand)cmd) {
						case NamerCommand.Hello:
							HandleHelloPacket(p);
							break;
						case NamerCommand.IPRequest:
							HandleIPRequest(p);
							break;
						case NamerCommand.Identify:
							HandleIdentify(p);
							break;
						};
					}
				}
				return true;
			} catch (System.Exception) {
			}
			return false;
		}

		public void NetworkChangedNotify() {
			SendRefresh();
		}

		bool IsRemoteSubnetPacket(SolmetorNetworkMonitorNetworkInterface.Packet p) {
			foreach (var subnet in mNetMonitor.GetRemoteSubnets()) {
				int subnetNumber = BitConverter.ToInt32(subnet.IPAddress.GetAddressBytes(), 0);
				int subnetMask = BitConverter.ToInt32(subnet.SubnetMask.GetAddressBytes(), 0);
				int packetIP = BitConverter.ToInt32(p.IPEndPoint.Address.GetAddressBytes(), 0);

				if ((subnetNumber & subnetMask) == (packetIP & subnetMask)) {
					return true;
				}
			}
			return false;
		}
		void HandleHelloPacket(SolmetorNetworkMonitorNetworkInterface.Packet p) {
			// Start and Finish bracket the handling of one Hello; Finish is called on both the
			// accepted and the rejected path.
			SolmetorCommunicationCounters.NamerPacket4.Start();
			// Skips one varint header field; the records follow it.
			CogNamerPacket.ReadVarInt(p.Reader);
			CogNamerRecordList records = ReadRecords(p);

			SolmetorNetworkMonitorScope scope = SolmetorNetworkMonitorScope.Version4;

			SolmetorNetworkSettingsAttribute netSettings = records.GetAttribute(SolmetorNetworkDeviceAttributeType.NetworkSettings) as SolmetorNetworkSettingsAttribute;
			// A device that sends no NetworkSettings attribute is tested against IPAddress.Any as
			// its mask.
			var subnetMask = netSettings == null ? IPAddress.Any : netSettings.SubnetMask;

			if (p.IsPacketLocal(subnetMask)) {
				scope |= SolmetorNetworkMonitorScope.InSubnet;
			} else if (IsRemoteSubnetPacket(p)) {
				scope |= SolmetorNetworkMonitorScope.RemoteSubnets;
				// For a device reached through a remote subnet, the packet's source address is
				// written through a stream opened over the IpAddress record's data bytes.
				var record = records.FindRecord(CogNamerRecordType.IpAddress);
				if (record != null) {
					BinaryWriter w = new BinaryWriter(new MemoryStream(record.Data()));
					CogNamerPacket.WriteIP(w, p.IPEndPoint.Address);
				}
			} else {
				scope |= SolmetorNetworkMonitorScope.OutOfSubnet;
			}

			SolmetorDeviceTypeAttribute devType = (SolmetorDeviceTypeAttribute)records.GetAttribute(SolmetorNetworkDeviceAttributeType.DeviceType);
			if (devType.Type != SolmetorNetworkDeviceType.InSight && devType.Type != SolmetorNetworkDeviceType.InSightEmulator) {
				// we update the scope to let the user know there are some devices which are not supported.
				scope |= SolmetorNetworkMonitorScope.UnsupportedDevices;
			}

			// The device is kept only if every bit of its derived scope is enabled on the monitor.
			// Example: a Version4|InSubnet|UnsupportedDevices device is dropped unless the monitor
			// scope includes all three bits.
			if ((mNetMonitor.Scope & scope) == scope) {
				SolmetorHostSensor sensor = new SolmetorHostSensor(records.GetAttributes(), p.LocalIP, scope);
				if (OnPacketReceived != null) {
					OnPacketReceived(SolmetorNetworkMonitorCommand.Hello, sensor);
				}
				SolmetorCommunicationCounters.NamerPacket4.Finish();
				// The event is raised before the sensor is added to the cache, so listeners run
				// before the cache holds it.
				mNetMonitor.AddHostToCache(sensor);
				return;
			}
			SolmetorCommunicationCounters.NamerPacket4.Finish();
		}

		void HandleIPRequest(SolmetorNetworkMonitorNetworkInterface.Packet p) {
			// Records are parsed only when someone is subscribed, and the sensor's scope is plain
			// Version4 with no subnet classification.
			if (OnPacketReceived != null) {
				CogNamerPacket.ReadVarInt(p.Reader);
				CogNamerRecordList records = ReadRecords(p);

				SolmetorNetworkMonitorScope scope = SolmetorNetworkMonitorScope.Version4;
				SolmetorHostSensor sensor = new SolmetorHostSensor(records.GetAttributes(), p.LocalIP, scope);
				OnPacketReceived(SolmetorNetworkMonitorCommand.IPRequest, sensor);
			}
		}

		/// <summary>
		/// The error code varint comes before the records. Records are parsed lazily, at most once
		/// per packet, on the first waiter whose command and probe flag match. A reply without a
		/// MAC attribute ends the search, and only the first waiter with an equal MAC receives the
		/// result.
		/// </summary>
		void HandleResponsePacket(NamerCommand nCmd, NamerFlags nFlags, SolmetorNetworkMonitorNetworkInterface.Packet p) {
			int errCode = CogNamerPacket.ReadVarInt(p.Reader);

			CogNamerRecordList records = null;

			bool supportsCommandProbe = (nFlags & NamerFlags.SupportsCommandProbe) != 0;
			lock (mWaitingMessages) {
				foreach (CogNamerResponse resp in mWaitingMessages) {
					if (resp.Command == nCmd && supportsCommandProbe == resp.SupportsCommandProbe) {
						if (records == null) {
							records = ReadRecords(p);
						}

						SolmetorMacAddressAttribute mac = records.GetAttribute(SolmetorNetworkDeviceAttributeType.MacAddress) as SolmetorMacAddressAttribute;
						if (mac == null)
							break;

						if (mac.MacAddress == resp.MacAddress) {
							resp.ErrorCode = (CogNamerErrorCode)errCode;
							resp.Records = records;
							resp.GotResponse = true;
							// Waking the waiter comes last, after ErrorCode, Records and
							// GotResponse are set, so the sending thread sees a complete result.
							resp.ResponseReceivedEvent.Set();
							break;
						}
					}
				}
			}
		}

		void HandleIdentify(SolmetorNetworkMonitorNetworkInterface.Packet p) {
		}

		#endregion // Handle Packet

		#region Send Commands

		/// <summary>
		/// Lists the cached version 4 sensors as IP plus name pairs in a single KnownSystems
		/// record. Each entry costs 4 bytes plus the encoded name length, and once the total would
		/// pass 8100 bytes the list is cut off and the reply carries ErrorQueryCacheRecordTruncated
		/// instead of Success.
		/// </summary>
		void HandleQueryCache(SolmetorNetworkMonitorNetworkInterface.Packet p) {
			var ms = new MemoryStream();
			var w = new BinaryWriter(ms);
			var errorCode = CogNamerErrorCode.Success;

			foreach (SolmetorHostSensor sensor in mNetMonitor.GetHostCache()) {
				if ((sensor.Scope & SolmetorNetworkMonitorScope.Version4) == 0)
					continue;

				int len = 4 + CogNamerPacket.GetStringLength(sensor.Name);
				if (ms.Length + len > 8100) {
					errorCode = CogNamerErrorCode.ErrorQueryCacheRecordTruncated;
					break;
				}

				CogNamerPacket.WriteIP(w, sensor.IPAddress);
				CogNamerPacket.WriteString(w, sensor.Name);
			}
			CogNamerRecordList records = new CogNamerRecordList();
			records.Add(CogNamerRecordType.KnownSystems, ms.ToArray());
			SendResponse(NamerCommand.QueryCache, 0, errorCode, records, p.IPEndPoint);
		}

		/// <summary>
		/// Announces the known version 4 systems with an Identify command. Out-of-subnet scope
		/// sends to the limited broadcast address and port; otherwise in-subnet scope uses a subnet
		/// broadcast. With neither scope bit set, nothing is sent.
		/// </summary>
		public void SendRefresh() {
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.Version4) == 0)
				return;

			CogNamerRecordList records = new CogNamerRecordList(2);

			var ms = new MemoryStream(256);
			var bw = new BinaryWriter(ms);

			foreach (SolmetorHostSensor sensor in mNetMonitor.GetHostCache()) {
				if ((sensor.Scope & SolmetorNetworkMonitorScope.Version4) == 0)
					continue;

				// The limit check counts the bytes already written plus the UTF-8 length of the
				// next name, and the loop stops at the first entry that would pass 8150.
				if (ms.Position + System.Text.Encoding.UTF8.GetByteCount(sensor.Name) > 8150) {
					break;
				}
				CogNamerPacket.WriteIP(bw, sensor.IPAddress);
				CogNamerPacket.WriteString(bw, sensor.Name);
			}

			// An empty cache sends the Identify with no KnownSystems record at all, rather than an
			// empty one.
			if (ms.Position != 0) {
				records.Add(new CogNamerRecord(CogNamerRecordType.KnownSystems, ms.ToArray()));
			}

			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0) {
				SendCommandEx(NamerCommand.Identify, NamerFlags.Broadcast, CogNamerErrorCode.Success, records, new IPEndPoint(IPAddress.Broadcast, NamerPort));
			} else if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.InSubnet) != 0) {
				SendCommandEx(NamerCommand.Identify, 0, CogNamerErrorCode.Success, records, null);
			}
		}

		public void SendIdentify(IPAddress ip) {
			CogNamerRecordList records = new CogNamerRecordList(1);
			byte[] addressBytes = ip.GetAddressBytes();
			Array.Reverse(addressBytes);
			records.Add(new CogNamerRecord(CogNamerRecordType.IpAddress, addressBytes));

			SendCommandEx(NamerCommand.Identify, 0, CogNamerErrorCode.Success, records, null);
		}

		public void SendIdentify(string name) {
			CogNamerRecordList records = new CogNamerRecordList(1);
			records.Add(new CogNamerRecord(CogNamerRecordType.HostName, name));

			SendCommandEx(NamerCommand.Identify, 0, CogNamerErrorCode.Success, records, null);
		}


		/// <summary>
		/// Sends a probe for the command, with up to 3 tries of 1000 ms each; the result is true
		/// only if a matching probe reply arrives with a Success code.
		/// </summary>
		public bool SendSupportsCommand(SolmetorHostSensor device, NamerCommand cmd) {
			CogNamerResponse resp = SendCommandGetResponse(cmd, NamerFlags.SupportsCommandProbe, null, device, 1000, 3);
			return (resp.GotResponse && resp.ErrorCode == CogNamerErrorCode.Success);
		}

		/// <summary>
		/// Throws ArgumentException for devices outside version 4 scope. The command always goes to
		/// the limited broadcast address, with the device picked out by its MAC record, and is
		/// FactoryReset when reset is true, otherwise IPAssign. A missing reply throws
		/// SolmetorNetworkException, and a non-Success code throws SolmetorCogNamerException.
		/// </summary>
		public void SendSetNetwork(SolmetorHostSensor device, string username, string password, string hostname, bool useDhcp, IPAddress ip, IPAddress subnet, IPAddress gateway, IPAddress dns, string domainName, bool reset) {

			if ((device.Scope & SolmetorNetworkMonitorScope.Version4) == 0) {
				throw new ArgumentException("The specified device is not supported by this version of the protocol");
			}

			CogNamerRecordList records = new CogNamerRecordList();

			byte[] macAddress = new byte[6];
			// On a little-endian host this keeps the six low bytes of the MAC value, and SwapBytes
			// puts the most significant first. Example: 0x001122334455 yields 55 44 33 22 11 00,
			// which is reversed to 00 11 22 33 44 55.
			Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddress, 6);
			records.Add(CogNamerRecordType.MacAddress, SwapBytes(macAddress));

			// Credentials are sent only for a non-empty user name, with both user name and
			// password passed through Encrypt.av_encrypt.
			if (username != null && username != string.Empty) {
				MemoryStream ms = new MemoryStream();
				BinaryWriter bw = new BinaryWriter(ms);
				CogNamerPacket.WriteString(bw, Encrypt.av_encrypt(username));
				CogNamerPacket.WriteString(bw, Encrypt.av_encrypt(password));
				records.Add(CogNamerRecordType.Credentials, ms.ToArray());
			}

			records.Add(CogNamerRecordType.HostName, hostname);

			// Null ip, dns and gateway become IPAddress.Any, and a null domain name becomes empty,
			// so the static-address record can always be written.
			if (ip == null) {
				ip = IPAddress.Any;
			}

			if (dns == null) {
				dns = IPAddress.Any;
			}
			if (gateway == null) {
				gateway = IPAddress.Any;
			}
			if (domainName == null) {
				domainName = string.Empty;
			}

			// The NetworkSettings record starts with a DHCP byte: 0 means static and is followed
			// by subnet, gateway, DNS and domain, while 1 means DHCP and stands alone.
			if (!useDhcp) {
				records.Add(CogNamerRecordType.IpAddress, SwapBytes(ip.GetAddressBytes()));

				MemoryStream ms = new MemoryStream();
				BinaryWriter bw = new BinaryWriter(ms);
				ms.WriteByte(0); // no DHCP
				CogNamerPacket.WriteIP(bw, subnet);
				CogNamerPacket.WriteIP(bw, gateway);
				CogNamerPacket.WriteIP(bw, dns);
				CogNamerPacket.WriteString(bw, domainName);

				records.Add(CogNamerRecordType.NetworkSettings, ms.ToArray());
			} else {
				records.Add(CogNamerRecordType.NetworkSettings, new byte[] { 0x01 }); // DHCP
			}

			CogNamerResponse resp = SendCommandGetResponse(reset ? NamerCommand.FactoryReset : NamerCommand.IPAssign, NamerFlags.Broadcast, records, new IPEndPoint(IPAddress.Broadcast, NamerPort), device.MacAddressLong, 1000, 3);
			if (resp == null || !resp.GotResponse) {
				throw new SolmetorNetworkException(Strings.NetworkMonitor.ResponseNotReceived());
			}

			if (resp.ErrorCode != CogNamerErrorCode.Success) {
				throw new SolmetorCogNamerException(resp.ErrorCode);
			}
		}

		public void SendFlash(SolmetorHostSensor sensor) {
			SendCommand(NamerCommand.Flash, NamerFlags.None, null, sensor);
		}

		public string GetDefaultHostName(SolmetorHostSensor device) {
			SolmetorStringAttribute attrVal = this.GetAttribute(device, SolmetorNetworkDeviceAttributeType.DefaultHostName) as SolmetorStringAttribute;
			return attrVal.StringValue;
		}

		/// <summary>
		/// Get a single attribute from the specified device.
		/// </summary>
		/// <param name="attribute">Attribute to get the value of from the device.</param>
		public SolmetorNetworkDeviceAttribute GetAttribute(SolmetorHostSensor device, SolmetorNetworkDeviceAttributeType attribute) {
			// Asks for a single attribute through GetAttributes and indexes the returned
			// dictionary by that attribute.
			return GetAttributes(device, new SolmetorNetworkDeviceAttributeType[] { attribute })[attribute];
		}

		/// <summary>
		/// Get one or more attributes from the specified device.
		/// </summary>
		/// <param name="attributes">Array of attributes to get the values for from the device.</param>
		public INetworkDeviceAttributeProvider GetAttributes(SolmetorHostSensor device, SolmetorNetworkDeviceAttributeType[] attributes) {
			// Each requested attribute is sent as a record of its record type with empty data, so
			// the device fills in the values in its reply.
			CogNamerRecordList records = new CogNamerRecordList();
			foreach (var attr in attributes) {
				records.Add(new CogNamerRecord(CogNamerRecord.GetRecordType(attr), string.Empty));
			}

			CogNamerResponse resp = SendCommandGetResponse(NamerCommand.GetAttribute, NamerFlags.None, records, device, 1000, 3);

			if (resp == null || !resp.GotResponse) {
				throw new SolmetorNetworkException(Strings.NetworkMonitor.ResponseNotReceived());
			}

			// the nonexistant record error is returned if one or more requested attributes do not exist.
			// this does not affect the *other* requested attributes, only the nonexistent one(s).
			if (resp.ErrorCode == CogNamerErrorCode.ErrorNonExistantRecord) {
				// ErrorNonExistantRecord is accepted as long as at least one record came back; it
				// throws only when the reply has no records at all.
				if (resp.Records.Count == 0) {
					throw new SolmetorCogNamerException(resp.ErrorCode);
				}
			} else if (resp.ErrorCode != CogNamerErrorCode.Success) {
				throw new SolmetorCogNamerException(resp.ErrorCode);
			}


			SolmetorNetworkDeviceAttributeDictionary dictionary = new SolmetorNetworkDeviceAttributeDictionary();
			// Attributes the reply did not include are left out of the dictionary rather than
			// stored as null.
			foreach (var attr in attributes) {
				SolmetorNetworkDeviceAttribute val = resp.Records.GetAttribute(attr);
				if (val != null) {
					dictionary.Add(val);
				}
			}
			return dictionary;
		}


		/// <summary>
		/// Fire-and-forget send with the same endpoint and MAC rules as the first
		/// SendCommandGetResponse overload. A null endpoint means a subnet broadcast, and the
		/// limited broadcast with the Broadcast flag is used when either the monitor or the device
		/// is out-of-subnet. A MAC record is added unless the caller supplied one.
		/// </summary>
		void SendCommand(NamerCommand cmd, NamerFlags flags, CogNamerRecordList records, SolmetorHostSensor device) {
			IPEndPoint ep = null;
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0 || (device.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0) {
				ep = new IPEndPoint(IPAddress.Broadcast, NamerPort);
				flags |= NamerFlags.Broadcast;
			}

			if (records == null) {
				records = new CogNamerRecordList();
			}

			if (records.FindRecord(CogNamerRecordType.MacAddress) == null) {
				byte[] macAddress = new byte[6];
				Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddress, 6);
				Array.Reverse(macAddress);
				records.Add(new CogNamerRecord(CogNamerRecordType.MacAddress, macAddress));
			}

			SendCommandEx(cmd, flags, CogNamerErrorCode.Success, records, ep);
		}

		/// <summary>
		/// Marks the packet as a reply by setting the Response bit, which HandlePacket on the
		/// receiving side uses to route it to response matching.
		/// </summary>
		void SendResponse(NamerCommand cmd, NamerFlags flags, CogNamerErrorCode resultCode, CogNamerRecordList records, IPEndPoint endPoint) {
			flags |= NamerFlags.Response;
			SendCommandEx(cmd, flags, resultCode, records, endPoint);
		}

		/// <summary>
		/// Serializes the command, flags, result code and records into one buffer. A null endpoint
		/// sends a subnet broadcast. Socket errors are swallowed, so a failed send shows up to
		/// callers only as a missing reply.
		/// </summary>
		internal void SendCommandEx(NamerCommand cmd, NamerFlags flags, CogNamerErrorCode resultCode, CogNamerRecordList records, IPEndPoint endPoint) {
			CogNamerPacket p = new CogNamerPacket((int)cmd, (byte)flags, (int)resultCode, records);
			byte[] buffer = p.GetBuffer();

			try {
				if (endPoint == null) {
					mNetInterface.SendSubnetBroadcast(buffer, buffer.Length);
				} else {
					mNetInterface.SendPacket(buffer, buffer.Length, endPoint);
				}
			} catch (SocketException) {
			}
		}
		#endregion // Send Commands

		#region Helpers

		/// <summary>
		/// Resolves the endpoint and MAC record for a device, as SendCommand does, then hands off
		/// to the overload that waits for the reply.
		/// </summary>
		CogNamerResponse SendCommandGetResponse(NamerCommand cmd, NamerFlags flags, CogNamerRecordList records, SolmetorHostSensor device, int timeout, int retries) {
			IPEndPoint ep = null;
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0 || (device.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0) {
				ep = new IPEndPoint(IPAddress.Broadcast, NamerPort);
				flags |= NamerFlags.Broadcast;
			}

			if (records == null) {
				records = new CogNamerRecordList();
			}

			if (records.FindRecord(CogNamerRecordType.MacAddress) == null) {
				byte[] macAddress = new byte[6];
				Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddress, 6);
				Array.Reverse(macAddress);
				records.Add(new CogNamerRecord(CogNamerRecordType.MacAddress, macAddress));
			}

			return SendCommandGetResponse(cmd, flags, records, ep, device.MacAddressLong, timeout, retries);
		}

		/// <summary>
		/// The waiter is registered before the first send so a fast reply cannot arrive unmatched.
		/// Each try resends the command and waits up to timeout milliseconds, ending early once a
		/// reply comes in. With 1000 ms and 3 tries the worst case is about 3 seconds. The waiter
		/// is removed and its event closed before returning, so callers may only read its fields.
		/// </summary>
		CogNamerResponse SendCommandGetResponse(NamerCommand cmd, NamerFlags flags, CogNamerRecordList records, IPEndPoint endPoint, long macAddress, int timeout, int retries) {
			bool supportsCommandProbe = (flags & NamerFlags.SupportsCommandProbe) != 0;
			CogNamerResponse resp = new CogNamerResponse(cmd, macAddress, supportsCommandProbe);

			lock (mWaitingMessages) {
				mWaitingMessages.Add(resp);
			}

			int tries;
			for (tries = 0; (tries < retries && !resp.GotResponse); tries++) {
				SendCommandEx(cmd, flags, CogNamerErrorCode.Success, records, endPoint);
				resp.GotResponse = resp.ResponseReceivedEvent.WaitOne(timeout, false);
			}

			lock (mWaitingMessages) {
				mWaitingMessages.Remove(resp);
			}

			resp.Dispose();
			return resp;
		}

		/// <summary>
		/// Reverses the array in place and returns that same array, not a copy.
		/// </summary>
		byte[] SwapBytes(byte[] bytes) {
			Array.Reverse(bytes);
			return bytes;
		}


		/// <summary>
		/// Reads the total record length varint and throws if it runs past the packet. It then
		/// reads records made of a type byte, a varint length and the data bytes, while more than
		/// two bytes remain. A record cut short by EndOfStreamException ends parsing quietly, and
		/// the records read so far are returned.
		/// </summary>
		public CogNamerRecordList ReadRecords(SolmetorNetworkMonitorNetworkInterface.Packet p) {
			int recordLen = CogNamerPacket.ReadVarInt(p.Reader);
			if ((p.Stream.Position + recordLen > p.Length)) {
				throw new SolmetorNetworkException("Inconsistent Length");
			}

			CogNamerRecordList records = new CogNamerRecordList();
			try {
				while (p.Stream.Position + 2 < p.Length) {
					int type = p.Reader.ReadByte();
					int length = CogNamerPacket.ReadVarInt(p.Reader);

					records.Add(new CogNamerRecord((CogNamerRecordType)type, p.Reader.ReadBytes(length)));
				}
			} catch (EndOfStreamException) {
			}
			return records;
		}

		#endregion // Helpers

		#region Events

		// Observer Pattern: Observed Events
		public event SolmetorNetworkListener.NamerPacketNotify OnPacketReceived;

		#endregion // Events

		#region Private Classes

		/// <summary>
		/// One pending request. Command, MAC address and probe flag identify which reply matches
		/// it. GotResponse, ErrorCode and Records are filled in by HandleResponsePacket on the
		/// receive path before it sets ResponseReceivedEvent, and Dispose closes that event.
		/// </summary>
		private class CogNamerResponse : IDisposable {
			public readonly NamerCommand Command;
			public readonly long MacAddress;
			public bool GotResponse;
			public CogNamerErrorCode ErrorCode;
			public CogNamerRecordList Records;
			public readonly bool SupportsCommandProbe;

			public readonly ManualResetEvent ResponseReceivedEvent = new ManualResetEvent(false);

			public CogNamerResponse(NamerCommand cmd, long macAddress, bool supportsCommandProbe) {
				this.Command = cmd;
				this.MacAddress = macAddress;
				this.SupportsCommandProbe = supportsCommandProbe;
			}

			public void Dispose() {
				ResponseReceivedEvent.Close();
			}
		}

		#endregion // Private Classes

		#region Static Members

		static readonly System.Diagnostics.TraceSwitch mSwitch = new System.Diagnostics.TraceSwitch("SolmetorNetworkMonitor", "Trace Level");

		#endregion
	}
}
