/*
 * Numbers the collection events. ItemAdded is 0x480 and the members after it count up implicitly:
 * ItemMoved is 0x481 and so on, up to ItemRemoved at 0x485.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    
    
    // Cognex.VisionPro.CogCollectionEventIDs
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogCollectionEventIDs {
        
        cogCollectionEvents_Change = 0x1D20,

        cogCollectionEvents_ItemAdded = 0x480,

        cogCollectionEvents_ItemMoved,

        cogCollectionEvents_Cleared,

        cogCollectionEvents_KeyChanged,

        cogCollectionEvents_ItemReplaced,

        cogCollectionEvents_ItemRemoved
    }
}
