/*
 * Pairs a record type with a byte payload, built from raw bytes or a UTF-8 string, read back
 * through GetString and written out by Write.
 */
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net.Implementation.Attributes;
using System.Text;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// A single typed record of a CogNamer packet.
    /// </summary>
    public class TelvarenCogNamerRecord
    {
        private TelvarenCogNamerAttributeType _type;
        private byte[] _data;

        public TelvarenCogNamerRecord(TelvarenCogNamerAttributeType type, byte[] data)
        {
            _type = type;
            // Stores the array as given without copying it, so later changes to that array show in
            // the record.
            _data = data;
        }

        public TelvarenCogNamerRecord(TelvarenCogNamerAttributeType type, string data)
        {
            _type = type;
            _data = Encoding.UTF8.GetBytes(data);
        }

        public bool IsAttributeRecord
        {
            // Relies on enum order: every type from HostName upward counts as an attribute, and
            // FromRecord requires this.
            get { return (_type >= TelvarenCogNamerAttributeType.HostName); }
        }

        public TelvarenCogNamerAttributeType RecordType
        {
            get { return _type; }
        }

        public byte[] Data
        {
            get { return _data; }
        }

        public int Length
        {
            get { return _data.Length; }
        }

        public string GetString()
        {
            return Encoding.UTF8.GetString(_data, 0, _data.Length);
        }

        public void Write(BinaryWriter bw)
        {
            // Writes the type as a var-int, then the payload byte count as a var-int, then the
            // payload bytes.
            TelvarenCogNamerPacket.WriteVarInt(bw, (int)_type);
            TelvarenCogNamerPacket.WriteVarInt(bw, _data.Length);
            bw.Write(_data);
        }
    }
}
