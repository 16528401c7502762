using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Cognex.AuditMsg
{
    /// <summary>
    /// The demo's settings: the address the servers bind to, whether message times are replaced by the local time,
    /// and the ports with their log files. Kept in an XML file (DemoSettings.xml).
    /// </summary>
    public class ServerSettings
    {
        /// <summary>
        /// One server port and the file its messages are logged to.
        /// </summary>
        public class PortSettings : IComparable<PortSettings>
        {
            public int portNum;
            public bool enabled;
            public string file = "";

            /// <summary>
            /// Writes the port's messages to its file while the servers run; not saved.
            /// </summary>
            [XmlIgnore]
            public DumpMsgToFile dumper;

            public int CompareTo(PortSettings other)
            {
                return portNum.CompareTo(other.portNum);
            }

            public override string ToString()
            {
                return "Port " + portNum;
            }
        }

        public string IP_Address;
        public bool SyncMessageTimes;
        public List<PortSettings> Ports = new List<PortSettings>();

        public bool IsPortInList(int portNum)
        {
            return Ports.Exists(p => p.portNum == portNum);
        }

        /// <summary>
        /// Loads the settings saved in the file; an empty file (just created) leaves them as they are.
        /// </summary>
        public void LoadFromFile(FileInfo file)
        {
            file.Refresh();
            if (!file.Exists || file.Length == 0)
            {
                return;
            }
            using (FileStream stream = file.OpenRead())
            {
                ServerSettings loaded = (ServerSettings)new XmlSerializer(typeof(ServerSettings)).Deserialize(stream);
                IP_Address = loaded.IP_Address;
                SyncMessageTimes = loaded.SyncMessageTimes;
                Ports = loaded.Ports;
            }
        }

        public void SaveToFile(FileInfo file)
        {
            FileHelper.Create(file);
            using (FileStream stream = new FileStream(file.FullName, FileMode.Create))
            {
                new XmlSerializer(typeof(ServerSettings)).Serialize(stream, this);
            }
        }
    }
}
