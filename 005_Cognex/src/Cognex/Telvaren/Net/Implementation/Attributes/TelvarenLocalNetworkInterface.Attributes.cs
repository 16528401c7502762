/*
 * Defines the command codes sent to CogNamer devices, a read-only attribute set keyed by attribute
 * type, and the device type codes. Each device type packs a family in the high byte and a model in
 * the low byte. Masking with ParentTypeMask recovers the family's Any value, and masking with
 * SubtypeMask recovers the model number.
 */
using System;
using System.Collections.Generic;

using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// Commands are numbered from 1, so the default value 0 names no command.
    /// </summary>
    public enum TelvarenCogNamerCommand
    {
        IPRequest = 0x1,
        SetNetwork = 0x2,
        FactoryReset = 0x3,
        Flash = 0x4,
        Hello = 0x5,
        Restart = 0x6,
        SetAttribute = 0x7,
        ResetAdminPassword = 0x8
    }

    /// <summary>
    /// Declared outside the CLS-compliant surface of the assembly.
    /// </summary>
    [CLSCompliant(false)]
    public interface INetworkDeviceAttributeProvider : System.Collections.Generic.IEnumerable<TelvarenNetworkDeviceAttribute>
    {
        /// <summary>
        /// Returns the attribute stored for the given type; callers can check Contains first, since
        /// the result for a type that is not present is left to the implementation.
        /// </summary>
        TelvarenNetworkDeviceAttribute this[TelvarenCogNamerAttributeType type] { get; }

        bool Contains(TelvarenCogNamerAttributeType type);
        Int32 Count { get; }
    }

    /// <summary>
    /// Example: DataMan8050Ethernet is 0x0500 + 0x11 = 0x0511; 0x0511 &amp; ParentTypeMask gives
    /// 0x0500 (DataManAny) and 0x0511 &amp; SubtypeMask gives 0x11.
    /// </summary>
    public enum TelvarenNetworkDeviceType
    {
        /// <summary>
        /// Zero matches no family; each family's Any value has a zero low byte.
        /// </summary>
        Any = 0x00,

        // InSight device types:
        InSightAny = 0x0100,
        InSight5000Series = InSightAny + 0x01,
        InSight3400 = InSightAny + 0x02,
        InSight1700SeriesWaferReader = InSightAny + 0x03,
        InSightMicroSeries = InSightAny + 0x04,
        InSightEZSeries = InSightAny + 0x05,
        InSightAdvantageEngineSeries = InSightAny + 0x06,
        InSightMicro1000LR = InSightAny + 0x07,
        InSight500Series = InSightAny + 0x08,
        InSight7000Series = InSightAny + 0x09,
        InSightReserved1 = InSightAny + 0x0A,
        InSightReserved2 = InSightAny + 0x0B,
        InSightDRAVEVIOSeries = InSightAny + 0x0C,

        // InSight emulator device types
        InSightEmulatorAny = 0x0200,
        InSightEmulatorPcHost = InSightEmulatorAny + 0x01,

        // VisionView device types:
        // Note VisionView devices discovered due to this code change (for EEPROM Reset Network settings)
        // will be responding to CogNamer IP Requests made via the TelvarenLocalNetworkInterface.SendCogNamerIPRequests()
        // and hence appear in the application's network browser.
        VisionViewAny = 0x0300,
        VisionView700 = VisionViewAny + 0x01,
        VisionViewVGA = VisionViewAny + 0x02,
        VisionViewPC = VisionViewAny + 0x03,
        VisionView700A = VisionViewAny + 0x04,
        VisionView900 = VisionViewAny + 0x05,
        VisionView1500 = VisionViewAny + 0x06,
        /// <summary>
        /// Jumps to subtype 0x10 rather than following 0x06, so 0x0307 to 0x030F have no name.
        /// </summary>
        VisionViewCE = VisionViewAny + 0x10,

        // CIO module device types:
        IOModuleAny = 0x0400,
        IOModuleCioMicro = IOModuleAny + 0x01,
        IOModuleCioMicroCC = IOModuleAny + 0x02,

        // DataMan device types:
        DataManAny = 0x0500,
        DataMan200Series = DataManAny + 0x01,
        DataMan8100Ethernet = DataManAny + 0x02,
        DataMan8100WiFi = DataManAny + 0x03,
        DataMan8500Ethernet = DataManAny + 0x04,
        DataMan8500WiFi = DataManAny + 0x05,
        DataMan500Series = DataManAny + 0x06,
        DataMan8000Series = DataManAny + 0x07,
        DataManAdvantageSeries = DataManAny + 0x08,
        DataManAT70Series = DataManAny + 0x09,
        DataMan300Series = DataManAny + 0x0A,
        DataMan8000BaseSeries = DataManAny + 0x0B,
        DataMan9500Series = DataManAny + 0x0C,

        DataMan503Series = DataManAny + 0x0D,	// DM503
        DataMan50 = DataManAny + 0x0E,	// DM50

        DataMan60 = DataManAny + 0x0F,

        /// <summary>
        /// Subtype 0x10 is skipped here, so 0x0510 has no name.
        /// </summary>
        DataMan8050Ethernet = DataManAny + 0x11,
        DataMan8050Bluetooth = DataManAny + 0x12,

        DataMan8150Ethernet = DataManAny + 0x13,
        DataMan8150Bluetooth = DataManAny + 0x14,
        DataMan8150WiFi = DataManAny + 0x15,

        DataMan8600Ethernet = DataManAny + 0x16,
        DataMan8600Bluetooth = DataManAny + 0x17,
        DataMan8600WiFi = DataManAny + 0x18,

        DataManClepar = DataManAny + 0x19,

        DataManPC = DataManAny + 0x1A,

        /// <summary>
        /// Masks for splitting a type value; they are not device types themselves.
        /// </summary>
        ParentTypeMask = 0xFF00,
        SubtypeMask = 0x00FF
    }
}
