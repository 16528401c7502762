using System.Globalization;
using System.Text;
using Cognex.Telvaren.Net.Interface;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    internal class TelvarenMacAddressAttribute : TelvarenNetworkDeviceAttribute
    {
        private long _macAddress;

        internal TelvarenMacAddressAttribute(long macAddress)
            : base(TelvarenCogNamerAttributeType.MacAddress, null)
        {
            this._macAddress = macAddress;

            // This stores the low six bytes of the value, most significant first. Any bits above
            // 48 are dropped. For example, 0x001122334455 becomes 00 11 22 33 44 55.
            this._data = new byte[6];
            for (int i = 0; i < 6; ++i)
            {
                this._data[5 - i] = (byte)(macAddress & 0xff);
                macAddress >>= 8;
            }//for each byte
        }//ctor

        internal TelvarenMacAddressAttribute(byte[] buffer)
            : base(TelvarenCogNamerAttributeType.MacAddress, buffer)
        {
            long address = 0;
            for (int i = 0; i < 6; ++i)
            {
                // This reads the buffer most significant byte first, the same order as the long
                // constructor. The buffer must hold at least six bytes.
                address = (address << 8) | buffer[i];
            }//for each byte
            this._macAddress = address;
        }//ctor

        public override string StringValue
        {
            get
            {
                return Format(this._macAddress);
            }
        }//StringValue

        public long MacAddress
        {
            get
            {
                return this._macAddress;
            }
        }//MacAddress

        public static string Format(long macAddress)
        {
            // Bytes are taken from the low end and each is inserted at the front, so the text
            // reads high byte first. For example, 0x001122334455 gives "00-11-22-33-44-55".
            StringBuilder buffer = new StringBuilder(32);
            for (int i = 0; i < 6; ++i)
            {
                if (i > 0)
                {
                    buffer.Insert(0, '-');
                }
                buffer.Insert(0, string.Format(
                    CultureInfo.InvariantCulture,
                    "{0:x2}",
                    macAddress & 0xff));
                macAddress >>= 8;
            }//for each byte

            return (buffer.ToString());
        }//Format
    }//class TelvarenMacAddressAttribute
}//namespace Cognex.Telvaren.Net.Implementation.Attributes
