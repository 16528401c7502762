/*
 * Lists the numeric device type codes for DataMan and related devices: the high byte names the
 * device family and the low byte, selected by SubtypeMask, names the model within it.
 */
namespace Cognex.CogNamerProvider.Client
{
    /// <summary>
    /// Enumeration describing the type of DataMan device
    /// </summary>
    internal enum CogNamerDataManDeviceType
    {
        /// <summary>
        /// Invalid is negative, so it falls outside every family range.
        /// </summary>
        Invalid = -1,
        Any = 0,
        /// <summary>
        /// Masking keeps the subtype byte, for example DataMan300Series 0x050A &amp; 0x00FF gives
        /// 0x0A, while 0x050A &amp; ~0x00FF gives the DataManAny family 0x0500.
        /// </summary>
        SubtypeMask = 0x00FF,

        /// <summary>
        /// Viper and Mantis are literal values whose high bytes are 0x0C and 0x0A, not the 0x01 of
        /// InSightAny.
        /// </summary>
        InSightAny = 0x0100,
        Viper = 0x0C01,
        Mantis = 0x0A05,

        /// <summary>
        /// Every DataMan entry adds its subtype to this base.
        /// </summary>
        DataManAny = 0x0500,
        DataManAT70Series = DataManAny + 0x0009,
        DataMan300Series = DataManAny + 0x000A,
        DataMan8000BaseSeries = DataManAny + 0x000B,
        DataMan503Series = DataManAny + 0x000D,
        DataMan50 = DataManAny + 0x000E,
        DataMan60 = DataManAny + 0x000F,
        IOB_53 = DataManAny + 0x0010,
        DataMan8050Ethernet = DataManAny + 0x0011,
        DataMan8050BlueTooth = DataManAny + 0x0012,
        DataMan8050WiFi = DataManAny + 0x0013,
        DataMan8000BaseSeriesG2 = DataManAny + 0x0014,
        DataMan260 = DataManAny + 0x0015,
        DataMan8600Ethernet = DataManAny + 0x0016,
        DataMan8600BlueTooth = DataManAny + 0x0017,
        DataMan8600WiFi = DataManAny + 0x0018,
        DataManRTM = DataManAny + 0x0019,
        DataManPC = DataManAny + 0x001A,
        DataMan360 = DataManAny + 0x001B,
        DataManAID360 = DataManAny + 0x001C,
        MX1000 = DataManAny + 0x001D,
        DataMan563 = DataManAny + 0x001F,
        MX1500 = DataManAny + 0x0020,
        DataMan470 = DataManAny + 0x0022,
        /// <summary>
        /// Declaration order does not follow numeric order, so DataMan370 (0x0526) sits before
        /// 0x0523.
        /// </summary>
        DataMan370 = DataManAny + 0x0026,
        DataMan8070Ethernet = DataManAny + 0x0023,
        DataMan8070BlueTooth = DataManAny + 0x0024,
        DataMan8070WiFi = DataManAny + 0x0025,
        MelvirixCF26 = DataManAny + 0x0027,
        MelvirixCF37 = DataManAny + 0x0028,
        DataMan8700Tethered = DataManAny + 0x0029,
        DataMan8700Wireless = DataManAny + 0x002A,
        DataMan8700Base = DataManAny + 0x002B,
        DataManCensis = DataManAny + 0x0031,
        DataMan80 = DataManAny + 0x002D,
        DataMan280 = DataManAny + 0x002E,
        DataMan80PoE = DataManAny + 0x0032,
        DataMan580 = DataManAny + 0x0030,
        DataMan380 = DataManAny + 0x0034,
        EdgeIntelligence = DataManAny + 0x002C,
    }
}
