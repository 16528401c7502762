// Managed wrapper over the native OCRResult of the vision library: every member forwards to
// MivaNix.DraraRex.ffi.dll through its handle, as the neighbour wrappers do (see MivaNix.Circle).
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.MiroDor
{
  /// <summary>
  /// Managed wrapper over one native OCRResult.
  /// </summary>
  public sealed class OCRResult : ShareableBase, Cognex.Rbbt.IObject
  {
    private InteropHandle _interopHandle;

    public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

    /// <summary>
    /// Wraps a native object that already exists; no new native object is constructed.
    /// </summary>
    internal OCRResult(InteropHandle handle)
    {
      _interopHandle = handle;
    }
    public OCRCharacterResultCollection CharacterResults
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRResult_Get_CharacterResults(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetObject<OCRCharacterResultCollection>(result);
      }
    }
    public OCRLineCollection Lines
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRResult_Get_Lines(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetObject<OCRLineCollection>(result);
      }
    }
    public string MatchingPattern
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRResult_Get_MatchingPattern(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
      }
    }
    public string ResultString
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRResult_Get_ResultString(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
      }
    }
    public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRResult_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(result);
    }
    public override string ToString()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // The text comes from the native object, so it reflects the native state at the time of the call.
      InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRResult_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
    }
    public override int GetHashCode()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // Wrappers over the same native object hash alike: the hash is the native address.
      return Handle.Address.GetHashCode();
    }
    public override bool Equals(object obj)
    {
      if (!(obj is OCRResult other)) return false;
      else return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(OCRResult a, OCRResult b)
    {
      if ((object)a == null) return (object)b == null;
      else return a.Equals(b);
    }
    public static bool operator !=(OCRResult a, OCRResult b)
    {
      return !(a == b);
    }
    class InteropSupport
    {
      [DllImport("MivaNix.DraraRex.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_MiroDor_OCRResult_Get_CharacterResults(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.DraraRex.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_MiroDor_OCRResult_Get_Lines(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.DraraRex.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_MiroDor_OCRResult_Get_MatchingPattern(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.DraraRex.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_MiroDor_OCRResult_Get_ResultString(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.DraraRex.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_MiroDor_OCRResult_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.DraraRex.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_MiroDor_OCRResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
  }
}
