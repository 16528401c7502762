/*
 * Four distinct state identifiers for an output line: Value, PulseMode and PulseDuration are
 * consecutive, and Enabled sits apart.
 */
namespace Cognex.VisionPro.Interop {
    
    
    /// <summary>
    /// State Identifiers
    /// </summary>
    public enum CogOutputLineStateIDs {
        
        cogOutputLine_Enabled = 16781321,
        
        cogOutputLine_Value = 16781332,
        
        cogOutputLine_PulseMode = 16781333,
        
        cogOutputLine_PulseDuration = 16781334,
    }
}
