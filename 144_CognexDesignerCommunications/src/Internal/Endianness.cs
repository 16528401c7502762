/*
 * Byte order choice, Little or Big, with localized display names;
 * IPlcProtocolType.DefaultEndianness returns one of these values.
 */
namespace Cognex.Designer.Communications.Internal
{
    using Cognex.Designer.Core;
    
    
    public enum Endianness {
        
        [DisplayNameAttribute(typeof(Cognex.Designer.Communications.Properties.Resources), "LittleEndian")]
        Little = 0,
        
        [DisplayNameAttribute(typeof(Cognex.Designer.Communications.Properties.Resources), "BigEndian")]
        Big = 1,
    }
}
