/*
 * Loads the native libraries behind these wrappers and registers the wrapper types with the
 * interop type system. It also defines two wrappers over native objects: a segmentation result and
 * a segmentation exception. The static constructor of the registration class loads the Rttr and
 * ffi libraries for the current OS first. It then maps each native type name to a managed type,
 * adding a factory lambda where a wrapper has to be built from a raw handle. Each wrapper member
 * passes its handle to a P/Invoke entry point, checks the returned InstanceData for an error, and
 * converts the out value. Equality and hashing go by the native address.
 */
namespace MivaNix.MiroDor { 
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.MiroDor;
using MivaNix.MiroDor.Implementation;



/// <summary>
/// Holds no instance state; its work all happens once, in the static constructor.
/// </summary>
[InitOnLoad]
public static class GalsaVoRegistration_ {
  /// <summary>
  /// Set only after every library load and registration succeeds, so a failure part way through
  /// leaves it false.
  /// </summary>
  private static bool registrationComplete_ = false;
  private static object registrationLock_ = new Object();

  /// <summary>
  /// Native libraries are loaded before any type is registered, so a load failure throws before the
  /// type system learns any of these names. An exception here reaches callers wrapped in a
  /// TypeInitializationException.
  /// </summary>
  static GalsaVoRegistration_() {
    if (!registrationComplete_)
    {
      lock (registrationLock_)
      {
        if (!registrationComplete_)
        {

          // Load native dependencies
          if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
          {
            LoadLibrariesWindows();
          }
          else
          {
            // Every non-Windows platform takes the dlopen path, not only Linux.
            LoadLibrariesLinux();
          }


          // RegisterFactory supplies a lambda that wraps a raw handle in the managed class through
          // its internal constructor. This is the only way the sealed wrappers below get built.
          TypeSystem.RegisterFactory(
              "Cognex::Vision::MiroDor::SegmentResult",
              typeof(SegmentResult),
              (handle) => { return new SegmentResult(handle); }
          );

          // The collection types are registered by name and type only, with no factory lambda.
          TypeSystem.RegisterType(
              "Cognex::Vision::MiroDor::Implementation::ReadOnlyCollectionOfSegmentResultPtr",
              typeof(MivaNix.MiroDor.Implementation.ReadOnlyCollectionOfSegmentResultPtr)
          );
          TypeSystem.RegisterType(
              "Cognex::Vision::MiroDor::Implementation::CollectionOfSegmentResultPtr",
              typeof(MivaNix.MiroDor.Implementation.CollectionOfSegmentResultPtr)
          );
          TypeSystem.RegisterFactory(
              "Cognex::Vision::MiroDor::SegmentException",
              typeof(SegmentException),
              (handle) => { return new SegmentException(handle); }
          );

          TypeSystem.RegisterFactory(
              "Cognex::Vision::MiroDor::SegmentOperator",
              typeof(SegmentOperator),
              (handle) => { return new SegmentOperator(handle); }
          );

          TypeSystem.RegisterFactory(
              "Cognex::Vision::MiroDor::SegmentTool",
              typeof(SegmentTool),
              (handle) => { return new SegmentTool(handle); }
          );

          TypeSystem.RegisterType(
              "Cognex::Vision::MiroDor::SegmentExceptionCodes",
              typeof(SegmentExceptionCodes)
          );

          TypeSystem.RegisterType(
              "Cognex::Vision::MiroDor::SegmentCurrentRecordConstants",
              typeof(SegmentCurrentRecordConstants)
          );

          TypeSystem.RegisterType(
              "Cognex::Vision::MiroDor::SegmentLastRunRecordDiagConstants",
              typeof(SegmentLastRunRecordDiagConstants)
          );

          TypeSystem.RegisterType(
              "Cognex::Vision::MiroDor::SegmentLastRunRecordConstants",
              typeof(SegmentLastRunRecordConstants)
          );

          // Reached only if nothing above threw.
          registrationComplete_ = true;

        }
      }
    }
  }
  private static bool Loaded { get { return true; } }
  /// <summary>
  /// Points the DLL search path at the folder holding this assembly, then loads the Rttr library
  /// before the ffi library, throwing with the system error text if either load fails.
  /// </summary>
  private static void LoadLibrariesWindows() {
    // https://docs.microsoft.com/en-us/windows/desktop/api/winbase/nf-winbase-setdlldirectorya
    if (!SetDllDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)))
    {
      throw new Exception("Failed to set Dll Load Directory");
    }
    //Windows DLL Loads usually try to load dependent DLLs.
    //However, with SetDllDirectory applied, it will automatically try to
    //load DLLs located on this Dll Load Directory.
    //(This is unique to WinDLLs as opposed to *.SO files!)
    //This means that we may actually not need all these LoadLibrary calls here.
    //Leaving them in for legacy purposes - legacy DOTNET Assemblies which do
    //not conform to the official build procedure will not have the necessary 
    //self - loading capabilities integrated.

    if (LoadLibrary("MivaNix.GalsaVo.Rttr.dll") == IntPtr.Zero)
    {
      // Must be read right after the failed LoadLibrary, before another P/Invoke call can replace
      // the saved error code.
      var e = GetLastErrorString();
      throw new Exception("Failed to load \"MivaNix.GalsaVo.Rttr.dll\". " + e);
    }
    if (LoadLibrary("MivaNix.GalsaVo.ffi.dll") == IntPtr.Zero)
    {
      var e = GetLastErrorString();
      throw new Exception("Failed to load \"MivaNix.GalsaVo.ffi.dll\". " + e);
    }
  }

  [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
  static extern bool SetDllDirectory(string directory);
  /// <summary>
  /// SetLastError = true lets Marshal.GetLastWin32Error report why LoadLibrary failed.
  /// SetDllDirectory lacks it, so its failure is reported without error text.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
  private static extern IntPtr LoadLibrary(string filename);
  [System.Runtime.InteropServices.DllImport("kernel32.dll")]
  private static extern uint GetLastError();

  /// <summary>
  /// Turns the last saved Win32 error into system message text. It returns an empty string when the
  /// code is zero. Otherwise FormatMessage writes into a 256-character buffer with inserts ignored,
  /// and Trim strips the line break that system messages end with.
  /// </summary>
  private static string GetLastErrorString()
  {
    var dwErrorMessageId = Marshal.GetLastWin32Error();
    if (dwErrorMessageId == 0) {
      return "";
    }
    var sb = new System.Text.StringBuilder(256);
    var llength = FormatMessage(
      FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS,
      IntPtr.Zero, 
      dwErrorMessageId, 
      0, 
      sb,
      sb.Capacity, 
      IntPtr.Zero);
    return sb.ToString().Trim();
  }

  /// <summary>
  /// Mirrors the Win32 FORMAT_MESSAGE flags; only FROM_SYSTEM and IGNORE_INSERTS are combined here.
  /// </summary>
  private enum FormatMessageFlags : uint
  {
    ALLOCATE_BUFFER = 0x00000100,
    IGNORE_INSERTS = 0x00000200,
    FROM_SYSTEM = 0x00001000,
    ARGUMENT_ARRAY = 0x00002000,
    FROM_HMODULE = 0x00000800,
    FROM_STRING = 0x00000400
  }
  
  /// <summary>
  /// Returns the count of characters written, which the caller ignores. On failure it writes
  /// nothing and the caller returns an empty string.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("kernel32.dll")]
  private static extern int FormatMessage(
    FormatMessageFlags dwFlags, 
    IntPtr lpSource,
    int dwMessageId,
    uint dwLanguageId,
    System.Text.StringBuilder msgOut, 
    int nSize, 
    IntPtr Arguments);
  /// <summary>
  /// Makes dlopen resolve every undefined symbol at load time, so a missing dependency fails here
  /// instead of at a later call.
  /// </summary>
  private const int RTLD_NOW = 2; // from bits/dlfcn.h

  [System.Runtime.InteropServices.DllImport("libdl")]
  private static extern IntPtr dlopen(string filename, int flags);
  [System.Runtime.InteropServices.DllImport("libdl")]
  private static extern IntPtr dlerror();
  /// <summary>
  /// Loads by bare file name, so the dynamic linker's normal search rules decide where the files
  /// are found. No directory is set as on Windows.
  /// </summary>
  private static void LoadLibrariesLinux() {
    if (dlopen(@"libCognex.Vision.GalsaVo.Rttr.so", RTLD_NOW) == IntPtr.Zero)
    {
      // dlerror describes the most recent dlopen failure, so it is read at once.
      var e = Marshal.PtrToStringAnsi(dlerror());
      throw new Exception("Failed to load \"libCognex.Vision.GalsaVo.Rttr.so\". " + e);
    }

    if (dlopen(@"libCognex.Vision.GalsaVo.ffi.so", RTLD_NOW) == IntPtr.Zero)
    {
      var e = Marshal.PtrToStringAnsi(dlerror());
      throw new Exception("Failed to load \"libCognex.Vision.GalsaVo.ffi.so\". " + e);
    }

  }
}

/// <summary>
/// The constructor is internal, so instances come from the factory registered above, each wrapping
/// a handle to a native result.
/// </summary>
public sealed class SegmentResult : ShareableBase, MivaNix.ELCore.ISegmentResult, IObject {
  private InteropHandle _interopHandle;
  public override IInteropHandle Handle { get { return _interopHandle; } }
  internal SegmentResult(InteropHandle handle) {
    _interopHandle = handle;
  }

  /// <summary>
  /// Each read calls into native code; nothing is cached in this wrapper.
  /// </summary>
  public Image8Grey Heatmap { get {
    // A null handle is treated as a disposed object.
    if (_interopHandle == null)
      throw new ObjectDisposedException("Handle");

    InstanceData _OutResult__;
    InstanceData __retval = InteropSupport.MivaNix_MiroDor_SegmentResult_Get_Heatmap(/*this    */ Conversion.ToHandle(this),  
                out    _OutResult__ );
    // Checked before the out value is converted, so a native failure surfaces as a managed
    // exception and not as a converted result.
    __retval.ThrowIfError();

      return Conversion.GetObject<Image8Grey>(_OutResult__);



    }
  }
  /// <summary>
  /// Follows the same call, check and convert steps as Heatmap, typed as the interface from the
  /// core library.
  /// </summary>
  public MivaNix.ELCore.IClassItem ClassItem { get {
    if (_interopHandle == null)
      throw new ObjectDisposedException("Handle");

    InstanceData _OutResult__;
    InstanceData __retval = InteropSupport.MivaNix_MiroDor_SegmentResult_Get_ClassItem(/*this    */ Conversion.ToHandle(this),  
                out    _OutResult__ );
    __retval.ThrowIfError();

      return Conversion.GetObject<MivaNix.ELCore.IClassItem>(_OutResult__);



    }
  }

  public override MivaNix.Meta.TypeMeta GetTypeMeta() {
    if (_interopHandle == null)
      throw new ObjectDisposedException("Handle");

    InstanceData _OutResult__;
    InstanceData __retval = InteropSupport.MivaNix_MiroDor_SegmentResult_GetTypeMeta_const_(/*this    */ Conversion.ToHandle(this),  
                out    _OutResult__ );
    __retval.ThrowIfError();

      return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult__);



  }

  /// <summary>
  /// The native side returns a string pointer that Conversion.GetString turns into a managed
  /// string.
  /// </summary>
  public override string ToString() {
    if (_interopHandle == null)
      throw new ObjectDisposedException("Handle");

    IntPtr _OutResult__;
    InstanceData __retval = InteropSupport.MivaNix_MiroDor_SegmentResult_ToString_(/*this    */ Conversion.ToHandle(this),  
                out    _OutResult__ );
    __retval.ThrowIfError();

      return Conversion.GetString(_OutResult__);



  }

  /// <summary>
  /// Hashes the native address, so wrappers around one native object share a hash; hashing a
  /// wrapper whose handle is null throws.
  /// </summary>
  public override int GetHashCode() {
    if (Handle == null)
      throw new ObjectDisposedException("Handle");
    return Handle.Address.GetHashCode();
  }

  /// <summary>
  /// Any other type, including null, gives false. Two SegmentResult wrappers holding handles to the
  /// same address, for example both at 0x1000, are equal even as distinct managed objects.
  /// </summary>
  public override bool Equals(object obj) {
    if (!(obj is SegmentResult other)) return false;
    return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
  }

  /// <summary>
  /// The casts to object avoid recursing into this operator: null == null is true, null against a
  /// non-null wrapper is false, and otherwise Equals decides.
  /// </summary>
  public static bool operator ==(SegmentResult a, SegmentResult b) { 
    if ((object)a == null) return ((object)b == null);
    return a.Equals(b);
  }
  public static bool operator !=(SegmentResult a, SegmentResult b) { 
    return !(a == b); 
  }
  /// <summary>
  /// Binds the ffi library's entry points. Each returns an InstanceData status and passes its
  /// result through the out parameter.
  /// </summary>
  private class InteropSupport  {


    [System.Runtime.InteropServices.DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentResult_Get_Heatmap")]
    public static extern InstanceData MivaNix_MiroDor_SegmentResult_Get_Heatmap( 
          /* this     */ IntPtr instance, 
          /* out      */ out InstanceData _OutResult_
        );

    [System.Runtime.InteropServices.DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentResult_Get_ClassItem")]
    public static extern InstanceData MivaNix_MiroDor_SegmentResult_Get_ClassItem( 
          /* this     */ IntPtr instance, 
          /* out      */ out InstanceData _OutResult_
        );

    [System.Runtime.InteropServices.DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentResult_GetTypeMeta_const_")]
    public static extern InstanceData MivaNix_MiroDor_SegmentResult_GetTypeMeta_const_( 
          /* this     */ IntPtr instance, 
          /* out      */ out InstanceData _OutResult_
        );

    [System.Runtime.InteropServices.DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentResult_ToString_")]
    public static extern InstanceData MivaNix_MiroDor_SegmentResult_ToString_( 
          /* this     */ IntPtr instance, 
          /* out      */ out IntPtr _OutResult_
        );
  }
}
/// <summary>
/// Wraps a native exception object; its code and message come from native code instead of the base
/// exception's fields.
/// </summary>
public sealed class SegmentException : MivaNix.VisionException, IObject {
  private InteropHandle _interopHandle;
  public override IInteropHandle Handle { get { return _interopHandle; } }
  internal SegmentException(InteropHandle handle) {
    _interopHandle = handle;
  }

  /// <summary>
  /// The enum comes back by value through the out parameter, so no conversion step is needed.
  /// </summary>
  public override MivaNix.VisionExceptionCodes Code { get {
    if (_interopHandle == null)
      throw new ObjectDisposedException("Handle");

    VisionExceptionCodes _OutResult__;
    InstanceData __retval = InteropSupport.MivaNix_MiroDor_SegmentException_Get_Code(/*this    */ Conversion.ToHandle(this),  
                out _OutResult__ );
    __retval.ThrowIfError();

      return _OutResult__;



    }
  }
  /// <summary>
  /// Overriding Message makes the text come from native code on each read.
  /// </summary>
  public override string Message { get {
    if (_interopHandle == null)
      throw new ObjectDisposedException("Handle");

    IntPtr _OutResult__;
    InstanceData __retval = InteropSupport.MivaNix_MiroDor_SegmentException_Get_Message(/*this    */ Conversion.ToHandle(this),  
                out    _OutResult__ );
    __retval.ThrowIfError();

      return Conversion.GetString(_OutResult__);



    }
  }

  public override string ToString() {
    if (_interopHandle == null)
      throw new ObjectDisposedException("Handle");

    IntPtr _OutResult__;
    InstanceData __retval = InteropSupport.MivaNix_MiroDor_SegmentException_ToString_(/*this    */ Conversion.ToHandle(this),  
                out    _OutResult__ );
    __retval.ThrowIfError();

      return Conversion.GetString(_OutResult__);



  }

  /// <summary>
  /// Uses the same address-based hashing and equality as SegmentResult.
  /// </summary>
  public override int GetHashCode() {
    if (Handle == null)
      throw new ObjectDisposedException("Handle");
    return Handle.Address.GetHashCode();
  }

  public override bool Equals(object obj) {
    if (!(obj is SegmentException other)) return false;
    return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
  }

  public static bool operator ==(SegmentException a, SegmentException b) { 
    if ((object)a == null) return ((object)b == null);
    return a.Equals(b);
  }
  public static bool operator !=(SegmentException a, SegmentException b) { 
    return !(a == b); 
  }
  /// <summary>
  /// Binds the exception's entry points in the same ffi library; the code travels as the enum
  /// itself, and the strings travel as pointers.
  /// </summary>
  private class InteropSupport  {


    [System.Runtime.InteropServices.DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentException_Get_Code")]
    public static extern InstanceData MivaNix_MiroDor_SegmentException_Get_Code( 
          /* this     */ IntPtr instance, 
          /* out      */ out MivaNix.VisionExceptionCodes _OutResult_
        );

    [System.Runtime.InteropServices.DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentException_Get_Message")]
    public static extern InstanceData MivaNix_MiroDor_SegmentException_Get_Message( 
          /* this     */ IntPtr instance, 
          /* out      */ out IntPtr _OutResult_
        );

    [System.Runtime.InteropServices.DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentException_ToString_")]
    public static extern InstanceData MivaNix_MiroDor_SegmentException_ToString_( 
          /* this     */ IntPtr instance, 
          /* out      */ out IntPtr _OutResult_
        );
  }
}
}
