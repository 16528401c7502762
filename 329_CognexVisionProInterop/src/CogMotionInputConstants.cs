/*
 * Four motion-input kinds valued 0 to 3; casting any other int yields an unnamed value rather than
 * an error.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    
    
    public enum CogMotionInputConstants {
        
        cogMotionInputEncoder = 0,
        
        cogMotionInputSimulatedEncoder = 1,
        
        cogMotionInputEncoderless = 2,
        
        cogMotionInputLegacy = 3,
    }
}
