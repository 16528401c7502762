/*
 * Defines an enumeration with a single member holding a fixed integer value.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogImage24PlanarColorStateIDs {
        
        cogImage24PlanarColor_ColorSpace = 16805937,
    }
}
