/*
 * Lists the barcode polarity choices: dark on light (0), light on dark (1), or either (2).
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBarcodePolarityConstants // : int
    {
        cogBarcodePolarityDarkOnLight = 0,
        cogBarcodePolarityLightOnDark = 1,
        cogBarcodePolarityEither = 2,
    }
}
