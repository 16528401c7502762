/*
 * Classifies discovered CogNamer devices by model, series and family through stateless extension
 * predicates. Most checks compare device.Type with one enum value, test family bits with HasFlag,
 * or mask Type with 0xFF00 and compare its high byte. Some checks combine the type with the
 * application id that ApplicationId reads from device attribute 46, which separates controllers,
 * emulators and profilers by what they run. The public predicates are built from the private
 * helpers near the end. None of them keeps state, so they can be called in any order.
 */
using System;
using System.Net;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;

namespace Cognex.CogNamerProvider.Client
{
    internal static class CogNamerDeviceExtensions
    {
        #region Specific model filters

        public static bool IsIS3D_A1000Controller(this CogNamerDevice device)
            => device.Type == CogNamerNetworkDeviceType.IS3D_A1000Controller;

#pragma warning disable S101 // Types should be named in PascalCase
        public static bool IsIS3D_L4000Controller(this CogNamerDevice device)
            => device.Type == CogNamerNetworkDeviceType.IS3DL4000Controller;
#pragma warning restore S101 // Types should be named in PascalCase

        #endregion

        #region Indirect filters

        /// <summary>
        /// Filters only out the InSight 3D or 2D multi camera controller, including those from the MXU series.
        /// </summary>
        public static bool IsMultiCamController(this CogNamerDevice device)
            => device.IsInSightController() && device.IsMultiCamApplication();

        public static bool IsSoftwareController(this CogNamerDevice device)
            => device.Type == CogNamerNetworkDeviceType.InSightSoftwareController;

        /// <summary>
        /// Filters out the InSight 2D emulator and the InSight multi-camera software controller.
        /// </summary>
        public static bool IsEmulator(this CogNamerDevice device)
        {
            // Attribute 46 is zero-padded to four bytes and read as an Int32. A missing attribute,
            // or one longer than four bytes, gives 0, which matches neither 3 nor 4.
            int applicationId = device.ApplicationId();
            return applicationId == 3 || applicationId == 4;
        }

        /// <summary>
        /// Needs the exact 2D or 3D InSight controller type, not just the controller family bits,
        /// plus application id 64 from attribute 46.
        /// </summary>
        public static bool IsProfilerController(this CogNamerDevice device)
            => device.IsInSightController() && device.IsProfilerApplication();

        public static bool IsStarfish(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSightStarfish;
        public static bool Is2800(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSight2800;

        /// <summary>
        /// Compares only bits 8 to 15 of Type through BelongsToFamily, so any type with the same
        /// high byte matches. IsVisionViewWebHDMI below needs the exact enum value instead.
        /// </summary>
        public static bool IsVisionViewWebAny(this CogNamerDevice device) => device.BelongsToFamily(CogNamerNetworkDeviceType.VisionViewWeb);
        public static bool IsVisionViewWebHDMI(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.VisionViewWeb_HDMI;

        public static bool IsAT180(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.SmartSensorsAT180;
        public static bool Is3800(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.SmartSensors3800;

        public static bool IsAdvantage(this CogNamerDevice device)
            => device.IsInSightAny() && device.IsAdvantageEngineSeries();

        /// <summary>
        /// Both tests must pass: every InSight2dLiger bit must be set in Type, and Type must equal
        /// InSight2800 exactly.
        /// </summary>
        public static bool IsInSight2800(this CogNamerDevice device)
            => device.IsInSight2dLigerAny() && device.Is2800();

        public static bool IsInSight5000(this CogNamerDevice device)
            => device.IsInSightAny() && device.Is5000Series();

        public static bool IsInSight7000(this CogNamerDevice device)
            => device.IsInSightAny() && device.Is7000Series();

        /// <summary>
        /// There are two routes. The first is a single-camera InSight7000HDSingle type inside the
        /// InSight family. The second is a controller-family device running the multi-camera
        /// application (id 65 or 0) whose type also carries the InSightSC2d bits and is exactly
        /// InSight7000HDCamera.
        /// </summary>
        public static bool IsInSight7000Gen2(this CogNamerDevice device)
            => (device.IsInSightAny() && device.Is7500Series()) ||
               (device.IsInSightControllerAny() && device.IsMultiCamApplication() && device.IsInSightControllerCameraAny() && device.Is7800SeriesCamera());

        /// <summary>
        /// The first branch accepts the EZ, Micro and 8400 single types within the InSight family.
        /// The second branch accepts a controller-family device with a multi-camera application id
        /// whose type is exactly InSight2dHDControllerCamera.
        /// </summary>
        public static bool IsInSight8000(this CogNamerDevice device)
            => (device.IsInSightAny() && (device.IsEZSeries() || device.IsMicroSeries() || device.Is8400Series())) ||
               (device.IsInSightControllerAny() && device.IsMultiCamApplication() && device.IsController8000SeriesCamera());

        public static bool IsInSight9000(this CogNamerDevice device)
            => device.IsInSightAny() && device.Is9000Series();



        #endregion

        #region Group filters

        /// <summary>
        /// Filters InSight 2D Controllers and InSight 3D Controllers.
        /// </summary>
        public static bool IsInSightControllerAny(this CogNamerDevice device)
            => device.Type.HasFlag(CogNamerNetworkDeviceType.InSightControllerFamily);

        /// <summary>
        /// Reads application id 64 from attribute 46. A device without that attribute reads as 0
        /// and fails this check.
        /// </summary>
        public static bool IsProfilerApplication(this CogNamerDevice device)
            => device.ApplicationId() == 64;

        /// <summary>
        /// Filters InSight Single and Multi Camera devices and software controllers.
        /// </summary>
        public static bool IsInSightAny(this CogNamerDevice device)
            => device.Type.HasFlag(CogNamerNetworkDeviceType.InSightFamily);

        /// <summary>
        /// HasFlag returns true only when every bit of the group value is also set in Type. These
        /// group filters therefore accept any type whose value contains the group bits, not only
        /// the group value itself.
        /// </summary>
        public static bool IsInSightControllerCameraAny(this CogNamerDevice device)
            => device.Type.HasFlag(CogNamerNetworkDeviceType.InSightSC2d);

        public static bool IsInSight2dLigerAny(this CogNamerDevice device)
            => device.Type.HasFlag(CogNamerNetworkDeviceType.InSight2dLiger);

        public static bool IsInSightSoftwareController(this CogNamerDevice device)
            => device.Type.HasFlag(CogNamerNetworkDeviceType.InSightSoftwareController);

        public static bool IsInSight2dAny(this CogNamerDevice device)
            => device.Type.HasFlag(CogNamerNetworkDeviceType.InSight2dFamily);

        public static bool InSight3dAny(this CogNamerDevice device)
            => device.Type.HasFlag(CogNamerNetworkDeviceType.InSight3D);

        public static bool IsVisionViewAny(this CogNamerDevice device) => device.Type.HasFlag(CogNamerNetworkDeviceType.VisionViewFamily);

        public static bool IsSmartSensorsAny(this CogNamerDevice device) => device.Type.HasFlag(CogNamerNetworkDeviceType.SmartSensorsFamily);

        #endregion

        #region Others filters

        /// <summary>
        /// A null LocalInterface gives false. Otherwise IPAddress.Equals compares it with the given
        /// address.
        /// </summary>
        public static bool WasDiscoveredThrough(this CogNamerDevice device, IPAddress address)
            => device.LocalInterface?.Equals(address) ?? false;

        public static bool IsDataMan(this CogNamerDevice device)
        {
            // 0xFF00 keeps only bits 8 to 15 of Type, so the low byte is ignored. For example,
            // 0x1234 becomes 0x1200, which is then compared with DM.
            const CogNamerNetworkDeviceType mask = (CogNamerNetworkDeviceType)0xFF00;
            return (device.Type & mask) == CogNamerNetworkDeviceType.DM;
        }

        public static bool IsSmartSensors(this CogNamerDevice device)
        {
            const CogNamerNetworkDeviceType mask = (CogNamerNetworkDeviceType)0xFF00;
            // Uses the same high-byte test as IsDataMan. Unlike the HasFlag check in
            // IsSmartSensorsAny, the masked byte must equal SmartSensorsFamily exactly.
            return (device.Type & mask) == CogNamerNetworkDeviceType.SmartSensorsFamily;
        }

        public static bool IsWaferID(this CogNamerDevice device)
        {
            const CogNamerNetworkDeviceType mask = (CogNamerNetworkDeviceType)0xFF00;
            // Uses the same high-byte comparison as IsDataMan, this time against WaferIDFamily.
            return (device.Type & mask) == CogNamerNetworkDeviceType.WaferIDFamily;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Only these two exact types count. Other controller-family types fail here even though
        /// IsInSightControllerAny accepts them.
        /// </summary>
        private static bool IsInSightController(this CogNamerDevice device)
            => device.Type == CogNamerNetworkDeviceType.InSight2dController || device.Type == CogNamerNetworkDeviceType.InSight3dController;

        private static bool IsMultiCamApplication(this CogNamerDevice device)
        {
            // Attribute 46 resolves to 0 both when its value is 0 and when it is absent or too
            // long, and this check accepts 0.
            int applicationId = device.ApplicationId();

            // 65 is In-Sight Explorer's number for MXU Multi-camera controllers
            // 0 is the number for InSight 3D Vision Controllers
            return applicationId == 65 || applicationId == 0;
        }

        /// <summary>
        /// Returns the InSight application id (device attribute 46), 
        /// or 0 if the device doesn't have that attribute. 
        /// </summary>
        private static int ApplicationId(this CogNamerDevice device)
        {
            // The raw bytes of attribute 46 are used only if they pass the null and length test
            // below.
            var bytes = device.GetDeviceSpecificAttribute(46);

            // More than four bytes cannot fit in an Int32, so such values fall through to 0.
            if (bytes != null && bytes.Length <= 4)
            {
                var buff = new byte[4];
                // Copying into a zeroed four-byte buffer pads short values at the high indices.
                // For example, the single byte 0x41 becomes {0x41,0,0,0}, which BitConverter reads
                // as 65 on a little-endian machine.
                bytes.CopyTo(buff, 0);

                return BitConverter.ToInt32(buff, 0);
            }
            return 0;
        }


        #region Group filters Helpers

        /// <summary>
        /// Each helper below is an exact Type comparison. The public series filters pair these
        /// helpers with a family-bit check.
        /// </summary>
        private static bool IsAdvantageEngineSeries(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSightAdvantageEngine;
        private static bool Is5000Series(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSight5000Single;
        private static bool Is7000Series(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSight7000Single;
        private static bool Is7500Series(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSight7000HDSingle;
        private static bool Is7800SeriesCamera(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSight7000HDCamera;
        private static bool IsEZSeries(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSightEZ;
        private static bool IsMicroSeries(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSightMicro;
        private static bool Is8400Series(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSight8400Single;
        private static bool Is9000Series(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSight9000Single;
        private static bool IsController8000SeriesCamera(this CogNamerDevice device) => device.Type == CogNamerNetworkDeviceType.InSight2dHDControllerCamera;
        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Just a helper. The HighByte is the first 1 in the 10xx
        /// We will consider it the Family Type. 
        /// </summary>
        /// <param name="device"></param>
        /// <param name="deviceFamily"></param>
        /// <returns></returns>
        private static bool BelongsToFamily(this CogNamerDevice device, CogNamerNetworkDeviceType deviceFamily)
            => (((int)device.Type) & 0xFF00) == ((int)deviceFamily);

        #endregion
    }
}
