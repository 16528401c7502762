/*
 * Reads a device ID from the native GetDeviceUniqueID export of coredll.dll, builds an anchor file
 * path from a stored folder, and answers license queries with fixed results (null activations,
 * true for any feature, an empty feature list). FeatureAPI and ProcessStatusAPI lay out native
 * structures with fixed-size byte buffers, and Feature converts a FeatureAPI into managed strings.
 * CreateFeatureAPI builds a FeatureAPI whose buffers have the sizes the marshaler expects.
 * Activations and Activation describe an XML shape for XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml.Serialization;

namespace Cognex.VisionView.Platform
{
    internal static class LicenseApi
    {
        private const string AnchorFileName = "as";
        private static string _path;
        private static string _uniqueId;
        private static Version _version;
        private static bool _rtcEnabled = false;

        /// <summary>
        /// Bound at first call, so where coredll.dll or this export is absent the call throws, and
        /// GetDeviceID catches that.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetDeviceUniqueID")]
        private static extern int GetDeviceUniqueID([In, Out] byte[] appdata, int cbApplictionData, int dwDeviceIDVersion, [In, Out] byte[] deviceIDOuput, out uint pcbDeviceIDOutput);

        public static string AnchorFilePath
        {
            get
            {
                // Appends "-0" to the anchor name, so a _path of "\Flash" yields "\Flash\as-0";
                // Path.Combine throws if _path is null.
                return Path.Combine(_path, AnchorFileName + "-0");
            }
        }

        public static void Configure(string path, string uniqueId, Version ver, bool rtcEnabled)
        {
        }

        public static void Shutdown()
        {
        }

        public static byte[] GetDeviceID(string appString)
        {
            // UTF-16 gives two bytes per character, so "App" is passed as 6 bytes of application
            // data together with that byte count.
            byte[] appData = Encoding.Unicode.GetBytes(appString);
            int appDataLength = appData.Length;
            // The output buffer is fixed at 20 bytes, and the caller receives the full 20-byte
            // array whatever length or return code the native call reports.
            byte[] deviceId = new byte[20];
            try
            {
                uint deviceIdLength = 20;
                GetDeviceUniqueID(appData, appDataLength, 1, deviceId, out deviceIdLength);
            }
            catch
            {
                // Any exception from the native call, such as a missing library, makes the result
                // null instead of propagating, so callers must check for null.
                deviceId = null;
            }
            return deviceId;
        }

        public static Activations GetActivations()
        {
            Activations activations = null;
            return activations;
        }

        public static bool IsLicensed(string feature)
        {
            return true;
        }

        public static List<Feature> GetInstalledLicenses()
        {
            List<Feature> features = new List<Feature>(0);
            return features;
        }

        /// <summary>
        /// XmlSerializer maps the Activation array to repeated Activation elements directly under
        /// the root, with no wrapper element.
        /// </summary>
        [XmlRoot]
        public sealed class Activations
        {
            [XmlElement]
            public Activation[] Activation;
        }

        public sealed class Activation
        {
            [XmlElement]
            public string ID;
            [XmlElement]
            public string Product;
        }

        /// <summary>
        /// Field order and SizeConst values fix the native layout, and the byte arrays must already
        /// have these lengths when the struct is marshaled.
        /// </summary>
        public struct FeatureAPI
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint index;
            [MarshalAs(UnmanagedType.I4)]
            public int acqStatus;
            [MarshalAs(UnmanagedType.I4)]
            public int srvStatus;
            [MarshalAs(UnmanagedType.U4)]
            public uint count;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] version;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] expirationDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] vendorString;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] issuer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] issuedDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] notice;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] serialNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] startDate;
        }

        public struct ProcessStatusAPI
        {
            [MarshalAs(UnmanagedType.I4)]
            public int Code;
            /// <summary>
            /// Status and Message stay raw pointers, so reading what they point to needs explicit
            /// marshaling by the caller.
            /// </summary>
            public IntPtr Status;
            public IntPtr Message;
        }
    }

    #region Managed Feature

    internal sealed class Feature
    {
        public uint Index;
        public int AcqStatus;
        public int SrvStatus;
        public uint Count;
        public string Name;
        public string Version;
        public string ExpirationDate;
        public string VendorString;
        public string Issuer;
        public string IssuedDate;
        public string Notice;
        public string SerialNumber;
        public string StartDate;

        /// <summary>
        /// Produces a zeroed FeatureAPI whose buffers match each field's SizeConst, ready to be
        /// passed to native code for filling.
        /// </summary>
        public static LicenseApi.FeatureAPI CreateFeatureAPI()
        {
            return new LicenseApi.FeatureAPI
            {
                index = 0,
                acqStatus = 0,
                srvStatus = 0,
                count = 0,
                name = new byte[64],
                version = new byte[64],
                expirationDate = new byte[64],
                vendorString = new byte[256],
                issuer = new byte[256],
                issuedDate = new byte[64],
                notice = new byte[256],
                serialNumber = new byte[256],
                startDate = new byte[64],
            };
        }

        /// <summary>
        /// Decodes each whole buffer rather than stopping at the first zero byte, so a name "ABC"
        /// in the 64-byte buffer becomes a 64-character string ending in 61 '\0' characters;
        /// callers that compare or display these strings must trim them.
        /// </summary>
        public static Feature GetFeature(LicenseApi.FeatureAPI feature)
        {
            return new Feature
            {
                Index = feature.index,
                AcqStatus = feature.acqStatus,
                SrvStatus = feature.srvStatus,
                Count = feature.count,
                Name = Encoding.UTF8.GetString(feature.name, 0, feature.name.Length),
                Version = Encoding.UTF8.GetString(feature.version, 0, feature.version.Length),
                ExpirationDate = Encoding.UTF8.GetString(feature.expirationDate, 0, feature.expirationDate.Length),
                VendorString = Encoding.UTF8.GetString(feature.vendorString, 0, feature.vendorString.Length),
                Issuer = Encoding.UTF8.GetString(feature.issuer, 0, feature.issuer.Length),
                IssuedDate = Encoding.UTF8.GetString(feature.issuedDate, 0, feature.issuedDate.Length),
                Notice = Encoding.UTF8.GetString(feature.notice, 0, feature.notice.Length),
                SerialNumber = Encoding.UTF8.GetString(feature.serialNumber, 0, feature.serialNumber.Length),
                StartDate = Encoding.UTF8.GetString(feature.startDate, 0, feature.startDate.Length),
            };
        }
    }

    #endregion
}
