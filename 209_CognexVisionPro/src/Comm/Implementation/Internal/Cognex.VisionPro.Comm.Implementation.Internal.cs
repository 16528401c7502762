/*
 * Schedule kinds: Immediate (0), then absolute and relative pairs for encoder, time and event
 * counter.
 */
using System.Security.Permissions;

namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    public delegate void CogPrioImplEventHandler(object sender, CogPrioImplEventArgs e);

    /// <summary>
    /// Absolute kinds are odd and relative kinds are even. The numbering differs from
    /// CogPrioEventScheduleTypeConstants, so the two enums cannot be cast into each other.
    /// </summary>
    public enum CogPrioImplEventScheduleTypeConstants
    {
        Immediate = 0,
        EncoderAbsolute = 1,
        EncoderRelative = 2,
        TimeAbsolute = 3,
        TimeRelative = 4,
        EventCounterAbsolute = 5,
        EventCounterRelative = 6,
    }
}
