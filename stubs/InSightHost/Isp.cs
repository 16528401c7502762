// Stands in for the In-Sight camera's image and spreadsheet protocol (ISP, TCP 1069) as part 361's SolmetorInSight
// (SolmetorIspClient over IspSocket, parts 013/014/361) speaks it when it connects:
//  - the log-on: the client's 4 zero bytes and 176-byte log-on packet (platform, client host name, user and password
//    of 16 bytes each, flags, protocol version); the camera answers with the same 176-byte layout holding the user's
//    access (160), custom view flag (162), status flags (168: 0x01 unknown user, 0x02 wrong password) and the
//    firmware version (172..175);
//  - then packets: a 4-byte length and that many bytes of messages, each a 4-byte length (counting itself), a 16-bit
//    type and its body; a length of -1 is the heart beat, which both sides send every few seconds;
//  - Connect: the camera sends its settings (Settings; from firmware 4.4.2 its users in a UserList of their own), the
//    strings and the table of its spreadsheet functions (ResText, FuncTable: empty, no engine is here), its job
//    (JobInfo, the cells of its sheet, UpdateComplete), its state (Status) and the acknowledgement (ConnectAck); Online
//    sets the state that GetProcStatus then reports; the display's view (SetCurrentView, SwitchCurrentView) is taken;
//  - resource requests (Telvaren messages in MessageFrameGP frames, answered in MessageFramePG frames, read and written
//    with the library's own serializer): a small tree of values, subscriptions to its events;
//  - the file list (File, answered with FileList): the files of its store (-d) of the type asked for.
// The camera's state is small: the user "admin" (password -p), one job (-j NAME, none by default) whose sheet holds
// the cells given with -c (A0=text: string cells), offline until a client sets it online or its job starts online
// (--online); nothing runs either way.
// Requests it does not know are written to its standard error and left unanswered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Cognex.Telvaren.Remoting;
using Cognex.Telvaren.Serialization;

static partial class Program
{
  const int IspPort = 1069;
  const int LogonLength = 176;
  static readonly Encoding sIspText = Encoding.GetEncoding(1252);
  static string sJobName = "";
  static volatile bool sOnline;
  static bool sStartOnline;
  static readonly SortedDictionary<string, string> sCells = new SortedDictionary<string, string>();

  static void StartIsp()
  {
    TcpListener isp = new TcpListener(sAddress, IspPort);
    isp.Start();
    new Thread(() => { while (true) { TcpClient c = isp.AcceptTcpClient(); new Thread(() => ServeIsp(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
  }

  /// <summary>The firmware version as the protocol carries it: major, minor, release (bytes).</summary>
  static byte[] VersionBytes()
  {
    string[] parts = sVersion.Split('.');
    byte[] version = new byte[3];
    for (int i = 0; i < 3 && i < parts.Length; i++)
      version[i] = byte.Parse(parts[i], CultureInfo.InvariantCulture);
    return version;
  }

  static bool AtLeast(int major, int minor, int release)
  {
    byte[] v = VersionBytes();
    return v[0] != major ? v[0] > major : v[1] != minor ? v[1] > minor : v[2] >= release;
  }

  static void ServeIsp(TcpClient client)
  {
    string peer = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
    using (client)
    using (NetworkStream stream = client.GetStream())
    {
      try
      {
        ReadExactly(stream, 4);
        byte[] logon = ReadExactly(stream, LogonLength);
        string user = Text(logon, 128, 16), password = Text(logon, 144, 16);
        uint status = user != "admin" ? 0x01u : password != sPassword ? 0x02u : 0u;
        Log(status == 0 ? "Info" : "Warning", "Isp", (status == 0 ? "Log-on of " : "Refused log-on of ") + user + " from " + peer);
        byte[] reply = (byte[])logon.Clone();
        BitConverter.GetBytes((short)0).CopyTo(reply, 160);        // access: Full
        BitConverter.GetBytes((short)1).CopyTo(reply, 162);        // not a custom view
        BitConverter.GetBytes(status).CopyTo(reply, 168);
        VersionBytes().CopyTo(reply, 172);
        reply[175] = 0;                                            // not a beta
        stream.Write(reply, 0, reply.Length);
        if (status != 0)
          return;

        MemoryStream frames = new MemoryStream();                 // the resource request being put together
        object sendLock = new object();
        Action<List<byte[]>> send = messages =>
        {
          MemoryStream packet = new MemoryStream();
          foreach (byte[] m in messages)
            packet.Write(m, 0, m.Length);
          lock (sendLock)
          {
            stream.Write(BitConverter.GetBytes((int)packet.Length), 0, 4);
            packet.WriteTo(stream);
          }
        };
        new Thread(() =>
        {
          try
          {
            while (client.Connected)
            {
              lock (sendLock)
                stream.Write(BitConverter.GetBytes(-1), 0, 4);
              Thread.Sleep(3000);
            }
          }
          catch (IOException) { }
          catch (ObjectDisposedException) { }
        }) { IsBackground = true }.Start();

        while (true)
        {
          int length = BitConverter.ToInt32(ReadExactly(stream, 4), 0);
          if (length == -1)
            continue;
          byte[] packet = ReadExactly(stream, length);
          for (int position = 0; position + 6 <= length;)
          {
            int messageLength = BitConverter.ToInt32(packet, position);
            if (messageLength < 6)
              break;
            short type = BitConverter.ToInt16(packet, position + 4);
            BinaryReader body = new BinaryReader(new MemoryStream(packet, position + 6, messageLength - 6));
            List<byte[]> answer = Answer(type, body, peer, frames);
            if (answer.Count > 0)
              send(answer);
            position += messageLength;
          }
        }
      }
      catch (IOException)     // also the end of the stream
      {
      }
    }
  }

  static byte[] ReadExactly(Stream stream, int count)
  {
    byte[] buffer = new byte[count];
    for (int read = 0; read < count;)
    {
      int n = stream.Read(buffer, read, count - read);
      if (n <= 0)
        throw new EndOfStreamException();
      read += n;
    }
    return buffer;
  }

  static string Text(byte[] bytes, int offset, int length)
  {
    int end = offset;
    while (end < offset + length && bytes[end] != 0)
      end++;
    return sIspText.GetString(bytes, offset, end - offset);
  }

  /// <summary>The messages the camera sends back for one request.</summary>
  static List<byte[]> Answer(short type, BinaryReader body, string peer, MemoryStream frames)
  {
    List<byte[]> answer = new List<byte[]>();
    switch (type)
    {
      case 1:      // Connect
        answer.Add(Message(139, SettingsBody));
        if (AtLeast(4, 4, 2))                  // from 4.4.2 the users come in their own message, no longer in the settings
          answer.Add(Message(237, UserListBody));
        answer.Add(Message(137, ResourceTextBody));
        answer.Add(Message(115, FunctionTableBody));
        answer.Add(Message(184, ProcessorConstantsBody));
        answer.Add(Message(138, JobInfoBody));
        answer.Add(Message(140, StatusBody));
        answer.AddRange(Cells());
        answer.Add(Message(172, UpdateCompleteBody));
        answer.Add(Message(142, w => { }));    // ConnectAck
        break;
      case 60:     // EvCmd: flags, 1, 4 for the block reply (EvResp2), 0, the command's length, the command
        {
          body.ReadInt16(); body.ReadInt32();
          bool blocks = body.ReadInt32() == 4;
          body.ReadInt32();
          string command = sIspText.GetString(body.ReadBytes(body.ReadInt32()));
          string response;
          int code = EvCommand(command, out response);
          byte[] text = sIspText.GetBytes(response ?? "");
          answer.Add(Message((short)(blocks ? 209 : 202), w =>
          {
            w.Write((short)0); w.Write(0); w.Write(0);
            w.Write(code);
            if (blocks)
            {
              w.Write(0);                                     // the text before this block: none
              w.Write(1);                                     // the last (only) block
            }
            w.Write(text.Length);
            w.Write(text);
          }));
          break;
        }
      case 6:      // GetExpr: flags, first cell (row, sheet and column), rows and columns less one
        {
          body.ReadInt16();
          int row = body.ReadInt16(), column = body.ReadInt16() & 0x3ff;
          int lastRow = row + body.ReadInt16(), lastColumn = column + body.ReadInt16();
          foreach (KeyValuePair<string, string> cell in sCells)
          {
            int location = Location(cell.Key), r = location & 0xffff, c = location >> 16;
            if (r >= row && r <= lastRow && c >= column && c <= lastColumn)
              answer.Add(Message(111, w =>                    // Expr: location, no cell state, the expression
              {
                w.Write((short)0); w.Write(location); w.Write((short)0);
                w.Write((short)0);
                w.Write(sIspText.GetBytes(Expression(cell.Value) + "\0"));
              }));
          }
          break;
        }
      case 16:     // Online: flags 1 to go online, 0 to go offline; the client then asks for the status
        sOnline = body.ReadInt16() != 0;
        Log("Info", "Isp", (sOnline ? "Online" : "Offline") + " by " + peer);
        break;
      case 45:     // GetProcStatus
        answer.Add(Message(140, StatusBody));
        break;
      case 25:     // SetCurrentView: the current cell, the visible cells and the view's bounds, as the display shows them;
        break;     // the client makes its own new result, and nothing runs here to send another
      case 43:     // SwitchCurrentView (flags 1: the custom view, 0: the sheet): the client makes its own new result from the
        break;     // cells it holds, and nothing runs here to send another
      case 94:     // MessageFrameGP: flags (2 the first frame, 128 the last), a piece of a resource request
        {
          short flags = body.ReadInt16();
          if ((flags & 15) != 0)
            frames.SetLength(0);
          body.BaseStream.CopyTo(frames);
          if ((flags & 128) != 0)
            answer.Add(Message(252, w => { w.Write((short)(2 | 128)); w.Write(ResourceResponse(frames.ToArray())); }));
          break;
        }
      case 10:     // File: flags, user and password (32 bytes each), the type of file ("*" all, else an extension), the host
        {
          body.ReadInt16(); body.ReadBytes(64);
          string kind = Text(body.ReadBytes(16), 0, 16);
          answer.Add(Message(112, w => FileListBody(w, kind)));
          break;
        }
      case 96:     // JobServerPathReq: the job server's URL; none is set
        answer.Add(Message(257, w => w.Write((byte)0)));
        break;
      default:
        Console.Error.WriteLine("InSightHost: ISP request {0} ({1} bytes) not served", type, body.BaseStream.Length);
        break;
    }
    return answer;
  }

  /// <summary>The camera's system settings (SetSystemConfig/GetSystemConfig): live and online image (resolution
  /// 1 = full, frame rate), DHCP time-out in seconds, the network link.</summary>
  static readonly Dictionary<string, string> sConfig = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
  {
    { "LiveImage", "1 30" }, { "OnlineImage", "1 30" }, { "DhcpTimeout", "60" }, { "NetworkLinkStatus", "100M FULL" },
  };

  /// <summary>Runs a camera command (EvCmd): NAME("KEY"[,ARG...]). SetSystemConfig("KEY") reads a setting, with arguments
  /// it sets it (the last argument, the flag that saves it, aside); GetSystemConfig("KEY") reads it. A setting the
  /// camera does not hold and another command get -1 and no text.</summary>
  static int EvCommand(string command, out string response)
  {
    response = null;
    int open = command.IndexOf('(');
    string name = open < 0 ? command : command.Substring(0, open);
    string[] args = open < 0 ? new string[0] : command.Substring(open + 1).TrimEnd(')').Split(',');
    string key = args.Length > 0 ? args[0].Trim('"') : null;
    if (name == "SetSystemConfig" && args.Length > 2)
      lock (sConfig)
        sConfig[key] = string.Join(" ", args, 1, args.Length - 2);
    else if (name != "SetSystemConfig" && name != "GetSystemConfig" || args.Length != 1)
    {
      Console.Error.WriteLine("InSightHost: command {0} not known", command);
      return -1;
    }
    string value;
    lock (sConfig)
      if (!sConfig.TryGetValue(key, out value))
      {
        Console.Error.WriteLine("InSightHost: setting {0} not held", key);
        return -1;
      }
    response = "<String>" + System.Security.SecurityElement.Escape(value) + "</String>";
    return 0;
  }

  const int Rows = 400, Columns = 26;

  /// <summary>The job: its file name, the views (whole sheet, cursor at A0), the rows' and columns' sizes.</summary>
  static void JobInfoBody(BinaryWriter w)
  {
    w.Write((short)0);
    Fixed(w, sJobName, 256);
    w.Write(0);                                               // no conditional refresh
    Ints(w, 3);                                               // custom view shows no image, graphics, overlay
    for (int view = 0; view < 2; view++)
    {
      w.Write(0);                                             // flags
      w.Write(0); w.Write(0); w.Write(Rows - 1); w.Write(Columns - 1);   // active range
      w.Write(0); w.Write(0);                                 // current cell
      w.Write(0); w.Write(0); w.Write(20); w.Write(Columns - 1);         // visible cells
      Ints(w, 4);                                             // bounds
    }
    w.Write(Rows);
    w.Write(Columns);
    for (int i = 0; i < Rows; i++) w.Write((short)1);         // row height: 1 unit (20 pixels)
    for (int i = 0; i < Columns; i++) w.Write((short)12);     // column width: 12 units
  }

  /// <summary>The processor's constants (ProcGuiConst, 34 16-bit values): a monochrome 640 x 480 imager and a sheet of
  /// 400 rows (and 600 dialog rows) by 26 columns.</summary>
  static void ProcessorConstantsBody(BinaryWriter w)
  {
    short[] values =
    {
      0, 10,                    // flags, tick time
      255, 255, 255, 32, 16,    // string, extended string, expression, function name and password lengths
      480, 640, 0, 0, 0, 0,     // image height and width, magnifier offsets, borders
      Rows, Columns, 600, Rows + 600, Columns,    // sheet height and width, dialog rows, all rows, columns
      20, 76, 1, 12,            // row height and column width in pixels and in units
      (short)Math.Min(Rows * Columns, (int)short.MaxValue), 600, Columns, 20, 10,  // cells, dialog rows and columns, visible rows and columns
      64, 32, 255, 255, 16, 0, 0, // expression stack, function arguments, job and file names, parallel line names, colour, test run
    };
    foreach (short value in values)
      w.Write(value);
  }

  /// <summary>The camera's resource tree as the resource requests (Telvaren messages) reach it: a value put under a path is
  /// what a get of that path answers, a delete takes it away; a path nothing was put under holds nothing (null). A post
  /// calls a method of the camera's engine, which is not here: it answers nothing. Event subscriptions are taken; no event
  /// is ever raised, since nothing runs.</summary>
  static readonly Dictionary<string, object> sResources = new Dictionary<string, object>();

  static byte[] ResourceResponse(byte[] frames)
  {
    TelvarenMessage request = (TelvarenMessage)new TelvarenBinaryDecoder(new MemoryStream(frames), 0).ReadObject();
    object data = null;
    lock (sResources)
      switch (request.MessageType)
      {
        case TelvarenCoreTypeId.ResourceGetRequest: sResources.TryGetValue(request.Identifier, out data); break;
        case TelvarenCoreTypeId.ResourcePutRequest: sResources[request.Identifier] = request.Data; break;
        case TelvarenCoreTypeId.ResourceDeleteRequest: sResources.Remove(request.Identifier); break;
      }
    MemoryStream response = new MemoryStream();
    TelvarenBinaryEncoder encoder = new TelvarenBinaryEncoder(response, 0);
    new TelvarenMessage(request.RequestId, null, data).Encode(encoder);
    encoder.Flush();
    return response.ToArray();
  }

  /// <summary>The camera's users (UserList: the header's and a user's length, the most users it holds, their count, then each
  /// user: name and password of 16 bytes, each followed by 48 bytes of its hash, access, FTP read and write, custom view
  /// off, online/offline and online job save allowed): the one user admin, full access.</summary>
  static void UserListBody(BinaryWriter w)
  {
    w.Write((short)8); w.Write((short)32); w.Write((short)1); w.Write((short)136);
    Fixed(w, "admin", 16); w.Write(new byte[48]);
    Fixed(w, sPassword, 16); w.Write(new byte[48]);
    w.Write(new byte[] { 0, 1, 1, 0, 1, 1, 0, 0 });
  }

  /// <summary>The strings the function table names its groups and functions by (ResText, one packet: its number and the
  /// count, the size of all labels, this packet's size, the labels each ending in a zero). No engine runs here, so the
  /// camera has no functions and no labels.</summary>
  static void ResourceTextBody(BinaryWriter w)
  {
    w.Write((byte)0); w.Write((byte)1);
    w.Write(0); w.Write(0);
  }

  /// <summary>The spreadsheet functions (FuncTable: flags, the number of groups, then each group): none, as above.</summary>
  static void FunctionTableBody(BinaryWriter w)
  {
    w.Write((short)0);
    w.Write(0);
  }

  /// <summary>The store's files of the type asked for (FileList: format, drive of 8 bytes, path of 256, the 6-byte rest of
  /// the 272-byte header (left zero: the client skips it), then each file: the length of its name, the name, its
  /// size, attributes (1: a file) and 2 reserved bytes).</summary>
  static void FileListBody(BinaryWriter w, string kind)
  {
    w.Write((short)0);
    Fixed(w, "", 8);
    Fixed(w, "", 256);
    w.Write(new byte[6]);
    foreach (FileInfo file in new DirectoryInfo(sFolder).GetFiles().OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase))
      if (kind == "*" || file.Name.EndsWith("." + kind, StringComparison.OrdinalIgnoreCase))
      {
        byte[] name = sIspText.GetBytes(file.Name + "\0");
        w.Write(name.Length);
        w.Write(name);
        w.Write((int)file.Length);
        w.Write((short)1);
        w.Write((short)0);
      }
  }

  /// <summary>Online or offline (as the last Online request set it; the job never runs), no I/O.</summary>
  static void StatusBody(BinaryWriter w)
  {
    w.Write(0);
    w.Write((byte)(sOnline ? 1 : 0));
    w.Write((byte)(sOnline ? 1 : 0));                          // soft online
    w.Write((byte)0); w.Write((byte)0);                       // native, discrete online
    w.Write(0); w.Write(0);                                   // input and output lines
    w.Write(0);                                               // I/O status
  }

  /// <summary>Cell location: the row in the low 16 bits, sheet (6 bits) and column (10 bits) above it.</summary>
  static int Location(string cell)
  {
    int column = char.ToUpperInvariant(cell[0]) - 'A';
    int row = int.Parse(cell.Substring(1), CultureInfo.InvariantCulture);
    return (column << 16) | row;
  }

  /// <summary>The sheet's string cells (CellString: flags, location, text with its terminating zero).</summary>
  static IEnumerable<byte[]> Cells()
  {
    foreach (KeyValuePair<string, string> cell in sCells)
      yield return Message(149, w =>
      {
        byte[] text = sIspText.GetBytes(cell.Value + "\0");
        w.Write((short)0);
        w.Write(Location(cell.Key));
        w.Write(text.Length);
        w.Write(text);
      });
  }

  /// <summary>A string cell's expression: its text in quotes.</summary>
  static string Expression(string text)
  {
    return "\"" + text.Replace("\"", "\\\"") + "\"";
  }

  /// <summary>The end of an update: no execution info (job and event time, event, cell, pass and fail counts).</summary>
  static void UpdateCompleteBody(BinaryWriter w)
  {
    w.Write((short)0);
    w.Write(0f); w.Write(0f); w.Write(0); w.Write(0);
  }

  static byte[] Message(short type, Action<BinaryWriter> body)
  {
    MemoryStream message = new MemoryStream();
    BinaryWriter w = new BinaryWriter(message);
    w.Write(0);
    w.Write(type);
    body(w);
    w.Flush();
    byte[] bytes = message.ToArray();
    BitConverter.GetBytes(bytes.Length).CopyTo(bytes, 0);
    return bytes;
  }

  static void Fixed(BinaryWriter w, string text, int length)
  {
    byte[] field = new byte[length];
    byte[] bytes = sIspText.GetBytes(text ?? "");
    Array.Copy(bytes, field, Math.Min(bytes.Length, length - 1));
    w.Write(field);
  }

  static void Ints(BinaryWriter w, int count, int value = 0)
  {
    for (int i = 0; i < count; i++)
      w.Write(value);
  }

  /// <summary>The camera's settings as SolmetorSettings.ReadBinary reads them.</summary>
  static void SettingsBody(BinaryWriter w)
  {
    w.Write(0);
    for (int port = 0; port < 2; port++)      // serial ports: 13 values, the time-out message, mode, open
    {
      Ints(w, 13);
      Fixed(w, "", 4);
      Ints(w, 2);
    }
    // discrete I/O: 10 inputs (signal, type, name), 10 outputs (type, delay type, delay, mode, length, name)
    Ints(w, 20);
    for (int i = 0; i < 10; i++) Fixed(w, "Input " + i, 16);
    Ints(w, 10);
    w.Write(0);
    Ints(w, 30);
    for (int i = 0; i < 10; i++) Fixed(w, "Output " + i, 16);
    // network: DHCP, host table favoured, passive FTP, static host name, reserved; FTP timings; addresses; names
    w.Write((short)0); w.Write((short)0); w.Write((short)0); w.Write((byte)1); w.Write((byte)0);
    Ints(w, 5);
    Fixed(w, sAddress.ToString(), 16);
    Fixed(w, "0.0.0.0", 16);
    Fixed(w, "255.0.0.0", 16);
    Fixed(w, "0.0.0.0", 16);
    for (int i = 0; i < 4; i++) Fixed(w, "0.0.0.0", 16);
    Fixed(w, "", 64);
    Fixed(w, "", 64);
    Fixed(w, sHostName, 64);
    for (int i = 0; i < 32; i++) Fixed(w, "", 64);             // host table: names, addresses
    for (int i = 0; i < 32; i++) Fixed(w, "0.0.0.0", 16);
    for (int i = 0; i < 16; i++) Fixed(w, i == 0 ? "admin" : "", 16);    // users: names, passwords, access, FTP flags, custom view
    for (int i = 0; i < 16; i++) Fixed(w, i == 0 ? sPassword : "", 16);
    for (int i = 0; i < 16; i++) w.Write((byte)0);            // Full
    for (int i = 0; i < 16; i++) w.Write((byte)0);
    for (int i = 0; i < 16; i++) w.Write((byte)(i == 0 ? 1 : 0));
    for (int i = 0; i < 16; i++) w.Write((byte)0);
    Fixed(w, sJobName, 32);                                   // start-up job, start online (--online)
    w.Write(sStartOnline ? 1 : 0);
    Ints(w, 2);                                               // timers, job time-out
    w.Write(0);
    w.Write(VersionBytes());
    w.Write((byte)0);                                         // release type
    w.Write(sIspText.GetBytes(sVersion.PadRight(20, '\0').Substring(0, 20)));
    w.Write(new byte[10]);                                    // serial number
    w.Write(MacAddress());
    w.Write(new byte[16]);                                    // security
    w.Write((short)0);                                        // build
    w.Write((byte)sBootTime.Month); w.Write((byte)sBootTime.Day); w.Write((short)sBootTime.Year);
    w.Write((byte)sBootTime.Hour); w.Write((byte)sBootTime.Minute);
    w.Write(0);                                               // system type
    w.Write(new byte[4]);                                     // fly-over, reserved
    w.Write(0);                                               // version flags: no SNTP, no expansion I/O
    byte[] reserved = new byte[84];                           // model at 16, firmware update delay and file at 48
    byte[] model = sIspText.GetBytes(sModel);
    Array.Copy(model, 0, reserved, 16, Math.Min(model.Length, 31));
    w.Write(reserved);
    Fixed(w, sJobName, 256);
  }
}
