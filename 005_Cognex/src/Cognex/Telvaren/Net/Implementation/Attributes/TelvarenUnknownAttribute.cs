/*
 * Keeps the raw payload of an attribute type that has no dedicated decoder and renders it as a hex
 * dump.
 */
using System;
using System.Globalization;
using System.Text;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    [CLSCompliant(false)]
    public class TelvarenUnknownAttribute : TelvarenNetworkDeviceAttribute
    {
        public TelvarenUnknownAttribute(TelvarenCogNamerAttributeType type, byte[] data)
            :
            base(type, data)
        {
        }

        public override string StringValue
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Each byte becomes two lowercase hex digits with no separator; for example, bytes
                // 0x0A and 0xFF give "0aff".
                for (int i = 0; i < _data.Length; i++)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0:x2}", _data[i]);
                }

                return String.Format("Unknown attribute type {0}: {1}", AttributeType, sb);
            }
        }
    }
}
