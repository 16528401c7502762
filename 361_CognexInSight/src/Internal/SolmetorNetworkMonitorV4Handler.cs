/*
 * Handles version 4 of the CogNamer UDP discovery protocol for the network monitor, both parsing
 * incoming datagrams and building outgoing commands. HandlePacket checks scope, magic and version.
 * It then routes replies to HandleResponsePacket, and Hello and IP request packets to handlers
 * that report sensors through OnPacketReceived and the host cache. A request that expects a reply
 * first registers a CogNamerResponse in mWaitingMessages. The receive path matches it by command,
 * probe flag and MAC address, fills it and sets its event, which wakes the waiting caller. Every
 * send ends in SendCommandEx, which picks a directed send or a subnet broadcast.
 */
namespace Cognex.InSight.Internal
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Diagnostics;
	using System.Net;
	using System.Net.Sockets;
	using System.IO;
	using System.Text;
	using System.Threading;

	using Cognex.InSight;
	using Cognex.InSight.Net;
	using Cognex.InSight.Net.Attributes;
	using Cognex.InSight.Net.Internal;
	using Cognex.Telvaren.Diagnostics;
	using Encrypt = Cognex.Telvaren.Net.Implementation.Security.Encrypt;

	internal class SolmetorNetworkMonitorV4Handler : INetworkMonitorProtocolHandler
	{
		const int NamerPort = 1069;
		const int FlexibleNamerProtocolVersion = 4;
		const int NamerMagic4 = 0x43474E4D; //'CGNM' Big Endian

		/// <summary>
		/// Pending requests shared between callers waiting for a reply and the packet handler;
		/// every access is under a lock on this list.
		/// </summary>
		private readonly List<CogNamerResponse> mWaitingMessages = new List<CogNamerResponse>();

		private readonly AutoResetEvent mResponseReceivedEvent = new AutoResetEvent(false);

		/// <summary>
		/// Raised for accepted Hello packets and for IP requests, carrying the sensor built from
		/// the packet's records.
		/// </summary>
		public event SolmetorNetworkListener.NamerPacketNotify OnPacketReceived;

		private INetworkMonitor mNetMonitor;
		private INetworkMonitorNetworkInterface mNetInterface;
		private static TraceSwitch mSwitch = new TraceSwitch("SolmetorNetworkMonitor", "Trace Level");

		public SolmetorNetworkMonitorV4Handler(INetworkMonitor netMonitor, INetworkMonitorNetworkInterface netInterface)
		{
			mNetMonitor = netMonitor;
			mNetInterface = netInterface;
		}

		/// <summary>
		/// Returns true once the magic matches and the header parses, even if the version or
		/// command is not handled, so other handlers skip the packet. It returns false when version
		/// 4 is out of scope, the packet is too short or has another magic, or parsing throws.
		/// </summary>
		public bool HandlePacket(SolmetorNetworkMonitorNetworkInterface.Packet p)
		{
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.Version4) == 0)
				return false;

			BinaryReader reader = p.Reader;

			if (p.Length < 8) // 4 for magic + 4 min for the message
				return false;

			// check Magic Number.
			int magic = IPAddress.NetworkToHostOrder(p.Reader.ReadInt32());
			if (magic != NamerMagic4)
				return false;

			try
			{
				// The header after the magic is one version byte, one flags byte, then the command
				// as a variable-length integer.
				int protocolVersion = reader.ReadByte();
				int flags = reader.ReadByte();
				int cmd = CogNamerPacket.ReadVarInt(reader);

				if (mSwitch.TraceVerbose)
				{
					Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "SolmetorNetworkMonitor: ReceivePacket - Magic[{0:x}] Version[{1}] Cmd[{2}]", magic, protocolVersion, cmd));
				}

				if (protocolVersion == FlexibleNamerProtocolVersion)
				{
					// A reply is checked first, so a reply that also carries the probe flag still
					// reaches HandleResponsePacket, which matches on that flag.
					if ((flags & ((int)NamerFlags.Response)) != 0)
					{
						HandleResponsePacket((NamerCommand)cmd, (NamerFlags)flags, p);
					}
					else if ((flags & (int)NamerFlags.SupportsCommandProbe) == 0)
					{
						switch ((NamerCommand)cmd)
						{
							case NamerCommand.Hello:
								HandleHelloPacket(p);
								break;
							case NamerCommand.IPRequest:
								HandleIPRequest(p);
								break;
							case NamerCommand.Identify:
								HandleIdentify(p);
								break;
						}
					}
				}
				return true;
			}
			catch (Exception e)
			{
				// Any exception from parsing or from event subscribers is logged here and the
				// packet is reported as not handled.
				Trace.WriteLineIf(mSwitch.TraceWarning, "SolmetorNetworkMonitor: ReceivePacket - WARNING - UNEXPECTED ERROR! " + e.Message);
			}

			return false;
		}

		public void NetworkChangedNotify()
		{
			SendRefresh();
		}

		#region Helpers

		private bool IsRemoteSubnetPacket(SolmetorNetworkMonitorNetworkInterface.Packet p)
		{
			foreach (SolmetorNetworkMonitorSubnet s in mNetMonitor.GetRemoteSubnets())
			{
				int subnetMask = BitConverter.ToInt32(s.SubnetMask.GetAddressBytes(), 0);
				int subnetIPInt = BitConverter.ToInt32(s.IPAddress.GetAddressBytes(), 0);

				int otherIPInt = BitConverter.ToInt32(p.IPEndPoint.Address.GetAddressBytes(), 0);
				if ((subnetIPInt & subnetMask) == (otherIPInt & subnetMask))
				{
					return true;
				}
			}

			return false;
		}

		private void HandleHelloPacket(SolmetorNetworkMonitorNetworkInterface.Packet p)
		{
			// Begin and end trace calls must stay paired, so both branches below close the cycle.
			TelvarenTrace.Comm.CogNamer.TraceBeginCycle(FlexibleNamerProtocolVersion);

			// The error code must still be read, because it advances the reader to the records.
			int errorCode = CogNamerPacket.ReadVarInt(p.Reader); // We don't do anything with the error code in this case
			CogNamerRecordList records = ReadRecords(p);

			SolmetorNetworkMonitorScope scope = SolmetorNetworkMonitorScope.Version4;
			SolmetorNetworkSettingsAttribute netSettings = records.GetAttribute(SolmetorNetworkDeviceAttributeType.NetworkSettings) as SolmetorNetworkSettingsAttribute;
			// Without a network settings record, IPAddress.Any is passed as the subnet for the
			// locality test.
			IPAddress networkSubnet = netSettings == null ? IPAddress.Any : netSettings.SubnetMask;

			// Exactly one locality bit is added: in subnet, then a configured remote subnet, else
			// out of subnet.
			if (p.IsPacketLocal(networkSubnet))
				scope |= SolmetorNetworkMonitorScope.InSubnet;
			else if (IsRemoteSubnetPacket(p))
				scope |= SolmetorNetworkMonitorScope.RemoteSubnets;
			else
				scope |= SolmetorNetworkMonitorScope.OutOfSubnet;

			// If this record is missing or of another type, the exception reaches HandlePacket's
			// catch and the sensor is dropped.
			SolmetorDeviceTypeAttribute deviceTypeAttribute = ((SolmetorDeviceTypeAttribute)records.GetAttribute(SolmetorNetworkDeviceAttributeType.DeviceType));
			if (deviceTypeAttribute.Type != SolmetorNetworkDeviceType.InSight && deviceTypeAttribute.Type != SolmetorNetworkDeviceType.InSightEmulator)
			{
				scope |= SolmetorNetworkMonitorScope.UnsupportedDevices;
			}

			// The sensor is kept only if every bit of its computed scope is enabled. For example,
			// with a monitor scope of Version4|InSubnet, a sender that is out of subnet yields
			// Version4|OutOfSubnet, and the check fails.
			if ((mNetMonitor.Scope & scope) == scope)
			{
				SolmetorHostSensor sensor = new SolmetorHostSensor(records.GetAttributes(), p.LocalIP, p.IPEndPoint.Address, scope);
				if (OnPacketReceived != null)
				{
					OnPacketReceived(SolmetorNetworkMonitorCommand.Hello, sensor);
				}
				TelvarenTrace.Comm.CogNamer.TraceEndCycle(FlexibleNamerProtocolVersion);
				// Subscribers are notified before the host is added to the cache.
				mNetMonitor.AddHostToCache(sensor);
			}
			else
			{
				TelvarenTrace.Comm.CogNamer.TraceEndCycle(FlexibleNamerProtocolVersion);
			}
		}

		/// <summary>
		/// The packet is parsed only when someone is subscribed; the sensor gets scope Version4
		/// alone and is not cached.
		/// </summary>
		private void HandleIPRequest(SolmetorNetworkMonitorNetworkInterface.Packet p)
		{
			if (OnPacketReceived != null)
			{
				int errorCode = CogNamerPacket.ReadVarInt(p.Reader);
				CogNamerRecordList records = ReadRecords(p);
				SolmetorNetworkMonitorScope scope = SolmetorNetworkMonitorScope.Version4;
				SolmetorHostSensor sensor = new SolmetorHostSensor(records.GetAttributes(), p.LocalIP, p.IPEndPoint.Address, scope);

				OnPacketReceived(SolmetorNetworkMonitorCommand.IPRequest, sensor);
			}
		}

		/// <summary>
		/// Delivers a reply to the first waiting request with the same command, the same probe flag
		/// and the same MAC address. Replies that match no waiting request are dropped.
		/// </summary>
		private void HandleResponsePacket(NamerCommand nCmd, NamerFlags nFlags, SolmetorNetworkMonitorNetworkInterface.Packet p)
		{
			int errorCode = CogNamerPacket.ReadVarInt(p.Reader);
			CogNamerRecordList records = null;
			bool supportsCommand = ((nFlags & NamerFlags.SupportsCommandProbe) != 0);

			lock (mWaitingMessages)
			{
				foreach (CogNamerResponse r in mWaitingMessages)
				{
					if (r.Command == nCmd && supportsCommand == r.SupportsCommandProbe)
					{
						if (records == null)
						{
							// Records are parsed once, on the first candidate, because the reader
							// can only move forward; later candidates reuse the same list.
							records = ReadRecords(p);
						}
						SolmetorMacAddressAttribute macAttribute = records.GetAttribute(SolmetorNetworkDeviceAttributeType.MacAddress) as SolmetorMacAddressAttribute;
						// A reply without a MAC record cannot be matched, so it is dropped without
						// waking anyone.
						if (macAttribute == null)
						{
							// shouldn't happen, something wrong with firmware if it did.
							return;
						}
						if (macAttribute.MacAddress == r.MacAddress)
						{
							r.ErrorCode = (CogNamerErrorCode)errorCode;
							r.Records = records;
							r.GotResponse = true;
							// The fields are set before the event so that the woken caller sees a
							// complete result.
							r.ResponseReceivedEvent.Set();
							return;
						}
					}
				}
			}
		}

		private void HandleIdentify(SolmetorNetworkMonitorNetworkInterface.Packet p)
		{
		}

		private void HandleQueryCache(SolmetorNetworkMonitorNetworkInterface.Packet p)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			CogNamerErrorCode errCode = CogNamerErrorCode.Success;

			foreach (SolmetorHostSensor cs in mNetMonitor.GetHostCache())
			{
				if ((cs.Scope & SolmetorNetworkMonitorScope.Version4) == 0)
					continue;

				int recordLen = 4 + CogNamerPacket.GetStringLength(cs.Name);

				if (recordLen + ms.Length > 8100)
				{
					errCode = CogNamerErrorCode.ErrorQueryCacheRecordTruncated;
					break;
				}

				CogNamerPacket.WriteIP(bw, cs.IPAddress);
				CogNamerPacket.WriteString(bw, cs.Name);
			}

			CogNamerRecordList recs = new CogNamerRecordList();

			recs.Add(CogNamerRecordType.KnownSystems, ms.ToArray());
			SendResponse(NamerCommand.QueryCache, 0, errCode, recs, p.IPEndPoint);
		}

		#endregion Helpers

		#region Outgoing Commands

		/// <summary>
		/// Broadcasts an Identify carrying the cached version 4 hosts as a known-systems record,
		/// each entry being an IP address followed by a name. The loop stops before an entry would
		/// push the buffer past the size limit, and the record is omitted when no host was written.
		/// Nothing is sent when neither OutOfSubnet nor InSubnet is in scope.
		/// </summary>
		public void SendRefresh()
		{
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.Version4) == 0)
				return;

			CogNamerRecordList recs = new CogNamerRecordList(2);

			MemoryStream ms = new MemoryStream(256);
			BinaryWriter bw = new BinaryWriter(ms);

			foreach (SolmetorHostSensor cs in mNetMonitor.GetHostCache())
			{
				if ((cs.Scope & SolmetorNetworkMonitorScope.Version4) == 0)
					continue;

				if (ms.Position + Encoding.UTF8.GetByteCount(cs.Name) > 8192 - 42)
				{
					break;
				}

				CogNamerPacket.WriteIP(bw, cs.IPAddress);
				CogNamerPacket.WriteString(bw, cs.Name);
			}
			if (ms.Position != 0)
			{
				recs.Add(new CogNamerRecord(CogNamerRecordType.KnownSystems, ms.ToArray()));
			}

			// Out-of-subnet scope takes priority and uses the limited broadcast address with the
			// Broadcast flag; the in-subnet case passes a null endpoint, which makes SendCommandEx
			// do a subnet broadcast.
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0)
			{
				SendCommandEx(NamerCommand.Identify, NamerFlags.Broadcast, CogNamerErrorCode.Success, recs, new IPEndPoint(IPAddress.Broadcast, NamerPort));
			}
			else if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.InSubnet) != 0)
			{
				SendCommandEx(NamerCommand.Identify, NamerFlags.None, CogNamerErrorCode.Success, recs, null);
			}
		}

		public void SendIdentify(IPAddress ip)
		{
			CogNamerRecordList recs = new CogNamerRecordList(1);
			byte[] bytes = ip.GetAddressBytes();
			Array.Reverse(bytes);
			recs.Add(new CogNamerRecord(CogNamerRecordType.IpAddress, bytes));
			SendCommandEx(NamerCommand.Identify, NamerFlags.None, CogNamerErrorCode.Success, recs, null);
		}

		public void SendIdentify(string name)
		{
			CogNamerRecordList recs = new CogNamerRecordList(1);
			recs.Add(new CogNamerRecord(CogNamerRecordType.HostName, name));
			SendCommandEx(NamerCommand.Identify, NamerFlags.None, CogNamerErrorCode.Success, recs, null);
		}

		/// <summary>
		/// Probes for command support with 3 tries of 1000 ms each. It returns true only when a
		/// matching reply arrives with Success.
		/// </summary>
		public bool SendSupportsCommand(SolmetorHostSensor device, NamerCommand cmd)
		{
			CogNamerResponse resp = SendCommandGetResponse(cmd, NamerFlags.SupportsCommandProbe, null, device, 1000, 3);
			return resp.GotResponse && resp.ErrorCode == CogNamerErrorCode.Success;
		}

		/// <summary>
		/// Sends IPAssign, or FactoryReset when reset is set, to the device picked out by MAC
		/// address. It throws SolmetorNetworkException if no reply arrives, or
		/// SolmetorCogNamerException carrying the device's error code if the reply is not Success.
		/// </summary>
		public void SendSetNetwork(SolmetorHostSensor device, string username, string password, string hostname, bool useDhcp,
		                           IPAddress ip, IPAddress subnet, IPAddress gateway, IPAddress dns,
		                           string domainName, bool reset)
		{
			if ((device.Scope & SolmetorNetworkMonitorScope.Version4) == 0)
				throw new ArgumentException("The specified device is not supported by this version of the protocol");

			CogNamerRecordList recs = new CogNamerRecordList();
			byte[] macBytes = new byte[6];
			// BitConverter gives the long's bytes in host order, and the first six are kept. On a
			// little-endian host that is least significant first, and SwapBytes then puts the most
			// significant byte first.
			Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macBytes, 6);

			recs.Add(CogNamerRecordType.MacAddress, SwapBytes(macBytes));

			// Credentials are sent only when a username is given; both username and password go
			// through the same encryption call.
			if (username != null && username != string.Empty)
			{
				MemoryStream ms = new MemoryStream();
				BinaryWriter bw = new BinaryWriter(ms);
				Cognex.Telvaren.Net.Implementation.TelvarenCogNamerPacket.WriteString(bw, Encrypt.av_encrypt(username));
				Cognex.Telvaren.Net.Implementation.TelvarenCogNamerPacket.WriteString(bw, Encrypt.av_encrypt(password));
				recs.Add(CogNamerRecordType.Credentials, ms.ToArray());
			}

			recs.Add(CogNamerRecordType.HostName, hostname);

			// use user specified values if present.
			// use 0.0.0.0 for DNS and gateway if not set.
			if (ip == null)
			{
				ip = IPAddress.Any;
			}

			if (dns == null)
			{
				dns = IPAddress.Any;
			}

			if (gateway == null)
			{
				gateway = IPAddress.Any;
			}

			if (domainName == null)
			{
				domainName = string.Empty;
			}

			// The static layout is a 0 byte, then subnet, gateway, DNS and domain name, with the
			// address itself in its own record. The DHCP layout is the single byte 1.
			if (!useDhcp)
			{
				recs.Add(CogNamerRecordType.IpAddress, SwapBytes(ip.GetAddressBytes()));

				MemoryStream ms = new MemoryStream();
				BinaryWriter bw = new BinaryWriter(ms);
				ms.WriteByte(0); // Use static IP

				CogNamerPacket.WriteIP(bw, subnet);
				CogNamerPacket.WriteIP(bw, gateway);
				CogNamerPacket.WriteIP(bw, dns);
				CogNamerPacket.WriteString(bw, domainName);

				recs.Add(CogNamerRecordType.NetworkSettings, ms.ToArray());
			}
			else
			{
				recs.Add(CogNamerRecordType.NetworkSettings, new byte[] {0x01});
			}

			// This always uses the limited broadcast with the Broadcast flag, whatever the scope,
			// and relies on the MAC record to reach the target device.
			CogNamerResponse resp = SendCommandGetResponse(reset ? NamerCommand.FactoryReset : NamerCommand.IPAssign, NamerFlags.Broadcast, recs, new IPEndPoint(IPAddress.Broadcast, NamerPort), device.MacAddressLong, 1000, 3);

			if (resp == null || !resp.GotResponse)
			{
				throw new SolmetorNetworkException(Resources.InSight.NetworkMonitor_ResponseNotReceived);
			}
			if (resp.ErrorCode != CogNamerErrorCode.Success)
			{
				throw new SolmetorCogNamerException(resp.ErrorCode);
			}
		}

		public void SendFlash(SolmetorHostSensor sensor)
		{
			// The command is sent once and no reply is awaited.
			SendCommand(NamerCommand.Flash, 0, null, sensor);
		}

		public SolmetorNetworkDeviceAttribute GetAttribute(SolmetorHostSensor device, SolmetorNetworkDeviceAttributeType attribute)
		{
			return GetAttributes(device, new[] {attribute})[attribute];
		}

		/// <summary>
		/// Each requested attribute becomes a record with an empty payload. The returned dictionary
		/// holds only the attributes found in the reply, so missing ones are absent rather than
		/// null entries.
		/// </summary>
		public INetworkDeviceAttributeProvider GetAttributes(SolmetorHostSensor device, SolmetorNetworkDeviceAttributeType[] attributes)
		{
			CogNamerRecordList recs = new CogNamerRecordList();
			foreach (SolmetorNetworkDeviceAttributeType att in attributes)
			{
				recs.Add(new CogNamerRecord(CogNamerRecord.GetRecordType(att), string.Empty));
			}

			CogNamerResponse resp = SendCommandGetResponse(NamerCommand.GetAttribute, 0, recs, device, 1000, 3);

			if (resp == null || !resp.GotResponse)
			{
				throw new SolmetorNetworkException(Resources.InSight.NetworkMonitor_ResponseNotReceived);
			}
			// A non-existent-record error is tolerated as a partial result when the reply still
			// carries records; it throws only when the reply is empty.
			if (resp.ErrorCode == CogNamerErrorCode.ErrorNonExistantRecord)
			{
				if (resp.Records.Count == 0)
				{
					throw new SolmetorCogNamerException(resp.ErrorCode);
				}
			}
			else if (resp.ErrorCode != CogNamerErrorCode.Success)
			{
				throw new SolmetorCogNamerException(resp.ErrorCode);
			}

			SolmetorNetworkDeviceAttributeDictionary dict = new SolmetorNetworkDeviceAttributeDictionary();
			foreach(SolmetorNetworkDeviceAttributeType attrType in attributes)
			{
				SolmetorNetworkDeviceAttribute attr = resp.Records.GetAttribute(attrType);
				if (attr != null)
				{
					dict.Add(attr);
				}
			}
			return dict;
		}

		#endregion Outgoing Commands
		
		/// <summary>
		/// Sends once without waiting, using the same endpoint and MAC record rules as the waiting
		/// version below.
		/// </summary>
		private void SendCommand(NamerCommand cmd, NamerFlags flags, CogNamerRecordList records, SolmetorHostSensor device)
		{
			IPEndPoint endPoint = null;
			// Either the monitor or the device being out of subnet forces a limited broadcast with
			// the Broadcast flag; otherwise the null endpoint means a subnet broadcast.
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0
			    || (device.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0)
			{
				endPoint = new IPEndPoint(IPAddress.Broadcast, NamerPort);
				flags |= NamerFlags.Broadcast;
			}
			if (records == null)
			{
				records = new CogNamerRecordList();
			}
			// The MAC record is added to the caller's list when absent, most significant byte
			// first, so that the device can recognize the request.
			if (records.FindRecord(CogNamerRecordType.MacAddress) == null)
			{
				byte[] bytes = new byte[6];
				Array.Copy(BitConverter.GetBytes(device.MacAddressLong), bytes, 6);
				Array.Reverse(bytes);
				records.Add(new CogNamerRecord(CogNamerRecordType.MacAddress, bytes));
			}
			SendCommandEx(cmd, flags, CogNamerErrorCode.Success, records, endPoint);
		}

		private void SendResponse(NamerCommand cmd, NamerFlags flags, CogNamerErrorCode resultCode, CogNamerRecordList records, IPEndPoint endPoint)
		{
			flags |= NamerFlags.Response;

			SendCommandEx(cmd, flags, resultCode, records, endPoint);
		}

		/// <summary>
		/// The flags are cast to a byte for the header. A SocketException is swallowed, so a failed
		/// send looks like a missing reply to callers that are waiting.
		/// </summary>
		internal void SendCommandEx(NamerCommand cmd, NamerFlags flags, CogNamerErrorCode resultCode, CogNamerRecordList records, IPEndPoint endPoint)
		{
			CogNamerPacket packet = new CogNamerPacket((int)cmd, (byte)flags, (int)resultCode, records);
			byte[] buffer = packet.GetBuffer();
			try
			{
				if (endPoint == null)
				{
					mNetInterface.SendSubnetBroadcast(buffer, buffer.Length);
				}
				else
				{
					mNetInterface.SendPacket(buffer, buffer.Length, endPoint);
				}
			}
			catch (SocketException)
			{
				// Ignore, this is not critical as we will search again in 15 seconds.
			}
		}

		/// <summary>
		/// Applies the endpoint and MAC rules, then uses the device's MAC as the key for matching
		/// the reply.
		/// </summary>
		private CogNamerResponse SendCommandGetResponse(NamerCommand cmd, NamerFlags flags, CogNamerRecordList records, SolmetorHostSensor device, int timeout, int retries)
		{
			IPEndPoint endPoint = null;
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0
			    || (device.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0)
			{
				endPoint = new IPEndPoint(IPAddress.Broadcast, NamerPort);
				flags |= NamerFlags.Broadcast;
			}
			if (records == null)
			{
				records = new CogNamerRecordList();
			}
			if (records.FindRecord(CogNamerRecordType.MacAddress) == null)
			{
				byte[] bytes = new byte[6];
				Array.Copy(BitConverter.GetBytes(device.MacAddressLong), bytes, 6);
				Array.Reverse(bytes);
				records.Add(new CogNamerRecord(CogNamerRecordType.MacAddress, bytes));
			}
			return SendCommandGetResponse(cmd, flags, records, endPoint, device.MacAddressLong, timeout, retries);
		}

		/// <summary>
		/// The request is registered before the first send so that a fast reply cannot arrive
		/// unmatched. Each try resends and waits up to timeout ms, so 1000 ms with 3 retries blocks
		/// for up to about 3 seconds.
		/// </summary>
		private CogNamerResponse SendCommandGetResponse(NamerCommand cmd, NamerFlags flags, CogNamerRecordList records, IPEndPoint endPoint, long macAddress, int timeout, int retries)
		{
			bool supportsProbe = ((flags & NamerFlags.SupportsCommandProbe) != 0);

			CogNamerResponse resp = new CogNamerResponse(cmd, macAddress, supportsProbe);
			lock (mWaitingMessages)
			{
				mWaitingMessages.Add(resp);
			}
			for (int i = 0; i < retries; i++)
			{
				SendCommandEx(cmd, flags, CogNamerErrorCode.Success, records, endPoint);
				// The event is a manual-reset event, so a reply set between two tries is still
				// seen by the next wait.
				resp.GotResponse = resp.ResponseReceivedEvent.WaitOne(timeout, false);
				if (resp.GotResponse)
				{
					break;
				}
			}
			// Removal happens under the lock before Dispose, so the handler can no longer find the
			// request and set a closed event. The returned object's fields stay readable after
			// disposal.
			lock (mWaitingMessages)
			{
				mWaitingMessages.Remove(resp);
			}
			resp.Dispose();
			return resp;
		}

		/// <summary>
		/// Reverses the array in place and returns that same array.
		/// </summary>
		private byte[] SwapBytes(byte[] bytes)
		{
			Array.Reverse(bytes);
			return bytes;
		}

		/// <summary>
		/// Reads the varint records length and rejects it if it runs past the packet. It then reads
		/// records as a type byte, a varint size and that many bytes until two or fewer bytes
		/// remain. A truncated final record ends the loop quietly and leaves the records read so
		/// far.
		/// </summary>
		public CogNamerRecordList ReadRecords(SolmetorNetworkMonitorNetworkInterface.Packet p)
		{
			int recordLen = CogNamerPacket.ReadVarInt(p.Reader);
			if (p.Stream.Position + recordLen > p.Length)
			{
				throw new SolmetorNetworkException("Inconsistent Length");
			}
			CogNamerRecordList records = new CogNamerRecordList();
			try
			{
				// The loop bound is the packet length, not the declared records length. For
				// example, with length 20 and position 18 the loop stops.
				while (p.Stream.Position + 2 < p.Length) // two bytes for the header (type and size)
				{
					int t = p.Reader.ReadByte();
					int s = CogNamerPacket.ReadVarInt(p.Reader);
					records.Add(new CogNamerRecord((CogNamerRecordType)t, p.Reader.ReadBytes(s)));
				}
			}
			catch (EndOfStreamException)
			{
			}
			return records;
		}

		/// <summary>
		/// Shared by the thread waiting for a reply and the packet handler. The handler writes
		/// ErrorCode, Records and GotResponse, and then sets the event.
		/// </summary>
		private class CogNamerResponse : IDisposable
		{
			public readonly NamerCommand Command;
			public readonly long MacAddress;
			public bool GotResponse;
			public CogNamerErrorCode ErrorCode;
			public CogNamerRecordList Records;
			public readonly bool SupportsCommandProbe;
			public readonly ManualResetEvent ResponseReceivedEvent = new ManualResetEvent(false);

			public CogNamerResponse(NamerCommand cmd, long macAddress, bool supportsCommandProbe)
			{
				Command = cmd;
				MacAddress = macAddress;
				SupportsCommandProbe = supportsCommandProbe;
			}

			public void Dispose()
			{
				ResponseReceivedEvent.Close();
			}
		}

		/// <summary>
		/// These values are single bits in the header's flags byte and can be combined.
		/// </summary>
		[Flags]
		internal enum NamerFlags : int
		{
			None = 0,
			SupportsCommandProbe = 32,
			Broadcast = 64,
			Response = 128
		}

		/// <summary>
		/// The numeric values are sent and read as the command varint in the packet header.
		/// </summary>
		internal enum NamerCommand : int
		{
			NOOP = 0,
			Hello = 1,
			Identify = 2,
			IPRequest = 3,
			IPAssign = 4,
			FactoryReset = 5,
			SetAttribute = 6,
			Flash = 7,
			QueryCache = 8,
			RestartSystem = 9,
			GetAttribute = 10
		}
	}
}
