using System;
using System.Globalization;
using System.Text;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// Contains information about a device attribute which the .Net SDK doesn't recognize.
    /// You likely don't need to worry about using any APIs in this class.
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenUnknownAttribute : TelvarenNetworkDeviceAttribute
    {
        /// <summary>
        /// Keeps the raw bytes unparsed, so any type value is accepted.
        /// </summary>
        public TelvarenUnknownAttribute( TelvarenCogNamerAttributeType type, byte[] data ) : base( type, data )
        {}

        public override string StringValue
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Lowercase hex with no separators. For example, bytes 0A FF give "0aff".
                for ( int i = 0; i < _data.Length; i++ )
                {
                    sb.AppendFormat( CultureInfo.InvariantCulture, "{0:x2}", _data[i] );
                }
                return string.Format( "Unknown attribute type {0}: {1}", AttributeType, sb );
            }
        }
    }
}
