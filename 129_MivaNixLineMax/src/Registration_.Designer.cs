namespace MivaNix.LineMax
{
    using Cognex.Rbbt.Interop;
    using Global = MivaNix.LineMax;

    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Hidden from user code.
    /// </summary>
    [InitOnLoad]
    public static class Registration_
    {
        private static bool registrationComplete_ = false;
        private static object registrationLock_ = new Object();

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern bool SetDllDirectory(string directory);
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr LoadLibrary(string filename);
        [DllImport("kernel32.dll")]
        static extern uint GetLastError();
        [DllImport("kernel32.dll")]
        private static extern int FormatMessage(
            FormatMessageFlags dwFlags,
            IntPtr lpSource,
            int dwMessageId,
            uint dwLanguageId,
            System.Text.StringBuilder msgOut,
            int nSize,
            IntPtr Arguments);

        [Flags]
        private enum FormatMessageFlags : uint
        {
            ALLOCATE_BUFFER = 0x00000100,
            IGNORE_INSERTS = 0x00000200,
            FROM_SYSTEM = 0x00001000,
            ARGUMENT_ARRAY = 0x00002000,
            FROM_HMODULE = 0x00000800,
            FROM_STRING = 0x00000400,
        }

        [DllImport("libdl")]
        private static extern IntPtr dlopen(string filename, int flags);
        [DllImport("libdl")]
        private static extern IntPtr dlerror();
        const int RTLD_NOW = 2;

        private static bool Loaded
        {
            get { return true; }
        }

        private static void LoadLibrariesWindows()
        {
            if (!SetDllDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)))
            {
                throw new Exception("Failed to set Dll Load Directory");
            }
            if (LoadLibrary(@"MivaNix.LineMax.Rttr.dll") == IntPtr.Zero)
            {
                var errorString = GetLastErrorString();
                throw new Exception(@"Failed to load ""MivaNix.LineMax.Rttr.dll"". " + errorString);
            }
            if (LoadLibrary(@"MivaNix.LineMax.ffi.dll") == IntPtr.Zero)
            {
                var errorString = GetLastErrorString();
                throw new Exception(@"Failed to load ""MivaNix.LineMax.ffi.dll"". " + errorString);
            }
        }

        private static string GetLastErrorString()
        {
            int errorId = Marshal.GetLastWin32Error();
            if (errorId == 0) return string.Empty;
            var stringOut = new System.Text.StringBuilder(256);
            FormatMessage(FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS, IntPtr.Zero, errorId, 0, stringOut, stringOut.Capacity, IntPtr.Zero);
            return stringOut.ToString().Trim();
        }

        private static void LoadLibrariesLinux()
        {
            if (dlopen(@"libCognex.Vision.LineMax.Rttr.so", RTLD_NOW) == IntPtr.Zero)
            {
                var errorString = Marshal.PtrToStringAnsi(dlerror());
                throw new Exception(@"Failed to load ""libCognex.Vision.LineMax.Rttr.so"". " + errorString);
            }
            if (dlopen(@"libCognex.Vision.LineMax.ffi.so", RTLD_NOW) == IntPtr.Zero)
            {
                var errorString = Marshal.PtrToStringAnsi(dlerror());
                throw new Exception(@"Failed to load ""libCognex.Vision.LineMax.ffi.so"". " + errorString);
            }
        }

        /// <summary>
        /// Hidden from user code.
        /// </summary>
        static Registration_()
        {
            if (!registrationComplete_)
            {
                lock (registrationLock_)
                {
                    if (!registrationComplete_)
                    {
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {
                            LoadLibrariesWindows();
                        }
                        else
                        {
                            LoadLibrariesLinux();
                        }

                        TypeSystem.RegisterFactory("Cognex::Vision::LineMax::Implementation::Internal::LineNormalGraphicManager", typeof(Global.Implementation.Internal.LineNormalGraphicManager), (handle) => { return new Global.Implementation.Internal.LineNormalGraphicManager(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::LineMax::LineMaxEdgePoint", typeof(Global.LineMaxEdgePoint), (handle) => new Global.LineMaxEdgePoint(handle));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::Implementation::ReadOnlyCollectionOfLineMaxEdgePointPtr", typeof(Global.Implementation.ReadOnlyCollectionOfLineMaxEdgePointPtr));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::Implementation::LineMaxResultBase", typeof(Global.Implementation.LineMaxResultBase));
                        TypeSystem.RegisterFactory("Cognex::Vision::LineMax::LineMaxEdgePointCollection", typeof(Global.LineMaxEdgePointCollection), (handle) => new Global.LineMaxEdgePointCollection(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::LineMax::LineMaxResult", typeof(Global.LineMaxResult), (handle) => new Global.LineMaxResult(handle));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::Implementation::ReadOnlyCollectionOfLineMaxResultPtr", typeof(Global.Implementation.ReadOnlyCollectionOfLineMaxResultPtr));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::Implementation::LineMaxOperatorBase", typeof(Global.Implementation.LineMaxOperatorBase));
                        TypeSystem.RegisterFactory("Cognex::Vision::LineMax::LineMaxEdgeDetectionParams", typeof(Global.LineMaxEdgeDetectionParams), (handle) => new Global.LineMaxEdgeDetectionParams(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::LineMax::LineMaxResults", typeof(Global.LineMaxResults), (handle) => new Global.LineMaxResults(handle));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::Implementation::LineMaxToolBase", typeof(Global.Implementation.LineMaxToolBase));
                        TypeSystem.RegisterFactory("Cognex::Vision::LineMax::LineMaxOperator", typeof(Global.LineMaxOperator), (handle) => new Global.LineMaxOperator(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::LineMax::LineMaxTool", typeof(Global.LineMaxTool), (handle) => new Global.LineMaxTool(handle));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::LineMaxPolarityConstants", typeof(Global.LineMaxPolarityConstants));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::LineMaxResultGraphicConstants", typeof(Global.LineMaxResultGraphicConstants));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::LineMaxFittingModeConstants", typeof(Global.LineMaxFittingModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::LineMaxCurrentRecordConstants", typeof(Global.LineMaxCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::LineMaxLastRunRecordDiagConstants", typeof(Global.LineMaxLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::LineMax::LineMaxLastRunRecordConstants", typeof(Global.LineMaxLastRunRecordConstants));


                        registrationComplete_ = true;
                    }
                }
            }
        }
    }
}
