/*
 * Loads the two native libraries this assembly wraps, with a separate path for Windows and for
 * other systems, and turns a failed load into an exception that carries the system's error text.
 * The Windows path first points the DLL search at the folder holding this assembly, then calls
 * LoadLibrary for each file in turn. On other systems the files are opened with dlopen by bare
 * name, and dlerror supplies the message.
 */
using System;

#pragma warning disable 1591

namespace MivaNix.ImageFile
{
	public static partial class Registration_
	{
		/// <summary>
		/// Passing this flag makes dlopen resolve every undefined symbol before it returns, so a
		/// missing dependency fails at load time rather than at the first call into the library.
		/// </summary>
		private const int RTLD_NOW = 2; // for dlopen's flags

        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet= System.Runtime.InteropServices.CharSet.Unicode)]
        static extern bool SetDllDirectory(string directory);

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string filename);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern uint GetLastError();

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern int FormatMessage(FormatMessageFlags dwFlags, IntPtr lpSource, int dwMessageId, uint dwLanguageId, System.Text.StringBuilder msgOut, int nSize, IntPtr Arguments);

        [System.Runtime.InteropServices.DllImport("libdl", ExactSpelling = false)]
        private static extern IntPtr dlopen(string filename, int flags);

        [System.Runtime.InteropServices.DllImport("libdl", ExactSpelling = false)]
        private static extern IntPtr dlerror();

        /// <summary>
        /// The getter returns true without consulting any load state.
        /// </summary>
        private static bool Loaded
        {
            get { return true; }
        }

        /// <summary>
        /// Pointing the search directory at the assembly's own folder lets each library and its
        /// dependencies resolve from beside the managed code. Each load throws on failure, so if
        /// the first fails, the second is never attempted.
        /// </summary>
        static void LoadLibrariesWindows()
        {
            if (!SetDllDirectory(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)))
            {
                throw new Exception("Failed to set Dll Load Directory");
            }

            // LoadLibrary returns IntPtr.Zero on failure. SetLastError on its import lets
            // GetLastErrorString read the code through Marshal.GetLastWin32Error. The returned
            // handle is dropped, and the library stays mapped in the process.
            if (LoadLibrary("MivaNix.ImageFile.Rttr.dll") == IntPtr.Zero)
            {
                var msg = GetLastErrorString();
                throw new System.Exception("Failed to load \"MivaNix.ImageFile.Rttr.dll\". " + msg);
            }

            if (LoadLibrary("MivaNix.ImageFile.ffi.dll") == IntPtr.Zero)
            {
                var msg = GetLastErrorString();
                throw new System.Exception("Failed to load \"MivaNix.ImageFile.ffi.dll\". " + msg);
            }
        }

        /// <summary>
        /// A code of 0 yields an empty string. Otherwise the system writes its message for the code
        /// into a 256-character buffer, in a language it picks because 0 is passed. If nothing is
        /// written, the result is empty.
        /// </summary>
        static string GetLastErrorString()
        {
            int error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();

            if (error == 0)
            {
                return string.Empty;
            }

            var msgOut = new System.Text.StringBuilder(256);

            // IGNORE_INSERTS keeps any %1-style placeholders in the system text literal, since no
            // arguments are supplied.
            int result = FormatMessage(
                FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS,
                IntPtr.Zero,
                error,
                0,
                msgOut,
                msgOut.Capacity,
                IntPtr.Zero);

            // System messages end with a line break, which Trim removes so the text fits inside
            // the exception message.
            return msgOut.ToString().Trim();
        }

        /// <summary>
        /// The values match the Win32 FORMAT_MESSAGE_* flags. Only FROM_SYSTEM and IGNORE_INSERTS
        /// are used here.
        /// </summary>
        private enum FormatMessageFlags : uint
        {
            ALLOCATE_BUFFER = 0x100,
            IGNORE_INSERTS = 0x200,
            FROM_SYSTEM = 0x1000,
            ARGUMENT_ARRAY = 0x2000,
            FROM_HMODULE = 0x0800,
            FROM_STRING = 0x0400,
        }

        static void LoadLibrariesLinux()
        {
            // A bare file name leaves the search to the dynamic loader's usual rules, unlike the
            // Windows path, which fixes the directory first.
            if (dlopen("libCognex.Vision.ImageFile.Rttr.so", RTLD_NOW) == IntPtr.Zero)
            {
                // dlerror returns a C string describing the most recent dlopen failure, read here
                // as ANSI text.
                string message = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(dlerror());
                throw new Exception("Failed to load \"libCognex.Vision.ImageFile.Rttr.so\". " + message);
            }

            if (dlopen("libCognex.Vision.ImageFile.ffi.so", RTLD_NOW) == IntPtr.Zero)
            {
                string message = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(dlerror());
                throw new Exception("Failed to load \"libCognex.Vision.ImageFile.ffi.so\". " + message);
            }
        }
	}
}
