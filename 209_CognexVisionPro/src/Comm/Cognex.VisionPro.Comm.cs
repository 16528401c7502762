/*
 * Numbered options and an event delegate for I/O banks, line transitions, delays, scheduling and
 * output values.
 */
using System.Security.Permissions;

namespace Cognex.VisionPro.Comm
{
    /// <summary>
    /// The banks are separate bits (0x0001, 0x0100, 0x0200), so they can be OR-ed into one value.
    /// </summary>
    public enum CogPrioBankConstants
    {
        None   = 0,
        InputBank0 = 0x0001,
        OutputBank0 = 0x0100,
        DS1000OutputBank0 = 0x0200,
    }

    public delegate void CogPrioEventHandler(object sender, CogPrioEventArgs e);

    public enum CogPrioBankTypeConstants
    {
        Any = 0,
        Input = 1,
        Output = 2,
        Unknown = 3,
    };

    public enum CogPrioDelayTypeConstants
    {
        None = 0,
        Encoder = 1,
        Time = 2,
        EventCount = 3,
    };

    public enum CogPrioEventScheduleTypeConstants
    {
        Encoder = 0,
        Time = 1,
    };

    /// <summary>
    /// Any (3) equals LowToHigh | HighToLow numerically (1 | 2).
    /// </summary>
    public enum CogPrioLineTransitionConstants
    {
        None = 0,
        LowToHigh = 1,
        HighToLow = 2,
        Any = 3,
    };

    public enum CogPrioNdmSignalConstants
    {
        None = 0,
        TriggerAcquisition = 1,
        TriggerSoftEvent = 2,
    };

    public enum CogPrioOutputLineValueConstants
    {
        SetLow = 0,
        SetHigh = 1,
        Toggle = 2,
    };
}
