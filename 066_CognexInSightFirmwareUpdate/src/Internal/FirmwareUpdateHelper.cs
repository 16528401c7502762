/*
 * Wraps the native firmware update library in managed calls that turn its integer return codes
 * into exceptions or fallback values. Initialize must run first: it extracts and loads the native
 * DLL and registers a logging callback, and Cleanup later runs the native teardown and then
 * unloads the library. Between those calls, callers convert hardware types, read the hardware
 * lookup table, look up minimum versions, read package headers and run a sensor upgrade with
 * progress and logging callbacks. The structs at the end mirror native layouts, so their field
 * order and fixed sizes must match the library.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Cognex.InSight.FirmwareUpdate.Properties;
using Cognex.Launcher.Sdk.InSight.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Contains static methods (Shared in Visual Basic) and internal methods and structures. 
    /// </summary>
    internal static class FirmwareUpdateHelper
    {
        #region DLL Routines
        /// <summary>
        /// Capacity of the buffer handed to the native lookup table call; only the array pointer is
        /// passed, so the table the library writes must fit in this many entries.
        /// </summary>
        private const int MaxHwMapSize = 1024;

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        /// <summary>
        /// Returns 0 on success; Initialize treats -1 separately and sends every other nonzero
        /// value through the exception factory.
        /// </summary>
        [DllImport("Cognex.InSight.FirmwareUpdate.Internal.dll", EntryPoint = "ISFWU_Init", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Init([MarshalAs(UnmanagedType.FunctionPtr)] LoggingCallback systemLogCallback);

        [DllImport("Cognex.InSight.FirmwareUpdate.Internal.dll", EntryPoint = "ISFWU_Deinit", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void Deinit();

        [DllImport("Cognex.InSight.FirmwareUpdate.Internal.dll", EntryPoint = "ISFWU_ConvertHWType", CallingConvention = CallingConvention.Cdecl)]
        private static extern int ConvertHWTypeDLL(int HWType);

        [DllImport("Cognex.InSight.FirmwareUpdate.Internal.dll", EntryPoint = "ISFWU_GetHwLookupTable", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetHardwareMapDLL([In, Out] HardwareInfo[] HWType);

        [DllImport("Cognex.InSight.FirmwareUpdate.Internal.dll", EntryPoint = "ISFWU_LookupMinVersion", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LookupMinVersionDLL(int HWType, out DLL_Version version);

        /// <summary>
        /// The callbacks are passed as native function pointers; if the library calls them after
        /// this call returns, the caller must keep the delegate objects referenced so the garbage
        /// collector does not reclaim them.
        /// </summary>
        [DllImport("Cognex.InSight.FirmwareUpdate.Internal.dll", EntryPoint = "ISFWU_UpgradeSensor", CallingConvention = CallingConvention.Cdecl)]
        private static extern int UpgradeSensorDLL([MarshalAs(UnmanagedType.LPArray)] byte[] Address, [MarshalAs(UnmanagedType.LPStr)] string UpgradeFile, [MarshalAs(UnmanagedType.LPStr)] string userName,
            [MarshalAs(UnmanagedType.LPStr)] string password, DLL_Version updateVersion, int updType, int telnetPort, [MarshalAs(UnmanagedType.FunctionPtr)] ProgressStartCallback StartCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)] ProgressEndCallback EndCallback, [MarshalAs(UnmanagedType.FunctionPtr)] LoggingCallback logCallback);

        [DllImport("Cognex.InSight.FirmwareUpdate.Internal.dll", EntryPoint = "ISFWU_UpgradeSupported", CallingConvention = CallingConvention.Cdecl)]
        private static extern int UpgradeSupportedDLL(int HWType);

        [DllImport("Cognex.InSight.FirmwareUpdate.Internal.dll", EntryPoint = "ISFWU_ReadVerFromPackageFile", CallingConvention = CallingConvention.Cdecl)]
        private static extern int ReadPackageHeaderDLL([MarshalAs(UnmanagedType.LPStr)] string file, out DLL_PkgVersion versionInfo);
        #endregion
        #region Internals

        internal static void Initialize(LoggingCallback systemLogCallback)
        {
            // The native Init call is attempted only when ExtractAndLoad reports success.
            if (NativeDll.ExtractAndLoad())
            {
                int retval = Init(systemLogCallback);
                if (retval != 0)
                {
                    // A result of -1 is raised as a TypeLoadException rather than a
                    // FirmwareUpdateException, so a caller catching only the latter will not
                    // handle it.
                    if (retval == -1)
                    {
                        throw new TypeLoadException(Resource.Unable_to_initialize_the_Firmware_Update_SDK);
                    }
                    throw FirmwareUpdateException.CreateFromErrorCode(retval);
                }
            }
            else
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.Failed_to_load_the_Firmware_Update_DLL);
            }
        }

        internal static void Cleanup()
        {
            // Deinit runs before the library is freed, because calling an entry point of an
            // unloaded module would fail.
            Deinit();
            NativeDll.FreeAndUnload();
        }

        internal static int MaxNumberOfConcurrentUpdates()
        {
            // A fixed limit that is not queried from the native library.
            return 30;
        }

        internal static UInt32 ConvertHWType(UInt32 hwType)
        {
            int hwresult = ConvertHWTypeDLL((int)hwType);
            // Negative results are error codes; zero or positive values are the converted hardware
            // type, cast back to unsigned.
            if (hwresult < 0)
            {
                throw FirmwareUpdateException.CreateFromErrorCode(hwresult);
            }
            return (UInt32)hwresult;
        }

        internal static List<HardwareInfo> GetHardwareMap()
        {
            HardwareInfo[] hwmap = new HardwareInfo[MaxHwMapSize];
            // The native call fills the preallocated array in place through [In, Out] marshaling;
            // a negative return is an error.
            int hwresult = GetHardwareMapDLL(hwmap);
            if (hwresult < 0)
            {
                throw FirmwareUpdateException.CreateFromErrorCode(hwresult);
            }

            // Slots whose hwType is still zero count as unused and are dropped, so a table with 12
            // filled entries yields a list of 12 out of the 1024 slots.
            return (from item in hwmap where item.hwType != 0 select item).ToList();
        }

        internal static Version LookupMinVersion(UInt32 hwType)
        {
            DLL_Version version = new DLL_Version();
            int retval = LookupMinVersionDLL((int)hwType, out version);
            if (retval < 0)
            {
                // On lookup failure every component is Int32.MaxValue, so any real version
                // compares as lower than this minimum, and no exception is thrown.
                return new Version(Int32.MaxValue, Int32.MaxValue, Int32.MaxValue, Int32.MaxValue);
            }
            return new Version(version.major, version.minor, version.build, version.release);
        }

        internal static void UpdateSensor(Byte[] address, string upgradeFile, string userName, string password, Version newVersion, UInt32 updType, int telnetPort, ProgressStartCallback startCallBack, ProgressEndCallback endCallBack, LoggingCallback loggingCallback)
        {
            // Version.Revision goes to the native release field and Build to build, the same
            // pairing LookupMinVersion reads back, so a version passes through both unchanged.
            int retval = UpgradeSensorDLL(address, upgradeFile, userName, password,
                                        new DLL_Version()
                                        {
                                            major = newVersion.Major,
                                            minor = newVersion.Minor,
                                            release = newVersion.Revision,
                                            build = newVersion.Build
                                        },
                                        (int)updType, telnetPort, startCallBack, endCallBack, loggingCallback);

            // Any nonzero result, not only a negative one, becomes an exception.
            if (retval != 0)
            {
                throw FirmwareUpdateException.CreateFromErrorCode(retval);
            }
        }

        /// <summary>
        /// Defaults to false; while false, UpdateSupported reports every hardware type as supported
        /// without calling the native check.
        /// </summary>
        internal static bool UpgradeSupportedCheckEnabled { get; set; }
        internal static bool UpdateSupported(UInt32 hwType)
        {
            if (!UpgradeSupportedCheckEnabled)
            {
                return true;
            }

            int retval = UpgradeSupportedDLL((int)hwType);
            // The native check signals support with 0; any other value means unsupported.
            return (retval == 0);
        }

        internal static ProductVersion ReadPackageHeader(string file)
        {
            DLL_PkgVersion pkgVersion = new DLL_PkgVersion();
            pkgVersion.productIds = new uint[64];
            pkgVersion.VersionString = string.Empty;
            pkgVersion.Description = string.Empty;

            int retval = ReadPackageHeaderDLL(file, out pkgVersion);
            if (retval == 0)
            {
                return new ProductVersion(pkgVersion);
            }

            // A nonzero native result yields null instead of an exception, so callers must check
            // for it.
            return null;
        }

        internal class ProductVersion
        {
            public ProductVersion(DLL_PkgVersion pkgVersion)
            {
                this.Version = IntToVersion(pkgVersion.Version);
                this.BaseVersion = IntToVersion(pkgVersion.BaseVersion);
                this.VersionString = pkgVersion.VersionString;
                this.Description = pkgVersion.Description;
                this.IsFailSafe = (pkgVersion.IsFailSafe == 1);
                this.IsApploader = (pkgVersion.IsApploader == 1);

                // Zero entries in the fixed 64-slot id array are treated as empty and skipped.
                this.SupportedProducts = (from id in pkgVersion.productIds
                                          where id != 0
                                          select new ProductId(id)).ToList();
            }

            public Version Version { get; set; }
            public Version BaseVersion { get; set; }
            public String VersionString { get; set; }
            public String Description { get; set; }
            public List<ProductId> SupportedProducts { get; set; }
            public Boolean IsFailSafe { get; set; }
            public Boolean IsApploader { get; set; }
            
            /// <summary>
            /// Takes one byte per component from the top byte down, but passes the low byte as
            /// Build and the third byte as Revision; 0x0A030E01 gives 10.3.1.14.
            /// </summary>
            private Version IntToVersion(uint ver)
            {
                uint major = ((ver >> 24) & 0xFF);
                uint minor = ((ver >> 16) & 0xFF);
                uint build = ((ver >>  8) & 0xFF);
                uint release = ((ver >>  0) & 0xFF);
                
                return new Version((int)major, (int)minor, (int)release, (int)build);
            }
        }

        /// <summary>
        /// Mirrors the native package header in declared order: four uints, an inline array of 64
        /// uints and two inline strings of 512 characters each, under the default ANSI character
        /// set.
        /// </summary>
        unsafe internal struct DLL_PkgVersion
        {
            public uint Version;
            public uint BaseVersion;
            public uint IsFailSafe;
            public uint IsApploader;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public uint[] productIds;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public String VersionString;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public String Description;
        }

        unsafe internal struct DLL_Statistics
        {
            public uint ctr_process_attach;
            public uint ctr_process_detach;
            public uint ctr_thread_attach;
            public uint ctr_thread_detach;
        }

        /// <summary>
        /// Field order is major, minor, release, build; reordering these fields changes which value
        /// the native side reads in each position.
        /// </summary>
        unsafe internal struct DLL_Version
        {
            public int major;
            public int minor;
            public int release;
            public int build;
        }

        /// <summary>
        /// Three ints per entry, matching the elements of the native lookup table; hwType zero
        /// marks an empty slot.
        /// </summary>
        unsafe internal struct HardwareInfo
        {
            public int hwType;
            public int sysType;
            public int updType;
        }
        #endregion
    }
}
