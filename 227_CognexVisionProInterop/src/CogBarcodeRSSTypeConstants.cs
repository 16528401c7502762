/*
 * RSS type values combine as bits; cogBarcodeRSSTypeAll, 11, equals 1 | 2 | 8.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBarcodeRSSTypeConstants // : int
    {
        cogBarcodeRSSType14 = 1,
        cogBarcodeRSSTypeLimited = 2,
        cogBarcodeRSSType2DComposite = 8,
        cogBarcodeRSSTypeAll = 11,
    }
}
