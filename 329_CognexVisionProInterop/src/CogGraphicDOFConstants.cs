/*
 * Three int values for graphic DOF settings: None is zero, Position is only the sign bit
 * (int.MinValue), and All has every bit set.
 */
namespace Cognex.VisionPro.Interop {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    
    
    public enum CogGraphicDOFConstants {
        
        cogGraphicDOFNone = 0,
        
        cogGraphicDOFPosition = -2147483648,
        
        cogGraphicDOFAll = -1,
    }
}
