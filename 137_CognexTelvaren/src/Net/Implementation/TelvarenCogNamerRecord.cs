/*
 * Represents one packet record as a type number and raw bytes, with the bytes supplied either
 * directly or as UTF-8 text. Write emits the record as a VarInt type, a VarInt byte count and then
 * the bytes.
 */
using System.IO;
using System.Text;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// A record from a CogNamer packet. Records are encoded as [type] [length] [data].
    /// </summary>
    public class TelvarenCogNamerRecord
    {
        private readonly TelvarenCogNamerAttributeType _type;
        private readonly byte[] _data;

        public TelvarenCogNamerRecord( TelvarenCogNamerAttributeType type, byte[] data )
        {
            _type = type;
            _data = data;
        }

        public TelvarenCogNamerRecord( TelvarenCogNamerAttributeType type, string data )
        {
            _type = type;
            _data = Encoding.UTF8.GetBytes( data );
        }

        public bool IsAttributeRecord
        {
            // Type numbers from 32 up are device attributes; FromRecord refuses anything lower.
            get { return (int)_type >= 32; }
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
            // Counts bytes, not characters, so text built from "é" gives 2.
            get { return _data.Length; }
        }

        public string GetString()
        {
            return Encoding.UTF8.GetString( _data, 0, _data.Length );
        }

        /// <summary>
        /// Writes the record as [type] [length] [data] into a CogNamerPacket.
        /// </summary>
        /// <param name="bw"></param>
        public void Write( BinaryWriter bw )
        {
            // The type is written as a VarInt too, so type 200 takes two bytes, 0xC8 0x01.
            TelvarenCogNamerPacket.WriteVarInt( bw, (int)_type );
            TelvarenCogNamerPacket.WriteVarInt( bw, _data.Length );
            bw.Write( _data );
        }
    }
}
