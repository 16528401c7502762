/*
 * Display error codes as consecutive negative ints, running from ZoomOutOfRange at -2147205120 up
 * by one to InvalidColormap at -2147205114.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogDisplayErrConstants
    {
        e_CogDisplay_ZoomOutOfRange = -2147205120,
        e_CogDisplay_NoSlaveFifos = -2147205119,
        e_CogDisplay_NoAutoFifoSharing = -2147205118,
        e_CogDisplay_InvalidChildSpace = -2147205117,
        e_CogDisplay_StartStopNotReentrant = -2147205116,
        e_CogDisplay_UnknownGroupName = -2147205115,
        e_CogDisplay_InvalidColormap = -2147205114
    }
}
