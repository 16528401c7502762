using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Xml;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
  internal class NativeMode : IDisposable
  {
    /// <summary>
    /// 	<para>Defines the default telnet port, this the port use to communication to native mode.</para>
    /// </summary>
    public const int DefaultTelnetPort = 23;

    /// <summary>
    /// 	<para>The system uses the prefix and the suffix to denote a Boot Version is not 0.</para>
    /// </summary>
    private const string prefix = "<String>";

    private Cognex.Telvaren.Net.NativeMode.TelvarenNativeModeClient _nativeModeClient;

    #region Constructors and Destructors

    public NativeMode()
    {
      _nativeModeClient = new Cognex.Telvaren.Net.NativeMode.TelvarenNativeModeClient();
    }

    public NativeMode(System.Text.Encoding encoding)
    {
      _nativeModeClient = new Cognex.Telvaren.Net.NativeMode.TelvarenNativeModeClient(encoding);
    }

    #endregion

    /// <summary>
    /// 	<para>Gets a value indicating whether a telnet session is open.</para>
    /// </summary>
    /// <value>
    /// 	<c>true</c> if a native mode session is active; otherwise, <c>false</c>.
    /// </value>
    public bool Connected
    {
      get { return _nativeModeClient.Connected; }
    }

    #region IDisposable Members

    public void Dispose()
    {
      Disposing(true);
    }

    ~NativeMode()
    {
      Disposing(false);
    }

    /// <summary>
    /// When called from the finalizer, the client is not touched, because it may already have been
    /// finalized. The field is nulled on both paths, so the client is disposed at most once.
    /// </summary>
    protected void Disposing(bool dispose)
    {
      if (dispose && _nativeModeClient != null)
      {
        // Disconnect comes before Dispose so the session is closed on the sensor side first.
        _nativeModeClient.Disconnect();
        ((IDisposable)_nativeModeClient).Dispose();
      }

      _nativeModeClient = null;
    }

    #endregion

    /// <summary>
    /// 	<para>Sends a command to the sensor and returns the response from the sensor.</para>
    /// </summary>
    /// <param name="cmd">
    /// 	<para>The cmd.</para>
    /// </param>
    /// <returns>
    ///   <para>The response from the sensor.</para>
    /// </returns>
    public string SendCommand(string cmd)
    {
      return _nativeModeClient.SendCommand(cmd);
    }

    /// <summary>
    /// 	<para>Check to see if the sensor is native online.</para>
    /// 	<seealso cref = "Cognex.Telvaren.Net.NativeMode.TelvarenNativeModeClient" />
    /// </summary>
    /// <returns>
    /// 	<para><c>true</c> if sensor is in native online mode, <c>false</c> if the sensor is in native offline mode.</para>
    /// </returns>
    public bool IsNativeOnline()
    {
      // The state comes from the client's NativeOnline property; no command is sent here.
      return _nativeModeClient.NativeOnline;
    }

    /// <summary>
    /// 	<para>Set the sensor online state between the native online and native offline.</para>
    /// 	<seealso cref = "Cognex.Telvaren.Net.NativeMode.TelvarenNativeModeClient" />
    /// </summary>
    /// <param name="online">
    /// 	<para>A <see cref = "System.Boolean" /> value to be required on the sensor. Native online is true, native offline is false.</para>
    /// </param>
    public void SetNativeOnlineState(bool online)
    {
      // SO2 selects online and SO0 offline. For every command here, a status of 1 means success.
      string command = online ? "SO2" : "SO0";

      SendCommand(command);

      // The status has to be read after the command; SendCommand alone does not report failure.
      short result = _nativeModeClient.ReadStatusValue();
      if (result != 1)
      {
        throw new Cognex.Telvaren.Exceptions.TelvarenCommandFailedException(result, "Failed to change online state.");
      }
    }

    /// <summary>
    /// 	<para>Get the Proc settings from the sensor.</para>
    /// 	<seealso cref = "Cognex.Telvaren.Net.NativeMode.TelvarenNativeModeClient" />
    /// </summary>
    /// <returns>
    ///   <para>An <see cref = "System.String" /> containing the Proc settings.</para>
    /// </returns>
    public string GetProcSettings()
    {
      string procSettings = null;

      _nativeModeClient.SendCommand("RS");

      short status = _nativeModeClient.ReadStatusValue();
      if (status == 1)
      {
        // extract the information from the response
        XmlNodeReader reader = _nativeModeClient.LastResponseReader;

        // read the Data element and its attribute
        reader.Read();
        // first element should be Data
        if (reader.Name != "Data")
        {
          throw new Exception("Unable to read the Proc settings");
        }
        // this element has an attribute to store
        string atribute = reader.GetAttribute(0);
        // this element has a string to store
        string text = reader.ReadString();

        // read the CRC element
        reader.Read();
        // second element should be CRC
        if (reader.Name != "CRC")
        {
          throw new Exception("GetProcSettings Failed");
        }
        string crcText = reader.ReadString();

        // embed this into the proper command text to store
        procSettings = "WS\r\n" + atribute + text + crcText;

        // read the /Data element
        reader.Read();
      }
      return procSettings;
    }

    /// <summary>
    /// 	<para>Sets the sensor in Diagnostic mode.</para>
    /// </summary>
    public void SetDiagMode()
    {
      // Diagnostic mode is entered with "?d1" and left with "?d0" in ResetDiagMode, which doesn't
      // check the status.
      _nativeModeClient.SendCommand("?d1");

      short result = _nativeModeClient.ReadStatusValue();
      if (result != 1)
      {
        throw new Exception("Failed to enter diagnotic mode");
      }
    }

    /// <summary>
    /// 	<para>Resets the system.</para>
    /// </summary>
    public void ResetSystem()
    {
      _nativeModeClient.ResetSystem();
    }

    /// <summary>
    /// 	<para>Resets the diag mode.</para>
    /// </summary>
    public void ResetDiagMode()
    {
      _nativeModeClient.SendCommand("?d0");
    }

    /// <summary>
    /// 	<para>Gets the apploader version.</para>
    /// </summary>
    /// <returns>
    ///   <para>A <see cref = "Version" /> defining the current apploader version.</para>
    /// </returns>
    public Version GetApploaderVersion()
    {
      return GetVersion("Boot.Version");
    }

    public Version GetFailSafeVersion()
    {
      return GetVersion("Boot.Failsafe.Version");
    }

    private Version GetVersion(string cmd)
    {
      //The format for strings in Version 3.1+ is "<Value nametype="String">2.1.0.0</Value>"
      _nativeModeClient.SendCommand(string.Format("ev GetSystemConfig(\"{0}\")", cmd));
      if (_nativeModeClient.ReadStatusValue() == 1)
      {
        int index = _nativeModeClient.LastResponseString.IndexOf(NativeMode.prefix);
        int count = _nativeModeClient.LastResponseString.IndexOf("</String>");
        if (index >= 0 && count >= 0)
        {
          string versionString = _nativeModeClient.LastResponseString.Substring(index + 8, (count - index) - 8);

          if (!string.IsNullOrEmpty(versionString) && versionString != "UNKNOWN")
          {
            Version version;
            if (Version.TryParse(versionString, out version))
            {
              return version;
            }
          }
        }
      }

      return new Version(0, 0, 0, 0);
    }

    /// <summary>
    /// 	<para>Determines whether the camera is locked.</para>
    /// </summary>
    /// <remarks>
    /// 	<para>Camera Lock is a mechanism to protect the sensor during a update.</para>
    /// </remarks>
    /// <returns>
    /// 	<para><c>true</c> if the specified lock is camera; otherwise, <c>false</c>.</para>
    /// </returns>
    public bool IsCameraLocked()
    {
      _nativeModeClient.SendCommand("ev SetSystemConfig(\"LockCamera\")");
      return _nativeModeClient.LastResponseString == "1";
    }

    /// <summary>
    /// 	<para>Sets the cameras lock.</para>
    /// </summary>
    /// <remarks>
    /// 	<para>Camera Lock is a mechanism to protect the sensor during a firmware update.</para>
    /// </remarks>
    /// <param name="lockIt">
    /// 	<para>if set to <c>true</c> the camera will be locked, setting to false will unlock. A TelvarenCommandFailedException will be thrown if not successful.</para>
    /// </param>
    public void SetCameraLock(bool lockIt)
    {
      // The lock flag is sent as "1" or "0" inside the LockCamera system config string.
      _nativeModeClient.SendCommand(string.Format("ev SetSystemConfig(\"LockCamera {0}\")", lockIt ? "1" : "0"));
      if (_nativeModeClient.ReadStatusValue() != 1)
      {
        throw new Cognex.Telvaren.Exceptions.TelvarenCommandFailedException(
          _nativeModeClient.ReadStatusValue(),
          lockIt ? "Unable to lock the sensor." : "Unable to unlock the sensor");
      }
    }

    /// <summary>
    /// 	<para>Get the Size of the flash size of the target sensor.</para>
    /// </summary>
    /// <returns>
    ///   <para>An <see cref = "int" /> number that represents the configured QTY of flash on the sensor, as reported by the sensor.</para>
    /// </returns>
    public int GetFlashSize()
    {
      double flashSize = 0;

      _nativeModeClient.SendCommand("ev GetSystemConfig(\"FLASHMEMORY\")");
      if (_nativeModeClient.ReadStatusValue() == 1)
      {
        int index = _nativeModeClient.LastResponseString.IndexOf(NativeMode.prefix);
        int count = _nativeModeClient.LastResponseString.IndexOf("</String>");

        if (index >= 0 && count >= 0)
        {
          // expecting a value like "8 MB" so break at the space into components
          string[] components = _nativeModeClient.LastResponseString.Substring(index + 8, (count - index) - 8).Split(' ');

          // pass the first item into parsemethod, if not empty or null
          if (components.Length > 0)
          {
            // On a parse failure TryParse leaves flashSize at 0, so the method returns 0. Parsing
            // uses the current culture. A value of "8 MB" yields 8.
            double.TryParse(components[0], out flashSize);
          }
        }
      }

      // return a rounded integer
      return (int)Math.Round(flashSize, 0);
    }

    /// <summary>
    /// 	<para>Gets the lowest software version of this type of sensor can accept without penalty.</para>
    /// </summary>
    /// <remarks>
    /// 	<para>Attempts to override this restriction will result in the sensor declaring the firmware INVALID. When this condition occurs the sensor <b>MUST</b> be updated via USB.</para>
    /// </remarks>
    /// <returns>
    ///   <para>A <see cref = "Version" /> defining the minimum version the sensor can be updated TO.</para>
    /// </returns>
    public Version GetMinVersion()
    {
      _nativeModeClient.SendCommand("ev GetSystemConfig(\"MinimumFirmwareVersion\")");
      return ParseVersion();
    }

    /// <summary>
    /// 	<para>Gets the software version information.</para>
    /// </summary>
    /// <returns>
    ///   <para>A <see cref = "Version" /> defining the current software version running on the target sensor.</para>
    /// </returns>
    public Version GetVersion()
    {
      _nativeModeClient.SendCommand("ev GetSystemConfig(\"Version\")");
      return ParseVersion();
    }

    private Version ParseVersion()
    {
      Version version = new Version(0, 0, 0, 0);

      //Version 3.1 changes the string responses to have a prefix of "<Value nametype="String">2.1.0.0</Value>"
      String matchString = prefix;
      int loc = _nativeModeClient.LastResponseString.IndexOf(matchString);
      if (loc != -1)
      {
        //We found a match ..strip of characters at beginning
        loc += matchString.Length;
        // The search for the closing tag starts after the prefix, so a "</String>" earlier in the
        // response can't produce a negative length.
        int end = _nativeModeClient.LastResponseString.IndexOf("</String>", loc);

        if (end == -1)
        {
          return version;
        }

        //Now trim any spaces and the v from v<version #> that we will find
        string versionString = _nativeModeClient.LastResponseString.Substring(loc, end - loc).Trim().TrimStart(new char[] { 'v' });
        if (versionString != "UNKNOWN")
        {
          try
          {
            SolmetorHostVersion hostVersion = SolmetorHostVersion.Parse(versionString);
            version = new Version(hostVersion.Major, hostVersion.Minor, hostVersion.BuildNumber, hostVersion.Revision);
          }
          catch (Exception)
          {
            version = new Version(0, 0, 0, 0);
          }
        }
      }

      return version;
    }

    /// <summary>
    /// 	<para>Get the Hardware type via native mode </para>
    /// </summary>
    /// <returns>
    ///   <para><c>int</c> Hardware Type number.</para>
    /// </returns>
    public UInt32 GetHwTypeViaDiag()
    {
      _nativeModeClient.SendCommand("diag");
      const string hwTypeString = "hw type: ";
      int hwTypeStartIndex = _nativeModeClient.LastResponseString.IndexOf(hwTypeString);
      if (hwTypeStartIndex == -1)
      {
        return 0;
      }
      hwTypeStartIndex += hwTypeString.Length;
      // The number ends at the first space after "hw type: ". With no space after it, the method
      // returns 0 rather than reading to the end.
      int hwTypeEndIndex = _nativeModeClient.LastResponseString.IndexOf(' ', hwTypeStartIndex);
      if (hwTypeEndIndex == -1)
      {
        return 0;
      }
      // The value must be decimal digits. Convert.ToUInt32 throws on anything else, while a
      // missing marker or terminator returns 0.
      return Convert.ToUInt32(_nativeModeClient.LastResponseString.Substring(hwTypeStartIndex, hwTypeEndIndex - hwTypeStartIndex).Trim());
    }

    /// <summary>
    /// 	<para>Get the SOX (OEM) v Version </para>
    /// </summary>
    /// <returns>
    ///   <para>The <see cref = "Version" /> read from the security bits.</para>
    /// </returns>
    public Version GetSoxVersionViaDiag()
    {
      _nativeModeClient.SendCommand("diag");
      const string soxString = "sec bits: ";
      int soxStartIndex = _nativeModeClient.LastResponseString.IndexOf(soxString);
      if (soxStartIndex == -1)
      {
        return new Version(0, 0, 0, 0);
      }
      soxStartIndex += soxString.Length;
      // The security bits run to the end of their line.
      int soxEndIndex = _nativeModeClient.LastResponseString.IndexOf('\n', soxStartIndex);
      if (soxEndIndex == -1)
      {
        return new Version(0, 0, 0, 0);
      }
      List<string> soxVersionBits = _nativeModeClient.LastResponseString.Substring(soxStartIndex, soxEndIndex - soxStartIndex).Trim().Split(' ').ToList();

      if (soxVersionBits.Count != 16)
      {
        return new Version(0, 0, 0, 0);
      }

      // Only a line of exactly 16 space-separated tokens gets this far. Each character is read as
      // one hex digit: token 14 gives major and minor, and the first digit of token 15 gives the
      // revision. For tokens "1A" and "3F" the result is 1.10.0.3. A token shorter than the digits
      // read, or a non-hex character, throws.
      int top = Convert.ToInt32(soxVersionBits[14][0].ToString(CultureInfo.InvariantCulture), 16);
      int bottom = Convert.ToInt32(soxVersionBits[14][1].ToString(CultureInfo.InvariantCulture), 16);
      int build = Convert.ToInt32(soxVersionBits[15][0].ToString(CultureInfo.InvariantCulture), 16);

      // The build field is always 0 here; only major, minor and revision come from the security
      // bits.
      return new Version(
        top,
        bottom,
        0,
        build);
    }

    /// <summary>
    /// 	<para>Get the Hardware type via GetProdConfigInfo command </para>
    /// </summary>
    /// <returns>
    ///   <para><c>int</c> Hardware Type number.</para>
    /// </returns>
    public UInt32 GetHwTypeViaGetProdConfigInfo()
    {
      _nativeModeClient.SendCommand("GetProdConfigInfo");
      const string hwTypeString = "hwType: ";
      int hwTypeStartIndex = _nativeModeClient.LastResponseString.IndexOf(hwTypeString);
      if (hwTypeStartIndex == -1)
      {
        return 0;
      }
      hwTypeStartIndex += hwTypeString.Length;
      // Here the value ends at the carriage return that closes the "hwType: " line.
      int hwTypeEndIndex = _nativeModeClient.LastResponseString.IndexOf('\r', hwTypeStartIndex);
      if (hwTypeEndIndex == -1)
      {
        return 0;
      }
      return Convert.ToUInt32(_nativeModeClient.LastResponseString.Substring(hwTypeStartIndex, hwTypeEndIndex - hwTypeStartIndex).Trim());
    }

    /// <summary>
    /// 	<para>Get the Network settings of the target sensor.</para>
    /// </summary>
    /// <remarks>
    /// 	<para>This allows the sensor to remember the sensors current network settings.After the update sensor is restarted the settings can be restored.</para>
    /// </remarks>
    /// <returns>
    ///   <para>Network settings in a <see cref = "string" /></para>
    /// </returns>
    public string GetNetworkSettings()
    {
      try
      {
        string networkSettings = null;

        string cmdResponse = _nativeModeClient.SendCommand("ev GetNetwork()");
        XmlDocument xmlDoc = new XmlDocument();
        // LoadXml throws on a response that isn't XML. A missing child such as HostName throws a
        // NullReferenceException. The catch below wraps both into one ApplicationException.
        xmlDoc.LoadXml(cmdResponse);

        // Use the element "Response"
        XmlElement element = xmlDoc.SelectSingleNode("Response") as XmlElement;
        if (element != null)
        {
          // In that element, find the element "Network"
          element = element.SelectSingleNode("Network") as XmlElement;
          if (element != null)
          {
            // Get the settings
            string szHostName = element.SelectSingleNode("HostName").InnerText;
            // The DHCP flag is numeric text; any nonzero value counts as enabled.
            bool bUseDhcp = int.Parse(element.SelectSingleNode("UseDHCP").InnerText, CultureInfo.InvariantCulture) != 0;
            element = element.SelectSingleNode("Static") as XmlElement;
            if (element != null)
            {
              string szIPAddress = element.SelectSingleNode("IPAddress").InnerText;
              string szSubnetMask = element.SelectSingleNode("SubnetMask").InnerText;
              string szDefaultGateway = element.SelectSingleNode("DefaultGateway").InnerText;
              string szDNSServer = element.SelectSingleNode("DNSServer").InnerText;
              string szDomainName = element.SelectSingleNode("DomainName").InnerText;

              // Build the proper command string to send to the firmware
              networkSettings = string.Format(
                CultureInfo.InvariantCulture,
                "ev SetNetwork({0},\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\")",
                bUseDhcp ? "1" : "0",
                szHostName,
                szIPAddress,
                szSubnetMask,
                szDefaultGateway,
                szDNSServer,
                szDomainName);
            }
          }
        }

        // This is null when Response, Network or Static is missing, so callers must check before
        // restoring.
        return networkSettings;
      }
      catch (Exception e)
      {
        throw new ApplicationException("Failed to get network settings.", e);
      }
    }

    /// <summary>
    /// 	<para>Sets the network settings on the target sensor.</para>
    /// </summary>
    /// <remarks>
    /// 	<para>This method is used after an apploader update, to restore a sensors network settings back to what they were before the update.</para>
    /// </remarks>
    /// <param name="settings">
    /// 	<para>The network settings.</para>
    /// </param>
    /// <exception cref = "Cognex.Telvaren.Exceptions.TelvarenCommandFailedException">
    ///              Thrown when a error back is received back from on sending the command to the sensor</exception>
    public void SetNetworkSettings(string settings)
    {
      _nativeModeClient.SendCommand(settings);

      if (_nativeModeClient.ReadStatusValue() != 1)
      {
        throw new Cognex.Telvaren.Exceptions.TelvarenCommandFailedException(_nativeModeClient.ReadStatusValue(), "Failed to set network settings.");
      }

      // TS is sent only after the set succeeded. Separate checks report a failed set apart from a
      // failed save.
      _nativeModeClient.SendCommand("TS");

      if (_nativeModeClient.ReadStatusValue() != 1)
      {
        throw new Cognex.Telvaren.Exceptions.TelvarenCommandFailedException(_nativeModeClient.ReadStatusValue(), "Failed to save network settings.");
      }
    }

    /// <summary>
    /// 	<para>Sets the proc settings.</para>
    /// </summary>
    /// <param name="settings">
    /// 	<para>The settings.</para>
    /// </param>
    public void SetProcSettings(string settings)
    {
      _nativeModeClient.SendCommand(settings);

      if (_nativeModeClient.ReadStatusValue() != 1)
      {
        throw new Cognex.Telvaren.Exceptions.TelvarenCommandFailedException(_nativeModeClient.ReadStatusValue(), "Failed to set proc settings.");
      }
    }

    /// <summary>
    /// 	<para>Create a connection to the target sensor using native mode socket.</para>
    /// </summary>
    /// <param name="address">
    /// 	<para>Address of the sensor to connect to.</para>
    /// </param>
    /// <param name="username">
    /// 	<para>sensor user name used to attempt to login.</para>
    /// </param>
    /// <param name="password">
    /// 	<para>sensor password used to attempt to login.</para>
    /// </param>
    /// <param name="port">
    /// 	<para>port used to communicate with the sensor.</para>
    /// </param>
    /// <exception cref = "Cognex.Telvaren.Exceptions.TelvarenCommunicationException">Failed to log in for the provided credentials.
    /// </exception>
    public void Connect(IPAddress address, string username, string password, int port = DefaultTelnetPort)
    {
      //we prefer very fast for connecting as the apploader does, this should work.
      _nativeModeClient.Timeout = 10000;
      // Timeout is set before Connect so the login itself runs under it.
      _nativeModeClient.Connect(address, username, password, port);
    }

    /// <summary>
    /// 	<para>Disconnects from an active native mode socket to the target sensor.</para>
    /// </summary>
    public void Disconnect()
    {
      _nativeModeClient.Disconnect();
    }

    internal static IPAddress DnsResolve(string hostName)
    {
      // Null and empty names are rejected before indexing hostName[0], which would otherwise
      // throw.
      if (string.IsNullOrEmpty(hostName))
      {
        throw new ArgumentException("Hostname not provided.");
      }

      //if it's a name that looks like an a.b.c.d string then treat it as a IP.
      if ((hostName[0] >= '0' && hostName[0] <= '9') || hostName.IndexOf('.') >= 0)
      {
        try
        {
          //Attempt to see if it's actually an IP.
          IPAddress address = IPAddress.Parse(hostName);
          return address;
        }
        catch (FormatException)
        {
          //if the hostname passed starts with a number (i.e. "29host.example") then 
          //IPAddress.Parse will throw a FormatException. Just pass it thru to resolve by DNS.
        }
      }

      try
      {
        IPHostEntry serverIPHostEntry = System.Net.Dns.GetHostEntry(hostName);
        if (serverIPHostEntry == null)
        {
          throw new Cognex.Telvaren.Exceptions.TelvarenCommunicationException("Unabled to resolve the sensors by name.");
        }

        foreach (IPAddress addr in serverIPHostEntry.AddressList)
        {
          // Only IPv4 is accepted; the first IPv4 address in the list is used and IPv6 entries are
          // skipped.
          if (addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
          {
            IPAddress resolvedIp = IPAddress.Parse(addr.ToString());
            return resolvedIp;
          }
        }

        //we got the entry but not a v4 address in the list?
        throw new Cognex.Telvaren.Exceptions.TelvarenCommunicationException("Unabled to resolve the sensors by name.");
      }
      catch (System.Net.Sockets.SocketException sockEx)
      {
        // Lookup socket errors are wrapped so callers handle a single TelvarenCommunicationException
        // type for name resolution.
        throw new Cognex.Telvaren.Exceptions.TelvarenCommunicationException("Unabled to resolve the sensors by name.", sockEx);
      }
    }
  }
}
