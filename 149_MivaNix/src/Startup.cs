using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

using Rbbt = Cognex.Rbbt.Interop;

namespace MivaNix
{
    /// <summary>
    /// The underlying type is uint and the values count up from 0, because the value is passed
    /// straight to the native wait call. The member order is therefore part of that contract.
    /// </summary>
    public enum StartupWaitType : uint
    {
        Unspecified,    // Means not specified (USE DEFAULT)
        Forever,        // Block forever until done (No timeout)
        Timeout,        // Timeout and error after specified ms
        Nowait          // Don't try to wait. Just return if not done.
    }

    public static class Startup
    {
        /// <summary>
        /// The numeric values are the native wait result codes and must not be renumbered.
        /// </summary>
        private enum VisionInitResultType : uint
        {
            NotFinished = 0,
            WaitModeFailed = 1,
            SecurityInitializationFailed = 2,
            Success = 3,
        }

        private class InteropSupport
        {
            [DllImport("MivaNix.Startup.dll", EntryPoint = "ProductNameToKey")]
            private static extern uint ProductNameToKeyWin(string productKey);
            [DllImport("MivaNix.Startup.dll", EntryPoint = "InternalInit")]
            private static extern void InternalInitWin(uint productKey, bool initializeSecurity);
            [DllImport("MivaNix.Startup.dll", EntryPoint = "InternalShutdown")]
            private static extern void InternalShutdownWin();
            [DllImport("MivaNix.Startup.dll", EntryPoint = "InternalWaitForInitDone")]
            private static extern uint InternalWaitForInitDoneWin(StartupWaitType type, uint timeout);

            [DllImport("MivaNix.Startup.so", EntryPoint = "ProductNameToKey")]
            private static extern uint ProductNameToKeyLinux(string productKey);
            [DllImport("MivaNix.Startup.so", EntryPoint = "InternalInit")]
            private static extern void InternalInitLinux(uint productKey, bool initializeSecurity);
            [DllImport("MivaNix.Startup.so", EntryPoint = "InternalShutdown")]
            private static extern void InternalShutdownLinux();
            [DllImport("MivaNix.Startup.so", EntryPoint = "InternalWaitForInitDone")]
            private static extern uint InternalWaitForInitDoneLinux(StartupWaitType type, uint timeout);



            public static uint ProductNameToKey(string productKey)
            {

                // Every non-Windows platform uses the .so bindings. Each DllImport is bound on its
                // first call, so the library for the other platform is never loaded.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return ProductNameToKeyWin(productKey);
                }
                else
                {
                    return ProductNameToKeyLinux(productKey);
                }
            }

            public static void InternalInit(uint productKey, bool initializeSecurity)
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    InternalInitWin(productKey, initializeSecurity);
                }
                else
                {
                    InternalInitLinux(productKey, initializeSecurity);
                }
            }

            public static void InternalShutdown()
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    InternalShutdownWin();
                }
                else
                {
                    InternalShutdownLinux();
                }
            }

            public static uint InternalWaitForInitDone(StartupWaitType type, uint timeout)
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return InternalWaitForInitDoneWin(type, timeout);
                }
                else
                {
                    return InternalWaitForInitDoneLinux(type, timeout);
                }
            }
        }



        /// <summary>
        /// Product keys for known products built off of the vision libraries.
        /// </summary>
        public enum ProductKey : int
        {
            NORBELOR = 2,
            DataMan = 3,
            In_Sight = 6,
            Is3D = 7,
            VPro = 9,
            IsPcHost = 11,
            VProX = 12,
            EdgeInt = 14,
            // Asked for by 400's dependencies loader; no file gives their values.
            VisionPro99 = 15,
            DeepNeuralNetworkTypes = 16,
        }

        private static bool librariesLoaded_ = false;

        /// <summary>
        /// The native result is cast without a check, so a key outside the listed members still
        /// comes back as a ProductKey value.
        /// </summary>
        public static ProductKey ProductNameToKey(string name) =>
            (ProductKey)InteropSupport.ProductNameToKey(name);

        ///
        /// <summary>
        /// Initialize the vision platform foundation (Rbbt, and security), then load specified library
        /// assemblies.
        ///
        /// If the application does not specify the library names to load, all discovered vision library
        /// names are loaded. A vision library name is one that matches the following pattern:
        ///
        ///    MivaNix.*.Net.dll
        ///
        /// </summary>
        ///
        /// <param name="productKey">
        /// Product key for known products built off of the vision libraries
        /// </param>
        /// <param name="libraryNames">
        /// The library names to load
        /// </param>
        /// <param name="initializeSecurity">
        /// Whether security is initialized on startup
        /// </param>
        ///
        public static void Initialize(ProductKey productKey, string[] libraryNames = null, bool initializeSecurity = true)
        {
            // The native runtime is started before type registration and library loading, because
            // those steps come after it here. The bool is marshalled as the default 4-byte Win32
            // BOOL.
            InteropSupport.InternalInit((uint)productKey, initializeSecurity);

            // Register IO collections with the Rbbt framework
            Rbbt.Registration.RegisterAll();

            // A null list means every discovered library is loaded. Libraries load only on the
            // first call of either Initialize or LoadLibraries.
            LoadLibraries(libraryNames);
        }

        /// <summary>
        /// Load the vision libraries.
        ///
        /// If the application does not specify the library names to load, all discovered vision library
        /// names are loaded. A vision library name is one that matches the following pattern:
        ///
        ///    MivaNix.*.Net.dll
        ///
        /// </summary>
        /// <param name="libraryNames">
        /// The library names to load
        /// </param>
        ///
        public static void LoadLibraries(string[] libraryNames = null)
        {
            if (librariesLoaded_)
                return;

            // The flag is set before any assembly loads. If a load throws partway through, later
            // calls still return early and never retry. A second call with a different list is
            // ignored.
            librariesLoaded_ = true;

            if (libraryNames == null)
                libraryNames = DetectLibrariesToLoad();

            foreach (string libraryName in libraryNames)
            {
                // The auto-detected names are already full paths, and Path.Combine returns its
                // second argument unchanged when that argument is rooted. So both full paths and
                // bare file names resolve, and bare names are taken relative to this assembly's
                // folder.
                Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(Startup).Assembly.Location), libraryName));
            }
        }

        private static string[] DetectLibrariesToLoad()
        {
            try
            {
                // The Display library is never auto-discovered. It loads only if it is named in an
                // explicit list.
                return Directory.EnumerateFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "MivaNix.*.Net.dll")
                    .Where(library => !library.EndsWith("MivaNix.Display.Net.dll"))
                    .ToArray();
            }
            catch (Exception ex)
            {
                // Enumeration errors are only traced. The method then returns an empty list, so
                // nothing loads, and because the flag is already set, nothing loads on later calls
                // either.
                Trace.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return new string[] { };
        }

        public static void Shutdown()
        {
            // Shutdown does not reset the loaded-libraries flag, so libraries are not reloaded
            // after another Initialize.
            InteropSupport.InternalShutdown();
        }

        /// <summary>
        /// The timeout is passed to the native call with the wait type and is described as
        /// milliseconds for Timeout.
        /// </summary>
        public static bool WaitForInitDone(StartupWaitType type, uint timeout)
        {
            uint result = InteropSupport.InternalWaitForInitDone(type, timeout);
            // 1 and 2 throw and 3 returns true. Any other value, such as 0, returns false.
            if (result == (uint)VisionInitResultType.WaitModeFailed)
            {
                throw new Exception("Failed to initialize internal wait mode.");
            }
            if (result == (uint)VisionInitResultType.SecurityInitializationFailed)
            {
                throw new Exception("Failed to wait for security initialization to finish.");
            }
            return (result == (uint)VisionInitResultType.Success);
        }
    }
}
