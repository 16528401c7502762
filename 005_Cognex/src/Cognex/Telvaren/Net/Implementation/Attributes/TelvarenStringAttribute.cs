/*
 * Represents a text-valued attribute. It is built either from a string, which is encoded to UTF-8
 * as the raw payload, or from a received payload, which is decoded back to text. Host and group
 * names compare and hash without regard to case; other types defer to the base attribute's
 * equality.
 */
using System;
using Cognex.Telvaren.Common;
using System.IO;
using System.Text;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    [CLSCompliant(false)]
    public class TelvarenStringAttribute : TelvarenNetworkDeviceAttribute
    {
        readonly string _value;

        internal TelvarenStringAttribute(TelvarenCogNamerAttributeType programmaticName, string value)
            : base(programmaticName, null)
        {
            // The base receives null data, and _data is filled with the UTF-8 bytes afterwards;
            // the stream's capacity is only a starting size and grows for multi-byte characters.
            _value = value;

            MemoryStream stream = new MemoryStream(value.Length);
            byte[] utf8Buf = Encoding.UTF8.GetBytes(value);
            stream.Write(utf8Buf, 0, utf8Buf.Length);
            _data = stream.ToArray();
        }

        internal TelvarenStringAttribute(TelvarenCogNamerAttributeType programmaticName, byte[] data)
            : base(programmaticName, data)
        {
            // Passes the full payload length, so the decoded text spans every received byte.
            _value = TelvarenCogNamerPacket.ReadString(new BinaryReader(new MemoryStream(data)), data.Length);
        }

        public override string StringValue
        {
            get { return _value; }
        }

        public override bool Equals(object obj)
        {
            // name/group are case insensitive
            if (obj is TelvarenStringAttribute)
            {
                TelvarenStringAttribute testAttr = (TelvarenStringAttribute)obj;
                // Attributes of different types are never equal, even when their text is
                // identical.
                if (AttributeType != testAttr.AttributeType)
                    return false;
                else if (AttributeType == TelvarenCogNamerAttributeType.HostName || AttributeType == TelvarenCogNamerAttributeType.GroupName)
                    return _value.Equals(testAttr._value, StringComparison.CurrentCultureIgnoreCase);
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Lower-casing host and group names keeps hashes in step with the case-insensitive
            // Equals, so "Cam1" and "CAM1" hash alike.
            if (AttributeType == TelvarenCogNamerAttributeType.HostName || AttributeType == TelvarenCogNamerAttributeType.GroupName)
                return (_value.ToLower().GetHashCode() ^ AttributeType.GetHashCode());

            return base.GetHashCode();
        }
    }
}
