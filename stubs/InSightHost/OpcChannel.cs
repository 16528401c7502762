// The camera's OPC channel (OpcChannel.cs of the InSightHost stand-in): a TCP port (50000, the one part 255's
// OpcInSightConfig takes by default) on which an OPC server's channel client logs on with two lines (user, password),
// is answered <Prompt><Accept>ok</Accept></Prompt> (or "Invalid Password"), asks for "OPC" (<Cycle> with the channel's
// version) and then for "UpdateJobStatus" (the job's name and online state) and "Update" (each cell that has an OPC tag
// name, -o NAME=CELL, with its string value). No job runs here, so no acquisition cycle is ever sent by itself.
using System.IO;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;

static partial class Program
{
  const int OpcChannelPort = 50000;
  const int OpcChannelVersion = 1;                                   // value not in the sources
  static readonly System.Collections.Generic.SortedDictionary<string, string> sOpcTags =
    new System.Collections.Generic.SortedDictionary<string, string>(); // OPC tag name -> cell

  static void StartOpcChannel()
  {
    TcpListener opc = new TcpListener(sAddress, OpcChannelPort);
    opc.Start();
    new Thread(() => { while (true) { TcpClient c = opc.AcceptTcpClient(); new Thread(() => ServeOpcChannel(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
  }

  static void ServeOpcChannel(TcpClient client)
  {
    using (client)
    {
      NetworkStream stream = client.GetStream();
      StreamReader reader = new StreamReader(stream, sIspText);
      StreamWriter writer = new StreamWriter(stream, sIspText) { AutoFlush = true };
      string peer = client.Client.RemoteEndPoint.ToString();
      try
      {
        string user = reader.ReadLine(), password = reader.ReadLine();
        if (user != "admin" || password != sPassword)
        {
          Log("Warning", "Opc", "Log-on of " + user + " refused from " + peer);
          writer.Write("<Prompt><Accept>Invalid Password</Accept></Prompt>");
          return;
        }
        writer.Write("<Prompt><Accept>ok</Accept></Prompt>");
        for (string line; (line = reader.ReadLine()) != null;)
        {
          switch (line.Trim())
          {
            case "OPC":
              writer.Write("<Cycle><OpcVersion>" + OpcChannelVersion + "</OpcVersion></Cycle>");
              break;
            case "UpdateJobStatus":
              // Online: all three online bits (7); offline: the GUI's bit off (6), as the job view's switch sets it.
              writer.Write("<Response Cmd=\"UpdateJobStatus\"><JobStatus><Online>" + (sOnline ? 7 : 6) + "</Online><JobName>"
                + SecurityElement.Escape(sJobName) + "</JobName><LiveMode>0</LiveMode></JobStatus></Response>");
              break;
            case "Update":
              StringBuilder cells = new StringBuilder("<Response Cmd=\"Update\">");
              foreach (var tag in sOpcTags)
              {
                string value;
                if (sCells.TryGetValue(tag.Value, out value))
                  cells.AppendFormat("<Cell Id=\"{0}\" Name=\"{1}\" Access=\"r\"><String>{2}</String></Cell>", tag.Value, SecurityElement.Escape(tag.Key), SecurityElement.Escape(value));
                else
                  cells.AppendFormat("<Cell Id=\"{0}\" Name=\"{1}\" Access=\"r\" Error=\"1\"/>", tag.Value, SecurityElement.Escape(tag.Key));
              }
              writer.Write(cells.Append("</Response>").ToString());
              break;
          }
        }
      }
      catch (IOException)     // also the end of the stream
      {
      }
    }
  }
}
