// Managed wrapper over the native OCRTrainingResult of the vision library: every member forwards to
// MivaNix.DraraRex.ffi.dll through its handle, as the neighbour wrappers do (see MivaNix.Circle).
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.MiroDor
{
  /// <summary>
  /// Managed wrapper over one native OCRTrainingResult.
  /// </summary>
  public sealed class OCRTrainingResult : ShareableBase, Cognex.Rbbt.IObject
  {
    private InteropHandle _interopHandle;

    public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

    /// <summary>
    /// Wraps a native object that already exists; no new native object is constructed.
    /// </summary>
    internal OCRTrainingResult(InteropHandle handle)
    {
      _interopHandle = handle;
    }
    public double TrainingDuration
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRTrainingResult_Get_TrainingDuration(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
    }
    public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRTrainingResult_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(result);
    }
    public override string ToString()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // The text comes from the native object, so it reflects the native state at the time of the call.
      InstanceData _result = InteropSupport.MivaNix_MiroDor_OCRTrainingResult_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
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
      if (!(obj is OCRTrainingResult other)) return false;
      else return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(OCRTrainingResult a, OCRTrainingResult b)
    {
      if ((object)a == null) return (object)b == null;
      else return a.Equals(b);
    }
    public static bool operator !=(OCRTrainingResult a, OCRTrainingResult b)
    {
      return !(a == b);
    }
    class InteropSupport
    {
      [DllImport("MivaNix.DraraRex.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_MiroDor_OCRTrainingResult_Get_TrainingDuration(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.DraraRex.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_MiroDor_OCRTrainingResult_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.DraraRex.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_MiroDor_OCRTrainingResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
  }
}
