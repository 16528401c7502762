using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using Cognex.InSight;
using Cognex.InSight.NativeMode;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Both commands use the same native mode port 1070 and expect replies that read: result code
  /// line, byte length line, then the XML bytes.
  /// </summary>
  [ComVisible(false)]
  [Guid("602FBAC9-898B-4518-9D6F-65FF5945320A")]
  public sealed class SolmetorMachineStatusClient : IDisposable
  {

    public SolmetorMachineStatusClient()
    {
      mNativeModeClient = new SolmetorNativeModeClient();
    }

    #region public methods

    void IDisposable.Dispose()
    {
      // Disconnect goes through Dispose, so after either call the client has no connection but can
      // connect again.
      mNativeModeClient.Disconnect();
      GC.SuppressFinalize(this);
    }


    /// <summary>
    /// Connect to a camera by specifying the correct IP address and port.
    /// Connects to either a native mode camera or the SOLMETOR. 
    /// </summary>
    /// <param name="address">IPV4 or IPV6 Internet Address.</param>
    [ComVisible(false)]
    public void Connect(IPAddress address)
    {
      mIPAddress = address;
      mNativeModeClient.Connect(address, 1070);
    }

    /// <summary>
    /// This overload resolves the host name and sets RemoteIPAddress to the resolved address.
    /// </summary>
    public void Connect(string hostname)
    {
        mIPAddress = SolmetorInSight.DnsResolve(hostname);
        mNativeModeClient.Connect(mIPAddress, 1070);
    }

    /// <summary>
    /// Disconnect gracefully form the connected device by closing any opened connection.
    /// Connects to either a native mode camera or the SOLMETOR.
    /// </summary>
    public void Disconnect()
    {
      ((IDisposable)this).Dispose();
    }

        
    /// <summary>
    /// Indicates if there is a connection to the specified device.
    /// Connects to either a native mode camera or the SOLMETOR. 
    /// </summary>
    /// <value>
    /// True if a connection exists 
    /// </value>
    public bool Connected
    {
      get
      {
        return mNativeModeClient.Connected;
      }
    }

    /// <summary>
    /// Indicates the IP Address connected to
    /// connects to either a native mode camera or the SOLMETOR. 
    /// </summary>
    [ComVisible(false)]
    public IPAddress RemoteIPAddress
    {
      get
      {
          return mIPAddress;
      }
    }

    public string RemoteIPAddressString
    {
      get
      {
          return mIPAddress.ToString();
      }
    }

    /// <summary>
    /// Returns the contents of the specified machine status buffer (0-2).
    /// Connects to either a native mode camera or the SOLMETOR. 
    /// </summary>
    /// <value>
    /// Machine status buffer if connect was successful and buffer is valid, otherwise null.
    /// </value>
    /// <remarks>At this time, there are only three valid buffers (0, 1 and 2).  All others
    /// will return null.</remarks>
    public SolmetorMachineStatus GetStatusBuffer(int bufferIndex)
    {
      if (!mNativeModeClient.Connected)
        return null;

      SolmetorMachineStatus ms = null;

      try
      {
        string cmd = Strings.NL("getmsbuffer(") + bufferIndex + Strings.NL(")");
        mNativeModeClient.SendCommandNoWait(cmd);

        // process response
        string data;
        data = mNativeModeClient.GetRawResponseLine();
        // An empty line means the connection closed, so no more of the reply will arrive.
        if (data == "")
        {
          // connection closed, we won't get any response so shutdown
          mNativeModeClient.Disconnect();
          return null;
        }
        int resultCode = int.Parse(data, CultureInfo.InvariantCulture);
        // Any result code other than 1 returns null and leaves the connection open.
        if (resultCode != 1)
          return null;  // error

        // get length of xml document in bytes
        data = mNativeModeClient.GetRawResponseLine();
        int documentLength = int.Parse(data, CultureInfo.InvariantCulture);

        int bomSkipCount = 0;
        byte[] temp = mNativeModeClient.GetResponseBytes(documentLength);

        int lengthToDeserialize = temp.Length;
        // A leading zero byte is skipped before decoding. temp[0] throws on a zero-length
        // document, which the catch turns into a disconnect.
        if (temp[0] == 0)
        {
          bomSkipCount = 1;
          lengthToDeserialize--;

        }

        string fakeDoc = IspEncoding.GetEncoding().GetString(temp, bomSkipCount, lengthToDeserialize);
        using (StringReader xmlString = new StringReader(fakeDoc))
        {
          // deserialize from this reader...
          XmlSerializer msSerializer = new XmlSerializer(typeof(MachineStatus));
          MachineStatus msFetch = (MachineStatus)msSerializer.Deserialize(xmlString);
          ms = new SolmetorMachineStatus(msFetch);
        }
      }
      catch (Exception)
      {
        // Any parse, read or XML failure closes the connection, so the next call returns null
        // until Connect is called again.
        mNativeModeClient.Disconnect();
      }
      return ms;
    }

     /// <summary>
    /// Returns the contents of the diagnostic log.
    /// Connects to either a native mode camera or the SOLMETOR. 
    /// </summary>
    /// <value>
    /// Diagnostic log if connect was successful and log is valid, otherwise null.
    /// </value>
    /// <seealso cref="SolmetorDiagnosticLog" />
    public SolmetorDiagnosticLog GetDiagnosticLog()
    {
      if (!mNativeModeClient.Connected)
        return null;

      SolmetorDiagnosticLog dl = null;


      try
      {
        string cmd = Strings.NL("getdiagnosticlog()");
        mNativeModeClient.SendCommandNoWait(cmd);

        // process response
        string data;
        data = mNativeModeClient.GetRawResponseLine();
        if (data == "")
        {
          // connection closed, we won't get any response so shutdown
          mNativeModeClient.Disconnect();
          return null;
        }
        int resultCode = int.Parse(data, CultureInfo.InvariantCulture);
        if (resultCode != 1)
          return null;  // error

        // get length of xml document in bytes
        data = mNativeModeClient.GetRawResponseLine();
        int documentLength = int.Parse(data, CultureInfo.InvariantCulture);

        int bomSkipCount = 0;
        byte[] temp = mNativeModeClient.GetResponseBytes(documentLength);

        int lengthToDeserialize = temp.Length;
        // The same leading zero byte is skipped, here by offsetting the stream.
        if (temp[0] == 0)
        {
          bomSkipCount = 1;
          lengthToDeserialize--;
        }

        string fakeDoc = IspEncoding.GetEncoding().GetString(temp, 0, temp.Length);
        using (MemoryStream ms = new MemoryStream(temp, bomSkipCount, lengthToDeserialize))
        {
          // deserialize from this memory stream...
          XmlSerializer msSerializer = new XmlSerializer(typeof(DiagnosticLog));
          DiagnosticLog dlFetch = (DiagnosticLog)msSerializer.Deserialize(ms);
          dl = new SolmetorDiagnosticLog(dlFetch);
        }
      }
      catch (Exception)
      {
        mNativeModeClient.Disconnect();
      }
      return dl;
    }
    #endregion

    #region private fields
    private SolmetorNativeModeClient           mNativeModeClient;    
    private IPAddress                     mIPAddress;
    #endregion
  }

  [ComVisible(false)]
  public class SolmetorMachineStatus
  {

    internal SolmetorMachineStatus(MachineStatus ms)
    {
      // Times are parsed with the invariant culture; a malformed time throws and GetStatusBuffer
      // disconnects.
      mDateTime = DateTime.Parse(ms.TimeAndDate, CultureInfo.InvariantCulture);
      mHostName = ms.HostName;
      mInSightModel = ms.InSightModel;
      mFirmwareVersion = ms.FirmwareVersion;
      mBootDateTime = DateTime.Parse(ms.BootTime, CultureInfo.InvariantCulture);
      mActiveJob = ms.ActiveJob;
      // An empty job load time falls back to the boot time.
      if (ms.JobLoadTime.Length == 0)
        mJobLoadDateTime = mBootDateTime;
      else
        mJobLoadDateTime = DateTime.Parse(ms.JobLoadTime, CultureInfo.InvariantCulture);
      mOnline = ms.Online.Equals(Strings.NL("1"));
      mUserName = ms.UserName;
      mMachine = ms.UserHostName;
      mUserData = ms.UserData;
      mDiagnosticLog = ms.DiagnosticLog;
      // Unparsable port strings are ignored and the defaults 23, 21 and 21 are kept.
      if (ms.TelnetPort != null)
      {
        try
        {
          mTelnetPort = int.Parse(ms.TelnetPort);
        }
        catch
        { }
      }
      if (ms.FtpLocalPort != null)
      {
        try
        {
          mFtpLocalPort = int.Parse(ms.FtpLocalPort);
        }
        catch
        { }
      }
      if (ms.FtpRemotePort != null)
      {
        try
        {
          mFtpRemotePort = int.Parse(ms.FtpRemotePort);
        }
        catch
        { }
      }
      // The status is matched case-insensitively; unknown values leave the enum at its default.
      switch (ms.OperationalStatus.ToUpper(CultureInfo.InvariantCulture))
      {
        case "IDLE":
          mOperationalStatus = SolmetorOperationalStatus.Idle;
          break;
        case "BUSY":
          mOperationalStatus = SolmetorOperationalStatus.Busy;
          break;
        case "MAINTENANCE":
          mOperationalStatus = SolmetorOperationalStatus.Maintenance;
          break;
      }
    }

    #region public properties

    public DateTime CurrentDateTime
    {
      get { return mDateTime; }
    }

    public string HostName
    {
      get { return mHostName; }
    }

    public string InSightModel
    {
      get { return mInSightModel; }
    }

    public string FirmwareVersion
    {
      get { return mFirmwareVersion; }
    }

    public DateTime BootDateTime
    {
      get { return mBootDateTime; }
    }

    public string ActiveJob
    {
      get { return mActiveJob; }
    }

    public DateTime JobLoadDateTime
    {
      get { return mJobLoadDateTime; }
    }

    public bool Online
    {
      get { return mOnline; }
    }

    public SolmetorOperationalStatus OperationalStatus
    {
      get { return mOperationalStatus; }
    }

    public string Username
    {
      get { return mUserName; }
    }

    public string Machine
    {
      get { return mMachine; }
    }

    public string UserData
    {
      get { return mUserData; }
    }

    public string DiagnosticLog
    {
      get { return mDiagnosticLog; }
    }

    public int TelnetPort
    {
      get { return mTelnetPort; }
    }

    public int FtpLocalPort
    {
      get { return mFtpLocalPort; }
    }

    public int FtpRemotePort
    {
      get { return mFtpRemotePort; }
    }
    #endregion

    #region private fields

    private DateTime  mDateTime;
    private string    mHostName;
    private string    mInSightModel;
    private string    mFirmwareVersion;
    private DateTime  mBootDateTime;
    private string    mActiveJob;
    private DateTime  mJobLoadDateTime;
    private bool      mOnline;
    private SolmetorOperationalStatus mOperationalStatus;
    private string    mUserName;
    private string    mMachine;
    private string    mUserData;
    private string    mDiagnosticLog;
    private int       mTelnetPort = 23;
    private int       mFtpLocalPort = 21;
    private int       mFtpRemotePort = 21;
    #endregion
  }

  public class SolmetorDiagnosticLog : System.Collections.Generic.IEnumerable<SolmetorDiagnosticLogEntry>
  {
    /// <summary>
    /// Create a log entry based on the deserialized XML document.
    /// </summary>
    internal SolmetorDiagnosticLog(DiagnosticLog dl)
    {
      // A log with no LogEntry elements leaves the array null, so it is treated as empty.
      if (dl.LogEntries == null)
        dl.LogEntries = new LogEntry[0];
      mEntries = new SolmetorDiagnosticLogEntry[dl.LogEntries.Length];
      for (int j = 0; j < dl.LogEntries.Length; ++j)
        mEntries[j] = new SolmetorDiagnosticLogEntry(dl.LogEntries[j]);
    }

    /// <summary>
    /// Returns the count of log entries.
    /// </summary>
    public int Length
    {
      get { return mEntries.Length; }
    }

    /// <summary>
    /// Returns a description of a log entry.
    /// </summary>
    /// <param name="index">A log entry between 0 and Length-1.</param>
    /// <value>SolmetorDiagnosticLogEntry</value>
    public SolmetorDiagnosticLogEntry this[int index]
    {
      get { return mEntries[index]; }
    }

    #region IEnumerable Members

    public System.Collections.Generic.IEnumerator<SolmetorDiagnosticLogEntry> GetEnumerator()
    {
      return ((System.Collections.Generic.IEnumerable<SolmetorDiagnosticLogEntry>)mEntries).GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return mEntries.GetEnumerator();
    }

    #endregion

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      for (int j = 0; j < mEntries.Length; ++j)
      {
        if (j > 0)
          sb.Append("\r\n");
        sb.AppendFormat(CultureInfo.CurrentCulture, "[{0:G} {1}] {2}: {3}", 
          mEntries[j].TimeStamp, mEntries[j].Source, mEntries[j].Level, mEntries[j].Message);
      }
      return sb.ToString();
    }

    private SolmetorDiagnosticLogEntry[] mEntries;
  }

  public class SolmetorDiagnosticLogEntry
  {
    internal SolmetorDiagnosticLogEntry(LogEntry entry)
    {
      mEntry = entry;
    }

    /// <summary>
    /// Returns the log time stamp.
    /// </summary>
    public DateTime TimeStamp
    {
      // Parsed on each access with the invariant culture, like the machine status times.
      get { return DateTime.Parse(mEntry.TimeStamp, CultureInfo.InvariantCulture); }
    }

    /// <summary>
    /// Returns the log message.
    /// </summary>
    public string Message
    {
      get { return mEntry.Message; }
    }

    /// <summary>
    /// Returns the log source.
    /// </summary>
    public string Source
    {
      get { return mEntry.Source; }
    }

    /// <summary>
    /// Returns the log entry level.
    /// </summary>
    /// <value>SolmetorDiagnosticLogLevel</value>
    public DiagnosticLogLevel Level
    {
      get { return mEntry.Level; }
    }

    public override string ToString()
    {
      return string.Format("[{0:G} {1}] {2}: {3}", TimeStamp, Source, Level, Message);
    }
     
    private LogEntry mEntry;
  }

  [ComVisible(false)]
  public class MachineStatus
  {
    public string TimeAndDate;
    public string HostName;
    public string InSightModel; 
    public string FirmwareVersion;
    public string BootTime;
    public string ActiveJob;
    public string JobLoadTime;
    public string Online;
    public string OperationalStatus;
    public string UserName;
    public string UserHostName;
    public string UserData;
    public string TelnetPort;
    public string FtpLocalPort;
    public string FtpRemotePort;
    public string DiagnosticLog;
  }

  [ComVisible(false)]
  public class DiagnosticLog
  {
    [XmlElement("LogEntry")]
    public LogEntry[]   LogEntries;
  }

  [ComVisible(false)]
  public class LogEntry
  {
    public string           TimeStamp;
    public string           Message;
    public string           Source;
    public DiagnosticLogLevel   Level;
  }
}
