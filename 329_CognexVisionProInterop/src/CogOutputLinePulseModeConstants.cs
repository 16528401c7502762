/*
 * Three pulse modes valued 0 to 2; None is 0, so a default-initialized value selects it.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    
    
    public enum CogOutputLinePulseModeConstants {
        
        cogOutputLinePulseModeNone = 0,
        
        cogOutputLinePulseModeHigh = 1,
        
        cogOutputLinePulseModeLow = 2,
    }
}
