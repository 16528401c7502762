/*
 * Selects how a composite shape is composed: by declaration order, Uniform is 0 and Freeform is 1.
 */
namespace Cognex.VisionPro.Interop {
    // Cognex.VisionPro.CogCompositeShapeCompositionModeConstants
    
    public enum CogCompositeShapeCompositionModeConstants {
        
        cogCompositeShapeCompositionModeUniform,

        cogCompositeShapeCompositionModeFreeform
    }
}
