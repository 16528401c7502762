/*
 * Loads the native runtime-type library and then the ffi library, choosing Win32 or POSIX loader
 * calls by platform, and then maps each native type name to its managed wrapper type in
 * TypeSystem. Types that wrap a native handle are registered with a factory lambda that calls
 * their internal constructor; collection and constant types are registered by type alone.
 * Libraries must load before any registration, and any load failure throws before the completion
 * flag is set. An exception thrown from a static constructor reaches callers as a
 * TypeInitializationException, and the class stays unusable for the rest of the process.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.MiroDor;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace MivaNix.MiroDor
{
    [InitOnLoadAttribute()]
    public static class EvmeVioRegistration_
    {
        /// <summary>
        /// The static fields declared at the end are initialized before this body runs, so the flag
        /// and the lock object already exist here. The flag check, then the lock, then a second
        /// flag check make the registration body run at most once.
        /// </summary>
        static EvmeVioRegistration_()
        {
            if (!registrationComplete_)
            {
                lock (registrationLock_)
                {
                    if (!registrationComplete_)
                    {
                        // Every platform other than Windows takes the dlopen path.
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {
                            LoadLibrariesWindows();
                        }
                        else
                        {
                            LoadLibrariesLinux();
                        }

                        // Each string key is a native type name. The lambda receives the native
                        // handle and wraps it in the matching class, so ClassifyClassItem,
                        // ClassifyClassResult and ClassifyImageItem objects are built here rather
                        // than by callers.
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyClassItem", typeof(ClassifyClassItem), handle => new ClassifyClassItem(handle));
                        TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfClassifyClassItemPtr", typeof(MivaNix.MiroDor.Implementation.CollectionOfClassifyClassItemPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyClassResult", typeof(ClassifyClassResult), handle => new ClassifyClassResult(handle));
                        TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfClassifyClassResultPtr", typeof(MivaNix.MiroDor.Implementation.CollectionOfClassifyClassResultPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyImageItem", typeof(ClassifyImageItem), handle => new ClassifyImageItem(handle));
                        TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfClassifyImageItemPtr", typeof(MivaNix.MiroDor.Implementation.CollectionOfClassifyImageItemPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyImageResult", typeof(ClassifyImageResult), handle => new ClassifyImageResult(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyClassResultCollection", typeof(ClassifyClassResultCollection), handle => new ClassifyClassResultCollection(handle));
                        TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfClassifyImageResultPtr", typeof(MivaNix.MiroDor.Implementation.CollectionOfClassifyImageResultPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyTrainItem", typeof(ClassifyTrainItem), handle => new ClassifyTrainItem(handle));
                        TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfClassifyTrainItemPtr", typeof(MivaNix.MiroDor.Implementation.CollectionOfClassifyTrainItemPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyClassItemCollection", typeof(ClassifyClassItemCollection), handle => new ClassifyClassItemCollection(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyImageItemCollection", typeof(ClassifyImageItemCollection), handle => new ClassifyImageItemCollection(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyImageResultCollection", typeof(ClassifyImageResultCollection), handle => new ClassifyImageResultCollection(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyResult", typeof(ClassifyResult), handle => new ClassifyResult(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyTrainItemCollection", typeof(ClassifyTrainItemCollection), handle => new ClassifyTrainItemCollection(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyTrainResult", typeof(ClassifyTrainResult), handle => new ClassifyTrainResult(handle));

                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyPattern", typeof(ClassifyPattern), handle => new ClassifyPattern(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyTool", typeof(ClassifyTool), handle => new ClassifyTool(handle));

                        // Process modes and record constants carry no handle, so they are
                        // registered without a factory.
                        TypeSystem.RegisterType("Cognex::Vision::MiroDor::ClassifyProcessMode", typeof(ClassifyProcessMode));
                        TypeSystem.RegisterType("Cognex::Vision::MiroDor::ClassifyCurrentRecordConstants", typeof(ClassifyCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::MiroDor::ClassifyLastRunRecordDiagConstants", typeof(ClassifyLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::MiroDor::ClassifyLastRunRecordConstants", typeof(ClassifyLastRunRecordConstants));
                        // The flag is set only after every load and registration above has
                        // succeeded.
                        registrationComplete_ = true;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a directory to the DLL search path, so the bare file names passed to LoadLibrary
        /// below resolve next to this assembly.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern bool SetDllDirectory(string directory);

        /// <summary>
        /// SetLastError = true makes the runtime keep the Win32 error code, which
        /// Marshal.GetLastWin32Error reads in GetLastErrorString.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr LoadLibrary(string filename);

        [DllImport("kernel32.dll")]
        static extern UInt32 GetLastError();

        /// <summary>
        /// The values match the Win32 FORMAT_MESSAGE_ flag constants.
        /// </summary>
        [Flags]
        enum FormatMessageFlags : uint
        {
            ALLOCATE_BUFFER = 0x00000100,
            IGNORE_INSERTS = 0x00000200,
            FROM_SYSTEM = 0x00001000,
            ARGUMENT_ARRAY = 0x00002000,
            FROM_HMODULE = 0x00000800,
            FROM_STRING = 0x00000400,
        }

        [DllImport("kernel32.dll")]
        static extern int FormatMessage(FormatMessageFlags dwFlags, IntPtr lpSource, int dwMessageId, UInt32 dwLanguageId, out StringBuilder msgOut, int nSize, IntPtr Arguments);

        [DllImport("kernel32.dll", EntryPoint = "FormatMessage")]
        static extern int FormatMessageInto(FormatMessageFlags dwFlags, IntPtr lpSource, int dwMessageId, UInt32 dwLanguageId, StringBuilder msgOut, int nSize, IntPtr Arguments);

        /// <summary>
        /// RTLD_NOW makes dlopen resolve every symbol at load time, so a missing symbol fails here
        /// instead of at the first call.
        /// </summary>
        const int RTLD_NOW = 2; // for dlopen's flags 

        [DllImport("libdl")]
        static extern IntPtr dlopen(string filename, int flags); // lib, POSIX

        [DllImport("libdl")]
        static extern string dlerror(); // lib, POSIX

        [DllImport("libdl", EntryPoint = "dlerror")]
        static extern IntPtr dlerrorPtr(); // lib, POSIX

        static bool Loaded { get { return true; } }

        static void LoadLibrariesWindows()
        {
            // The directory is taken from Assembly.Location, which is the folder holding this
            // managed assembly.
            if (!SetDllDirectory(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)))
            {
                throw new Exception(string.Format("Failed to set Dll Load Directory"));
            }

            // The Rttr library is loaded before the ffi library. The first failure throws, so the
            // ffi library is never attempted after an Rttr failure.
            if (LoadLibrary("MivaNix.EvmeVio.Rttr.dll") == IntPtr.Zero)
            {
                string errorDesc = GetLastErrorString();
                throw new Exception(string.Format("Failed to load \"MivaNix.EvmeVio.Rttr.dll\". {0}", errorDesc));
            }

            if (LoadLibrary("MivaNix.EvmeVio.ffi.dll") == IntPtr.Zero)
            {
                string errorDesc = GetLastErrorString();
                throw new Exception(string.Format("Failed to load \"MivaNix.EvmeVio.ffi.dll\". {0}", errorDesc));
            }
        }

        /// <summary>
        /// Turns the last Win32 error into text. A code of zero yields an empty string, so the
        /// thrown message ends after the library name.
        /// </summary>
        private static string GetLastErrorString()
        {
            var errorCode = Marshal.GetLastWin32Error();
            if (errorCode == 0)
                return string.Empty;

            StringBuilder message = new StringBuilder(256);
            // FROM_SYSTEM looks the code up in the system message table, IGNORE_INSERTS avoids the
            // need for insert arguments, and language 0 lets the system choose. The buffer
            // capacity of 256 caps the text length.
            FormatMessageInto(FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS, IntPtr.Zero, errorCode, 0, message, message.Capacity, IntPtr.Zero);

            // System messages end with a line break, which Trim removes so the text fits on the
            // exception's single line.
            return message.ToString().Trim();
        }

        static void LoadLibrariesLinux()
        {
            // Bare names are resolved through the dynamic loader's own search path, not the
            // assembly directory used on Windows.
            if (dlopen("libCognex.Vision.EvmeVio.Rttr.so", RTLD_NOW) == IntPtr.Zero)
            {
                // The error text is read as a raw pointer and copied, which leaves the buffer
                // owned by libdl.
                string errorStr = Marshal.PtrToStringAnsi(dlerrorPtr());
                throw new Exception(string.Format("Failed to load \"libCognex.Vision.EvmeVio.Rttr.so\". {0}", errorStr));
            }

            if (dlopen("libCognex.Vision.EvmeVio.ffi.so", RTLD_NOW) == IntPtr.Zero)
            {
                string errorStr = Marshal.PtrToStringAnsi(dlerrorPtr());
                throw new Exception(string.Format("Failed to load \"libCognex.Vision.EvmeVio.ffi.so\". {0}", errorStr));
            }
        }

        /// <summary>
        /// The flag is read outside the lock for the fast path and written only inside it.
        /// </summary>
        private static bool registrationComplete_ = false;
        private static System.Object registrationLock_ = new System.Object();
    }

}
