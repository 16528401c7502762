/*
 * Loads the native libraries that the wrapper classes import from, then registers each wrapper
 * with the type system under its native type name. All of this runs from a static constructor,
 * once, before the class is first used. On Windows the DLL search directory is pointed at the
 * assembly's folder and LoadLibrary is used; any other OS uses dlopen. Libraries load before
 * registration, and a load failure throws with the system's error text, leaving registration
 * undone.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.SmartLine
{
    [InitOnLoad]
    public static class Registration_
    {
        /// <summary>
        /// Checked before and after taking the lock so the body runs at most once; it is set only
        /// after every registration has succeeded.
        /// </summary>
        private static bool registrationComplete_ = false;
        private static readonly object registrationLock_ = new object();
        private const int RTLD_NOW = 2;

        /// <summary>
        /// An exception from a load step escapes the static constructor, which the runtime reports
        /// as TypeInitializationException on this and every later access to the class.
        /// </summary>
        static Registration_()
        {
            if (!registrationComplete_)
            {
                lock (registrationLock_)
                {
                    if (!registrationComplete_)
                    {
                        // Every platform other than Windows takes the dlopen path.
                        if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
                        {
                            LoadLibrariesWindows();
                        }
                        else
                        {
                            LoadLibrariesLinux();
                        }

                        // Concrete wrappers get a factory that maps a native handle to their
                        // internal constructor; collection bases and constant classes are
                        // registered with RegisterType only, with no factory.
                        TypeSystem.RegisterFactory("Cognex::Vision::SmartLine::SmartLineResult", typeof(SmartLineResult), (handle) => { return new SmartLineResult(handle); });
                        TypeSystem.RegisterType("Cognex::Vision::SmartLine::Implementation::ReadOnlyCollectionOfSmartLineResultPtr", typeof(MivaNix.SmartLine.Implementation.ReadOnlyCollectionOfSmartLineResultPtr));
                        TypeSystem.RegisterType("Cognex::Vision::SmartLine::Implementation::CollectionOfSmartLineResultPtr", typeof(MivaNix.SmartLine.Implementation.CollectionOfSmartLineResultPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::SmartLine::SmartLineVerificationResult", typeof(SmartLineVerificationResult), (handle) => { return new SmartLineVerificationResult(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::SmartLine::SmartLineResults", typeof(SmartLineResults), (handle) => { return new SmartLineResults(handle); });
                        TypeSystem.RegisterType("Cognex::Vision::SmartLine::Implementation::ReadOnlyCollectionOfSmartLineVerificationResultPtr", typeof(MivaNix.SmartLine.Implementation.ReadOnlyCollectionOfSmartLineVerificationResultPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::SmartLine::SmartLineSegmentOperator", typeof(SmartLineSegmentOperator), (handle) => { return new SmartLineSegmentOperator(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::SmartLine::SmartLineLineSelectorOperator", typeof(SmartLineLineSelectorOperator), (handle) => { return new SmartLineLineSelectorOperator(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::SmartLine::SmartLineTrainData", typeof(SmartLineTrainData), (handle) => { return new SmartLineTrainData(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::SmartLine::SmartLineVerificationResults", typeof(SmartLineVerificationResults), (handle) => { return new SmartLineVerificationResults(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::SmartLine::SmartLineTool", typeof(SmartLineTool), (handle) => { return new SmartLineTool(handle); });
                        TypeSystem.RegisterType("Cognex::Vision::SmartLine::SmartLineCurrentRecordConstants", typeof(SmartLineCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::SmartLine::SmartLineLastRunRecordDiagConstants", typeof(SmartLineLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::SmartLine::SmartLineLastRunRecordConstants", typeof(SmartLineLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::SmartLine::SmartLineResultGraphicConstants", typeof(SmartLineResultGraphicConstants));

                        registrationComplete_ = true;
                    }
                }
            }
        }

        /// <summary>
        /// Always true; reading it requires the static constructor to have completed first.
        /// </summary>
        private static bool Loaded { get { return true; } }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SetDllDirectory(string directory);

        /// <summary>
        /// SetLastError = true keeps the Win32 error from LoadLibrary, so Marshal.GetLastWin32Error
        /// in GetLastErrorString can read it.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string filename);

        [DllImport("kernel32.dll")]
        private static extern uint GetLastError();

        [DllImport("kernel32.dll")]
        private static extern int FormatMessage(FormatMessageFlags dwFlags, IntPtr lpSource, int dwMessageId, uint dwLanguageId, System.Text.StringBuilder msgOut, int nSize, IntPtr Arguments);

        private static void LoadLibrariesWindows()
        {
            // Setting the DLL directory to this assembly's folder lets the libraries below, and
            // the libraries they depend on, be found next to the assembly.
            if (!SetDllDirectory(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)))
            {
                throw new Exception("Failed to set Dll Load Directory");
            }

            // A zero handle means the load failed, and the exception message then carries the
            // system's text for the last error.
            if (LoadLibrary("MivaNix.SmartLine.Rttr.dll") == IntPtr.Zero)
            {
                var error = GetLastErrorString();
                throw new Exception("Failed to load \"MivaNix.SmartLine.Rttr.dll\". " + error);
            }

            if (LoadLibrary("MivaNix.SmartLine.ffi.dll") == IntPtr.Zero)
            {
                var error = GetLastErrorString();
                throw new Exception("Failed to load \"MivaNix.SmartLine.ffi.dll\". " + error);
            }
        }

        private static string GetLastErrorString()
        {
            int lastErrorCode = Marshal.GetLastWin32Error();
            // Code 0 means no error was recorded, which gives an empty suffix in the exception
            // message.
            if (lastErrorCode == 0) return string.Empty;

            var sb = new System.Text.StringBuilder(256);
            // FROM_SYSTEM looks the code up in the system message table and IGNORE_INSERTS leaves
            // placeholders unexpanded. The buffer holds at most 256 characters, and Trim drops
            // trailing whitespace such as the closing line break.
            FormatMessage(FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS, IntPtr.Zero, lastErrorCode, 0, sb, sb.Capacity, IntPtr.Zero);
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Win32 FormatMessage flag values; only FROM_SYSTEM and IGNORE_INSERTS are used here.
        /// </summary>
        private enum FormatMessageFlags : uint
        {
            ALLOCATE_BUFFER = 0x100,
            IGNORE_INSERTS = 0x200,
            FROM_SYSTEM = 0x1000,
            ARGUMENT_ARRAY = 0x2000,
            FROM_HMODULE = 0x0800,
            FROM_STRING = 0x0400
        }

        [DllImport("libdl")]
        private static extern IntPtr dlopen(string filename, int flags);

        [DllImport("libdl")]
        private static extern IntPtr dlerror();

        private static void LoadLibrariesLinux()
        {
            // RTLD_NOW (2) resolves every undefined symbol at load time, so a missing dependency
            // fails here instead of at a first call; dlerror then supplies the reason.
            if (dlopen("libCognex.Vision.SmartLine.Rttr.so", RTLD_NOW) == IntPtr.Zero)
            {
                var error = Marshal.PtrToStringAnsi(dlerror());
                throw new Exception("Failed to load \"libCognex.Vision.SmartLine.Rttr.so\". " + error);
            }

            if (dlopen("libCognex.Vision.SmartLine.ffi.so", RTLD_NOW) == IntPtr.Zero)
            {
                var error = Marshal.PtrToStringAnsi(dlerror());
                throw new Exception("Failed to load \"libCognex.Vision.SmartLine.ffi.so\". " + error);
            }
        }

    }
}
