/*
 * Picture kinds: Bitmap is 0, Icon 1 and Cursor 2, and each sized variant adds 16 or 32, so value
 * & 15 gives the base kind, as in 34 & 15 = 2.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    using System.Runtime.InteropServices;
    
    
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public enum CogPictureTypeConstants {
        
        cogPictureTypeBitmap = 0,
        
        cogPictureTypeIcon = 1,
        
        cogPictureTypeIcon16 = 17,
        
        cogPictureTypeIcon32 = 33,
        
        cogPictureTypeCursor = 2,
        
        cogPictureTypeCursor16 = 18,
        
        cogPictureTypeCursor32 = 34,
    }
}
