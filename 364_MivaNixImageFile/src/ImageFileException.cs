// Managed wrapper over the native ImageFile exception, in the style of SegmentException (271_MivaNixMiroDor/src/GalsaVo.Net.cs).
namespace MivaNix.ImageFile {
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;

public sealed class ImageFileException : MivaNix.VisionException, IObject {
  private InteropHandle _interopHandle;
  public override IInteropHandle Handle { get { return _interopHandle; } }
  internal ImageFileException(InteropHandle handle) {
    _interopHandle = handle;
  }

  /// <summary>
  /// The native side writes the enum value directly, so no handle conversion is needed here.
  /// </summary>
  public override MivaNix.VisionExceptionCodes Code { get {
    if (_interopHandle == null)
      throw new ObjectDisposedException("Handle");

    VisionExceptionCodes _OutResult__;
    InstanceData __retval = InteropSupport.MivaNix_ImageFile_ImageFileException_Get_Code(/*this    */ Conversion.ToHandle(this),  
                out _OutResult__ );
    __retval.ThrowIfError();

      return _OutResult__;



    }
  }
  public override string Message { get {
    if (_interopHandle == null)
      throw new ObjectDisposedException("Handle");

    // Receives a pointer to a native string, which Conversion.GetString turns into a managed
    // string.
    IntPtr _OutResult__;
    InstanceData __retval = InteropSupport.MivaNix_ImageFile_ImageFileException_Get_Message(/*this    */ Conversion.ToHandle(this),  
                out    _OutResult__ );
    __retval.ThrowIfError();

      return Conversion.GetString(_OutResult__);



    }
  }

  public override string ToString() {
    if (_interopHandle == null)
      throw new ObjectDisposedException("Handle");

    IntPtr _OutResult__;
    InstanceData __retval = InteropSupport.MivaNix_ImageFile_ImageFileException_ToString_(/*this    */ Conversion.ToHandle(this),  
                out    _OutResult__ );
    __retval.ThrowIfError();

      return Conversion.GetString(_OutResult__);



  }

  public override int GetHashCode() {
    if (Handle == null)
      throw new ObjectDisposedException("Handle");
    return Handle.Address.GetHashCode();
  }

  public override bool Equals(object obj) {
    if (!(obj is ImageFileException other)) return false;
    return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
  }

  public static bool operator ==(ImageFileException a, ImageFileException b) { 
    if ((object)a == null) return ((object)b == null);
    return a.Equals(b);
  }
  public static bool operator !=(ImageFileException a, ImageFileException b) { 
    return !(a == b); 
  }
  private class InteropSupport  {


    [System.Runtime.InteropServices.DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileException_Get_Code")]
    public static extern InstanceData MivaNix_ImageFile_ImageFileException_Get_Code( 
          /* this     */ IntPtr instance, 
          /* out      */ out MivaNix.VisionExceptionCodes _OutResult_
        );

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileException_Get_Message")]
    public static extern InstanceData MivaNix_ImageFile_ImageFileException_Get_Message( 
          /* this     */ IntPtr instance, 
          /* out      */ out IntPtr _OutResult_
        );

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileException_ToString_")]
    public static extern InstanceData MivaNix_ImageFile_ImageFileException_ToString_( 
          /* this     */ IntPtr instance, 
          /* out      */ out IntPtr _OutResult_
        );
  }
}
}
