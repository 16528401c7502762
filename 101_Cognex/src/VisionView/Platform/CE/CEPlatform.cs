/*
 * Builds the record that announces this device on the network. It reads the model, description,
 * version and adapter list from the platform API, and registers two services on consecutive ports.
 * The MAC address of the first adapter becomes the serial number.
 */
using System.Collections.Generic;

using System.Runtime.InteropServices;

using Cognex.VisionView.Platform.CogNamerApi;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.VisionView.Platform.CE
{
    internal sealed class CEPlatform
    {
        public static CogNamerDevice CreateDeviceSettings(int dsspPort)
        {
            PlatformAPI pAPI = new PlatformAPI();

            // The adapter list keeps the platform API's order, and element 0 is later taken as the
            // device identity.
            List<NetworkSettings> networkSettings = pAPI.CreateSettings();

            List<CogNamerDeviceService> services = new List<CogNamerDeviceService>();
            // The licensing service listens one port above the web-service port; for example,
            // dsspPort 80 gives services on 80 and 81.
            services.Add(new CogNamerDeviceService("http.dssp", dsspPort));
            services.Add(new CogNamerDeviceService("NamedLicensing", dsspPort + 1));

            string model = pAPI.Model;
            string description = pAPI.Description;
            string devVersion = pAPI.DeviceVersion;
            // The type name string and the integer cast passed below come from the same enum
            // member, so the two device-type fields agree.
            string deviceType = TelvarenNetworkDeviceType.VisionView.ToString();
            // Uses the first adapter's MAC address as the serial number; an empty list makes this
            // indexing throw.
            string serialNum = networkSettings[0].MacAddress;

            CogNamerDevice devInfo = new CogNamerDevice(serialNum,                          // In MAC value
                                                        model,                              // In Model name
                                                        deviceType,                         // In Device type
                                                        (int)TelvarenNetworkDeviceType.VisionView,   // In Device type (int)
                                                        (int)TelvarenNetworkProductLine.Vision,      // In Product Line
                                                        (int)TelvarenNetworkProductFamily.VisionView,// In Product Family
                                                        "",                                 // manufactureName, //  Ignored
                                                        devVersion,                         // In HW version
                                                        "",                                 // mfgDataString, //  Ignored
                                                        description,                        // In Friendly name
                                                        services,                           // In Services
                                                        networkSettings);                   // In NetSettings
            return devInfo;
        }
    }
}
