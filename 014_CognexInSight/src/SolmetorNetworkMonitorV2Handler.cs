/*
 * Discovers networked vision devices over a UDP namer protocol and turns their replies into host
 * entries for a network monitor. SendRefresh broadcasts a fixed identify packet that the
 * constructor builds once. HandlePacket checks each incoming packet's magic, length, protocol
 * version and command, then rewinds it so the SolmetorHostSensorInfo constructor can parse the
 * whole payload. GetNetworkDevice turns the parsed info into an attribute dictionary, and
 * HandlePacket uses the monitor's scope bits, the device's subnet, its subtype and its MAC prefix
 * to decide whether to cache it. SendIPConfigure writes an address-assignment packet in the same
 * field layout the parser reads.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Globalization;
using System.Net.Sockets;
using System.IO;
using System.Text;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net.Implementation.Attributes;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Net;
using Cognex.InSight.Net.Attributes;
using Cognex.InSight.Sensor;
using Resources = Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
	/// <summary>
	/// Handles namer protocol versions 2 and 3 for the monitor it is given. The only mutable state
	/// is the optional configuration callback; the identify buffer is filled once and then only
	/// read.
	/// </summary>
	class SolmetorNetworkMonitorV2Handler : Cognex.InSight.Internal.INetworkMonitorProtocolHandler
	{

		/// <summary>
		/// Trace switch for this monitor; HandlePacket reads its verbose level into a local.
		/// </summary>
		static readonly System.Diagnostics.TraceSwitch mSwitch =
				new System.Diagnostics.TraceSwitch("SolmetorNetworkMonitor", "Trace Level");

		private const int NamerPort = 1069; // port for "cognex-isp"

		/// <summary>
		/// HandlePacket accepts protocol versions in the inclusive range from this value to
		/// MaxNamerProtocolVersion, so 2 and 3 pass and 1 or 4 are dropped.
		/// </summary>
		private const int MinNamerProtocolVersion = 2;
		private const int MaxNamerProtocolVersion = 3;

		/// <summary>
		/// HandlePacket compares this against the first big-endian word of every packet, and
		/// SendIPConfigure writes it first.
		/// </summary>
		private const int NamerMagic2 = 0x41564e4d;

		/// <summary>
		/// Serves as both the minimum length an incoming packet must have and the exact byte count
		/// of every packet sent. The parsed layout ends at byte 368 at most, so it fits inside this
		/// size.
		/// </summary>
		private const int NamerV3PktSize = 512;

		/// <summary>
		/// Null until InitCameraConfiguration sets it; HandlePacket calls it only when it is
		/// non-null.
		/// </summary>
		SolmetorNetworkListener.NamerPacketNotify mCameraConfigurationCallback;
		private readonly INetworkMonitor mNetMonitor;
		private readonly INetworkMonitorNetworkInterface mNetInterface;

		/// <summary>
		/// Command codes carried in the third big-endian word of a packet. HandlePacket acts only
		/// on Hello and IPRequest, and SendIPConfigure sends the two assign values.
		/// </summary>
		private enum NamerCommand
		{
			NOOP = 0,
			Hello = 1,
			Identify = 2,
			IPRequest = 3,
			IPAssignStatic = 4,
			IPAssignDHCP = 5
		}

		/// <summary>
		/// Pre-built identify request, sized to one full packet. The constructor fills its header,
		/// and the rest stays zero because new arrays are zero-filled.
		/// </summary>
		private readonly byte[] identifyBufferV2 = new byte[NamerV3PktSize];

		public SolmetorNetworkMonitorV2Handler(INetworkMonitor netMonitor, INetworkMonitorNetworkInterface netInterface)
		{
			mNetMonitor = netMonitor;
			mNetInterface = netInterface;

			// These four bytes form the header word that HandlePacket checks as the magic. Bytes 4
			// to 7 hold the big-endian version word and bytes 8 to 11 the command word, so setting
			// only the low bytes 7 and 11 to 2 sends version 2 with command 2, Identify.
			identifyBufferV2[0] = (byte)'A';
			identifyBufferV2[1] = (byte)'V';
			identifyBufferV2[2] = (byte)'N';
			identifyBufferV2[3] = (byte)'M';
			identifyBufferV2[7] = 2;
			identifyBufferV2[11] = 2;
		}


		/// <summary>
		/// Parsed form of one device reply. Its only constructor reads a BinaryReader at fixed
		/// offsets, and fields of the version-3 extension stay at their defaults unless the
		/// packet's sub-version is 3 or more.
		/// </summary>
		[Serializable]
		internal class SolmetorHostSensorInfo
		{
			private const int NamerMagic2 = 0x41564e4d;
			private const int NamerMagic4 = 0x43474e4d;

			/// <summary>
			/// Parameterless constructor kept private, so an instance can only come from parsing a
			/// packet.
			/// </summary>
			private SolmetorHostSensorInfo()
			{
			}

			/// <summary>
			/// Bit flags read from the fourth header word. Hardware and StaticIP equal zero, so
			/// they mean that the Simulator or DhcpIP bit is clear and cannot be tested with a
			/// mask. The constructor takes the top byte of the same word as the protocol
			/// sub-version.
			/// </summary>
			[Flags]
			internal enum NamerFlags
			{
				None = 0x00,
				Monitor = 0x01,
				Simulator = 0x02,
				Hardware = 0x00,

				StaticIP = 0x00,
				DhcpIP = 0x04,
				AutoExposure = 0x08,
			};

			#region ISP Host Type
			/// <summary>
			/// Values are numbered implicitly from 0 upward, and the constructor casts the raw wire
			/// integer to this type. Inserting or reordering members would therefore shift the
			/// meaning of every later value. Values outside the list still cast and fall to the
			/// default branch of GetModelNumber.
			/// </summary>
			internal enum SolmetorIspHostType
			{
				RGUI = 0,
				IS1000,
				IS3000E,
				IS3000PC,
				IS1700,
				IS1K_1024_BW,
				IS1K_640_COLOR,
				IS1701,
				IS4000,
				UNUSED1,
				IS4001,
				IS4100,
				HOSTTABLE,
				UNUSED2,
				IS5400,
				IS3400,
				IS5100PPC,
				IS5100TT,
				IS5401,
				IS5100TT_SW,
				IS5110,
				IS5410,
				IS5100,
				IS5101,
				IS5100C,
				IS5000,
				IS5110_A_TI6414,
				IS5701,
				IS3400R,
				IS1700B,
				IS1701B,
				IS5111,
				IS1721,
				IS5400C_DM642,
				IS5401_DM642,
				IS5411_DM642,
				IS5100_DM640,
				IS5410_DM642,
				IS5403_DM642,
				IS5400R_DM642,
				IS5400_DM642_720,
				IS5400V_DM642,
				IS5110_DM640,
				IS5413_DM642,
				IS5100CMOS_DM642,
				IS5400R_DM642_720,
				IS1721_IR,
				IS5410_DM642_720,
				IS5100_DM642_400,
				IS5110_DM642_400,
				IS5K_NOTCHMAX,
				IS5410R_DM642_720,
				IS5100_DM642_400_NOTCHMAX,
				IS5600_C6455_1_GHZ,
				IS1721BC,
				IS1721DM,
				IS1721OCR,
				IS1722BC,
				IS1722DM,
				IS1722OCR,
				IS5603_C6455_1_GHZ,
				IS5100C_DM642,
				IS1720,
				IS1720BC,
				IS1720DM,
				IS1720OCR,
				IS5613_C6455_1_GHZ,
				IS5610_C6455_1_GHZ,
			};

			private SolmetorIspHostType mSystemTypeIsp;
			internal SolmetorIspHostType SystemTypeIsp { get { return mSystemTypeIsp; } }

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public SolmetorHostType SystemType
			{
				get
				{
					// Only these two host types count as emulators; every other value, including
					// unlisted ones, reports as a sensor.
					if (mSystemTypeIsp == SolmetorIspHostType.IS3000PC || mSystemTypeIsp == SolmetorIspHostType.RGUI)
						return SolmetorHostType.InSightEmulator;
					else
						return SolmetorHostType.InSightSensor;
				}
			}
			#endregion

			private string mModelNumber;
			internal string ModelNumber { get { return mModelNumber; } }

			private string mName;
			internal string Name { get { return mName; } }

			private readonly string mDefaultName;
			internal string DefaultName { get { return mDefaultName; } }

			private readonly byte[] mSecurityBits;
			internal byte[] SecurityBits { get { return mSecurityBits; } }

			private NamerFlags mFlags;
			internal NamerFlags Flags { get { return mFlags; } }

			private UInt64 mMacAddress;
			internal UInt64 MacAddress { get { return mMacAddress; } }

			private IPAddress mIPAddress;
			internal IPAddress IPAddress { get { return mIPAddress; } }
			/// <summary>
			/// True when the DhcpIP bit of the parsed flags is set.
			/// </summary>
			public bool DhcpIP { get { return (Flags & NamerFlags.DhcpIP) != 0; } }

			private IPAddress mSubnetMask;
			public IPAddress SubnetMask { get { return mSubnetMask; } }

			private IPAddress mDNSServer;
			public IPAddress DNSServer { get { return mDNSServer; } }

			private IPAddress mDefaultGateway;
			public IPAddress DefaultGateway { get { return mDefaultGateway; } }

			private string mDomainName;
			public string DomainName { get { return mDomainName; } }

			private string mSerialNumber;
			public string SerialNumber { get { return mSerialNumber; } }

			private readonly int mHardwareType;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public int HardwareType
			{
				get
				{
					// Throws NotSupportedException for packets older than sub-version 3, whose
					// parse left this field at 0.
					CheckVersion(3);
					return mHardwareType;
				}
			}

			private readonly int mHardwareRevision;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public int HardwareRevision
			{
				get
				{
					CheckVersion(3);
					return mHardwareRevision;
				}
			}

			/// <summary>
			/// Major protocol version and sub-version from the packet header; CheckVersion combines
			/// them to decide whether the version-3 fields exist.
			/// </summary>
			int mNamerVersion;
			int mNamerSubVersion;

			private SolmetorHostVersion mVersion;
			internal SolmetorHostVersion Version { get { return mVersion; } }

			private string mMonitorVersion;
			public string MonitorVersion { get { return mMonitorVersion; } }

			private readonly int mSettingsVersion;
			public int SettingsVersion { get { return mSettingsVersion; } }
			private readonly int mJobVersion;
			public int JobVersion { get { return mJobVersion; } }

			private readonly int mResourceVersion;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public int ResourceVersion { get { return mResourceVersion; } }

			private readonly int mRtosVersion;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public int RtosVersion { get { return mRtosVersion; } }

			private readonly Version mBootVersion;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public System.Version BootVersion
			{
				get
				{
					CheckVersion(3);
					return mBootVersion;
				}
			}

			private readonly string mFpgaVersion;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public string FpgaVersion
			{
				get
				{
					CheckVersion(3);
					return mFpgaVersion;
				}
			}

			private readonly Version mIOModuleVersion;
			public System.Version IOModuleVersion
			{
				get
				{
					CheckVersion(3);
					return mIOModuleVersion;
				}
			}

			private readonly string mIOModuleSerialNumber;
			public string IOModuleSerialNumber
			{
				get
				{
					CheckVersion(3);
					return mIOModuleSerialNumber;
				}
			}

			private readonly int mSensorType;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public int SensorType
			{
				get
				{
					CheckVersion(3);
					return mSensorType;
				}
			}

			private readonly int mSensorTypeRevision;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public int SensorTypeRevision
			{
				get
				{
					CheckVersion(3);
					return mSensorTypeRevision;
				}
			}

			[System.Serializable]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public class SensorBoard
			{
				/// <summary>
				/// Each board is two 32-bit integers, 8 bytes in all, read in the reader's native
				/// order with no byte swap.
				/// </summary>
				public readonly int Status;
				public readonly int Revision;

				internal SensorBoard(BinaryReader reader)
				{
					this.Status = reader.ReadInt32();
					this.Revision = reader.ReadInt32();
				}
			}

			private readonly SensorBoard mSensorBoard0;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public SensorBoard SensorBoard0
			{
				get
				{
					CheckVersion(3);
					return mSensorBoard0;
				}
			}

			private readonly SensorBoard mSensorBoard1;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public SensorBoard SensorBoard1
			{
				get
				{
					CheckVersion(3);
					return mSensorBoard1;
				}
			}

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public string DefaultHostName
			{
				get
				{
					// A stored template from the packet is preferred; when it is absent or empty,
					// a template derived from the model number is used instead. Either way the MAC
					// suffix is applied.
					string hostname = DefaultName;
					if (hostname == null || hostname.Length == 0)
						hostname = GetDefaultHostString(ModelNumber);
					hostname = _GetDefaultHostName(hostname, (long)MacAddress);
					return hostname;
				}
			}

			/// <summary>
			/// Returns the default host name for a given model number and MAC address, if no name has been assigned.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.ComVisible(false)]
			public static string GetDefaultHostName(string modelNumber, long macAddress)
			{
				return _GetDefaultHostName(GetDefaultHostString(modelNumber), macAddress);
			}

			internal static string GetDefaultHostString(string modelNumber)
			{
				// Every known model maps to its own template; any other model number is formatted
				// into the generic template at placeholder {0}, so no input returns without a
				// template.
				string default_hostname = Resources.Strings.NL("#is#");
				switch (modelNumber)
				{
					case "1000":
					case "1001":
						default_hostname = Resources.Strings.NL("#is1k#");
						break;
					case "1000C":
						default_hostname = Resources.Strings.NL("#is1kc#");
						break;
					case "1700":
					case "1700B":
					case "1701B":
						default_hostname = Resources.Strings.NL("#is17#");
						break;
					case "3000":
						default_hostname = Resources.Strings.NL("#is3k#");
						break;
					case "4000":
					case "4001":
					case "4100":
						default_hostname = Resources.Strings.NL("#is4k#");
						break;
					default:
						default_hostname = String.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.Strings.NL("#is{0}_#"), modelNumber);
						break;
				}
				return default_hostname;
			}

			/// <summary>
			/// Expands a '#'-marked template into a concrete name. A name not starting with '#'
			/// comes back unchanged. Otherwise the enclosing '#' characters are stripped, or the
			/// prefix "is" is used when the name is a lone '#', and six lowercase hex digits of the
			/// MAC's low 24 bits are appended. For example "#abc#" with MAC 0x010203A1B2C3 gives
			/// "abca1b2c3".
			/// </summary>
			internal static string _GetDefaultHostName(string hostname, long enet_addr)
			{
				int len;
				string outbuf = "";

				len = hostname.Length;
						
				if (len > 0 && hostname[0] != '#')
				{
					/* first char is not '#' */
					return hostname;
				}
				// A lone '#' has nothing between markers, so the code supplies a fixed prefix
				// instead of taking a substring of negative length.
				if (len == 1)
				{
					outbuf = Resources.Strings.NL("is");
				}
				else
				{
					/* chop off leading and trailing '#' */
					outbuf += hostname.Substring(1, len - 2);
				}

				/* append the low 24 bits of ethernet address */
				long low24bits = enet_addr & 0x00ffffff; /** 24bit mask */
				// Format "x6" zero-pads the value, so low bits 0x000ABC become "000abc" and the
				// suffix is always six digits.
				outbuf += low24bits.ToString("x6", System.Globalization.CultureInfo.InvariantCulture);

				return outbuf;
			}

			/// <summary>
			/// Expects the reader at the start of the packet and consumes every field in order,
			/// skipping pads and unused words with Seek so each later field keeps its offset. The
			/// base fields end at byte 260 and the version-3 block ends at byte 368.
			/// </summary>
			internal SolmetorHostSensorInfo(BinaryReader br, int packetLen)
			{
				// The first word is read only to advance past the header; HandlePacket has already
				// validated it.
				Int32 cmd = IPAddress.NetworkToHostOrder(br.ReadInt32());

				mNamerVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());

				br.BaseStream.Seek(4, SeekOrigin.Current); // skip DSIPTR

				mFlags = (NamerFlags)IPAddress.NetworkToHostOrder(br.ReadInt32());
				// The sub-version lives in the flags word's top byte. Flags 0x03000004, for
				// example, give sub-version 3 and a set DhcpIP bit. A version-3 packet that leaves
				// this byte zero is treated as sub-version 3.
				mNamerSubVersion = ((int)mFlags >> 24) & 0xFF;
				if (mNamerSubVersion == 0 && mNamerVersion == 3)
					mNamerSubVersion = 3;

				//  UINT64 mMacAddress;
				mMacAddress = ((ulong)IPAddress.NetworkToHostOrder(br.ReadInt64())) >> 16;

				mIPAddress = new IPAddress((long)br.ReadUInt32());
				mSubnetMask = new IPAddress((long)br.ReadUInt32());
				mDNSServer = new IPAddress((long)br.ReadUInt32());
				mDefaultGateway = new IPAddress((long)br.ReadUInt32());

				// A name beginning with the marker is a template. It is kept raw as mDefaultName,
				// and the generated name, wrapped in double underscores, becomes the visible Name.
				// Any other name is used as sent and mDefaultName stays null.
				string hostName = ReadFixedString(br, 64);
				if (hostName.StartsWith(Resources.Strings.NL("#")))
				{
					mDefaultName = hostName;
					mName = "__" + _GetDefaultHostName(mDefaultName, (long)mMacAddress) + "__";
				}
				else
				{
					mName = hostName;
				}

				mDomainName = ReadFixedString(br, 64);

				// Skips a word between the domain name and the system type.
				br.BaseStream.Seek(4, SeekOrigin.Current);

				// INT32 mSystemtype;
				mSystemTypeIsp = (SolmetorIspHostType)IPAddress.NetworkToHostOrder(br.ReadInt32());

				// char mMonitorVersion[24];
				// Version 3 Namer Protocol
				mMonitorVersion = ReadFixedString(br, 24);
							
				// char mDSN[24];
				// Version 3 Namer Protocol
				mSerialNumber = ReadFixedString(br, 24);

				// Both strings were still read so the offsets of later fields stay aligned; older
				// sub-versions simply get them blanked.
				if (mNamerSubVersion < 3)
				{
					mMonitorVersion = "";
					mSerialNumber = "";
				}
				
				int product = IPAddress.NetworkToHostOrder(br.ReadInt32());
				int major   = IPAddress.NetworkToHostOrder(br.ReadInt32());
				int minor   = IPAddress.NetworkToHostOrder(br.ReadInt32());
				int fix     = IPAddress.NetworkToHostOrder(br.ReadInt32()); // revision
				// INT32 mProduct, mMajor, mMinor, mFix;
					
				// INT32 mSettingsVersion;
				mSettingsVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());

				// INT32 mJobVersion;
				mJobVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());

				// INT32 mResourceVersion;
				mResourceVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());

				// The build word comes after the three content-version words in the packet, so it
				// is read here and only then combined with the four values read earlier.
				int build = IPAddress.NetworkToHostOrder(br.ReadInt32());
				mVersion = new SolmetorHostVersion(product, major, minor, fix, build);

				// INT32 mRtosVersion;
				mRtosVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());

				// Version 3 Namer Protocol
				if (mNamerSubVersion >= 3)
				{
					// INT32 mBootVersionMajor;
					// INT32 mBootVersionMinor;
					int bootVersionMajor = IPAddress.NetworkToHostOrder(br.ReadInt32());
					int bootVersionMinor = IPAddress.NetworkToHostOrder(br.ReadInt32());
					mBootVersion = new Version(bootVersionMajor, bootVersionMinor);

					// char mFPGAVersion[8];
					mFpgaVersion = ReadFixedString(br, 8);

					// INT32 mHardwareType;
					mHardwareType = IPAddress.NetworkToHostOrder(br.ReadInt32());

					// INT32 mHardwareRevision;
					mHardwareRevision = IPAddress.NetworkToHostOrder(br.ReadInt32());

					// char mSecurityBits[ NUM_SECURITY_BITS ];
					mSecurityBits = br.ReadBytes(16);

					// char mIOModuleSerialNumber[11];
					mIOModuleSerialNumber = ReadFixedString(br, 11);

					// char mPad;
					br.BaseStream.Seek(1, SeekOrigin.Current);

					// INT32 mIOModuleVersionMajor;
					int ioModuleMajorVersion = br.ReadInt32();
					// INT32 mIOModuleVersionMinor;
					int ioModuleMinorVersion = br.ReadInt32();
					mIOModuleVersion = new Version(ioModuleMajorVersion, ioModuleMinorVersion);

					// char mPad[2];
					br.BaseStream.Seek(2, SeekOrigin.Current);

					// INT16 mSensorDspTypeRevision;
					mSensorTypeRevision = br.ReadInt16();

					// char mPad[2];
					br.BaseStream.Seek(2, SeekOrigin.Current);

					// INT16 mSensorDspType;
					mSensorType = br.ReadInt16();

					mSensorBoard0 = new SensorBoard(br);
					mSensorBoard1 = new SensorBoard(br);

					mModelNumber = ReadFixedString(br, 24);

					// Emulator host types, or a model text equal to the PC-host marker, are
					// normalized to the same "PC" model that GetModelNumber gives for those types
					// in older packets.
					if (mSystemTypeIsp == SolmetorIspHostType.IS3000PC
							|| mSystemTypeIsp == SolmetorIspHostType.RGUI
							|| mModelNumber == Resources.Strings.NL("PCHOST"))
					{
						mModelNumber = Resources.Strings.NL("PC");
					}
				}
				else
				{
					// Older packets carry no model text, so the model is derived from the host
					// type instead.
					mModelNumber = GetModelNumber();
				}
			}

			private void CheckVersion(int requiredVersionNumber)
			{
				// Any major version of 4 or more always passes; below that, the sub-version must
				// reach the required number. A version-3 packet with sub-version 2 therefore
				// throws when a caller asks for a version-3 field.
				if (mNamerVersion < 4 && mNamerSubVersion < requiredVersionNumber)
				{
					throw new NotSupportedException(String.Format(CultureInfo.CurrentCulture, Strings.FunctionNotSupported(mVersion.ToString())));
				}
			}

			/// <summary>
			/// Maps each host type to a model string, and several hardware variants share one
			/// model. Types with no case, such as the unused slots, return "UNKNOWN".
			/// </summary>
			private string GetModelNumber()
			{
				switch (mSystemTypeIsp)
				{
					case SolmetorIspHostType.RGUI:
						return Resources.Strings.NL("PC");

					case SolmetorIspHostType.IS1000:
						return Resources.Strings.NL("1000");

					case SolmetorIspHostType.IS3000E:
						return Resources.Strings.NL("3000");

					case SolmetorIspHostType.IS3000PC:
						return Resources.Strings.NL("PC");

					case SolmetorIspHostType.IS1700:
						return Resources.Strings.NL("1700");

					case SolmetorIspHostType.IS1K_1024_BW:
						return Resources.Strings.NL("1001");

					case SolmetorIspHostType.IS1K_640_COLOR:
						return Resources.Strings.NL("1000C");

					case SolmetorIspHostType.IS1701:
						return Resources.Strings.NL("1701");

					case SolmetorIspHostType.IS4000:
						return Resources.Strings.NL("4000");

					case SolmetorIspHostType.IS4001:
						return Resources.Strings.NL("4001");

					case SolmetorIspHostType.IS4100:
						return Resources.Strings.NL("4100");

					case SolmetorIspHostType.IS5400:
						return Resources.Strings.NL("5400");

					case SolmetorIspHostType.IS3400:
						return Resources.Strings.NL("3400");

					case SolmetorIspHostType.IS5100PPC:
						return Resources.Strings.NL("5100");

					case SolmetorIspHostType.IS5100TT:
						return Resources.Strings.NL("5100");

					case SolmetorIspHostType.IS5401:
						return Resources.Strings.NL("5401");

					case SolmetorIspHostType.IS5100TT_SW:
						return Resources.Strings.NL("5100");

					case SolmetorIspHostType.IS5110:
						return Resources.Strings.NL("5110");

					case SolmetorIspHostType.IS5410:
						return Resources.Strings.NL("5410");

					case SolmetorIspHostType.IS5100:
						return Resources.Strings.NL("5100");

					case SolmetorIspHostType.IS5101:
						return Resources.Strings.NL("5101");

					case SolmetorIspHostType.IS5100C:
						return Resources.Strings.NL("5100C");

					case SolmetorIspHostType.IS5000:
						return Resources.Strings.NL("5000");

					case SolmetorIspHostType.IS5110_A_TI6414:
						return Resources.Strings.NL("5110");

					case SolmetorIspHostType.IS5701:
						return Resources.Strings.NL("5701");

					case SolmetorIspHostType.IS3400R:
						return Resources.Strings.NL("3400R");

					case SolmetorIspHostType.IS1700B:
						return Resources.Strings.NL("1700B");

					case SolmetorIspHostType.IS1701B:
						return Resources.Strings.NL("1701B");

					case SolmetorIspHostType.IS5111:
						return Resources.Strings.NL("5111");

					case SolmetorIspHostType.IS1721:
						return Resources.Strings.NL("1721");

					case SolmetorIspHostType.IS5400C_DM642:
						return Resources.Strings.NL("5400C");

					case SolmetorIspHostType.IS5401_DM642:
						return Resources.Strings.NL("5401");

					case SolmetorIspHostType.IS5411_DM642:
						return Resources.Strings.NL("5411");

					case SolmetorIspHostType.IS5100_DM640:
						return Resources.Strings.NL("5100");

					case SolmetorIspHostType.IS5410_DM642:
						return Resources.Strings.NL("5410");

					case SolmetorIspHostType.IS5403_DM642:
						return Resources.Strings.NL("5403");

					case SolmetorIspHostType.IS5400R_DM642:
						return Resources.Strings.NL("5400R");

					case SolmetorIspHostType.IS5400_DM642_720:
						return Resources.Strings.NL("5400");

					case SolmetorIspHostType.IS5400V_DM642:
						return Resources.Strings.NL("5400V");

					case SolmetorIspHostType.IS5110_DM640:
						return Resources.Strings.NL("5110");

					case SolmetorIspHostType.IS5413_DM642:
						return Resources.Strings.NL("5413");

					case SolmetorIspHostType.IS5100CMOS_DM642:
						return Resources.Strings.NL("5100");

					case SolmetorIspHostType.IS5400R_DM642_720:
						return Resources.Strings.NL("5400R");

					case SolmetorIspHostType.IS1721_IR:
						return Resources.Strings.NL("1721");

					case SolmetorIspHostType.IS5410_DM642_720:
						return Resources.Strings.NL("5410");

					case SolmetorIspHostType.IS5100_DM642_400:
						return Resources.Strings.NL("5100");

					case SolmetorIspHostType.IS5110_DM642_400:
						return Resources.Strings.NL("5110");

					case SolmetorIspHostType.IS5K_NOTCHMAX:
						return Resources.Strings.NL("1820");

					case SolmetorIspHostType.IS5410R_DM642_720:
						return Resources.Strings.NL("5410R");

					case SolmetorIspHostType.IS5100_DM642_400_NOTCHMAX:
						return Resources.Strings.NL("1820");

					case SolmetorIspHostType.IS5600_C6455_1_GHZ:
						return Resources.Strings.NL("5600");

					case SolmetorIspHostType.IS1721BC:
					case SolmetorIspHostType.IS1721DM:
					case SolmetorIspHostType.IS1721OCR:
						return Resources.Strings.NL("1721");

					case SolmetorIspHostType.IS1722BC:
					case SolmetorIspHostType.IS1722DM:
					case SolmetorIspHostType.IS1722OCR:
						return Resources.Strings.NL("1722");

					case SolmetorIspHostType.IS5603_C6455_1_GHZ:
						return Resources.Strings.NL("5603");

					case SolmetorIspHostType.IS5100C_DM642:
						return Resources.Strings.NL("5100C");

					case SolmetorIspHostType.IS1720:
					case SolmetorIspHostType.IS1720BC:
					case SolmetorIspHostType.IS1720DM:
					case SolmetorIspHostType.IS1720OCR:
						return Resources.Strings.NL("1720");

					case SolmetorIspHostType.IS5613_C6455_1_GHZ:
						return Resources.Strings.NL("5613");

					case SolmetorIspHostType.IS5610_C6455_1_GHZ:
						return Resources.Strings.NL("5610");

					default:
						return Resources.Strings.NL("UNKNOWN");
				}
			}

			/// <summary>
			/// Always consumes exactly length bytes so the following field starts at the right
			/// offset, but decodes only up to the first NUL. Bytes 'A','B',0,'C' decode to "AB",
			/// and a field with no NUL decodes in full.
			/// </summary>
			internal static string ReadFixedString(BinaryReader br, int length)
			{
				byte[] bufferBytes = br.ReadBytes(length);
				int nullPosition = 0;
				while (nullPosition < length && bufferBytes[nullPosition] != '\0')
					++nullPosition;

				return IspEncoding.GetEncoding().GetString(bufferBytes, 0, nullPosition);
			}
		}

		/// <summary>
		/// Builds the attribute set for one parsed host. Network settings are added only for
		/// software 3.1.0 or later, security bits only for 2.70 or later with bits present, and a
		/// supported-features attribute only when at least one feature applies. The returned
		/// device's scope always includes Version3 besides the scope passed in.
		/// </summary>
		private SolmetorHostSensor GetNetworkDevice(SolmetorHostSensorInfo host, IPAddress localInterface, SolmetorNetworkMonitorScope scope)
		{
			SolmetorNetworkDeviceAttributeDictionary atts = new SolmetorNetworkDeviceAttributeDictionary();

			atts.Add(new SolmetorStringAttribute(SolmetorNetworkDeviceAttributeType.HostName, host.Name));
			atts.Add(new SolmetorStringAttribute(SolmetorNetworkDeviceAttributeType.ModelNumber, host.ModelNumber));
			atts.Add(new SolmetorStringAttribute(SolmetorNetworkDeviceAttributeType.SerialNumber, host.SerialNumber));
			atts.Add(new SolmetorStringAttribute(SolmetorNetworkDeviceAttributeType.SoftwareVersion, host.Version.ToString()));

			if (host.Version.CompareTo(3, 1, 0) >= 0)
				atts.Add(new SolmetorNetworkSettingsAttribute(host.DhcpIP, false, host.SubnetMask,
														 host.DefaultGateway, host.DNSServer, host.DomainName));

			atts.Add(new SolmetorIPAddressAttribute(host.IPAddress));
			atts.Add(new SolmetorMacAddressAttribute((long)host.MacAddress));

			// Emulators get a generic host subtype, while sensors get the subtype parsed from
			// their model number.
			if (host.SystemType == SolmetorHostType.InSightEmulator)
			{
				atts.Add(new SolmetorDeviceTypeAttribute(SolmetorNetworkDeviceType.InSightEmulator, TelvarenNetworkDeviceType.GenericHost));
			}
			else
			{
				atts.Add(new SolmetorDeviceTypeAttribute(SolmetorNetworkDeviceType.InSight, SolmetorSettings.ParseSystemSubtype(host.ModelNumber)));
			}

			List<SolmetorServicesAttribute.Service> svcs = new List<SolmetorServicesAttribute.Service>();
			svcs.Add(new SolmetorServicesAttribute.Service("cognex-isp", NamerPort));
			atts.Add(new SolmetorServicesAttribute(svcs.ToArray()));

			if (host.Version.CompareTo(2, 70, 0) >= 0 && host.SecurityBits != null)
			{
				atts.Add(new SolmetorInSightSecurityBitsAttribute(host.SecurityBits));
			}

			SolmetorSupportedFeatures supported = SolmetorSupportedFeatures.None;
			// Major version 3 or higher always gets OPC. At 2.70 to 2.x only certain model
			// prefixes or "PC" qualify, so a model starting with "5" at 2.70 gets OPC while other
			// model prefixes at 2.70 do not.
			if (host.Version.Major >= 3)
			{
				supported |= SolmetorSupportedFeatures.OPC;
			}
			else if (host.Version.Major == 2 && host.Version.Minor >= 70)
			{
				// this is a hack because we cannot use SecurityBits to determine whether or not we have opc support
				if (host.ModelNumber.StartsWith("34",StringComparison.CurrentCulture) || host.ModelNumber.StartsWith("5", StringComparison.CurrentCulture) || host.ModelNumber.Equals("PC", StringComparison.CurrentCulture))
				{
					supported |= SolmetorSupportedFeatures.OPC;
				}
			}

			// auto exposure
			if ((host.Flags & SolmetorHostSensorInfo.NamerFlags.AutoExposure) != 0)
			{
				supported |= SolmetorSupportedFeatures.AutoExposure;
			}

			// When no feature bit is set the attribute is left out rather than added empty.
			if (supported != SolmetorSupportedFeatures.None)
			{
				atts.Add(new SolmetorSupportedFeaturesAttribute(supported));
			}

			return new SolmetorHostSensor(atts, localInterface, SolmetorNetworkMonitorScope.Version3 | scope);
		}

		private static SolmetorHostSubtype ParseSystemSubtype(string model)
		{
			return SolmetorSettings.ParseSystemSubtype(model);
		}

		/// <summary>
		/// Returns false when the monitor's scope lacks Version3, or when the packet is too short,
		/// has the wrong magic, an unsupported version, a command other than Hello or IPRequest, or
		/// a host of major version 4 or more. Any other packet returns true, including one whose
		/// parse throws, because exceptions inside the inner try are caught.
		/// </summary>
		public bool HandlePacket(SolmetorNetworkMonitorNetworkInterface.Packet p)
		{
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.Version3) == 0)
				return false;

			// check minimum allowable of version 2 packet
			if (p.Length < 8)
				return false;

			// The 8-byte test above makes the first two words readable, but the magic check also
			// requires a full-size packet before anything else is parsed.
			int magic = IPAddress.NetworkToHostOrder(p.Reader.ReadInt32());
			if (NamerMagic2 != magic || p.Length < NamerV3PktSize)
			{
				return false;
			}

			bool autoFinish = true;
			// Exactly one Finish follows this Start. It runs either just before the host is
			// cached, which clears autoFinish, or in the finally block on every other path,
			// including early returns and exceptions.
			SolmetorCommunicationCounters.NamerPacket2.Start();
			try
			{
				var br = p.Reader;

				int version = IPAddress.NetworkToHostOrder(br.ReadInt32());
				int reqtype = IPAddress.NetworkToHostOrder(br.ReadInt32());

				bool swTrace = mSwitch.TraceVerbose;

				if (version >= MinNamerProtocolVersion && version <= MaxNamerProtocolVersion)
				{
					if (reqtype == (int)NamerCommand.Hello || (int)NamerCommand.IPRequest == reqtype)
					{

						try
						{
							// Rewinds the stream so the parser, which reads from the header
							// onward, sees the whole packet.
							p.Stream.Position = 0;
							IPAddress localIntIP = IPAddress.Loopback;
							SolmetorHostSensorInfo host = new SolmetorHostSensorInfo(br, p.Length);

							if (mCameraConfigurationCallback != null)
							{
								// The callback receives every parsed Hello or IPRequest before any
								// scope or version filtering, always as an out-of-subnet device.
								// IPRequest maps to the read command and Hello to the write
								// command.
								mCameraConfigurationCallback(reqtype == (int)NamerCommand.IPRequest ?
									SolmetorNetworkMonitorCommand.NamerOnlyIPConfigurationRead :
									SolmetorNetworkMonitorCommand.NamerOnlyIPConfigurationWrite, GetNetworkDevice(host, localIntIP, SolmetorNetworkMonitorScope.OutOfSubnet));
							}

							// Hosts reporting major version 4 or more are not cached here and
							// return false.
							if (host.Version.Major >= 4)
								return false;

							// The chosen scope is InSubnet by default. It becomes OutOfSubnet for
							// an IPRequest or a sender outside the host's subnet mask, and
							// UnsupportedDevices for a generic model, which overrides both.
							SolmetorNetworkMonitorScope scope = SolmetorNetworkMonitorScope.InSubnet;
							if (reqtype == (int)NamerCommand.IPRequest || !p.IsPacketLocal(host.SubnetMask))
								scope = SolmetorNetworkMonitorScope.OutOfSubnet;

							if (ParseSystemSubtype(host.ModelNumber) == SolmetorHostSubtype.InSightGeneric)
								scope = SolmetorNetworkMonitorScope.UnsupportedDevices;

							// The device is cached only when the monitor's scope contains every
							// bit of the chosen scope.
							if ((mNetMonitor.Scope & scope) == scope)
							{
								// sensors are only accepted with the vendor's MAC address prefix
								if (host.SystemType != Cognex.InSight.Sensor.SolmetorHostType.InSightSensor
									|| host.MacAddress >> 24 == 0x00D024UL)
								{
									SolmetorHostSensor item = GetNetworkDevice(host, localIntIP, scope);

									SolmetorCommunicationCounters.NamerPacket2.Finish();
									autoFinish = false;

									mNetMonitor.AddHostToCache(item);
								}
							}
						}
						catch (System.Exception)
						{
						}

						return true;
					}
				}

				return false;
			}
			finally
			{
				// ensures the counter is finished regardless of the type of packet
				if (autoFinish)
					SolmetorCommunicationCounters.NamerPacket2.Finish();
			}
		}

		public void NetworkChangedNotify()
		{
			SendRefresh();
		}

		/// <summary>
		/// Nothing is sent when the Version3 bit is clear. OutOfSubnet takes precedence and sends a
		/// global broadcast to the namer port; otherwise InSubnet uses the interface's subnet
		/// broadcast. Only socket errors are caught and written to the console; other exceptions
		/// reach the caller.
		/// </summary>
		public void SendRefresh()
		{
			if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.Version3) == 0)
				return;

			try
			{
				if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0)
				{
					mNetInterface.SendPacket(identifyBufferV2, NamerV3PktSize, new IPEndPoint(IPAddress.Broadcast, NamerPort));
				}
				else if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.InSubnet) != 0)
					mNetInterface.SendSubnetBroadcast(identifyBufferV2, NamerV3PktSize);
			}
			catch (SocketException e)
			{
				System.Console.WriteLine(e.ToString());
			}
		}

		#region Camera Configuration Support

		/// <summary>
		/// Passing null turns the callback off, since HandlePacket checks for null before calling
		/// it.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Runtime.InteropServices.ComVisible(false)]
		internal void InitCameraConfiguration(Cognex.InSight.Net.SolmetorNetworkListener.NamerPacketNotify namerPacketCallback)
		{
			mCameraConfigurationCallback = namerPacketCallback;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal void SendIPConfigure(long macAddress, bool dhcp, string name, IPAddress staticIP, IPAddress subnetMask)
		{
			byte[] arena = new byte[NamerV3PktSize * 2];

			BinaryWriter bw = new BinaryWriter(
				new MemoryStream(arena),
				Cognex.InSight.Internal.IspEncoding.GetEncoding());

			// BinaryWriter writes integers little-endian, so HostToNetworkOrder is needed to put
			// each word on the wire big-endian; the zero data size needs no conversion.
			bw.Write(IPAddress.HostToNetworkOrder(NamerMagic2));
			bw.Write(IPAddress.HostToNetworkOrder((int)2)); // version == 2
			bw.Write(IPAddress.HostToNetworkOrder((int)(dhcp ?
				NamerCommand.IPAssignDHCP : NamerCommand.IPAssignStatic)));
			bw.Write((int)0); // dataSize == 0
			// The 48-bit MAC is shifted into the top of a big-endian 64-bit field, which is the
			// inverse of the parse in SolmetorHostSensorInfo.
			bw.Write(IPAddress.HostToNetworkOrder(macAddress << 16));

			if (!dhcp)
			{
				// GetAddressBytes already yields network byte order, so these are written as raw
				// bytes.
				bw.Write(staticIP.GetAddressBytes());
				bw.Write(subnetMask.GetAddressBytes());
			}
			else
			{
				// For DHCP the two address slots are left zero but skipped, so the name still
				// lands at offset 40.
				bw.Seek(4 + 4, SeekOrigin.Current);
			}

			// Skips the two 4-byte slots that sit between the mask and the name in the parsed
			// layout.
			bw.Seek(4 + 4, SeekOrigin.Current);

			// The name is cut to 64 characters, the size of the parsed name field; the bytes after
			// it stay zero, so no terminator needs to be written.
			if (name.Length > 64)
				name = name.Substring(0, 64);
			bw.Write(IspEncoding.GetEncoding().GetBytes(name));

			mNetInterface.SendPacket(arena, NamerV3PktSize, new IPEndPoint(IPAddress.Broadcast, NamerPort));
		}
		#endregion // Camera Configuration Support API
	}
}
