/*
 * Names what CreateContentBitmap renders; the members are numbered 0, 1 and 2 in declared order.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogDisplayContentBitmapConstants
    {
        cogDisplayContentBitmapImage,
        cogDisplayContentBitmapDisplay,
        cogDisplayContentBitmapCustom
    }
}
