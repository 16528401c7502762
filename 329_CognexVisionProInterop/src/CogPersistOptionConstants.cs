/*
 * Persistence options as single-bit values combined by OR. cogPersistOptionAll is 16777215, which
 * sets bits 0 to 23, so it includes Results, InputImages and OutputImages but not the four bits 27
 * to 30. The enum has no Flags attribute, so a combination such as 257 prints as a number.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    using System.Runtime.InteropServices;
    
    
    public enum CogPersistOptionConstants {
        
        cogPersistOptionAll = 16777215,
        
        cogPersistOptionMinimum = 0,
        
        cogPersistOptionResults = 1,
        
        cogPersistOptionInputImages = 256,
        
        cogPersistOptionOutputImages = 512,
        
        cogPersistOptionClearHasChangedOnSave = 134217728,
        
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogPersistOptionSaveObjectsOnly = 268435456,
        
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogPersistOptionNoResetOnLoad = 536870912,
        
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogPersistOptionSaving = 1073741824,
    }
}
