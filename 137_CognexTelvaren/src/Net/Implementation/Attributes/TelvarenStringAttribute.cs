/*
 * Holds a text attribute as UTF-8 bytes with no length prefix, built either from a string or from
 * a received payload. Host names and group names compare without regard to case.
 */
using System;
using System.IO;
using System.Text;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// A device attribute that contains a string value
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenStringAttribute : TelvarenNetworkDeviceAttribute
    {
        private readonly string _value;

        internal TelvarenStringAttribute( TelvarenCogNamerAttributeType programmaticName, string value )
            : base( programmaticName, null )
        {
            _value = value;

            // The stream's initial capacity is only a size hint; the payload ends up as exactly
            // the UTF-8 bytes of the value.
            MemoryStream ms = new MemoryStream( value.Length );
            byte[] utf8 = Encoding.UTF8.GetBytes( value );
            ms.Write( utf8, 0, utf8.Length );
            _data = ms.ToArray();
        }

        internal TelvarenStringAttribute( TelvarenCogNamerAttributeType programmaticName, byte[] data )
            : base( programmaticName, data )
        {
            // Decodes the whole payload as one string, taking its length from the array rather
            // than from a VarInt prefix.
            _value = TelvarenCogNamerPacket.ReadString( new BinaryReader( new MemoryStream( data ) ), data.Length );
        }

        public override string StringValue
        {
            get { return _value; }
        }

        public override bool Equals( object obj )
        {
            if ( obj is TelvarenStringAttribute )
            {
                TelvarenStringAttribute y = (TelvarenStringAttribute)obj;
                if ( AttributeType != y.AttributeType )
                    return false;
                // Host and group names compare case-insensitively under the current culture; other
                // string types, and objects of other classes, fall through to the base
                // type-and-text comparison.
                if ( AttributeType == TelvarenCogNamerAttributeType.HostName
                    || AttributeType == TelvarenCogNamerAttributeType.GroupName )
                {
                    return _value.Equals(y._value, StringComparison.CurrentCultureIgnoreCase );
                }
            }
            return base.Equals( obj );
        }

        public override int GetHashCode()
        {
            if ( AttributeType == TelvarenCogNamerAttributeType.HostName
                 || AttributeType == TelvarenCogNamerAttributeType.GroupName )
            {
                // Lowercases the value first so that names differing only in case, which Equals
                // treats as equal, also hash alike.
                return _value.ToLower().GetHashCode() ^ AttributeType.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
}
