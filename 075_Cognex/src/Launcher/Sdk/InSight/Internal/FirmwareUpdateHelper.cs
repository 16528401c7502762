/*
 * Wraps the native InSight firmware-update library for the rest of the SDK: it declares the
 * marshalled structs and entry points and converts native version data into System.Version values.
 * Initialize loads the DLL through NativeDll and starts the native library with a logging
 * callback. Cleanup reverses this, calling Deinit before the DLL is freed. The other methods each
 * make one blocking native call. Some of them turn failure codes into exceptions through
 * ErrorCodeToException, while LookupMinVersion, UpdateSupported and ReadPackageHeader report
 * failure as a sentinel version, false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NativeDll = Cognex.InSight.FirmwareUpdate.Internal.NativeDll;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    internal static class FirmwareUpdateHelper
    {
        // Size limit for the GetHardwareMap(...) method call. Setting this for now to 1KB.
        // Entries that are set to all zeros in the resulting context array will be removed
        // so that the full map is sent back to the client and the client isnt over burdened
        // with memory allocations we currently dont need.
        private const int MaxHwMapSize = 1024;

        #region Internal struct

        /// <summary>
        /// Sequential layout keeps the four counters in declaration order, so the struct matches
        /// the native layout field for field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct DLL_Statistics
        {
            public UInt32 ctr_process_attach;
            public UInt32 ctr_process_detach;
            public UInt32 ctr_thread_attach;
            public UInt32 ctr_thread_detach;
        }

        /// <summary>
        /// Native field order is major, minor, release, build, unlike System.Version's major,
        /// minor, build, revision. LookupMinVersion and UpdateSensor map native build to
        /// Version.Build and native release to Version.Revision.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct DLL_Version
        {
            public Int32 major;
            public Int32 minor;
            public Int32 release;
            public Int32 build;
        }

        /// <summary>
        /// Package header filled by ISFWU_ReadVerFromPackageFile. The ByValArray and ByValTStr
        /// attributes embed 64 product ids and two 512-character strings inline, so the managed
        /// struct has a fixed size that has to match the native one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct DLL_PkgVersion
        {
            public uint Version;
            public uint BaseVersion;
            public uint IsFailSafe;
            public uint IsApploader;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public uint[] productIds;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string VersionString;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Description;
        }

        internal class ProductVersion
        {
            /// <summary>
            /// Copies a marshalled header into managed types; Version and BaseVersion are unpacked
            /// from their 32-bit encodings by IntToVersion.
            /// </summary>
            public ProductVersion(DLL_PkgVersion pkgVersion)
            {
                Version = IntToVersion(pkgVersion.Version);
                BaseVersion = IntToVersion(pkgVersion.BaseVersion);
                VersionString = pkgVersion.VersionString;
                Description = pkgVersion.Description;
                // Only the exact value 1 counts as true; any other nonzero flag becomes false.
                IsFailSafe = pkgVersion.IsFailSafe == 1;
                IsApploader = pkgVersion.IsApploader == 1;

                // The 64-slot id array is zero-padded, so zero entries are dropped and
                // SupportedProducts holds between 0 and 64 ids in array order.
                SupportedProducts = pkgVersion.productIds
                    .Where(id => id != 0)
                    .Select(id => new ProductId(id)).ToList();
            }

            public System.Version Version { get; set; }

            public System.Version BaseVersion { get; set; }

            public string VersionString { get; set; }

            public string Description { get; set; }

            public List<ProductId> SupportedProducts { get; set; }

            public bool IsFailSafe { get; set; }

            public bool IsApploader { get; set; }

            /// <summary>
            /// Takes one byte per field from the high byte down. The byte named build (bits 8-15)
            /// becomes Version.Revision and the byte named release (bits 0-7) becomes
            /// Version.Build. Example: 0x05060708 gives major 5, minor 6, build 7 and release 8,
            /// and returns 5.6.8.7.
            /// </summary>
            private Version IntToVersion(uint ver)
            {
                UInt32 major = (ver >> 24) & 0xFF;
                UInt32 minor = (ver >> 16) & 0xFF;
                UInt32 build = (ver >> 8) & 0xFF;
                UInt32 release = (ver >> 0) & 0xFF;
                return new Version((int)major, (int)minor, (int)release, (int)build);
            }
        }

        /// <summary>
        /// One entry of the native hardware lookup table; GetHardwareMap treats hwType 0 as an
        /// unused slot.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct HardwareInfo
        {
            public int hwType;
            public int sysType;
            public int updType;
        }
        #endregion Internal struct

        #region Dll Imports
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        // public ISFWU_Init(LPLOG_CALLBACK logCallback)
        [System.Runtime.InteropServices.DllImport("Cognex.InSight.Native.dll", EntryPoint = "ISFWU_Init", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern Int32 Init([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] LoggingCallback systemLogCallback);

        // void ISFWU_Deinit()
        [System.Runtime.InteropServices.DllImport("Cognex.InSight.Native.dll", EntryPoint = "ISFWU_Deinit", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static extern void Deinit();

        // int ISFWU_ConvertHWType(int HWType)
        [System.Runtime.InteropServices.DllImport("Cognex.InSight.Native.dll", EntryPoint = "ISFWU_ConvertHWType", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern Int32 ConvertHWTypeDLL(Int32 HWType);

        // int ISFWU_GetHwLookupTable(HardwareInfo[] HWType)
        [System.Runtime.InteropServices.DllImport("Cognex.InSight.Native.dll", EntryPoint = "ISFWU_GetHwLookupTable", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern Int32 GetHardwareMapDLL([In, Out] HardwareInfo[] HWType);

        // int ISFWU_LookupMinVersion(int HWType, out DLL_Version version)
        [System.Runtime.InteropServices.DllImport("Cognex.InSight.Native.dll", EntryPoint = "ISFWU_LookupMinVersion", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern Int32 LookupMinVersionDLL(Int32 HWType, out DLL_Version version);

        // int ISFWU_UpgradeSensor(byte[] Address, string UpgradeFile, byte[] password, int updType, LPSTARTPROGRESS StartProgress, LPENDPROGRESS EndProgress, LPLOG_CALLBACK LogCallBack)
        [System.Runtime.InteropServices.DllImport("Cognex.InSight.Native.dll", EntryPoint = "ISFWU_UpgradeSensor", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern Int32 UpgradeSensorDLL([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] byte[] Address, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string UpgradeFile, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string userName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string password, DLL_Version updateVersion, int updType, int telnetPort, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ProgressStartCallback StartCallback, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ProgressEndCallback EndCallback, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] LoggingCallback logCallBack);

        // int ISFWU_UpgradeSupported(int HWType)
        [System.Runtime.InteropServices.DllImport("Cognex.InSight.Native.dll", EntryPoint = "ISFWU_UpgradeSupported", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int UpgradeSupportedDLL(Int32 HWType);

        // int ISFWU_ReadVerFromPackageFile(string file, out DLL_PkgVersion versionInfo)
        [System.Runtime.InteropServices.DllImport("Cognex.InSight.Native.dll", EntryPoint = "ISFWU_ReadVerFromPackageFile", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int ReadPackageHeaderDLL([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string file, out DLL_PkgVersion versionInfo);

        #endregion

        #region Internal functions

        /// <summary>
        /// Loads the native DLL, then calls ISFWU_Init with the logging callback. A startup failure
        /// is thrown as TypeLoadException, any other non-success code through ErrorCodeToException,
        /// and a failed load as SdkException code 0. The delegate is marshalled as a function
        /// pointer that the marshaller does not keep alive, so the caller keeps a reference for as
        /// long as native code may log through it.
        /// </summary>
        internal static void Initialize(LoggingCallback systemLogCallback)
        {
            if (NativeDll.ExtractAndLoad())
            {
                var res = Init(systemLogCallback);
                if (res != (int)LogCode.ISFWU_SUCCESS)
                {
                    if (res == (int)LogCode.ISFWU_ERR_STARTUP_FAIL)
                    {
                        throw new TypeLoadException(Properties.Resource.Unable_to_initialize_the_Firmware_Update_SDK);
                    }
                    else
                    {
                        throw ErrorCodeToException.CreateFromErrorCode(res);
                    }
                }
            }
            else
            {
                throw new SdkException(0, Properties.Resource.Failed_to_load_the_Firmware_Update_DLL);
            }
        }

        internal static void Cleanup()
        {
            // Deinit runs while the DLL is still loaded; once FreeAndUnload has run, the native
            // entry point is gone.
            Deinit();
            NativeDll.FreeAndUnload();
        }

        /// <summary>
        /// Fixed limit; the native library is not asked.
        /// </summary>
        internal static int MaxNumberOfConcurrentUpdates()
        {
            // Lets just cap it at 30
            return 30;
        }

        internal static uint ConvertHWType(uint hwType)
        {
            // Negative results are error codes; zero or any positive result is the converted type.
            int res = ConvertHWTypeDLL((int)hwType);
            if (res < 0)
                throw ErrorCodeToException.CreateFromErrorCode(res);
            return (uint)res;
        }

        internal static List<HardwareInfo> GetHardwareMap()
        {
            // The native call fills this caller-owned buffer of MaxHwMapSize entries; the In, Out
            // marshalling copies its writes back into the array.
            HardwareInfo[] map = new HardwareInfo[MaxHwMapSize];
            var res = GetHardwareMapDLL(map);
            if (res < 0)
                throw ErrorCodeToException.CreateFromErrorCode(res);
            // Slots whose hwType is 0 are unused and are dropped, so the list can be empty; order
            // follows the native table.
            return map.Where(item => item.hwType != 0).ToList();
        }

        internal static Version LookupMinVersion(uint hwType)
        {
            var res = new DLL_Version();
            // A failed lookup is not thrown. It returns a version with every field at
            // int.MaxValue, which compares greater than any real version.
            if (LookupMinVersionDLL((int)hwType, out res) < 0)
                return new Version(int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue);

            return new Version(res.major, res.minor, res.build, res.release);
        }

        internal static void UpdateSensor(byte[] address,
                                            string upgradeFile,
                                            string userName,
                                            string password,
                                            Version newVersion,
                                            uint updType,
                                            int telnetPort,
                                            ProgressStartCallback startCallBack,
                                            ProgressEndCallback endCallBack,
                                            LoggingCallback loggingCallback)
        {
            // Blocks until the native upgrade returns. Revision fills the native release field and
            // Build the native build field; a Version with fewer than four parts passes -1 for the
            // missing ones.
            var res = UpgradeSensorDLL(address, upgradeFile, userName, password, new DLL_Version
            {
                major = newVersion.Major,
                minor = newVersion.Minor,
                release = newVersion.Revision,
                build = newVersion.Build
            }, (int)updType, telnetPort, startCallBack, endCallBack, loggingCallback);
            // Any result other than success, positive or negative, is thrown.
            if (res != (int)LogCode.ISFWU_SUCCESS)
            {
                throw ErrorCodeToException.CreateFromErrorCode(res);
            }
        }

        internal static bool UpdateSupported(uint hwType)
        {
            // Only the success code means supported; every other result, including errors, gives
            // false without throwing.
            return UpgradeSupportedDLL((int)hwType) == (int)LogCode.ISFWU_SUCCESS;
        }

        internal static ProductVersion ReadPackageHeader(string file)
        {
            // Because the header is an out parameter, these initial values are not passed to
            // native code; the struct is replaced by what the native call writes.
            var ver = new DLL_PkgVersion();
            ver.productIds = new uint[64];
            ver.VersionString = String.Empty;
            ver.Description = String.Empty;
            if (ReadPackageHeaderDLL(file, out ver) == (int)LogCode.ISFWU_SUCCESS)
            {
                return new ProductVersion(ver);
            }

            // A failed read returns null instead of throwing, so callers have to check for null.
            return null;
        }
        #endregion Internal functions
    }
}
