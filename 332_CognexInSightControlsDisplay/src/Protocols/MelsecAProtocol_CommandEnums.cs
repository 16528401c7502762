/*
 * Enumerates the device types, data formats, scanner destination modules and address number bases
 * used by a Melsec protocol. Several of these enums hold None at 0 and Unknown as a separate
 * marker, so a zeroed value differs from one that could not be recognized.
 */
using System;

namespace Cognex.InSight.Controls.Display.Protocols
{
    public enum MelsecDeviceType
    {
        /// <summary>
        /// The members after None count up from 1, so CounterValue is 12 and Unknown is 13.
        /// </summary>
        None = 0,

        InputRelay,         // X
        OutputRelay,        // Y
        InternalRelay,      // M
        LatchRelay,         // L
        Annunciator,        // F
        LinkRelay,          // B
        DataRegister,       // D
        LinkRegister,       // W
        FileBlockRegister,  // R
        FileRegister,       // ZR
        TimerValue,         // TN
        CounterValue,        // CN

        Unknown
    }

    public enum MelsecDataFormat
    {
        Bit = 0x01,
        Word = 0x08,
        None = 0,

        Unknown = -1
    }

    public enum MCProtocolScannerDestinationModuleType
    {
        LocalStation        = 1023,
        ControlSystemCPU    = 976,
        StandbySystemCPU    = 977,
        SystemACPU          = 978,
        SystemBCPU          = 979,
        CPU1                = 992,
        CPU2                = 993,
        CPU3                = 994,
        CPU4                = 995
    }

    public enum MelsecAddressUnits
    {
        /// <summary>
        /// Each value equals its number base: Hex is 16 and Decimal is 10.
        /// </summary>
        Hex = 0x10,
        Decimal = 0x0A,

        None = 0,

        Unknown = -1
    }
}
