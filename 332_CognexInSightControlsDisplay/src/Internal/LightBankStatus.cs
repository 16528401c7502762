/*
 * Defines illumination accessory kinds, with None as -1 below the zero-based values, and
 * byte-sized light bank flags.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using Cognex.InSight.Sensor;

    internal enum IlluminationAccessoryType
    {
        None = -1,
        Torch = 0,
        DM300Standard,
        DM300HPIL,
    }

    /// <summary>
    /// Each bank is one distinct bit, so banks combine with |; for example Bank1 | Bank3 is 0x05.
    /// </summary>
    [Flags]
    internal enum LightBankEnabledFlags : byte
    {
        None = 0,
        Bank1 = 0x01,
        Bank2 = 0x02,
        Bank3 = 0x04,
        Bank4 = 0x08,
        Bank5 = 0x10,
        Bank6 = 0x20,
        Bank7 = 0x40,
        Bank8 = 0x80,
    }
}
