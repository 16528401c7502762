using System;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    ///<summary>
    /// Enumeration for Network Device Type.
    ///<note>
    ///     The lower byte is the device subtype.
    ///     The 2nd byte is the device type.
    ///     The value returned from using variables of this type should always be bitwise AND'ed with the lower 16 bits, as there may be furture bytes added in the future.
    ///     All devices of the same set (e.g. InSight vs. Sentinel or VisionView) should have the same 2nd byte.
    ///</note>     
    ///</summary>
    public enum TelvarenNetworkDeviceType
    {
        /// <summary>
        /// Wildcard (matches any device/subtype)
        /// </summary>
        Any = 0x00000,

        /// <summary>
        /// In-Sight cameras
        /// </summary>
        InSightAny    = 0x00100,  //Used when discovering any In-Sight device
        /// <summary>
        /// Each family member is its parent "Any" value plus a subtype in the low byte, e.g.
        /// InSightAny 0x100 + 1 = 0x101, so the value masked with ParentTypeMask gives back 0x100.
        /// </summary>
        InSight5000Series = InSightAny + 1,
        InSight3400   = InSightAny + 2,
        InSight1700SeriesWaferReader = InSightAny + 3,
        InSightMicroSeries = InSightAny + 4,
        InSightEZSeries = InSightAny + 5,
        InSightAdvantageEngineSeries = InSightAny + 6,
        InSightMicro1000LR = InSightAny + 7,
        InSight500Series   = InSightAny + 8,
        InSight7000Series  = InSightAny + 9,
        /// <summary>
        /// Values are matched by number, so existing entries keep their values and retired ones
        /// stay as placeholders rather than being renumbered.
        /// </summary>
        InSightReserved1   = InSightAny + 10, // Needed since we can't remove an item, and keep the same value.
        InSightReserved2   = InSightAny + 11, // Needed since we can't remove an item, and keep the same value.
        InSightDRAVEVIOSeries = InSightAny + 12,
        InSightEZ700Series = InSightAny + 13,
        [Obsolete]
        InSightVCSeries = InSightAny + 14,
        InSightMotoSightSeries = InSightAny + 15,
        /// <summary>
        /// Subtypes 16 and 17 are not assigned in this family, so the next value continues at 18.
        /// </summary>
        InSight8000Series = InSightAny + 18,        //VSG which is really an 8600 with a 2000 series env
        InSight2000Series = InSightAny + 19,
        InSight7000G2Series = InSightAny + 20,
        InSight2KLinescanSeries = InSightAny + 21,
        InSightVS20Series = InSightAny + 22,
        InSightVS70Series = InSightAny + 23,
        InSightVS80Series = InSightAny + 24,
        InSightGss2000 = InSightAny + 25,           // used for Mover Guidance System
        InSightGss8000 = InSightAny + 26,           // used for Mover Guidance System
        InSight8500Series = InSightAny + 27,

        /// <summary>
        /// In-Sight Emulators
        /// </summary>
        InSightEmulatorAny    = 0x00200, //Used when discovering any In-Sight emulator
        InSightEmulatorPcHost = InSightEmulatorAny + 1,

        /// <summary>
        /// VisionView Devices
        /// </summary>
        VisionViewAny               = 0x00300, //Used when discovering any VisionView device
        VisionView700               = VisionViewAny + 1,
        VisionViewVGA               = VisionViewAny + 2,
        VisionViewPC                = VisionViewAny + 3,
        VisionView700A              = VisionViewAny + 4,
        VisionView900               = VisionViewAny + 5,
        VisionView1500              = VisionViewAny + 6,
        VisionViewVC                = VisionViewAny + 7,
        
        /// <summary>
        /// Shares the VisionView type byte 0x03 but has subtype 0x10, so masking with
        /// ParentTypeMask still yields VisionViewAny.
        /// </summary>
        VisionViewCE   = 0x00310, //Used when discovering any VisionView CE device any "DisplayVC" is a VisionView CE thick client
        
        /// <summary>
        /// IO Module Devices
        /// </summary>
        IOModuleAny      = 0x00400, //Used when discovering any IO Module
        IOModuleCioMicro = IOModuleAny + 1,
        IOModuleCioMicroCC = IOModuleAny + 2,
            
        /// <summary>
        /// DataMan Devices
        /// </summary>
        DataManAny      = 0x00500, //Used when discovering any DataMan
        DataMan200Series = DataManAny + 1,
        DataMan8100Ethernet   = DataManAny + 2,
        DataMan8100WiFi       = DataManAny + 3,
        DataMan8500Ethernet   = DataManAny + 4,
        DataMan8500WiFi       = DataManAny + 5,
        DataMan500Series = DataManAny + 6,
        DataMan8000Series = DataManAny + 7,
        DataManAdvantageSeries = DataManAny + 8,
        DataManAT70Series = DataManAny + 9,
        DataMan300Series = DataManAny + 10,
        DataMan8000BaseSeries = DataManAny + 11,
        DataMan9500Series = DataManAny + 12,
        DataMan503Series = DataManAny + 13,
        DataMan50 = DataManAny + 14,
        DataMan60 = DataManAny + 15,
        /// <summary>
        /// Subtypes 16 and 21 are not assigned in the DataMan family.
        /// </summary>
        DataMan8050Ethernet   = DataManAny + 17,
        DataMan8050Bluetooth  = DataManAny + 18,
        DataMan8050WiFi       = DataManAny + 19,
        DataMan8000BaseG2 = DataManAny + 20,
        DataMan8600Ethernet   = DataManAny + 22,
        DataMan8600Bluetooth  = DataManAny + 23,
        DataMan8600WiFi       = DataManAny + 24,
        DataManClepar         = DataManAny + 25,
        DataManPC = DataManAny + 26,

        /// <summary>
        /// AT70 Devices
        /// </summary>
        AT70DiagnosticsModeAny  = 0x00900, //Used when discovering any AT70 in diagnostics mode
        AT70DiagnosticsMode     = AT70DiagnosticsModeAny + 1,

        /// <summary>
        /// ArmyAnt Devices and Cameras
        /// </summary>
        ArmyAntControllerAny    = 0x00a00, //Used when discovering any ArmyAnt controller (as opposed to wired camera)
        ArmyAntRhinoController  = ArmyAntControllerAny + 1,
        /// <summary>
        /// Cameras have their own type byte 0x0B, apart from controllers at 0x0A, so a parent-type
        /// match on one never includes the other.
        /// </summary>
        ArmyAntCameraAny        = 0x00B00, //Used when discovering any ArmyAnt camera
        ArmyAntMicroGSeries     = ArmyAntCameraAny + 1,

        /// <summary>
        /// Masks
        /// </summary>
        ParentTypeMask          = 0xFF00,
        /// <summary>
        /// Value &amp; SubtypeMask gives the model within a family; a result of zero means the
        /// family wildcard itself.
        /// </summary>
        SubtypeMask             = 0x00FF
    };
}
