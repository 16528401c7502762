/*
 * Collects identity and network details of a Windows CE device. The constructor calls the IP
 * Helper GetAdaptersInfo into an unmanaged buffer and copies the adapter records into byte-array
 * wrappers that read fields at fixed 32-bit offsets. It picks an adapter that has a usable IPv4
 * address and caches its name, address, DHCP flag, mask, gateway, DNS servers and domain in
 * fields. It also reads the model and description from the registry. CreateSettings later turns
 * these cached fields into a single NetworkSettings entry, re-reading the host name from the
 * registry on each call. GetProcessorArchitecture and GetPlatformName are static native queries
 * that use no instance state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.VisionView.Platform.CogNamerApi;
using System.Reflection;
using Microsoft.Win32;
using System.Net;

using Cognex.Telvaren.Diagnostics;

namespace Cognex.VisionView.Platform.CE
{
    using System;

    public  class PlatformAPI
    {
        #region Interop structures
        /// <summary>
        /// CE 5.0 System Info strucure
        /// </summary>
        public struct SystemInfoWinCE50
        {
            /// <summary>
            /// processor architecture
            /// </summary>
            [MarshalAs(UnmanagedType.U2)]
            public short wProcessorArch;
            /// <summary>
            /// not mandatory; reserved
            /// </summary>
            [MarshalAs(UnmanagedType.U2)]
            public short wReserved;
            /// <summary>
            /// page size
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int dwPageSize;
            /// <summary>
            /// min application address
            /// </summary>
            public uint lpMinimumApplicationAddress;
            /// <summary>
            /// max application address
            /// </summary>
            public uint lpMaximumApplicationAddress;
            /// <summary>
            /// active processor mask
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int dwActiveProcessorMask;
            /// <summary>
            /// number of processors
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int dwNumberOfProcessors;
            /// <summary>
            /// processor type
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int dwProcessorType;
            /// <summary>
            /// allocation granularity
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int dwAllocationGranularity;
            /// <summary>
            /// processor level
            /// </summary>
            [MarshalAs(UnmanagedType.U2)]
            public short dwProcessorLevel;
            /// <summary>
            /// processor revision
            /// </summary>
            [MarshalAs(UnmanagedType.U2)]
            public short dwProcessorRevision;
        } ;
        #endregion
        #region Native DLL Entry points
        /// <summary>
        /// Imported under a distinct managed name with a StringBuilder so the native call can write
        /// a string result; a nonzero return means the builder was filled.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SystemParametersInfo", SetLastError = true)]
        private static extern int SystemParametersInfoString(int uiAction, int uiParam, System.Text.StringBuilder pvParam, int fWinIni);

        /// <summary>
        /// Follows the usual two-call pattern: a null buffer makes the call report the required
        /// size in cb, and a second call with a buffer of that size fills it; zero means success.
        /// </summary>
        [DllImport("iphlpapi", SetLastError = false)]
        public static extern int GetAdaptersInfo(IntPtr p, ref Int32 cb);

        /// <summary>
        /// LocalAlloc and LocalFree are paired in GetAdaptersInfo(), which frees the buffer in a
        /// finally block.
        /// </summary>
        [DllImport("coredll", SetLastError = false)]
        public static extern IntPtr LocalAlloc(int flags, int cb);

        [DllImport("coredll", SetLastError = false)]
        public static extern IntPtr LocalFree(IntPtr p);

        /// <summary>
        /// Fills the sequential SystemInfoWinCE50 layout declared above; only its architecture
        /// field is read.
        /// </summary>
        [DllImport("coredll", EntryPoint = "GetSystemInfo", SetLastError = true)]
        public static extern void GetSystemInfo50(out SystemInfoWinCE50 pSi);
        #endregion
        #region Private implementation fields
        /// <summary>
        /// Also works as the loaded flag. It is set only when the adapter query succeeds, so once
        /// set every later GetAdaptersInfo() returns at once, and after a failure the next call
        /// tries again.
        /// </summary>
        byte[] _macAddress;
        string _adapterName;
        /// <summary>
        /// These fields are written only on a successful adapter query; otherwise they keep their
        /// defaults of null and false.
        /// </summary>
        string _currentIPAddress;
        bool _dhcpEnabled;
        IPAddress _subMask;
        IPAddress _gateway;
        IPAddress _primaryDNS;
        IPAddress _altDNS;
        string _domain;

        #endregion
        #region Public Interface
        /// <summary>
        /// Default constructor
        /// </summary>
        public PlatformAPI()
        {
            // All adapter data is gathered eagerly here. After construction, CreateSettings and
            // GetDHCPTimeout read only cached fields and the registry.
            GetAdaptersInfo();
            Model = GetModel();
            Description = GetDescription();
            // This is the version of the assembly that contains this class, not an operating
            // system version.
            DeviceVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Model string provided by the manufacturer of the system
        /// </summary>
        public String Model { get; private set; }
        /// <summary>
        /// Custom description string set by the user
        /// </summary>
        public String Description { get; private set; }

        public String DeviceVersion { get; private set; }
        /// <summary>
        /// Creates the network settings
        /// </summary>
        /// <returns>A list of networking settings</returns>
        public List<NetworkSettings> CreateSettings()
        {
            var s = new NetworkSettings
            {
              HostName = GetHostName(),
              IPAddress = _currentIPAddress,
              SubnetMask = _subMask != null ? _subMask.ToString() : string.Empty,
              DefaultGateway = _gateway != null ? _gateway.ToString() : string.Empty,
              DnsServer = _primaryDNS != null ? _primaryDNS.ToString() : string.Empty,
              DomainName = _domain,
              IsDhcpEnabled = _dhcpEnabled,
              MacAddress = GetMAC()
            };
            // The list always holds exactly one entry, even when no adapter data was found.
            return new List<NetworkSettings> { s };
        }

        /// <summary>
        /// Gets the timeout value for a DHCP configuration step
        /// </summary>
        /// <returns>Timeout in millisecond</returns>
        public int GetDHCPTimeout()
        {
            // Uses the same per-adapter TCP/IP registry key as GetAdaptersInfo(), which depends on
            // _adapterName having been read.
            var keyName = @"HKEY_LOCAL_MACHINE\Comm\" + _adapterName + @"\Parms\Tcpip";

            try
            {
                // Unboxing to int throws when the key is missing (null) or the value is missing
                // (the string.Empty default). The catch turns either case into 0.
                var result = (int)Registry.GetValue(keyName, "AutoInterval", string.Empty);
                return result;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the host name currently set for the controller
        /// </summary>
        /// <returns>A string with the host name value</returns>
        public String GetHostName()
        {
            try
            {
                // A missing Name value returns the string.Empty default; any exception is logged
                // and also gives an empty string.
                string hostName = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\Ident", "Name", string.Empty);
                return hostName;
            }
            catch (Exception e)
            {
                TelvarenTrace.LogCriticalException("GetHostName", e);
                return string.Empty;
            }
        }
        /// <summary>
        /// No local devices are listed on this platform; the result is always an empty array.
        /// </summary>
        public string[] GetLocalDevices()
        {
            return new string[] {};
        }
        #endregion

        #region Internal methods
        static String GetDescription()
        {
            try
            {
                return (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\Ident", "Desc", string.Empty);
            }
            catch (Exception e)
            {
                TelvarenTrace.LogCriticalException("GetDescription", e);
                return string.Empty;
            }
        }
        static String GetModel()
        {
            // Prefers the operating system platform string. Only when it equals the literal
            // "PLATFORM_TYPE" does the code fall back to the Device value under a vendor version
            // key. An empty result from a failed query is returned as it is, with no fallback.
            var result = GetPlatformName();
            if (result == "PLATFORM_TYPE")
            {
                try
                {
                    return (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\SIEMENS\\CE\\Version", "Device", string.Empty);
                }
                catch (Exception e)
                {
                    TelvarenTrace.LogCriticalException("GetModel", e);
                    return string.Empty;
                }
            }
            else
            {
                return result;
            }
        }

        public static string GetPlatformName()
        {
          try
          {
            // Get the Platform String
            StringBuilder sbPlatformString = new StringBuilder(256);
            // The builder's capacity of 256 characters is passed as the buffer size; a nonzero
            // return means the call succeeded.
            if (SystemParametersInfoString(0x00000101, sbPlatformString.Capacity, sbPlatformString, 0) != 0)
            {
              return sbPlatformString.ToString();
            }
          }
          catch (Exception e)
          {
            TelvarenTrace.LogCriticalException("GetPlatformName", e);
          }
          // Reached on a zero return or after a logged exception, so callers get an empty string
          // in both cases.
          return string.Empty;
        }

         /// <summary>
         /// Parameterless managed wrapper that shares its name with the extern overload.
         /// </summary>
         void GetAdaptersInfo()
        {
            if (_macAddress != null) return;
            // The first call passes a null buffer and sz of 0 only to learn the needed size in sz;
            // its return value is overwritten by the second call.
            var sz = 0;
            
            // get buffer size
            var ret = GetAdaptersInfo(IntPtr.Zero, ref sz);

            // alloc non-managed memory
            var pBuf = LocalAlloc(0x40, sz);
            // The try ensures LocalFree runs even if reading a record or the registry throws.
            try
            {
            
            // get list of adapters
            ret = GetAdaptersInfo(pBuf, ref sz);

            if (ret == 0)
            {
               // Copies the first record into a managed array. The MAC address always comes from
               // this first adapter, even when a later adapter is chosen for the IP settings.
               var netAdapaterInfo = new IP_ADAPTER_INFO(pBuf, 0);
                //copy MAC address
                _macAddress = netAdapaterInfo.Address;
                // Get the first valid entry...
                var tempAdapterInfo = netAdapaterInfo;
                while ((tempAdapterInfo.CurrentIpAddress == null || tempAdapterInfo.CurrentIpAddress.IpAddress.String.Equals("0.0.0.0")) && tempAdapterInfo.Next != null && tempAdapterInfo.Next.CurrentIpAddress != null && tempAdapterInfo.Next.CurrentIpAddress.IpAddress != null && !String.IsNullOrEmpty(tempAdapterInfo.Next.CurrentIpAddress.IpAddress.String))
                {
                    tempAdapterInfo = tempAdapterInfo.Next;
                    // Stops at the last record, since the loop test reads properties of Next.
                    if (tempAdapterInfo.Next == null)
                    {
                        break;
                    }
                }

                if (tempAdapterInfo.CurrentIpAddress != null && !tempAdapterInfo.CurrentIpAddress.IpAddress.String.Equals("0.0.0.0"))
                {
                    netAdapaterInfo = tempAdapterInfo;
                }

                _adapterName = netAdapaterInfo.AdapterName;
                _currentIPAddress = netAdapaterInfo.CurrentIpAddress != null ? netAdapaterInfo.CurrentIpAddress.IpAddress.String : string.Empty;
                // Any nonzero native flag counts as DHCP enabled.
                _dhcpEnabled = netAdapaterInfo.DhcpEnabled != 0;

                try
                {
                    // If CurrentIpAddress is null, the resulting exception is caught as well, and
                    // the mask falls back to IPAddress.None.
                    _subMask = IPAddress.Parse(netAdapaterInfo.CurrentIpAddress.IpMask.String);
                }
                catch (Exception)
                {
                    _subMask = IPAddress.None;
                }

                try
                {
                    // Reads the first gateway entry, which is embedded in the record at offset 468
                    // rather than reached through a pointer.
                    _gateway = IPAddress.Parse(netAdapaterInfo.GatewayList.IpAddress.String);
                }
                catch (Exception)
                {
                    _gateway = IPAddress.None;
                }

                var keyName = @"HKEY_LOCAL_MACHINE\Comm\" + _adapterName + @"\Parms\Tcpip";

                // Defaults are set first, so a missing or malformed DNS value leaves both servers
                // as IPAddress.None.
                _primaryDNS = IPAddress.None;
                _altDNS = IPAddress.None;

                try
                {
                    // DNS may be stored as a multi-string (string[]) or a single string; the first
                    // two entries become the primary and alternate servers. If the alternate fails
                    // to parse, the primary already assigned is kept.
                    var dnsValue = Registry.GetValue(keyName, "DNS", string.Empty);
                    if (dnsValue != null)
                    {
                        if (dnsValue is string[])
                        {
                            var dns = (string[])dnsValue;
                            if (dns.Length > 0 && !string.IsNullOrEmpty(dns[0]))
                            {
                                _primaryDNS = IPAddress.Parse(dns[0]);
                            }
                            if (dns.Length > 1 && !string.IsNullOrEmpty(dns[1]))
                            {
                                _altDNS = IPAddress.Parse(dns[1]);
                            }
                        }
                        else if (dnsValue is string)
                        {
                            var dns = (string)dnsValue;
                            if (dns.Length > 0)
                            {
                                _primaryDNS = IPAddress.Parse(dns);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    // A missing Domain value gives an empty string; a missing key gives null.
                    _domain = (string)Registry.GetValue(keyName, "Domain", string.Empty);
                }
                catch (Exception)
                {
                    _domain = string.Empty;
                }

            }
            }
            finally
            {
            // Pointer-following properties such as Next and CurrentIpAddress read into this
            // buffer, so all of them are used before it is freed here.
            LocalFree(pBuf);
            }
        }

        /// <summary>
        /// Formats the first six MAC bytes as twelve uppercase hex digits with no separators, for
        /// example 00 1A 2B 3C 4D 5E becomes "001A2B3C4D5E". It returns an empty string when no
        /// adapter data could be loaded.
        /// </summary>
        private string GetMAC()
        {
            GetAdaptersInfo();
            if (_macAddress == null) return string.Empty;
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}",
                _macAddress[0], _macAddress[1], _macAddress[2],
                _macAddress[3], _macAddress[4], _macAddress[5]);
        }

        public static ProcessorArchitecture GetProcessorArchitecture()
        {
            SystemInfoWinCE50 si;
            GetSystemInfo50(out si);
            // Casting through ushort maps the 16-bit field to the enum's range. A stored 0xFFFF
            // reads as short -1, which becomes 65535 and so UNKNOWN.
            return (ProcessorArchitecture)(ushort)si.wProcessorArch;
        }
        #endregion
        /// <summary>
        /// Base class for managing network information
        /// </summary>
        public class SelfMarshalledStruct
        {
            /// <summary>
            /// The array may be shared by several wrappers; baseOffset marks where this structure
            /// starts inside it.
            /// </summary>
            protected byte[] data;
            protected int baseOffset;
            /// <summary>
            /// Owns a new zero-filled buffer of the given size.
            /// </summary>
            public SelfMarshalledStruct(int size)
            {
                data = new byte[size];
                baseOffset = 0;
            }
            /// <summary>
            /// Wraps an existing array without copying it, so writes through any wrapper are seen
            /// by every other wrapper on the same array.
            /// </summary>
            public SelfMarshalledStruct(byte[] data, int offset)
            {
                this.data = data;
                baseOffset = offset;
            }
            /// <summary>
            /// Every accessor adds baseOffset to the field offset and uses BitConverter, so values
            /// are read in the machine's byte order.
            /// </summary>
            public char GetChar(int offset)
            {
                return BitConverter.ToChar(data, baseOffset + offset);
            }
            public void SetChar(int offset, char val)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(val), 0, data, baseOffset + offset, 2);
            }

            public int GetInt32(int offset)
            {
                return BitConverter.ToInt32(data, baseOffset + offset);
            }
            public void SetInt32(int offset, int val)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(val), 0, data, baseOffset + offset, 4);
            }

            public uint GetUInt32(int offset)
            {
                return BitConverter.ToUInt32(data, baseOffset + offset);
            }
            public void SetUInt32(int offset, uint val)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(val), 0, data, baseOffset + offset, 4);
            }

            public short GetInt16(int offset)
            {
                return BitConverter.ToInt16(data, baseOffset + offset);
            }
            public void SetInt16(int offset, short val)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(val), 0, data, baseOffset + offset, 2);
            }

            public ushort GetUInt16(int offset)
            {
                return BitConverter.ToUInt16(data, baseOffset + offset);
            }
            public void SetUInt16(int offset, ushort val)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(val), 0, data, baseOffset + offset, 2);
            }
            /// <summary>
            /// len is a byte count of UTF-16 data. The text is cut at the first NUL character.
            /// </summary>
            public string GetStringUni(int offset, int len)
            {
                var str = Encoding.Unicode.GetString(data, baseOffset + offset, len);
                var end = str.IndexOf('\0');
                if (end > -1)
                    str = str.Substring(0, end);
                return str;
            }
            public string GetStringAscii(int offset, int len)
            {
                var str = Encoding.ASCII.GetString(data, baseOffset + offset, len);
                var end = str.IndexOf('\0');
                if (end > -1)
                    str = str.Substring(0, end);
                return str;
            }
            /// <summary>
            /// Returns a copy, so changes to the result do not reach the underlying data.
            /// </summary>
            public byte[] GetSlice(int offset, int len)
            {
                var result = new byte[len];
                Buffer.BlockCopy(data, baseOffset + offset, result, 0, len);
                return result;
            }
            public void SetStringUni(string str, int offset, int len)
            {
                // Writes at most len characters, which is two bytes each, and adds no terminator.
                Encoding.Unicode.GetBytes(str, 0, Math.Min(str.Length, len), data, baseOffset + offset);
            }
            /// <summary>
            /// Raw byte access relative to the start of the structure.
            /// </summary>
            public byte this[int offset]
            {
                get { return data[baseOffset + offset]; }
                set { data[baseOffset + offset] = value; }
            }
            /// <summary>
            /// Supports only Int32, Int16, UInt32, UInt16 and Byte, matched by the type itself or
            /// its base type, and returns the value boxed. Any other type, including String,
            /// returns null.
            /// </summary>
            public object Get(Type t, int offset)
            {
                if (t.IsPrimitive)
                {
                    if (t.BaseType == typeof(Int32) || t == typeof(Int32))
                        return GetInt32(offset);
                    if (t.BaseType == typeof(Int16) || t == typeof(Int16))
                        return GetInt16(offset);
                    if (t.BaseType == typeof(UInt32) || t == typeof(UInt32))
                        return GetUInt32(offset);
                    if (t.BaseType == typeof(UInt16) || t == typeof(UInt16))
                        return GetUInt16(offset);
                    if (t.BaseType == typeof(Byte) || t == typeof(Byte))
                        return this[offset];
                }
                return null;
            }
            /// <summary>
            /// Mirrors Get for the same five primitives, and adds strings, which are written as
            /// ASCII. Values of any other type are ignored without an error.
            /// </summary>
            public void Set(Type t, int offset, object val)
            {
                if (t.IsPrimitive)
                {
                    if (t.BaseType == typeof(Int32) || t == typeof(Int32))
                    {
                        SetInt32(offset, (int)val);
                        return;
                    }
                    if (t.BaseType == typeof(Int16) || t == typeof(Int16))
                    {
                        SetInt16(offset, (short)val);
                        return;
                    }
                    if (t.BaseType == typeof(UInt32) || t == typeof(UInt32))
                    {
                        SetUInt32(offset, (uint)val);
                        return;
                    }
                    if (t.BaseType == typeof(UInt16) || t == typeof(UInt16))
                    {
                        SetUInt16(offset, (ushort)val);
                        return;
                    }
                    if (t.BaseType == typeof(Byte) || t == typeof(Byte))
                    {
                        this[offset] = (byte)val;
                        return;
                    }
                }
                else if (t == typeof(String))
                {
                    // Writes every character of the string and adds no terminator. A shorter new
                    // value therefore leaves bytes of the previous one after it.
                    Encoding.ASCII.GetBytes((String)val, 0, ((String)val).Length, data, baseOffset + offset);
                }
            }
            /// <summary>
            /// Returns the backing array itself, not a copy.
            /// </summary>
            public byte[] Data { get { return data; } }
        }
        /// <summary>
        /// Struct holding the IP_ADAPTER info from CE
        /// </summary>
        public class IP_ADAPTER_INFO : SelfMarshalledStruct
        {
            /// <summary>
            /// 640 bytes covers the fixed record layout: the last field, LeaseExpires, starts at
            /// 636 and is 4 bytes long.
            /// </summary>
            public IP_ADAPTER_INFO() : base(640) { }
            public IP_ADAPTER_INFO(byte[] data, int offset)
                : base(data, offset)
            { }
            public IP_ADAPTER_INFO(IntPtr pData, int offset)
                : base(640)
            {
                // Copies the record from unmanaged memory. ToInt32 means addresses are treated as
                // 32-bit.
                Marshal.Copy(new IntPtr(pData.ToInt32() + offset), data, 0, 640);
            }
            public IP_ADAPTER_INFO Next
            {
                get
                {
                    // The first four bytes hold the native Next pointer. A nonzero value is copied
                    // into a new wrapper, and zero ends the list.
                    var p = GetInt32(0);
                    return p != 0 ? new IP_ADAPTER_INFO(new IntPtr(p), 0) : null;
                }
            }
            public uint ComboIndex { get { return GetUInt32(4); } set { Set(typeof(uint), 4, value); } }
            /// <summary>
            /// AdapterName spans bytes 8 to 267 (260 bytes), so Description starts at 268 and its
            /// 132 bytes end at 399, just before AddressLength at 400.
            /// </summary>
            public String AdapterName { get { return GetStringAscii(8, 260); } set { Set(typeof(String), 8, value); } }
            public String Description { get { return GetStringAscii(268, 132); } set { Set(typeof(String), 268, value); } }
            public uint AddressLength { get { return GetUInt32(400); } set { Set(typeof(uint), 400, value); } }
            /// <summary>
            /// Returns AddressLength bytes starting at 404; the field has room for 8 bytes before
            /// Index at 412.
            /// </summary>
            public byte[] Address { get { return GetSlice(404, (int)AddressLength); } }
            public uint Index { get { return GetUInt32(412); } set { Set(typeof(uint), 412, value); } }
            public uint Type { get { return GetUInt32(416); } set { Set(typeof(uint), 416, value); } }
            public uint DhcpEnabled { get { return GetUInt32(420); } set { Set(typeof(uint), 420, value); } }
            public IP_ADDR_STRING CurrentIpAddress
            {
                get
                {
                    // Offset 424 holds a pointer rather than an embedded entry. A nonzero pointer
                    // is dereferenced by copying 40 bytes.
                    var pIpAddress = new IntPtr(GetInt32(424));
                    return pIpAddress != IntPtr.Zero ? new IP_ADDR_STRING(pIpAddress, 0) : null;
                }
            }
            /// <summary>
            /// Embedded address entries are 40 bytes apart: 428, then 468 for the gateway, then 508
            /// for the DHCP server. They are views over this record's array, not copies.
            /// </summary>
            public IP_ADDR_STRING IpAddressList { get { return new IP_ADDR_STRING(data, 428); } }
            public IP_ADDR_STRING GatewayList { get { return new IP_ADDR_STRING(data, 468); } }
            public IP_ADDR_STRING DhcpServer { get { return new IP_ADDR_STRING(data, 508); } }
            public Int32 HaveWins { get { return GetInt32(548); } set { Set(typeof(Int32), 548, value); } }
            /// <summary>
            /// The WINS entries at 552 and 592 are each 40 bytes long, followed by the lease times
            /// at 632 and 636.
            /// </summary>
            public IP_ADDR_STRING PrimaryWinsServer { get { return new IP_ADDR_STRING(data, 552); } }
            public IP_ADDR_STRING SecondaryWinsServer { get { return new IP_ADDR_STRING(data, 592); } }
            public UInt32 LeaseObtained { get { return GetUInt32(632); } set { Set(typeof(UInt32), 632, value); } }
            public UInt32 LeaseExpires { get { return GetUInt32(636); } set { Set(typeof(UInt32), 636, value); } }
        }
        /// <summary>
        /// A 40-byte address entry: the Next pointer at 0, the address string at 4 to 19, the mask
        /// string at 20 to 35, and Context at 36.
        /// </summary>
        public class IP_ADDR_STRING : SelfMarshalledStruct
        {
            public IP_ADDR_STRING()
                : base(40)
            { }
            public IP_ADDR_STRING(byte[] data, int offset)
                : base(data, offset)
            { }
            public IP_ADDR_STRING(IntPtr pData, int offset)
                : base(40)
            {
                Marshal.Copy(new IntPtr(pData.ToInt32() + offset), data, 0, 40);
            }
            public IP_ADDR_STRING Next
            {
                get
                {
                    var p = GetInt32(0);
                    return p != 0 ? new IP_ADDR_STRING(new IntPtr(p), 0) : null;
                }
            }
            /// <summary>
            /// The view is created at baseOffset plus 4, measured from the start of the shared
            /// array.
            /// </summary>
            public IP_ADDRESS_STRING IpAddress { get { return new IP_ADDRESS_STRING(data, baseOffset + 4); } }
            public IP_ADDRESS_STRING IpMask { get { return new IP_ADDRESS_STRING(data, baseOffset + 20); } }
            public uint Context { get { return GetUInt32(36); } set { Set(typeof(uint), 36, value); } }
        }
        /// <summary>
        /// Holds a 16-byte ASCII dotted-decimal address field.
        /// </summary>
        public class IP_ADDRESS_STRING : SelfMarshalledStruct
        {
            public IP_ADDRESS_STRING()
                : base(16)
            { }

            public IP_ADDRESS_STRING(byte[] data, int offset)
                : base(data, offset)
            { }

            public IP_ADDRESS_STRING(IntPtr pData, int offset)
                : base(16)
            {
                Marshal.Copy(new IntPtr(pData.ToInt32() + offset), data, 0, 16);
            }

            public String String { get { return GetStringAscii(0, 15); } set { Set(typeof(String), 0, value); } }
        }

        /// <summary>
        /// Processor architecture
        /// </summary>
        public enum ProcessorArchitecture
        {
            /// <summary>
            /// x86 32bit core
            /// </summary>
            INTEL = 0,
            /// <summary>
            /// MIPS architecture
            /// </summary>
            MIPS = 1,
            /// <summary>
            /// Alpha core
            /// </summary>
            ALPHA = 2,
            /// <summary>
            /// PowerPC core
            /// </summary>
            PPC = 3,
            /// <summary>
            /// SHX architecture
            /// </summary>
            SHX = 4,
            /// <summary>
            /// ARM architecture
            /// </summary>
            ARM = 5,
            /// <summary>
            /// Intel Itanium core
            /// </summary>
            IA64 = 6,
            /// <summary>
            /// Alpha 64bit core
            /// </summary>
            ALPHA64 = 7,
            /// <summary>
            /// Unknown core
            /// </summary>
            UNKNOWN = 0xFFFF,
        }
    }
}
