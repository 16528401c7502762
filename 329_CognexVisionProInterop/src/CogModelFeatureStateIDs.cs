/*
 * Two state identifiers, weight and polarity, with adjacent values 17043459 and 17043460.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    
    
    public enum CogModelFeatureStateIDs {
        
        cogModelFeature_Weight = 17043459,
        
        cogModelFeature_Polarity = 17043460,
    }
}
