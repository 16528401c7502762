/*
 * Discovers network vision devices over a UDP discovery protocol (versions 2 and 3) and turns
 * their replies into cached device records. SendRefresh broadcasts a fixed 512-byte identify
 * buffer that the constructor fills once. HandlePacket checks scope, marker, size, protocol
 * version and command, parses the reply into a SolmetorHostSensorInfo, passes it to the
 * configuration callback if one is set, and then adds a SolmetorHostSensor built by
 * GetNetworkDevice to the monitor cache. Hosts reporting software major version 4 or later are
 * declined so another handler can take them. SolmetorHostSensorInfo decodes the fixed binary
 * layout, can synthesize a record for a local emulator, and SendIPConfigure writes the matching
 * address-assignment packet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Net;
using Cognex.InSight.Internal;
using Cognex.Telvaren.Net.Implementation.Attributes;
using Cognex.InSight.Net;
using Cognex.InSight.Net.Attributes;
using Cognex.InSight.Sensor;
using System.Net.Sockets;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight {


  /// Handler for the "Cognex SOLMETORNetworkMonitor" protocol
  class SolmetorNetworkMonitorV2Handler : INetworkMonitorProtocolHandler {

    #region Host sensor version 2 info
    /// <summary>
    /// Snapshot of one device's discovery reply. It is built either by the BinaryReader
    /// constructor, which parses a packet, or by LocalEmulator, which uses the private
    /// parameterless constructor and sets the fields directly.
    /// </summary>
    [Serializable]
    internal class SolmetorHostSensorInfo {
      /// <summary>
      /// Protocol version from the packet header. CheckVersion combines it with mNamerSubVersion to
      /// decide which extended accessors may be read.
      /// </summary>
      private int mNamerVersion;
      /// <summary>
      /// Taken from the top byte of the flags word. It is forced to 3 when a version 3 reply
      /// reports 0, and it decides whether the extended hardware block is parsed.
      /// </summary>
      private int mNamerSubVersion;
      private SolmetorIspHostType mSystemTypeIsp;
      private NamerFlags mFlags;
      /// <summary>
      /// Holds the 48-bit MAC address in the low six bytes after the constructor's shift; the top
      /// 16 bits are always zero.
      /// </summary>
      private ulong mMacAddress;
      private IPAddress mIPAddress;
      private IPAddress mSubnetMask;
      private IPAddress mDNSServer;
      private IPAddress mDefaultGateway;
      private string mDomainName;
      private string mSerialNumber;
      private string mName;
      /// <summary>
      /// Set only when the reported name starts with '#'. Otherwise it stays null, and
      /// DefaultHostName then falls back to the model's template.
      /// </summary>
      private readonly string mDefaultName;

      internal SolmetorIspHostType SystemTypeIsp {
        get { return mSystemTypeIsp; }
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public SolmetorHostType SystemType {
        get {
          // Host type IS3000PC (3) and raw value 0 (RGUI) are reported as an emulator; every other
          // value, including values outside the enum, counts as a sensor.
          return (mSystemTypeIsp == SolmetorIspHostType.IS3000PC || (int)mSystemTypeIsp == 0) ? (SolmetorHostType.InSightEmulator) : (SolmetorHostType.InSightSensor);
        }
      }

      internal string ModelNumber {
        get { return mModelNumber; }
      }
      private string mModelNumber;

      internal string Name {
        get { return mName; }
      }

      internal string DefaultName {
        get { return mDefaultName; }
      }

      internal byte[] SecurityBits {
        get { return mSecurityBits; }
      }
      /// <summary>
      /// Read only when the sub-version is 3 or more. Otherwise it stays null, which
      /// GetNetworkDevice checks before adding a security attribute.
      /// </summary>
      private readonly byte[] mSecurityBits;

      internal NamerFlags Flags {
        get { return mFlags; }
      }

      internal ulong MacAddress {
        get { return mMacAddress; }
      }

      internal IPAddress IPAddress {
        get { return mIPAddress; }
      }

      public System.Boolean DhcpIP {
        get {
          // Tests only the 0x0004 bit; the sub-version lives in the top byte of the same word and
          // does not overlap it.
          return (Flags & NamerFlags.DhcpIP) != 0;
        }
      }
      
      public IPAddress SubnetMask {
        get { return mSubnetMask; }
      }

      public IPAddress DNSServer {
        get { return mDNSServer; }
      }

      public IPAddress DefaultGateway {
        get { return mDefaultGateway; }
      }

      public string DomainName {
        get { return mDomainName; }
      }
      public string SerialNumber {
        get { return mSerialNumber; }
      }

      #region Namer version sub-version 3

      #region Sensor boards
      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      [Serializable]
      public class SensorBoard {
        /// <summary>
        /// Status and Revision are read with BinaryReader's little-endian order, not through
        /// NetworkToHostOrder like most header fields.
        /// </summary>
        public readonly int Status;

        public readonly int Revision;

        /// <summary>
        /// Consumes exactly eight bytes. The constructor creates two boards back to back, so their
        /// order on the wire must match.
        /// </summary>
        internal SensorBoard(BinaryReader reader) {
          this.Status = reader.ReadInt32();
          this.Revision = reader.ReadInt32();
        }
      }
      #endregion Sensor boards

      #endregion Namer version sub-version 3

      #region Namer version 4

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public int HardwareType {
        get {
          // Throws NotSupportedException for replies with namer version below 4 and sub-version
          // below 3, because the field is only parsed from the extended block.
          CheckVersion(3);
          return mHardwareType;
        }
      }
      private readonly int mHardwareType;

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public int HardwareRevision {
        get {
          CheckVersion(3);
          return mHardwareRevision;
        }
      }

      private readonly int mHardwareRevision;



      #endregion Namer version 4


#pragma warning restore 0649

      internal SolmetorHostVersion Version {
        get { return mVersion; }
      }
      private SolmetorHostVersion mVersion;

      /// <summary>
      /// Empty string for replies with a sub-version below 3, because the constructor blanks the
      /// bytes it read for it.
      /// </summary>
      public string MonitorVersion {
        get { return mMonitorVersion; }
      }
      private string mMonitorVersion;

      public int SettingsVersion {
        get { return mSettingsVersion; }
      }
      private readonly int mSettingsVersion;
      public int JobVersion {
        get { return mJobVersion; }
      }
      private readonly int mJobVersion;

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public int ResourceVersion {
        get { return mResourceVersion; }
      }
      private readonly int mResourceVersion;

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public int RtosVersion {
        get { return mRtosVersion; }
      }
      private readonly int mRtosVersion;

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public System.Version BootVersion {
        get {
          CheckVersion(3);
          return mBootVersion;
        }
      }
      private readonly System.Version mBootVersion;

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public string FpgaVersion {
        get {
          CheckVersion(3);
          return mFpgaVersion;
        }
      }
      private readonly String mFpgaVersion;
      public System.Version IOModuleVersion {
        get {
          CheckVersion(3);
          return mIOModuleVersion;
        }
      }
      private readonly System.Version mIOModuleVersion;

      public string IOModuleSerialNumber {
        get {
          CheckVersion(3);
          return mIOModuleSerialNumber;
        }
      }
      private readonly String mIOModuleSerialNumber;

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public int SensorType {
        get {
          CheckVersion(3);
          return mSensorType;
        }
      }
      private readonly int mSensorType;

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public int SensorTypeRevision {
        get {
          CheckVersion(3);
          return mSensorTypeRevision;
        }
      }
      private readonly int mSensorTypeRevision;

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public SensorBoard SensorBoard0 {
        get {
          CheckVersion(3);
          return mSensorBoard0;
        }
      }
      private readonly SensorBoard mSensorBoard0;

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public SensorBoard SensorBoard1 {
        get {
          CheckVersion(3);
          return mSensorBoard1;
        }
      }
      private readonly SensorBoard mSensorBoard1;

      private SolmetorHostSensorInfo() {
      }

      const int NamerMagic2 = 0x41564e4d; // separate packets for query and response
      const int NamerMagic4 = 0x43474e4d; // constant magic for both query and response
      /// <summary>
      /// Reads every field strictly in wire order, and each Seek skips reserved bytes, so adding,
      /// removing or reordering a read shifts every later field. The stream must sit at the start
      /// of the packet; HandlePacket rewinds it to position 0 first. The leading marker is read
      /// only to advance the stream, because HandlePacket has already checked it.
      /// </summary>
      internal SolmetorHostSensorInfo(BinaryReader br, int packetLen) {            
        int magic = IPAddress.NetworkToHostOrder(br.ReadInt32());
        mNamerVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
        br.BaseStream.Seek(4, SeekOrigin.Current); // reserved

        // The low bits of this word are NamerFlags and the top byte is the sub-version. For
        // example, 0x03000004 gives sub-version 3 with the DHCP bit set.
        mFlags = (NamerFlags)System.Net.IPAddress.NetworkToHostOrder(br.ReadInt32());
        mNamerSubVersion = ((int)mFlags >> 24) & 0xff;
        // A version 3 reply without a sub-version is treated as sub-version 3, so its extended
        // block is still parsed.
        if ((mNamerSubVersion == 0) && (mNamerVersion == 3)) {
          mNamerSubVersion = 3;
        }

        // The MAC occupies the first six of these eight big-endian bytes. For example, 00 11 22 33
        // 44 55 00 00 becomes 0x0011223344550000, and shifting right by 16 gives 0x001122334455.
        mMacAddress = ((ulong)IPAddress.NetworkToHostOrder(br.ReadInt64())) >> 16;
        // No byte swap is applied here. The IPAddress(long) constructor takes the address as laid
        // out in memory, so the raw bytes 192 168 0 10 read as a little-endian uint come out as
        // 192.168.0.10.
        mIPAddress = new IPAddress(br.ReadUInt32());
        mSubnetMask = new IPAddress(br.ReadUInt32());
        mDNSServer = new IPAddress(br.ReadUInt32());
        mDefaultGateway = new IPAddress(br.ReadUInt32());
        // A 64-byte NUL-terminated field. A name starting with '#' is a default-name template: it
        // is kept in mDefaultName, and the visible name becomes the expanded template wrapped in
        // double underscores. For example, "#is1k#" with a MAC ending 0x0A0B0C becomes
        // "__is1k0a0b0c__".
        string name = ReadFixedString(br, 64);
        if (name.StartsWith("#")) {
          mDefaultName = name;
          mName = "__" + SolmetorHostSensorInfo._GetDefaultHostName(mDefaultName, ((long)mMacAddress)) + "__";
        } else {
          mName = name;
        }
        mDomainName = ReadFixedString(br, 64);
        br.BaseStream.Seek(4, SeekOrigin.Current); // Reserved

        mSystemTypeIsp = (SolmetorHostSensorInfo.SolmetorIspHostType)IPAddress.NetworkToHostOrder(br.ReadInt32());
        mMonitorVersion = ReadFixedString(br, 24);
        mSerialNumber = ReadFixedString(br, 24);
        // Both 24-byte strings are always read to keep the stream aligned, but they are discarded
        // for older sub-versions.
        if (mNamerSubVersion < 3) {
          mMonitorVersion = "";
          mSerialNumber = "";
        }
        int sensorMajorVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
        int sensorMinorVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
        int sensorIncrementalVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
        int sensorBuildVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
        mSettingsVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
        mJobVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
        mResourceVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
        int sensorReleaseVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
        // The release part is read after the settings, job and resource words but passed last, so
        // the wire order and the argument order differ on purpose.
        mVersion = new SolmetorHostVersion(sensorMajorVersion, sensorMinorVersion, sensorIncrementalVersion, sensorBuildVersion, sensorReleaseVersion);
        mRtosVersion = IPAddress.NetworkToHostOrder(br.ReadInt32()); // RTOS version
        // The extended block exists only from sub-version 3. Older replies leave these fields at
        // null or 0 and derive the model number from the host type instead.
        if (mNamerSubVersion >= 3) {
          int bootMajorVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
          int bootMinorVersion = IPAddress.NetworkToHostOrder(br.ReadInt32());
          mBootVersion = new System.Version(bootMajorVersion, bootMinorVersion);
          mFpgaVersion = ReadFixedString(br, 8); // FPGA version
          mHardwareType = IPAddress.NetworkToHostOrder(br.ReadInt32());
          mHardwareRevision = IPAddress.NetworkToHostOrder(br.ReadInt32());
          mSecurityBits = br.ReadBytes(16);
          mIOModuleSerialNumber = ReadFixedString(br, 11);
          br.BaseStream.Seek(1, SeekOrigin.Current); // reservedIOModuleVersion
          // These integers, and the Int16 reads below, use BinaryReader's little-endian order with
          // no NetworkToHostOrder, unlike the header words above.
          int ioModuleMajorVersion = br.ReadInt32();
          int ioModuleMinorVersion = br.ReadInt32();
          mIOModuleVersion = new System.Version(ioModuleMajorVersion, ioModuleMinorVersion);
          br.BaseStream.Seek(2, SeekOrigin.Current); // reserved
          mSensorTypeRevision = br.ReadInt16();
          br.BaseStream.Seek(2, SeekOrigin.Current); // reserved
          mSensorType = br.ReadInt16();
          mSensorBoard0 = new SensorBoard(br);
          mSensorBoard1 = new SensorBoard(br);
          mModelNumber = ReadFixedString(br, 24);
          // The PC host type, host type 0 and the model text "PCHOST" are all reported as "PC",
          // which matches what GetModelNumber and LocalEmulator produce.
          if (mSystemTypeIsp == SolmetorHostSensorInfo.SolmetorIspHostType.IS3000PC || (int)mSystemTypeIsp == 0 || mModelNumber == "PCHOST") {
            mModelNumber = "PC";
          }
        } else {
          mModelNumber = this.GetModelNumber();
        }


      }
      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public string DefaultHostName {
        // Uses the stored template if the reply carried one, or else the template for the model
        // number, and then appends the MAC suffix through _GetDefaultHostName.
        get {
          string defaultHostName = this.DefaultName;
          if ((defaultHostName == null) || (defaultHostName.Length == 0)) {
            defaultHostName = SolmetorHostSensorInfo.GetDefaultHostString(this.ModelNumber);
          }
          defaultHostName = SolmetorHostSensorInfo._GetDefaultHostName(defaultHostName, (long)this.MacAddress);
          return defaultHostName;
        }
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      [ComVisible(false)]
      public static string GetDefaultHostName(string modelNumber, long macAddress) {
        // Same result as DefaultHostName for a host with no stored template. For example, ("1000",
        // 0x001122334455) gives "is1k334455".
        return SolmetorHostSensorInfo._GetDefaultHostName(GetDefaultHostString(modelNumber), macAddress);
      }

      /// <summary>
      /// Get the default host name template (i.e. '#is1k#') for a model number
      /// </summary>
      /// <param name="modelNumber">The host's model number</param>
      /// <returns>The default host name template</returns>
      internal static string GetDefaultHostString(string modelNumber) {
        // Known models map to fixed templates. Any other model becomes "#is<model>_#", so "5600"
        // gives "#is5600_#", which _GetDefaultHostName later expands to "is5600_" plus six hex
        // digits.
        string defaultHostString = "#is#";
        switch (modelNumber) {
          case "1000":
          case "1001":
            defaultHostString = "#is1k#";
            break;
          case "1000C":
            defaultHostString = "#is1kc#";
            break;
          case "1700":
          case "1700B":
          case "1701B":
            defaultHostString = "#is17#";
            break;
          case "3000":
            defaultHostString = "#is3k#";
            break;
          case "4000":
          case "4001":
          case "4100":
            defaultHostString = "#is4k#";
            break;
          default:
            defaultHostString = string.Format(CultureInfo.InvariantCulture, "#is{0}_#", modelNumber);
            break;
        }
        return defaultHostString;
      }

      /// <summary>
      /// Convert a fully qualified default host name template (i.e. '#is1720#') 
      /// into the final default name by adding the serial number to the template
      /// </summary>
      /// <param name="hostname">The fully qualified default host name template</param>
      /// <param name="enet_addr">The host's MAC address</param>
      /// <returns>The host's default host name</returns>
      internal static string _GetDefaultHostName(string hostname, long enet_addr) {
        // A name not starting with '#' is returned unchanged. For a template, the first and last
        // characters are dropped, so the template must end with a delimiter, and the low 24 bits
        // of the MAC are appended as six lowercase hex digits. A lone "#" yields "is" plus the
        // digits.
        int len;
        string retval = "";

        len = hostname.Length;
        if ((len >= 1) && (hostname[0] != '#')) {
          return hostname;
        }

        if (len == 1) {
          retval = "is";
        } else {
          retval += hostname.Substring(1, len - 2);
        }

        // For example, 0x001122334455 masked with 0xffffff gives 0x334455, which formats as
        // "334455". Smaller values are zero-padded to six digits.
        long addr_portion = (enet_addr & 0xffffff);
        retval += addr_portion.ToString("x6", CultureInfo.InvariantCulture);
        return retval;
      }

      /// <summary>
      /// Returns null when no window with the given title exists. Otherwise it builds a loopback
      /// record with namer version 2, sub-version 3, the Simulator flag, model "PC" and MAC 0. The
      /// name is the machine's host name in upper case if SolmetorHost.IsValidHostName accepts it,
      /// or "localHost" if not. The software version stays 0.0.0.0.0 unless the proc.set lookup
      /// below replaces it. A new object is built on every read.
      /// </summary>
      internal static SolmetorHostSensorInfo LocalEmulator {
        get {
          // First determined if there is a local emulator
          IntPtr hwnd = TelvarenNativeMethods.FindWindow("In-Sight PC Host", null);
          bool localEmulator = hwnd != IntPtr.Zero;
          if (!localEmulator) {
            return null;
          }

          SolmetorHostSensorInfo hostInfo = new SolmetorHostSensorInfo();
          hostInfo.mNamerVersion = 2;
          hostInfo.mFlags = SolmetorHostSensorInfo.NamerFlags.Simulator;
          hostInfo.mNamerSubVersion = 3;
          hostInfo.mMacAddress = 0;
          hostInfo.mIPAddress = System.Net.IPAddress.Parse("127.0.0.1");
          hostInfo.mSubnetMask = null;
          hostInfo.mDNSServer = null;
          hostInfo.mDefaultGateway = null;
          string hostName = System.Net.Dns.GetHostName().ToUpper(CultureInfo.CurrentCulture);
          // ensure that it does not exceed 15 characters.
          if (Cognex.InSight.Sensor.SolmetorHost.IsValidHostName(hostName, false)) {
            hostInfo.mName = hostName;
          } else {
            hostInfo.mName = "localHost";
          }
          hostInfo.mDomainName = "";
          hostInfo.mSystemTypeIsp = SolmetorHostSensorInfo.SolmetorIspHostType.IS3000PC;
          hostInfo.mMonitorVersion = "";
          hostInfo.mSerialNumber = "";
          hostInfo.mModelNumber = "PC";
          hostInfo.mVersion = new Cognex.InSight.Sensor.SolmetorHostVersion(0, 0, 0, 0, 0);

          // Failures here are swallowed so the record is still returned with the zero version. If
          // the line has a '[' but no later ']', IndexOf returns -1 and Substring throws
          // ArgumentOutOfRangeException, which the ArgumentException handler catches.
          try {
            // Read the PC Host version from the proc.set file next to its executable
            int pid = 0;
            TelvarenNativeMethods.GetWindowThreadProcessId(hwnd, ref pid);
            if (pid != 0) {
              Process p = Process.GetProcessById(pid);
              string pcHostBinPath = p.MainModule.FileName;
              string pcHostBinDir = Path.GetDirectoryName(pcHostBinPath);

              string procSetPath = Path.Combine(pcHostBinDir, "proc.set");
              if (File.Exists(procSetPath)) {
                // Read from proc.set
                string firstLine;
                using (StreamReader sr = new StreamReader(procSetPath, System.Text.Encoding.ASCII)) {
                  // The version number is enclosed in brackets, e.g. [2.7.0.102 R]
                  firstLine = sr.ReadLine();
                }
                // Only a first line starting with the SYSVERSION marker is used. The text between
                // the first '[' and the next ']' goes to SolmetorHostVersion.Parse.
                if (firstLine.StartsWith("'SYSVERSION:")) {
                  int sysVersionOpenBracketIndex = firstLine.IndexOf('[');
                  if (sysVersionOpenBracketIndex != -1) {
                    int sysVersionCloseBracketIndex = firstLine.IndexOf(']', sysVersionOpenBracketIndex + 1);
                    string versionNumber = firstLine.Substring(sysVersionOpenBracketIndex + 1, sysVersionCloseBracketIndex - sysVersionOpenBracketIndex - 1);
                    hostInfo.mVersion = Cognex.InSight.Sensor.SolmetorHostVersion.Parse(versionNumber);
                  }
                }
              }
            }
          } catch (Win32Exception) {
            // can happen if 32 bit user app queries 64 bit vision service
          } catch (COMException) {
            // can happen if 32 bit user app queries 64 bit vision service
          } catch (ArgumentException) {
            // can happen if 32 bit user app queries 64 bit vision service
          } catch (IOException) {
            // Shouldn't happen, but lets catch it just in case
          }

          return hostInfo;
        }
      }

      /// <summary>
      /// Passes when the namer version is 4 or more, or when the sub-version reaches the required
      /// number. Otherwise it throws with the host's software version in the message.
      /// </summary>
      private void CheckVersion(int requiredVersionNumber) {
        if ((mNamerVersion < 4) && (mNamerSubVersion < requiredVersionNumber)) {
          throw new NotSupportedException(string.Format(Cognex.InSight.Resources.InSight.FunctionNotSupported, mVersion.ToString()));
        }
      }

      /// <summary>
      /// Used only for replies without a model field (sub-version below 3). Several host types
      /// share a model string, for example every 5100 variant returns "5100". UNUSED1, HOSTTABLE,
      /// UNUSED2 and any value outside the enum return "UNKNOWN".
      /// </summary>
      private String GetModelNumber() {
        switch (mSystemTypeIsp) {
          case SolmetorIspHostType.RGUI:
          case SolmetorIspHostType.IS3000PC:
            return "PC";
          case SolmetorIspHostType.IS1000:
            return "1000";
          case SolmetorIspHostType.IS3000E:
            return "3000";
          case SolmetorIspHostType.IS1700:
            return "1700";
          case SolmetorIspHostType.IS1K_1024_BW:
            return "1001";
          case SolmetorIspHostType.IS1K_640_COLOR:
            return "1000C";
          case SolmetorIspHostType.IS1701:
            return "1701";
          case SolmetorIspHostType.IS4000:
            return "4000";
          case SolmetorIspHostType.UNUSED1:
            break;
          case SolmetorIspHostType.IS4001:
            return "4001";
          case SolmetorIspHostType.IS4100:
            return "4100";
          case SolmetorIspHostType.HOSTTABLE:
            break;
          case SolmetorIspHostType.UNUSED2:
            break;
          case SolmetorIspHostType.IS5400:
            return "5400";
          case SolmetorIspHostType.IS3400:
            return "3400";
          case SolmetorIspHostType.IS5100PPC:
          case SolmetorIspHostType.IS5100TT:
          case SolmetorIspHostType.IS5100TT_SW:
          case SolmetorIspHostType.IS5100:
            return "5100";
          case SolmetorIspHostType.IS5401:
            return "5401";
          case SolmetorIspHostType.IS5110:
          case SolmetorIspHostType.IS5110_A_TI6414:
            return "5110";
          case SolmetorIspHostType.IS5410:
            return "5410";
          case SolmetorIspHostType.IS5101:
            return "5101";
          case SolmetorIspHostType.IS5100C:
            return "5100C";
          case SolmetorIspHostType.IS5000:
            return "5000";
          case SolmetorIspHostType.IS5701:
            return "5701";
          case SolmetorIspHostType.IS3400R:
            return "3400R";
          case SolmetorIspHostType.IS1700B:
            return "1700B";
          case SolmetorIspHostType.IS1701B:
            return "1701B";
          case SolmetorIspHostType.IS5111:
            return "5111";
          case SolmetorIspHostType.IS1721:
            return "1721";
          case SolmetorIspHostType.IS5400C_DM642:
            return "5400C";
          case SolmetorIspHostType.IS5401_DM642:
            return "5401";
          case SolmetorIspHostType.IS5411_DM642:
            return "5411";
          case SolmetorIspHostType.IS5100_DM640:
            return "5100";
          case SolmetorIspHostType.IS5410_DM642:
            return "5410";
          case SolmetorIspHostType.IS5403_DM642:
            return "5403";
          case SolmetorIspHostType.IS5400R_DM642:
            return "5400R";
          case SolmetorIspHostType.IS5400_DM642_720:
            return "5400";
          case SolmetorIspHostType.IS5400V_DM642:
            return "5400V";
          case SolmetorIspHostType.IS5110_DM640:
            return "5110";
          case SolmetorIspHostType.IS5413_DM642:
            return "5413";
          case SolmetorIspHostType.IS5100CMOS_DM642:
            return "5100";
          case SolmetorIspHostType.IS5400R_DM642_720:
            return "5400R";
          case SolmetorIspHostType.IS1721_IR:
            return "1721";
          case SolmetorIspHostType.IS5410_DM642_720:
            return "5410";
          case SolmetorIspHostType.IS5100_DM642_400:
            return "5100";
          case SolmetorIspHostType.IS5110_DM642_400:
            return "5110";
          case SolmetorIspHostType.IS5K_NOTCHMAX:
            return "1820";
          case SolmetorIspHostType.IS5410R_DM642_720:
            return "5410R";
          case SolmetorIspHostType.IS5100_DM642_400_NOTCHMAX:
            return "1820";
          case SolmetorIspHostType.IS5600_C6455_1_GHZ:
            return "5600";
          case SolmetorIspHostType.IS1721BC:
// fall through
          case SolmetorIspHostType.IS1721DM:
// fall through
          case SolmetorIspHostType.IS1721OCR:
            return "1721";
          case SolmetorIspHostType.IS1722BC:
// fall through
          case SolmetorIspHostType.IS1722DM:
// fall through
          case SolmetorIspHostType.IS1722OCR:
            return "1722";
          case SolmetorIspHostType.IS5603_C6455_1_GHZ:
            return "5603";
          case SolmetorIspHostType.IS5100C_DM642:
            return "5100C";
          case SolmetorIspHostType.IS1720:
// fall through
          case SolmetorIspHostType.IS1720BC:
// fall through
          case SolmetorIspHostType.IS1720DM:
// fall through
          case SolmetorIspHostType.IS1720OCR:
            return "1720";
          case SolmetorIspHostType.IS5613_C6455_1_GHZ:
            return "5613";
          case SolmetorIspHostType.IS5610_C6455_1_GHZ:
            return "5610";

        }
        return "UNKNOWN";
      }

      /// <summary>
      /// Consumes the full field width so the next field stays aligned, but decodes only up to the
      /// first NUL byte. For example, a 4-byte field 'a','b',0,'x' gives "ab", and a field with no
      /// NUL decodes all its bytes.
      /// </summary>
      internal static string ReadFixedString(BinaryReader br, int length) {
        byte[] rv = br.ReadBytes(length);
        int len = 0;
        while ((len < length) && (rv[len] != (char)0)) {
          len++;
        }
        return IspEncoding.GetEncoding().GetString(rv, 0, len);
      }

      /// <summary>
      /// The values are the integers carried on the wire and matched by GetModelNumber and
      /// SystemType, so existing members must not be renumbered.
      /// </summary>
      internal enum SolmetorIspHostType : int {
        RGUI = 0,
        IS1000 = 1,
        IS3000E = 2,
        IS3000PC = 3,
        IS1700 = 4,
        IS1K_1024_BW = 5,
        IS1K_640_COLOR = 6,
        IS1701 = 7,
        IS4000 = 8,
        UNUSED1 = 9,
        IS4001 = 10,
        IS4100 = 11,
        HOSTTABLE = 12,
        UNUSED2 = 13,
        IS5400 = 14,
        IS3400 = 15,
        IS5100PPC = 16,
        IS5100TT = 17,
        IS5401 = 18,
        IS5100TT_SW = 19,
        IS5110 = 20,
        IS5410 = 21,
        IS5100 = 22,
        IS5101 = 23,
        IS5100C = 24,
        IS5000 = 25,
        IS5110_A_TI6414 = 26,
        IS5701 = 27,
        IS3400R = 28,
        IS1700B = 29,
        IS1701B = 30,
        IS5111 = 31,
        IS1721 = 32,
        IS5400C_DM642 = 33,
        IS5401_DM642 = 34,
        IS5411_DM642 = 35,
        IS5100_DM640 = 36,
        IS5410_DM642 = 37,
        IS5403_DM642 = 38,
        IS5400R_DM642 = 39,
        IS5400_DM642_720 = 40,
        IS5400V_DM642 = 41,
        IS5110_DM640 = 42,
        IS5413_DM642 = 43,
        IS5100CMOS_DM642 = 44,
        IS5400R_DM642_720 = 45,
        IS1721_IR = 46,
        IS5410_DM642_720 = 47,
        IS5100_DM642_400 = 48,
        IS5110_DM642_400 = 49,
        IS5K_NOTCHMAX = 50,
        IS5410R_DM642_720 = 51,
        IS5100_DM642_400_NOTCHMAX = 52,
        IS5600_C6455_1_GHZ = 53,
        IS1721BC = 54,
        IS1721DM = 55,
        IS1721OCR = 56,
        IS1722BC = 57,
        IS1722DM = 58,
        IS1722OCR = 59,
        IS5603_C6455_1_GHZ = 60,
        IS5100C_DM642 = 61,
        IS1720 = 62,
        IS1720BC = 63,
        IS1720DM = 64,
        IS1720OCR = 65,
        IS5613_C6455_1_GHZ = 66,
        IS5610_C6455_1_GHZ = 67,
      }

      /// <summary>
      /// Hardware and StaticIP are zero, so they cannot be tested with a bitwise AND; they mean
      /// only that the Simulator or DhcpIP bit is absent. The top byte of the same wire word
      /// carries the sub-version, not a flag.
      /// </summary>
      [Flags]
      internal enum NamerFlags : int {
        None = 0x0000,
        Monitor = 0x0001,
        Simulator = 0x0002,
        Hardware = 0x0000,
        StaticIP = 0x0000,
        DhcpIP = 0x0004,
        AutoExposure = 0x0008,
      }

    }
    #endregion host v2



// disable csc warning about field not being assigned
#pragma warning disable 0649

    private enum NamerCommand : int {
      /// <summary>
      /// Wire values of the command word. HandlePacket accepts only Hello and IPRequest, the
      /// identify buffer carries 2 and SendIPConfigure writes 4 or 5 as literals.
      /// </summary>
      NOOP = 0,
      Hello = 1,
      Identify = 2,
      IPRequest = 3,
      IPAssignStatic = 4,
      IPAssignDHCP = 5,
    }




    /// <summary>
    /// The same port is the target of every broadcast and is advertised in each device's services
    /// attribute.
    /// </summary>
    const int NamerPort = 1069; // well-known port
    /// <summary>
    /// HandlePacket accepts protocol versions in this inclusive range, 2 through 3; replies outside
    /// it are left for other handlers.
    /// </summary>
    const int MinNamerProtocolVersion = 2;
    const int MaxNamerProtocolVersion = 3;

    const int NamerMagic2 = 0x41564e4d; // separate packets for query and response
    /// <summary>
    /// Size of every packet sent and the minimum length of a reply HandlePacket accepts.
    /// </summary>
    const int NamerV3PktSize = 512;

    /// <summary>
    /// Passed as the device type for emulators in GetNetworkDevice; sensors use the subtype parsed
    /// from their model number instead.
    /// </summary>
    private const int PC_HARDWARE_NUMBER = 513;
    private const string SERVICETYPE_COGNEX_ISP = "cognex-isp";

    #region Constructors


    /// <summary>
    /// Fills the constant bytes of the identify buffer once, and every other byte stays zero.
    /// HandlePacket reads a big-endian marker word at offset 0, the version at 4 and the command at
    /// 8, so bytes 7 and 11 make the version 2 and the command 2 (Identify). The four bytes at
    /// offset 0 are the marker.
    /// </summary>
    public SolmetorNetworkMonitorV2Handler(INetworkMonitor netMonitor, INetworkMonitorNetworkInterface netInterface) {
      mNetMonitor = netMonitor;
      mNetInterface = netInterface;

      // Initialize fields that won't change
      identifyBufferV2[0] = (byte)'A';
      identifyBufferV2[1] = (byte)'V';
      identifyBufferV2[2] = (byte)'N';
      identifyBufferV2[3] = (byte)'M';
      // 4 Version Major
      identifyBufferV2[7] = 2;
      // 8 Version Minor
      // 9 Version SubMinor
      // 10  Version Type
      identifyBufferV2[11] = 2;
      // 12 Length
      // 13 Length
      // 14 Length
      // 15 Length
    }
    #endregion


    #region Public Utility Functions


    /// <summary>
    /// Converts a parsed reply into a device record. Network settings are added only from software
    /// 3.1.0, and security bits only from 2.70.0 and only when present. Emulators get the PC
    /// hardware number, while sensors get the subtype parsed from the model number. The scope
    /// always includes Version3 together with the caller's scope.
    /// </summary>
    private SolmetorHostSensor GetNetworkDevice(SolmetorHostSensorInfo host, IPAddress localInterface, SolmetorNetworkMonitorScope scope) {
      SolmetorNetworkDeviceAttributeDictionary attributes = new SolmetorNetworkDeviceAttributeDictionary();

      attributes.Add(new SolmetorStringAttribute(SolmetorNetworkDeviceAttributeType.HostName, host.Name));
      attributes.Add(new SolmetorStringAttribute(SolmetorNetworkDeviceAttributeType.ModelNumber, host.ModelNumber));
      attributes.Add(new SolmetorStringAttribute(SolmetorNetworkDeviceAttributeType.SerialNumber, host.SerialNumber));
      attributes.Add(new SolmetorStringAttribute(SolmetorNetworkDeviceAttributeType.SoftwareVersion, host.Version.ToString()));

      if (host.Version.CompareTo(3, 1, 0) >= 0) {
        attributes.Add(new SolmetorNetworkSettingsAttribute(host.DhcpIP, false, host.SubnetMask, host.DefaultGateway, host.DNSServer, host.DomainName));
      }

      attributes.Add(new SolmetorIPAddressAttribute(host.IPAddress));
      attributes.Add(new SolmetorMacAddressAttribute((long)host.MacAddress));

      if (host.SystemType == SolmetorHostType.InSightEmulator) {
        attributes.Add(new SolmetorDeviceTypeAttribute(SolmetorNetworkDeviceType.InSightEmulator, (TelvarenNetworkDeviceType)PC_HARDWARE_NUMBER));
      } else {
        attributes.Add(new SolmetorDeviceTypeAttribute(SolmetorNetworkDeviceType.InSight, (TelvarenNetworkDeviceType)ParseSystemSubtype(host.ModelNumber)));
      }

      // Sets up Cognex-ISP service which it uses to get information from the firmware.
      List<SolmetorServicesAttribute.Service> svcs = new List<SolmetorServicesAttribute.Service>();
      svcs.Add(new SolmetorServicesAttribute.Service(SERVICETYPE_COGNEX_ISP, NamerPort));
      attributes.Add(new SolmetorServicesAttribute(svcs.ToArray()));

      // Add security attributes if available
      if ((host.Version.CompareTo(2, 70, 0) >= 0) && (host.SecurityBits != null)) {
        attributes.Add(new SolmetorInSightSecurityBitsAttribute(host.SecurityBits));
      }

      // Determines supported features of host, currently all 3.x+ firmware versions are supported
      // as are select models of 2.7 firmware
      SolmetorSupportedFeatures features = SolmetorSupportedFeatures.None;
      // For example, version 2.71 with model "5400" or "3400R" gets OPC, while 2.71 with "1700"
      // does not. With no auto-exposure flag either, no features attribute is added at all.
      if (host.Version.Major >= 3) {
        features |= SolmetorSupportedFeatures.OPC;
      } else if ((host.Version.Major == 2) && (host.Version.Minor >= 70)) {
        if (host.ModelNumber.StartsWith("34") || // cam 3400, 3400R
            host.ModelNumber.StartsWith("5") || // cams 5xxx
            host.ModelNumber.Equals("PC") // PC host
            ) {
          features |= SolmetorSupportedFeatures.OPC;
        }
      }

      if ((host.Flags & SolmetorHostSensorInfo.NamerFlags.AutoExposure) != 0) {
        features |= SolmetorSupportedFeatures.AutoExposure;
      }

      if (features != SolmetorSupportedFeatures.None) {
        attributes.Add(new SolmetorSupportedFeaturesAttribute(features));
      }

      return new SolmetorHostSensor(attributes, localInterface, host.IPAddress, SolmetorNetworkMonitorScope.Version3 | scope);
    }

    /// <summary>
    /// Also used by HandlePacket to spot generic devices, which are moved to the UnsupportedDevices
    /// scope.
    /// </summary>
    private static SolmetorHostSubtype ParseSystemSubtype(string model) {
      return SolmetorSettings.ParseSystemSubtype(model);
    }
    #endregion


    #region INetworkMonitorProtocolHandler Members

    /// <summary>
    /// Static, so one trace level setting covers every handler instance.
    /// </summary>
    private static readonly TraceSwitch mSwitch = new TraceSwitch("SolmetorNetworkMonitor", "Trace Level");

    /// <summary>
    /// Returns true when this handler consumed the packet, even if the device was filtered out or
    /// parsing failed and was only logged. Returns false so other handlers can try: when the
    /// Version3 scope is off, the packet is too short or has the wrong marker, the version or
    /// command is not accepted, or the host is version 4 or later. The trace cycle begun here is
    /// ended exactly once, either just before AddHostToCache or in the finally block.
    /// </summary>
    public bool HandlePacket(SolmetorNetworkMonitorNetworkInterface.Packet p) {
      if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.Version3) == 0) {
        return false;
      }

      // Guards the marker read; the full 512-byte size is checked only after the marker matches.
      if (p.Length < 8) {
        return false;
      }

      // Reading the marker advances the shared reader, which is why the stream is rewound to 0
      // before the constructor parses the whole packet again.
      int magic = IPAddress.NetworkToHostOrder(p.Reader.ReadInt32());
      if ((NamerMagic2 != magic) || (p.Length < NamerV3PktSize)) {
        return false;
      }
      bool traceCycle = true;
      TelvarenTrace.Comm.CogNamer.TraceBeginCycle(2);
      try {
        BinaryReader br = p.Reader;
        int version = IPAddress.NetworkToHostOrder(br.ReadInt32());
        int command = IPAddress.NetworkToHostOrder(br.ReadInt32());
        if (mSwitch.TraceVerbose) {
          Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "SolmetorNetworkMonitor: ReceivePacket - Magic[{0:x}] Version[{1}] Cmd[{2}]", magic, version, command));
        }
        if (version >= MinNamerProtocolVersion && version <= MaxNamerProtocolVersion) {
          if (command == (int)NamerCommand.Hello || command == (int)NamerCommand.IPRequest) {
            // Any exception from parsing, the callback or GetNetworkDevice is logged here, and the
            // packet still counts as handled.
            try {
              //Rewinds the packet byte stream
              p.Stream.Position = 0L;

              //Defines the address of the local network interface
              IPAddress localNetworkIP = IPAddress.Loopback;

              // Falls back to the loopback address when the packet carries no receiving interface.
              if (p.NetworkInterface != null) {
                localNetworkIP = p.NetworkInterface.IP;
              }

              //Extracts information from the device packet received
              SolmetorHostSensorInfo host = new SolmetorHostSensorInfo(br, p.Length);

              // When in configuration mode every camera is reported, regardless of its subnet
              if (mCameraConfigurationCallback != null) {
                // Runs before the version 4 and scope filters, so configuration sees every camera
                // with OutOfSubnet scope. An IPRequest is reported as Identify.
                mCameraConfigurationCallback(command == (int)NamerCommand.Hello ? SolmetorNetworkMonitorCommand.Hello : SolmetorNetworkMonitorCommand.Identify,
                                              GetNetworkDevice(host, localNetworkIP, SolmetorNetworkMonitorScope.OutOfSubnet));
              }

              // The callback has already run, so a version 4 or later device can be reported to
              // configuration both here and by the other handler.
              if (host.Version.Major >= 4) {
                // Will be picked up by the V4 protocol handler
                return false;
              }

              // An IPRequest, or a reply from outside the receiving interface's subnet, becomes
              // OutOfSubnet. A generic subtype then overrides either case with UnsupportedDevices.
              // The device is added only if the monitor's scope contains every bit of the chosen
              // scope.
              SolmetorNetworkMonitorScope scope = SolmetorNetworkMonitorScope.InSubnet;
              //If the system not on the LOCAL subnet then scope is to search outside subnet
              if (command == (int)NamerCommand.IPRequest || !p.IsPacketLocal(host.SubnetMask)) {
                scope = SolmetorNetworkMonitorScope.OutOfSubnet;
              }
              //Checks for instances when the system type is generic
              if (ParseSystemSubtype(host.ModelNumber) == SolmetorHostSubtype.InSightGeneric) {
                scope = SolmetorNetworkMonitorScope.UnsupportedDevices;
              }

              if ((mNetMonitor.Scope & scope) == scope) {
                // Emulators always pass. A sensor passes only when its MAC bits above the low 24
                // equal 0xD024; for example, MAC 0x00D024123456 shifted right by 24 gives 0xD024.
                if (host.SystemType != SolmetorHostType.InSightSensor || (host.MacAddress >> 24) == ((ulong)0xD024)) {
                  SolmetorHostSensor dev = GetNetworkDevice(host, localNetworkIP, scope);
                  // Ends the cycle before handing the device to the cache and clears the flag, so
                  // the finally block does not end it a second time.
                  TelvarenTrace.Comm.CogNamer.TraceEndCycle(2);
                  traceCycle = false;
                  mNetMonitor.AddHostToCache(dev);
                }
              }
            } catch (Exception ex) {
              Trace.WriteLineIf(mSwitch.TraceWarning, "SolmetorNetworkMonitor: ReceivePacket - WARNING - UNEXPECTED ERROR! " + ex.Message);
            }
            return true;
          }
        }
        return false;
      } finally {
        if (traceCycle) {
          TelvarenTrace.Comm.CogNamer.TraceEndCycle(2);
        }
      }
    }

    /// <summary>
    /// Any network change triggers a fresh identify broadcast so devices on the new interfaces
    /// reply.
    /// </summary>
    public void NetworkChangedNotify() {
      this.SendRefresh();
    }

    public void SendRefresh() {
      if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.Version3) == 0) {
        return;
      }
      try {
        if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0) {
          mNetInterface.SendPacket(identifyBufferV2, NamerV3PktSize, new IPEndPoint(IPAddress.Broadcast, NamerPort));
        } else if ((mNetMonitor.Scope & SolmetorNetworkMonitorScope.InSubnet) != 0) {
          mNetInterface.SendSubnetBroadcast(identifyBufferV2, NamerV3PktSize);
        }
      } catch (SocketException ex) {
        Console.WriteLine(ex.ToString());
      }
    }

    #endregion

    #region  ISolmetorNetworkMonitorConfiguration Members

    [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never), SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
    internal void InitCameraConfiguration(SolmetorNetworkListener.NamerPacketNotify namerPacketCallback) {
      // Replaces any earlier callback; passing null stops configuration reporting in HandlePacket.
      mCameraConfigurationCallback = namerPacketCallback;
    }

    [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never), SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
    internal void SendIPConfigure(long macAddress, bool dhcp, string name, IPAddress staticIP, IPAddress subnetMask) {
      byte[] packet = new byte[1024];

      BinaryWriter bwp = new BinaryWriter(new MemoryStream(packet), IspEncoding.GetEncoding());
      bwp.Write(IPAddress.HostToNetworkOrder(NamerMagic2));
      bwp.Write(IPAddress.HostToNetworkOrder(2));
      bwp.Write(IPAddress.HostToNetworkOrder(dhcp ? 5 : 4));
      bwp.Write(IPAddress.HostToNetworkOrder(0));

      // Mirrors the parser's right shift. For example, 0x001122334455 shifted left by 16 is
      // written big-endian as 00 11 22 33 44 55 00 00.
      bwp.Write(IPAddress.HostToNetworkOrder(macAddress << 16));

      if (!dhcp) {
        bwp.Write(staticIP.GetAddressBytes());
        bwp.Write(subnetMask.GetAddressBytes());
      } else {
        bwp.Seek(8, SeekOrigin.Current);
      }
      bwp.Seek(8, SeekOrigin.Current);

      // Truncation counts characters, not encoded bytes.
      if (name.Length > 64) {
        name = name.Substring(0, 64);
      }
      bwp.Write(IspEncoding.GetEncoding().GetBytes(name));

      // Goes to the limited broadcast address, so the device is chosen by the MAC in the packet
      // rather than by its current IP.
      mNetInterface.SendPacket(packet, NamerV3PktSize, new IPEndPoint(IPAddress.Broadcast, NamerPort));
    }

    #endregion


    /// <summary>
    /// Null until InitCameraConfiguration sets it. While null, HandlePacket skips the configuration
    /// report.
    /// </summary>
    private SolmetorNetworkListener.NamerPacketNotify mCameraConfigurationCallback;
    private readonly INetworkMonitor mNetMonitor;
    private readonly INetworkMonitorNetworkInterface mNetInterface;
    /// <summary>
    /// Filled once in the constructor and reused unchanged by every SendRefresh call.
    /// </summary>
    private readonly byte[] identifyBufferV2 = new byte[NamerV3PktSize];
  }
}
