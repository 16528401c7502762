/*
 * Picks raw bytes or text as a message's form, labelled with C# type keywords.
 */
namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
    using Cognex.Designer.Core;
    using System;
    
    
    public enum MessageType {
        
        [DisplayName("byte[]")]
        ByteArray = 0,
        
        [DisplayName("string")]
        String = 1,
    }
}
