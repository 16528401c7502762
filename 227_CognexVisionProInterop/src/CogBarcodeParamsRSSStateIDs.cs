/*
 * Gives the two RSS parameter states consecutive IDs, 0x10490a6 and 0x10490a7.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBarcodeParamsRSSStateIDs // : int
    {
        cogBarcodeParamsRSS_Enabled = 0x10490a6,
        cogBarcodeParamsRSS_Type = 0x10490a7,
    }
}
