/*
 * Numbers the four Postnet parameter states with consecutive hex IDs, 0x1049057 through 0x104905a.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBarcodeParamsPostnetStateIDs // : int
    {
        cogBarcodeParamsPostnet_Enabled = 0x1049057,
        cogBarcodeParamsPostnet_LengthMin = 0x1049058,
        cogBarcodeParamsPostnet_LengthMax = 0x1049059,
        cogBarcodeParamsPostnet_TransmitCheckChar = 0x104905a,
    }
}
