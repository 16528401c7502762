/*
 * Assigns five consecutive IDs, 0x104904a to 0x104904e, to the UPC/EAN parameter states, keeping
 * the default int underlying type.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBarcodeParamsUpcEanStateIDs // : int
    {
        cogBarcodeParamsUpcEan_Enabled = 0x104904a,
        cogBarcodeParamsUpcEan_AddOnEnabled = 0x104904b,
        cogBarcodeParamsUpcEan_UPCE1Enabled = 0x104904c,
        cogBarcodeParamsUpcEan_UPCEExpanded = 0x104904d,
        cogBarcodeParamsUpcEan_EAN8AddOnValid = 0x104904e,
    }
}
