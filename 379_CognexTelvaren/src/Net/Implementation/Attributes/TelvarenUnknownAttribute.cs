/*
 * Gives an attribute that has no dedicated parser a readable string form by printing its raw bytes
 * as hexadecimal after its attribute type.
 */
using System.Globalization;
using System.Text;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// Unknown attribute, add in as data is required.
    /// </summary>
    internal class TelvarenUnknownAttribute : TelvarenNetworkDeviceAttribute
    {
        public TelvarenUnknownAttribute(TelvarenCogNamerAttributeType type, byte[] data)
            : base(type, data)
        {
        }

        public override string StringValue
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < _data.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits with no separator, so bytes 0x0A
                    // and 0xFF yield "0aff"; the invariant culture keeps the output the same in
                    // every locale.
                    sb.AppendFormat(CultureInfo.InvariantCulture,"{0:x2}",_data[i]);
                }
                return string.Format("Unknown attribute type {0}: {1}",this.AttributeType,sb);
            }
        }
    }
}
