/*
 * Loads two native libraries for the current operating system and then maps native type names to
 * managed wrapper types in the interop type system, all inside the static constructor of one
 * class. On Windows it first points the DLL search directory at the folder of the executing
 * assembly and loads by file name through LoadLibrary; any other platform loads shared objects
 * through dlopen. A load failure throws with the platform's error text, which stops the
 * constructor before any type is registered. Entries registered with a factory tell the type
 * system how to wrap a native handle in a new managed object, while entries without one only
 * record the name-to-type mapping.
 */
namespace MivaNix.MiroDor
{
  using System;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Text;

  using Cognex.Rbbt.Interop;
  using MivaNix.Meta;
  using MivaNix.MiroDor;
  using MivaNix.MiroDor.Implementation;
  using MivaNix.MiroDor.Implementation.Internal.TestHelpers;

  /// <summary>
  /// Loads the native OCR libraries and registers the OCR types with the interop type system.
  /// 
  /// </summary>
  [Cognex.Rbbt.Interop.InitOnLoadAttribute()]
  public static class DraraRexRegistration_ {
    /// <summary>
    /// Set to true only after every load and registration call below has returned, so a throw
    /// partway through leaves it false.
    /// </summary>
    private static bool registrationComplete_ = false;

    /// <summary>
    /// Monitor object for the check, lock, check sequence in the static constructor; it is never
    /// exposed outside the class.
    /// </summary>
    private static object registrationLock_ = new object();

    /// <summary>
    /// Runs before first use of the class. If it throws, the runtime reports a
    /// TypeInitializationException on that access and on any later access to the class, so a failed
    /// library load is not retried in the same process.
    /// </summary>
    static DraraRexRegistration_() 
    {
      if (!registrationComplete_) 
      {
        lock (registrationLock_) 
        {
          if (!registrationComplete_) 
          {
            // The platform is chosen at run time, and every platform that is not Windows takes the
            // dlopen path with the .so file names.
            if(System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            { 
              LoadLibrariesWindows();
            }
            else
            { 
              LoadLibrariesLinux();
            }
            
            // The native libraries are loaded before this point. Each factory lambda receives a
            // native handle and builds the matching wrapper through that type's internal handle
            // constructor.
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::Implementation::Internal::TestHelpers::TestHelper", typeof(MivaNix.MiroDor.Implementation.Internal.TestHelpers.TestHelper), handle => (new MivaNix.MiroDor.Implementation.Internal.TestHelpers.TestHelper(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRLine", typeof(MivaNix.MiroDor.OCRLine), handle => (new MivaNix.MiroDor.OCRLine(handle)));
            // RegisterType supplies only the managed type and no factory, here for the read-only
            // collection base of OCRLineCollection, which gets its own factory on the next line.
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::ReadOnlyCollectionOfOCRLinePtr", typeof(MivaNix.MiroDor.Implementation.ReadOnlyCollectionOfOCRLinePtr));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRLineCollection", typeof(MivaNix.MiroDor.OCRLineCollection), handle => (new MivaNix.MiroDor.OCRLineCollection(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRCharacterClassResult", typeof(MivaNix.MiroDor.OCRCharacterClassResult), handle => (new MivaNix.MiroDor.OCRCharacterClassResult(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::ReadOnlyCollectionOfOCRCharacterClassResultPtr", typeof(MivaNix.MiroDor.Implementation.ReadOnlyCollectionOfOCRCharacterClassResultPtr));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRCharacterClassResultCollection", typeof(MivaNix.MiroDor.OCRCharacterClassResultCollection), handle => (new MivaNix.MiroDor.OCRCharacterClassResultCollection(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRCharacterResult", typeof(MivaNix.MiroDor.OCRCharacterResult), handle => (new MivaNix.MiroDor.OCRCharacterResult(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::ReadOnlyCollectionOfOCRCharacterResultPtr", typeof(MivaNix.MiroDor.Implementation.ReadOnlyCollectionOfOCRCharacterResultPtr));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRCharacterResultCollection", typeof(MivaNix.MiroDor.OCRCharacterResultCollection), handle => (new MivaNix.MiroDor.OCRCharacterResultCollection(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRResult", typeof(MivaNix.MiroDor.OCRResult), handle => (new MivaNix.MiroDor.OCRResult(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRTrainingResult", typeof(MivaNix.MiroDor.OCRTrainingResult), handle => (new MivaNix.MiroDor.OCRTrainingResult(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRFieldingPattern", typeof(MivaNix.MiroDor.OCRFieldingPattern), handle => (new MivaNix.MiroDor.OCRFieldingPattern(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::ReadOnlyCollectionOfOCRFieldingPatternPtr", typeof(MivaNix.MiroDor.Implementation.ReadOnlyCollectionOfOCRFieldingPatternPtr));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfOCRFieldingPatternPtr", typeof(MivaNix.MiroDor.Implementation.CollectionOfOCRFieldingPatternPtr));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::DictionaryOfOCRFieldingPatternPtr", typeof(MivaNix.MiroDor.Implementation.DictionaryOfOCRFieldingPatternPtr));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::ReadOnlyCollectionOfStringCollectionPtr", typeof(MivaNix.MiroDor.Implementation.ReadOnlyCollectionOfStringCollectionPtr));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfStringCollectionPtr", typeof(MivaNix.MiroDor.Implementation.CollectionOfStringCollectionPtr));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::DictionaryOfStringCollectionPtr", typeof(MivaNix.MiroDor.Implementation.DictionaryOfStringCollectionPtr));
            // OCRFielding gets no factory, while OCRBasicFielding and OCRAdvancedFielding on the
            // following lines do.
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::OCRFielding", typeof(MivaNix.MiroDor.OCRFielding));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRBasicFielding", typeof(MivaNix.MiroDor.OCRBasicFielding), handle => (new MivaNix.MiroDor.OCRBasicFielding(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRFieldingPatternDictionary", typeof(MivaNix.MiroDor.OCRFieldingPatternDictionary), handle => (new MivaNix.MiroDor.OCRFieldingPatternDictionary(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRAdvancedFielding", typeof(MivaNix.MiroDor.OCRAdvancedFielding), handle => (new MivaNix.MiroDor.OCRAdvancedFielding(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCROperator", typeof(MivaNix.MiroDor.OCROperator), handle => (new MivaNix.MiroDor.OCROperator(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRClassItemToShapeAssignment", typeof(MivaNix.MiroDor.OCRClassItemToShapeAssignment), handle => (new MivaNix.MiroDor.OCRClassItemToShapeAssignment(handle)));
            Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::OCRTool", typeof(MivaNix.MiroDor.OCRTool), handle => (new MivaNix.MiroDor.OCRTool(handle)));
            // The fielding mode and the three record-constant types are likewise registered
            // without a factory.
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::OCRFieldingMode", typeof(MivaNix.MiroDor.OCRFieldingMode));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::OCRLastRunRecordConstants", typeof(MivaNix.MiroDor.OCRLastRunRecordConstants));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::OCRLastRunRecordDiagConstants", typeof(MivaNix.MiroDor.OCRLastRunRecordDiagConstants));
            Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::MiroDor::OCRCurrentRecordConstants", typeof(MivaNix.MiroDor.OCRCurrentRecordConstants));
            // Reached only when every library load and registration above returned without
            // throwing.
            registrationComplete_ = true;
          }
        }
      }
    }

    private static bool Loaded => true;
    /// <summary>
    /// Win32 API: SetDllDirectory
    /// Adjusts the search path to ensure we can load our DLLs
    /// </summary>
    /// <param name="directory">New Load Path</param>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    private static extern bool SetDllDirectory(string directory);

    /// <summary>
    /// Win32 API: LoadLibrary
    /// </summary>
    /// <param name="filename">DLL Name To Load</param>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    static extern IntPtr LoadLibrary(string filename);

    /// <summary>
    /// Win32 API: GetLastError
    /// Gets the error number from the previous Win32 API call
    /// </summary>
    /// <returns>Last Win32 Error</returns>
    [System.Runtime.InteropServices.DllImport("kernel32.dll")]
    private static extern uint GetLastError();

    /// <summary>
    /// Win32 API: FormatMessage
    /// Converts a Win32 Error Number to a string
    /// </summary>
    /// <param name="dwFlags">Flags type</param>
    /// <param name="lpSource">Source of the Win32 Error.  Typically Set to NULL</param>
    /// <param name="dwLanguageId">Language Id - Typically Set to 0</param>
    /// <param name="msgOut">The output message</param>
    /// <param name="nSize">The size of the allocated output buffer</param>
    /// <param name="Arguments">used for inserts. Typically set to NULL</param>
    [System.Runtime.InteropServices.DllImport("kernel32.dll")]
    private static extern int FormatMessage(
        DraraRexRegistration_.FormatMessageFlags dwFlags,
        IntPtr lpSource,
        int dwMessageId,
        uint dwLanguageId,
        StringBuilder msgOut,
        int nSize,
        IntPtr Arguments);

    /// <summary>
    /// Load Required DLLs on Windows
    /// </summary>
    /// <exception cref="Exception">Throws if DLLs cannot be loaded</exception>
    private static void LoadLibrariesWindows()
    {
      //Adjust Loading directory so the depending DLLs can be found
      if (!SetDllDirectory(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)))
      {
        // Thrown before any LoadLibrary call, so no library has been loaded when the search
        // directory cannot be set.
        throw new System.Exception("Failed to set Dll Load Directory");
      }

      // Attempt To Load Required DLLs
      if (LoadLibrary("MivaNix.DraraRex.Rttr.dll") == IntPtr.Zero)
      {
        // Read right after the failed call, while the error code saved because LoadLibrary is
        // declared with SetLastError = true still belongs to that call.
        var loadError = GetLastErrorString();
        throw new System.Exception($"Failed to load \"MivaNix.DraraRex.Rttr.dll\". {loadError}");
      }
      // Reached only after the Rttr DLL loaded; if Rttr fails, the ffi DLL is never tried.
      if (LoadLibrary("MivaNix.DraraRex.ffi.dll") == IntPtr.Zero)
      {
        var loadError = GetLastErrorString();
        throw new System.Exception($"Failed to load \"MivaNix.DraraRex.ffi.dll\". {loadError}");
      }
    }

    /// <summary>
    /// Gets Windows GetLastError and formats it into a message 
    /// </summary>
    /// <returns>Formatted Error Message</returns>
    private static string GetLastErrorString()
    {
      // Marshal.GetLastWin32Error returns the code the runtime saved after the last P/Invoke
      // declared with SetLastError = true, here LoadLibrary, whereas calling GetLastError directly
      // could see a value changed by the runtime in between.
      int error = Marshal.GetLastWin32Error();

      // With no saved code the message part is empty, and the caller's exception text ends right
      // after the file name and its period.
      if (error == 0)
        return string.Empty;

      // FormatMessage writes at most Capacity characters, 256 here, into this buffer.
      StringBuilder sb = new StringBuilder(256);
      // FROM_SYSTEM | IGNORE_INSERTS is 4096 + 512 = 4608: look the code up in the system message
      // table and leave any %n placeholders as literal text, since no argument array is passed.
      // Language id 0 lets the system choose the language. The returned length is not used; the
      // text is read from the buffer.
      FormatMessage(
        DraraRexRegistration_.FormatMessageFlags.FROM_SYSTEM |
        DraraRexRegistration_.FormatMessageFlags.IGNORE_INSERTS,
        IntPtr.Zero,
        error,
        0u,
        sb,
        sb.Capacity,
        IntPtr.Zero);
      // Trim removes surrounding whitespace, including the line break that system messages usually
      // end with.
      return sb.ToString().Trim();
    }

    /// <summary>
    /// Flags for FormatMessage
    /// </summary>
    private enum FormatMessageFlags : uint
    {
      /// <summary>
      /// These values match the Win32 FORMAT_MESSAGE_* bits; only IGNORE_INSERTS and FROM_SYSTEM
      /// are used in this class.
      /// </summary>
      ALLOCATE_BUFFER = 256u,
      IGNORE_INSERTS = 512u,
      FROM_SYSTEM = 4096u,
      ARGUMENT_ARRAY = 8192u,
      FROM_HMODULE = 2048u,
      FROM_STRING = 1024u,
  }

    /// <summary>
    /// Flags for dlopen on Linux
    /// </summary>
    private const int RTLD_NOW = 2; // for dlopen's flags

    /// <summary>
    /// Linux API: dlopen
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libdl", EntryPoint = "dlopen")]
    private static extern IntPtr dlopen(string filename, int flags);

    /// <summary>
    /// Linux API: dlerror
    /// Gets the error from the previous dlopen call
    /// </summary>
    /// <returns>Error string</returns>
    [System.Runtime.InteropServices.DllImport("libdl", EntryPoint = "dlerror")]
    private static extern IntPtr dlerror();

    /// <summary>
    /// Load Required Libraries on Linux
    /// </summary>
    private static void LoadLibrariesLinux()
    {
      // RTLD_NOW (2) makes dlopen resolve every undefined symbol during this call, so a missing
      // symbol fails here rather than at the first call into the library. The name contains no
      // slash, so the system library search path is used, and no directory is set first as on
      // Windows.
      if (dlopen("libCognex.Vision.DraraRex.Rttr.so", RTLD_NOW) == IntPtr.Zero)
      {
        // dlerror returns the text of the most recent dl failure; PtrToStringAnsi turns a null
        // pointer into null, which the interpolation renders as empty text.
        var loadError = Marshal.PtrToStringAnsi(dlerror());
        throw new System.Exception(
            $"Failed to load \"libCognex.Vision.DraraRex.Rttr.so\". {loadError}");
      }
      // Loaded only after the Rttr library succeeded, in the same order as on Windows.
      if (dlopen("libCognex.Vision.DraraRex.ffi.so", RTLD_NOW) == IntPtr.Zero)
      {
        var loadError = Marshal.PtrToStringAnsi(dlerror());
        throw new System.Exception(
            $"Failed to load \"libCognex.Vision.DraraRex.ffi.so\". {loadError}");
      }
    }
  }
}
