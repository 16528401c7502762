/*
 * Persistence formats: four concrete ones valued 0 to 3, plus Any at -2 and a Custom at -1 that is
 * hidden in the type library.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    using System.Runtime.InteropServices;
    
    
    public enum CogPersistFormatConstants {
        
        cogPersistFormatXML = 0,
        
        cogPersistFormatXMLWithLineBreaks = 1,
        
        cogPersistFormatBinary = 2,

        cogPersistFormatSoap = 3,
        
        cogPersistFormatAny = -2,
        
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogPersistFormatCustom = -1,
    }
}
