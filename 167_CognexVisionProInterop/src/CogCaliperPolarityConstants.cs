/*
 * DontCare, 3, equals DarkToLight and LightToDark OR-ed together.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCaliperPolarityConstants
    {
        cogCaliperPolarityDarkToLight = 1,
        cogCaliperPolarityLightToDark = 2,
        cogCaliperPolarityDontCare = 3,
    }
}
