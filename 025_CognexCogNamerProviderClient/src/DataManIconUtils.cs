/*
 * Resolves an icon name for a DataMan device in two stages. GetIcon reinterprets device.Type as a
 * CogNamerDataManDeviceType, finds the first table row that lists that value, and takes the row's
 * normalized key. GetImageFromDeviceType then maps the key to an icon name, using the model number
 * for DM8700 only. Any miss, or any exception in the lookup, gives null. Table keys and switch
 * labels must match as strings; a key the switch lacks also yields null.
 */
using System.Linq;
using Cognex.CogNamer.Client;

namespace Cognex.CogNamerProvider.Client
{
    internal static class DataManIconUtils
    {
        /// <summary>
        /// Lookup is by enum value, not by key. One key can therefore sit on several rows, as
        /// DM8050, DM8600, DM8070 and DM8700 do for their variants, and one row can list several
        /// values, as DM80 does. Row order matters only if an enum value appears twice, because
        /// FirstOrDefault takes the first row containing it.
        /// </summary>
        private static DeviceTypeItem[] _deviceTypeDictionary = new[]
        {
			// New, normalized keys
			new DeviceTypeItem("DM8000Base", new[] { CogNamerDataManDeviceType.DataMan8000BaseSeries }),
            new DeviceTypeItem("DM300", new[] { CogNamerDataManDeviceType.DataMan300Series }),
            new DeviceTypeItem("DM360", new[] { CogNamerDataManDeviceType.DataMan360 }),
            new DeviceTypeItem("AID360", new[] { CogNamerDataManDeviceType.DataManAID360 }),
            new DeviceTypeItem("DM503", new[] { CogNamerDataManDeviceType.DataMan503Series }),
            new DeviceTypeItem("AT70", new[] { CogNamerDataManDeviceType.DataManAT70Series }),
            new DeviceTypeItem("DM50", new[] { CogNamerDataManDeviceType.DataMan50}),
            new DeviceTypeItem("DM60", new[] { CogNamerDataManDeviceType.DataMan60}),
            new DeviceTypeItem("DM8050", new[] { CogNamerDataManDeviceType.DataMan8050BlueTooth }),
            new DeviceTypeItem("DM8050", new[] { CogNamerDataManDeviceType.DataMan8050Ethernet }),
            new DeviceTypeItem("DM8050", new[] { CogNamerDataManDeviceType.DataMan8050WiFi }),
            new DeviceTypeItem("DM8000BaseBT", new[] { CogNamerDataManDeviceType.DataMan8000BaseSeriesG2 }),
            new DeviceTypeItem("DM8600", new[] { CogNamerDataManDeviceType.DataMan8600BlueTooth }),
            new DeviceTypeItem("DM8600", new[] { CogNamerDataManDeviceType.DataMan8600Ethernet }),
            new DeviceTypeItem("DM8600", new[] { CogNamerDataManDeviceType.DataMan8600WiFi }),
            new DeviceTypeItem("DM260", new[] { CogNamerDataManDeviceType.DataMan260 }),
            new DeviceTypeItem("CF26",new[] { CogNamerDataManDeviceType.MelvirixCF26} ),
            new DeviceTypeItem("CF37",new[] { CogNamerDataManDeviceType.MelvirixCF37}),
            new DeviceTypeItem("MX-1000",new[] { CogNamerDataManDeviceType.MX1000} ),
            new DeviceTypeItem("DM563",new[] { CogNamerDataManDeviceType.DataMan563} ),
            new DeviceTypeItem("MX-1500",new[] { CogNamerDataManDeviceType.MX1500} ),
            new DeviceTypeItem("DM470", new[] { CogNamerDataManDeviceType.DataMan470 }),
            new DeviceTypeItem("DM370", new[] { CogNamerDataManDeviceType.DataMan370 }),
            new DeviceTypeItem("DM8070", new[] { CogNamerDataManDeviceType.DataMan8070BlueTooth }),
            new DeviceTypeItem("DM8070", new[] { CogNamerDataManDeviceType.DataMan8070Ethernet }),
            new DeviceTypeItem("DM8070", new[] { CogNamerDataManDeviceType.DataMan8070WiFi }),
            new DeviceTypeItem("DM8700", new[] { CogNamerDataManDeviceType.DataMan8700Tethered }),
            new DeviceTypeItem("DM8700", new[] { CogNamerDataManDeviceType.DataMan8700Wireless }),
            new DeviceTypeItem("DM8700Base", new[] { CogNamerDataManDeviceType.DataMan8700Base }),
            new DeviceTypeItem("DM-CT2", new[] { CogNamerDataManDeviceType.DataManCensis }),
            new DeviceTypeItem("DM80", new[] { CogNamerDataManDeviceType.DataMan80, CogNamerDataManDeviceType.DataMan80PoE }),
            new DeviceTypeItem("DM280", new[] { CogNamerDataManDeviceType.DataMan280 }),
            new DeviceTypeItem("DM580", new[] { CogNamerDataManDeviceType.DataMan580 }),
            new DeviceTypeItem("DM380", new[] { CogNamerDataManDeviceType.DataMan380 }),
            new DeviceTypeItem("EI", new[] { CogNamerDataManDeviceType.EdgeIntelligence }), 
        };

        /// <summary>
        /// Keys without a case, including null, reach the default branch and return null. Several
        /// keys share one icon: DM8000Base and DM8000BaseBT both give DM8000base, and MX-1000,
        /// MX-1500 and MXSeries give MX1000. Some icon names differ from their key, such as DM8070
        /// giving DM8072 and EI giving EdgeIntelligence.
        /// </summary>
        private static string GetImageFromDeviceType(string deviceType, string deviceModel)
        {
            switch (deviceType)
            {
                case "DM50":
                    return "DM50";
                case "DM60":
                case "DM62":
                    return "DM60";
                case "DM100":
                    return "DM100";
                case "DM150":
                case "DM152":
                    return "DM150";
                case "DM200":
                    return "DM200";
                case "DM260":
                case "DM262":
                    return "DM260";
                case "DM80":
                    return "DM80";
                case "DM280":
                    return "DM280";
                case "DM300":
                case "DM302":
                case "DM303":
                    return "DM300";
                case "DM360":
                case "DM362":
                case "DM363":
                    return "DM360";
                case "DM500":
                    return "DM500";
                case "DM503":
                    return "DM503";
                case "DM700":
                    return "DM700";
                case "DM8000Base":
                case "DM8000BaseBT":
                    return "DM8000base";
                case "DM8000":
                    return "DM8000";
                case "DM8050":
                    return "DM8050";
                case "DM8070":
                    return "DM8072";
                case "DM8072V":
                    return "DM8072V";
                case "DM8100":
                case "DM8120":
                case "DM8500":
                case "DM8520":
                    return "DM8000";
                case "DM8600":
                    return "DM8600";
                case "MX-1000":
                case "MX-1500":
                case "MXSeries":
                    return "MX1000";
                case "DM9500":
                    return "DM9500";
                case "AT70":
                    return "AT70";
                case "AID360":
                case "AID362":
                case "AID363":
                    return "AID360";
                case "EI":
                    return "EdgeIntelligence";
                case "DataManPC":
                    return "DMPC";
                case "DMAE50":
                    return "DMAE50";
                case "DMPC":
                    return "netdevice";
                case "DM70":
                    return "DM70";
                case "InSight5000":
                    return "IS_5000"; //fallback
                case "InSightMicro":
                    return "IS_MICRO"; //fallback
                case "InSight7000":
                    return "IS_7000"; //fallback
                case "InSight500":
                    return "IS_500"; //fallback
                case "InSight2000":
                    return "IS_2000"; //fallback
                case "A1000":
                    return "A1000";
                case "Vision Controller":
                    return "Mantis";
                case "DM470":
                    return "DM470";
                case "DM370":
                    return "DM370";
                case "CF26":
                    return "CF26";
                case "CF37":
                    return "CF37";
                case "DMA-EZCCM-001":
                    return "DMA_EZCCM_001";
                case "EZCCM-DM"://covering both family 
                    return "DM50";
                case "DM8700":
                    // Only the DM8700 key looks at deviceModel. HD, LX and DQ get their own icons,
                    // while DX, any other model string and a null model all give DM8700.
                    switch(deviceModel)
                    {
                        case "DM8700HD":
                            return "DM8700HD";
                        case "DM8700LX":
                            return "DM8700LX";
                        case "DM8700DQ":
                            return "DM8700DQ";
                        case "DM8700DX":
                            return "DM8700";
                        default:
                            return "DM8700"; 
                    }
                case "DM-CT2":
                    return "DM8700_DM_CT2";
                case "DM8700Base":
                    return "DM8700base";
                case "DM580":
                    return "DM580";
                case "DM380":
                    return "DM380";
                default:
                    return null;
            }
        }

        /// <summary>
        /// This method never throws. A missing table row returns null, and so does any exception
        /// raised during the lookup, for example from a null device.
        /// </summary>
        public static string GetIcon(CogNamerDevice device)
        {
            try
            {
                // The device Type cast to the DataMan type enum.
                CogNamerDataManDeviceType dataManType = (CogNamerDataManDeviceType)device.Type;
                // Example: a device whose Type value equals DataMan8600WiFi matches the DM8600
                // row, and GetImageFromDeviceType then returns DM8600. The cast keeps the raw
                // number, so a Type with no DataMan counterpart simply finds no row.
                DeviceTypeItem dataManItem = _deviceTypeDictionary.FirstOrDefault(x => x.cognamerTypes.Contains(dataManType));
                // ModelNumber affects the result only on the DM8700 branch of
                // GetImageFromDeviceType.
                return dataManItem == null ? (string)null : GetImageFromDeviceType(dataManItem.deviceType, device.ModelNumber);
            }
            catch
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Pairs one normalized key with the DataMan enum values that share it. Both fields are set
    /// once, in the constructor.
    /// </summary>
    internal class DeviceTypeItem
    {
        public readonly string deviceType;
        public readonly CogNamerDataManDeviceType[] cognamerTypes;

        public DeviceTypeItem(string deviceType, CogNamerDataManDeviceType[] cognamerTypes)
        {
            this.deviceType = deviceType;
            this.cognamerTypes = cognamerTypes;
        }
    }
}
