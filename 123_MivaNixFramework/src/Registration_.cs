/*
 * Loads two native libraries for the current platform, then registers managed wrapper types under
 * native type names, all from one static constructor. On Windows it sets the DLL search directory
 * to the folder of the running assembly and loads each DLL with LoadLibrary, adding the system
 * error text when a load fails. On any other platform it opens the shared objects with dlopen and
 * adds the dlerror text when a load fails. The names are passed to TypeSystem only after both
 * libraries have loaded, and some of them come with a factory that builds the wrapper from a
 * handle. Any failure throws out of the static constructor, so initialization of the type fails.
 */
namespace MivaNix.Framework;
using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using static System.Runtime.InteropServices.RuntimeInformation;

/// <summary>
/// No member here is called from outside, so the work happens when the runtime runs the static
/// constructor.
/// </summary>
[InitOnLoad]
public static class Registration_ {
    /// <summary>
    /// Set to true only as the last step, after both libraries have loaded and every name has been
    /// registered; a throw anywhere before that leaves it false.
    /// </summary>
    private static bool registrationComplete_;
    private static object registrationLock_;
    /// <summary>
    /// Tells dlopen to resolve every undefined symbol at load time, so a missing symbol fails here
    /// and not on a later call.
    /// </summary>
    private const int RTLD_NOW = 2;
    [DllImport("kernel32.dll", EntryPoint = "SetDllDirectory",CharSet = CharSet.Unicode)]
    private static extern bool SetDllDirectory(string directory);
    [DllImport("kernel32.dll", EntryPoint = "LoadLibrary",CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern IntPtr LoadLibrary(string filename);
    [DllImport("kernel32.dll", EntryPoint = "GetLastError")]
    private static extern uint GetLastError();
    private enum FormatMessageFlags : uint
    {
        ALLOCATE_BUFFER = 0x00000100,
        IGNORE_INSERTS = 0x00000200,
        FROM_SYSTEM = 0x00001000,
        ARGUMENT_ARRAY = 0x00002000,
        FROM_HMODULE = 0x00000800,
        FROM_STRING = 0x00000400,
    }
    [DllImport("kernel32.dll", EntryPoint = "FormatMessage")]
    private static extern int FormatMessage(FormatMessageFlags dwFlags, IntPtr lpSource, int dwMessageId, uint dwLanguageId, System.Text.StringBuilder msgOut, int nSize, IntPtr Arguments);
    [DllImport("libdl",EntryPoint="dlopen")]
    private static extern IntPtr dlopen(string filename, int flags);
    [DllImport("libdl",EntryPoint="dlerror")]
    private static extern IntPtr dlerror();

    private static bool Loaded
    {
        get
        {
            return true;
        }
    }

    private static void LoadLibrariesWindows()
    {
        // The path is the folder that holds this assembly's file, which lets the bare file names
        // below be found there, along with any DLLs they depend on. SetDllDirectory is not marked
        // SetLastError, so this case throws without a system message.
        if(!SetDllDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)))
            throw new Exception("Failed to set Dll Load Directory");

        // LoadLibrary returns a null handle on failure, and because the import sets SetLastError,
        // the error code is kept for GetLastErrorString.
        if(LoadLibrary("MivaNix.Framework.Rttr.dll") == IntPtr.Zero)
        {
            var message = GetLastErrorString();
            throw new Exception("Failed to load \"MivaNix.Framework.Rttr.dll\". " + message);
        }

        if(LoadLibrary("MivaNix.Framework.ffi.dll") == IntPtr.Zero)
        {
            var message = GetLastErrorString();
            throw new Exception("Failed to load \"MivaNix.Framework.ffi.dll\". " + message);
        }
    }
    private static string GetLastErrorString()
    {
        // Reads the code the marshaller saved after the last call to an import marked
        // SetLastError. Zero means there is no error, so the result is an empty string and the
        // exception text ends after the file name.
        int errorCode = Marshal.GetLastWin32Error();
        if (errorCode == 0)
        {
            return string.Empty;
        }

        const int TextLength = 256;
        System.Text.StringBuilder errorText = new System.Text.StringBuilder(TextLength);
        // Writes the system text for the code into the 256-character buffer. The return value is
        // ignored, so if nothing is written the result is empty. Trim strips the line break that
        // system messages end with.
        FormatMessage(FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS, IntPtr.Zero, errorCode, 0, errorText, errorText.Capacity, IntPtr.Zero);
        return errorText.ToString().Trim();
    }
    private static void LoadLibrariesLinux()
    {
        if(dlopen("libCognex.Vision.Framework.Rttr.so",RTLD_NOW) == IntPtr.Zero)
        {
            // dlerror returns the text of the most recent dlopen failure, which is copied here as
            // an ANSI string.
            var message = Marshal.PtrToStringAnsi(dlerror());
            throw new Exception("Failed to load \"libCognex.Vision.Framework.Rttr.so\". " + message);
        }

        if(dlopen("libCognex.Vision.Framework.ffi.so",RTLD_NOW) == IntPtr.Zero)
        {
            var message = Marshal.PtrToStringAnsi(dlerror());
            throw new Exception("Failed to load \"libCognex.Vision.Framework.ffi.so\". " + message);
        }
    }
    static Registration_() {
        registrationComplete_ = false;
        registrationLock_ = new Object();
        if (!registrationComplete_) {
            lock (registrationLock_) {
                if (!registrationComplete_) {
                    // Any platform other than Windows takes the dlopen path.
                    if(IsOSPlatform(OSPlatform.Windows))
                    {
                        LoadLibrariesWindows();
                    }
                    else // assume linux
                    {
                        LoadLibrariesLinux();
                    }

                    // The names are C++-style qualified names. RegisterFactory also receives a
                    // lambda that wraps a handle in a new instance of the type, while RegisterType
                    // passes the type alone, as is done below for the collection, base and
                    // constants types.
                    TypeSystem.RegisterFactory("Cognex::Vision::Framework::Implementation::ScriptCompileMessage", typeof(global::MivaNix.Framework.Implementation.ScriptCompileMessage), (handle) => { return new global::MivaNix.Framework.Implementation.ScriptCompileMessage(handle); });
                    TypeSystem.RegisterType("Cognex::Vision::Framework::Implementation::CollectionOfScriptCompileMessagePtr", typeof(global::MivaNix.Framework.Implementation.CollectionOfScriptCompileMessagePtr));
                    TypeSystem.RegisterType("Cognex::Vision::Framework::Implementation::ReadOnlyCollectionOfScriptCompileMessagePtr", typeof(global::MivaNix.Framework.Implementation.ReadOnlyCollectionOfScriptCompileMessagePtr));
                    TypeSystem.RegisterFactory("Cognex::Vision::Framework::Implementation::ScriptCompileMessageCollection", typeof(global::MivaNix.Framework.Implementation.ScriptCompileMessageCollection), (handle) => { return new global::MivaNix.Framework.Implementation.ScriptCompileMessageCollection(handle); });
                    TypeSystem.RegisterFactory("Cognex::Vision::Framework::Implementation::ScriptCompileResult", typeof(global::MivaNix.Framework.Implementation.ScriptCompileResult), (handle) => { return new global::MivaNix.Framework.Implementation.ScriptCompileResult(handle); });
                    TypeSystem.RegisterType("Cognex::Vision::Framework::Implementation::ScriptBase", typeof(global::MivaNix.Framework.Implementation.ScriptBase));
                    TypeSystem.RegisterFactory("Cognex::Vision::Framework::Implementation::ToolBlockClipboardData", typeof(global::MivaNix.Framework.Implementation.ToolBlockClipboardData), (handle) => { return new global::MivaNix.Framework.Implementation.ToolBlockClipboardData(handle); });
                    TypeSystem.RegisterFactory("Cognex::Vision::Framework::Implementation::ToolBlockScript", typeof(global::MivaNix.Framework.Implementation.ToolBlockScript), (handle) => { return new global::MivaNix.Framework.Implementation.ToolBlockScript(handle); });
                    TypeSystem.RegisterFactory("Cognex::Vision::Framework::ToolBlock", typeof(global::MivaNix.Framework.ToolBlock), (handle) => { return new global::MivaNix.Framework.ToolBlock(handle); });
                    TypeSystem.RegisterType("Cognex::Vision::Framework::Implementation::ScriptCompileMessageKindConstants", typeof(global::MivaNix.Framework.Implementation.ScriptCompileMessageKindConstants));
                    TypeSystem.RegisterType("Cognex::Vision::Framework::Implementation::ScriptBuildModeConstants", typeof(global::MivaNix.Framework.Implementation.ScriptBuildModeConstants));
                    TypeSystem.RegisterType("Cognex::Vision::Framework::Implementation::ScriptLanguageConstants", typeof(global::MivaNix.Framework.Implementation.ScriptLanguageConstants));
                    TypeSystem.RegisterType("Cognex::Vision::Framework::ToolBlockLastRunRecordConstants", typeof(global::MivaNix.Framework.ToolBlockLastRunRecordConstants));

                    registrationComplete_ = true;
                }
            }
        }
    }
}
