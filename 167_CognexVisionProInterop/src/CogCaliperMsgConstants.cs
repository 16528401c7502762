/*
 * Holds a single negative message identifier.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    public enum CogCaliperMsgConstants
    {
        ids_CogCaliper_InvalidXValues = -2147220992,
    }
}
