/*
 * Chooses between two processing modes, valued 0 for standard and 1 for max.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBarcodeProcessingModeConstants // : int
    {
        cogBarcodeProcessingModeStandard = 0,
        cogBarcodeProcessingModeMax = 1,
    }
}
