// Stands in for an In-Sight camera on the network: the network services of its firmware as the explorer (part 309's
// In-Sight plug-in over part 361's SolmetorNetworkMonitor, part 177's status view over SolmetorMachineStatusClient)
// finds and reaches them. It runs on a loopback address of this machine and
//  - announces itself to the name service (a broadcast to UDP port 1069 of the loopback network, 127.255.255.255,
//    where the network monitors listen) with a version 4 Hello packet: device type, MAC address, host name, IP address, network settings, model and version;
//  - serves the machine status port (TCP 1070): "getmsbuffer(N)" gives status buffer N (N = 0..2: the last three
//    sessions on this port, 0 the asking one) and "getdiagnosticlog()" its log, each as "1", the XML's length in
//    bytes and the XML; any other command or buffer is answered with a code other than 1;
//  - lists its files over FTP (TCP 21; an active LIST, as the explorer's FTP client makes it, when the network tree
//    opens the camera's node) for the user "admin" with the password its command line gives (none by default; any
//    other login is refused). The files are those of a folder of this machine (-d; a folder of the temporary folder
//    named after the host).
//  - serves the image and spreadsheet protocol (ISP, TCP 1069; Isp.cs): the log-on, then the job and the sheet that
//    part 361's SolmetorInSight reads when it connects, and the requests of its connect.
//  - serves the OPC channel (TCP 50000; OpcChannel.cs) that part 255's OPC server reads the cells named as OPC tags from.
// There is no camera engine behind it: the job (-j) is only a name and its sheet holds the string cells given with -c;
// it is offline until a client sets it online, but nothing runs either way (idle), no image is taken, and telnet is
// not served.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

static partial class Program
{
  const int NamerPort = 1069;
  const int MachineStatusPort = 1070;
  const int StatusBuffers = 3;
  const int FtpPort = 21;

  static IPAddress sAddress = IPAddress.Loopback;
  static string sHostName = "insighthost";
  static string sModel = "InSightHost";
  static string sVersion = "6.0.0";
  static bool sEmulator;
  static string sPassword = "";
  static string sFolder;
  static readonly DateTime sBootTime = DateTime.Now;
  static readonly List<string> sSessions = new List<string>();
  static readonly List<string[]> sLog = new List<string[]>();

  static int Main(string[] args)
  {
    for (int i = 0; i < args.Length; i++)
    {
      string value = i + 1 < args.Length ? args[i + 1] : null;
      switch (args[i])
      {
        case "-a": sAddress = IPAddress.Parse(value); i++; break;
        case "-n": sHostName = value; i++; break;
        case "-m": sModel = value; i++; break;
        case "-v": sVersion = value; i++; break;
        case "-p": sPassword = value; i++; break;
        case "-d": sFolder = value; i++; break;
        case "-j": sJobName = value; i++; break;
        case "-c": sCells[value.Substring(0, value.IndexOf('='))] = value.Substring(value.IndexOf('=') + 1); i++; break;
        case "-o": sOpcTags[value.Substring(0, value.IndexOf('='))] = value.Substring(value.IndexOf('=') + 1); i++; break;
        case "--online": sOnline = sStartOnline = true; break;
        case "--emulator": sEmulator = true; break;
        default:
          Console.Error.WriteLine("usage: InSightHost [-a 127.x.y.z] [-n HOSTNAME] [-m MODEL] [-v VERSION] [-p ADMINPASSWORD] [-d FOLDER] [-j JOB] [-c CELL=TEXT]... [-o OPCTAG=CELL]... [--online] [--emulator]");
          return 1;
      }
    }
    if (!IPAddress.IsLoopback(sAddress) || sAddress.AddressFamily != AddressFamily.InterNetwork)
    {
      Console.Error.WriteLine("InSightHost: " + sAddress + " is not a loopback address (127.x)");
      return 1;
    }

    sFolder = Path.GetFullPath(sFolder ?? Path.Combine(Path.GetTempPath(), "InSightHost-" + sHostName));
    Directory.CreateDirectory(sFolder);
    TcpListener status = new TcpListener(sAddress, MachineStatusPort);
    status.Start();
    TcpListener ftp = new TcpListener(sAddress, FtpPort);
    ftp.Start();
    StartIsp();
    StartOpcChannel();
    new Thread(() => { while (true) { TcpClient c = ftp.AcceptTcpClient(); new Thread(() => ServeFtp(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
    Log("Info", "Network", "Started on " + sAddress);
    Console.WriteLine("InSightHost {0} ({1}, {2}) on {3}", sHostName, sModel, MacAddressString(), sAddress);
    new Thread(Announce) { IsBackground = true }.Start();
    while (true)
    {
      TcpClient client = status.AcceptTcpClient();
      new Thread(() => ServeStatus(client)) { IsBackground = true }.Start();
    }
  }

  /// <summary>The camera's hardware address: the maker's prefix 00:d0:24 and the low three bytes of its address.</summary>
  static byte[] MacAddress()
  {
    byte[] ip = sAddress.GetAddressBytes();
    return new byte[] { 0x00, 0xd0, 0x24, ip[1], ip[2], ip[3] };
  }

  static string MacAddressString()
  {
    return string.Join(":", MacAddress().Select(b => b.ToString("x2")));
  }

  static void Log(string level, string source, string message)
  {
    lock (sLog)
      sLog.Add(new[] { DateTime.Now.ToString(CultureInfo.InvariantCulture), message, source, level });
  }

  #region Name service

  /// <summary>Broadcasts the Hello packet to the name service's listeners every five seconds, from this camera's address.</summary>
  static void Announce()
  {
    using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
    {
      socket.Bind(new IPEndPoint(sAddress, 0));
      socket.EnableBroadcast = true;
      IPEndPoint listeners = new IPEndPoint(IPAddress.Parse("127.255.255.255"), NamerPort);
      while (true)
      {
        byte[] packet = HelloPacket();
        try
        {
          socket.SendTo(packet, listeners);
        }
        catch (SocketException)
        {
        }
        Thread.Sleep(5000);
      }
    }
  }

  static byte[] HelloPacket()
  {
    MemoryStream records = new MemoryStream();
    BinaryWriter r = new BinaryWriter(records);
    Record(r, 32, w => { VarInt(w, sEmulator ? 2 : 1); VarInt(w, 0); });   // device type: In-Sight camera or emulator
    Record(r, 33, w => w.Write(MacAddress()));
    Record(r, 34, w => w.Write(Encoding.UTF8.GetBytes(sHostName)));
    Record(r, 35, w => Address(w, sAddress));
    Record(r, 36, w =>
    {
      w.Write((byte)0);                                                     // static address, no DHCP
      Address(w, IPAddress.Parse("255.0.0.0"));
      Address(w, IPAddress.Any);
      Address(w, IPAddress.Any);
      VarInt(w, 0);                                                         // no domain
    });
    Record(r, 37, w => w.Write(Encoding.UTF8.GetBytes(sModel)));
    Record(r, 39, w => w.Write(Encoding.UTF8.GetBytes(sVersion)));
    r.Flush();

    MemoryStream packet = new MemoryStream();
    BinaryWriter p = new BinaryWriter(packet);
    p.Write(0x4D4E4743);   // "CGNM"
    p.Write((byte)4);      // protocol version
    p.Write((byte)0);      // flags: not a response
    VarInt(p, 1);          // Hello
    VarInt(p, 0);          // no error
    VarInt(p, (int)records.Length);
    p.Write(records.ToArray());
    p.Flush();
    return packet.ToArray();
  }

  static void Record(BinaryWriter w, int type, Action<BinaryWriter> data)
  {
    MemoryStream body = new MemoryStream();
    BinaryWriter b = new BinaryWriter(body);
    data(b);
    b.Flush();
    VarInt(w, type);
    VarInt(w, (int)body.Length);
    w.Write(body.ToArray());
  }

  static void VarInt(BinaryWriter w, int value)
  {
    while (value >= 0x80)
    {
      w.Write((byte)(value | 0x80));
      value >>= 7;
    }
    w.Write((byte)value);
  }

  /// <summary>An address as the name service's readers take it: a 32-bit value whose first byte is the last octet.</summary>
  static void Address(BinaryWriter w, IPAddress address)
  {
    byte[] octets = address.GetAddressBytes();
    Array.Reverse(octets);
    w.Write(octets);
  }

  #endregion

  #region Machine status

  static void ServeStatus(TcpClient client)
  {
    string peer = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
    lock (sSessions)
    {
      sSessions.Insert(0, peer);
      if (sSessions.Count > StatusBuffers)
        sSessions.RemoveAt(StatusBuffers);
    }
    Log("Info", "MachineStatus", "Connection from " + peer);
    using (client)
    using (NetworkStream stream = client.GetStream())
    {
      try
      {
        string line;
        while ((line = ReadLine(stream)) != null)
        {
          string command = line.Trim().ToLowerInvariant();
          byte[] document = null;
          int code = 0;
          if (command.StartsWith("getmsbuffer(") && command.EndsWith(")"))
          {
            int index;
            code = -1;
            string session = null;
            if (int.TryParse(command.Substring(12, command.Length - 13), NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
              lock (sSessions)
                session = index >= 0 && index < sSessions.Count ? sSessions[index] : null;
            if (session != null)
            {
              document = StatusDocument(session);
              code = 1;
            }
          }
          else if (command == "getdiagnosticlog()")
          {
            document = LogDocument();
            code = 1;
          }
          Write(stream, code.ToString(CultureInfo.InvariantCulture) + "\r\n");
          if (document != null)
          {
            Write(stream, document.Length.ToString(CultureInfo.InvariantCulture) + "\r\n");
            stream.Write(document, 0, document.Length);
          }
        }
      }
      catch (IOException)
      {
      }
    }
  }

  static string ReadLine(Stream stream)
  {
    StringBuilder line = new StringBuilder();
    int b;
    while ((b = stream.ReadByte()) >= 0)
    {
      if (b == '\n')
        return line.ToString();
      line.Append((char)b);
    }
    return line.Length > 0 ? line.ToString() : null;
  }

  static void Write(Stream stream, string text)
  {
    byte[] bytes = Encoding.ASCII.GetBytes(text);
    stream.Write(bytes, 0, bytes.Length);
  }

  static byte[] Document(Action<XmlWriter> body)
  {
    MemoryStream memory = new MemoryStream();
    using (XmlWriter writer = XmlWriter.Create(memory, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
      body(writer);
    return memory.ToArray();
  }

  static byte[] StatusDocument(string session)
  {
    return Document(w =>
    {
      w.WriteStartElement("MachineStatus");
      w.WriteElementString("TimeAndDate", DateTime.Now.ToString(CultureInfo.InvariantCulture));
      w.WriteElementString("HostName", sHostName);
      w.WriteElementString("InSightModel", sModel);
      w.WriteElementString("FirmwareVersion", sVersion);
      w.WriteElementString("BootTime", sBootTime.ToString(CultureInfo.InvariantCulture));
      w.WriteElementString("ActiveJob", sJobName);
      w.WriteElementString("JobLoadTime", "");
      w.WriteElementString("Online", sOnline ? "1" : "0");
      w.WriteElementString("OperationalStatus", "Idle");
      w.WriteElementString("UserName", "");
      w.WriteElementString("UserHostName", session);
      w.WriteElementString("UserData", "");
      w.WriteEndElement();
    });
  }

  static byte[] LogDocument()
  {
    string[][] entries;
    lock (sLog)
      entries = sLog.ToArray();
    return Document(w =>
    {
      w.WriteStartElement("DiagnosticLog");
      foreach (string[] entry in entries)
      {
        w.WriteStartElement("LogEntry");
        w.WriteElementString("TimeStamp", entry[0]);
        w.WriteElementString("Message", entry[1]);
        w.WriteElementString("Source", entry[2]);
        w.WriteElementString("Level", entry[3]);
        w.WriteEndElement();
      }
      w.WriteEndElement();
    });
  }

  #endregion
  #region FTP

  static void ServeFtp(TcpClient client)
  {
    Log("Info", "Ftp", "Connection from " + ((IPEndPoint)client.Client.RemoteEndPoint).Address);
    using (client)
    using (NetworkStream stream = client.GetStream())
    {
      try
      {
        Write(stream, "220 " + sHostName + " FTP\r\n");
        string user = null;
        bool loggedIn = false;
        IPEndPoint data = null;
        string line;
        while ((line = ReadLine(stream)) != null)
        {
          line = line.TrimEnd('\r');
          int space = line.IndexOf(' ');
          string verb = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
          string argument = space < 0 ? "" : line.Substring(space + 1);
          string reply;
          if (verb == "USER") { user = argument; loggedIn = false; reply = "331 Password required"; }
          else if (verb == "PASS") { loggedIn = user == "admin" && argument == sPassword; reply = loggedIn ? "230 Logged in" : "530 Login incorrect"; }
          else if (verb == "QUIT") { Write(stream, "221 Goodbye\r\n"); return; }
          else if (verb == "NOP" || verb == "NOOP") reply = "200 OK";
          else if (!loggedIn) reply = "530 Not logged in";
          else if (verb == "TYPE") reply = "200 Type set";
          else if (verb == "PORT")
          {
            string[] n = argument.Split(',');
            data = new IPEndPoint(IPAddress.Parse(string.Join(".", n, 0, 4)), int.Parse(n[4]) * 256 + int.Parse(n[5]));
            reply = "200 PORT command successful";
          }
          else if (verb == "LIST")
            reply = Transfer(stream, ref data, s => { byte[] b = Encoding.UTF8.GetBytes(Listing()); s.Write(b, 0, b.Length); });
          else reply = "502 Command not implemented";
          Write(stream, reply + "\r\n");
        }
      }
      catch (IOException)
      {
      }
      catch (SocketException)
      {
      }
    }
  }

  /// <summary>Opens the data connection to the address of the last PORT, announces it, sends the data, closes it.</summary>
  static string Transfer(Stream control, ref IPEndPoint data, Action<Stream> move)
  {
    if (data == null)
      return "425 Use PORT first";
    using (TcpClient connection = new TcpClient())
    {
      Write(control, "150 Opening data connection\r\n");
      connection.Connect(data);
      data = null;
      using (NetworkStream stream = connection.GetStream())
        move(stream);
    }
    return "226 Transfer complete";
  }

  /// <summary>The store's files as a DOS-style listing: date and time, size in columns 29-37, the name from column 39.</summary>
  static string Listing()
  {
    StringBuilder listing = new StringBuilder();
    foreach (FileInfo file in new DirectoryInfo(sFolder).GetFiles().OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase))
      listing.Append(file.LastWriteTime.ToString("MM-dd-yy  hh:mmtt", CultureInfo.InvariantCulture).PadRight(29))
             .Append(file.Length.ToString(CultureInfo.InvariantCulture).PadLeft(9)).Append(' ').Append(file.Name).Append("\r\n");
    return listing.ToString();
  }

  #endregion
}
