// Managed wrapper over the native SegmentsChangedEventArgs of the vision library: every member forwards to
// MivaNix.Core.ffi.dll through its handle, as the neighbour wrappers do (see MivaNix.Circle).
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.Implementation.Internal
{
  /// <summary>
  /// Managed wrapper over one native SegmentsChangedEventArgs.
  /// </summary>
  public sealed class SegmentsChangedEventArgs : EventArgs, Cognex.Rbbt.IObject
  {
    private InteropHandle _interopHandle;

    public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

    public SegmentsChangedEventArgs(int startIndex, int endIndex)
    {
      // The status is checked before the handle is wrapped, so no wrapper holds an invalid handle.
      InstanceData _result = InteropSupport.MivaNix_Implementation_Internal_SegmentsChangedEventArgs_Construct_0_int32_t_1_int32_t(startIndex, endIndex, out InstanceData result);
      _result.ThrowIfError();
      _interopHandle = new InteropHandle(result);
    }
    /// <summary>
    /// Wraps a native object that already exists; no new native object is constructed.
    /// </summary>
    internal SegmentsChangedEventArgs(InteropHandle handle)
    {
      _interopHandle = handle;
    }
    public override string ToString()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // The text comes from the native object, so it reflects the native state at the time of the call.
      InstanceData _result = InteropSupport.MivaNix_Implementation_Internal_SegmentsChangedEventArgs_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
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
      if (!(obj is SegmentsChangedEventArgs other)) return false;
      else return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(SegmentsChangedEventArgs a, SegmentsChangedEventArgs b)
    {
      if ((object)a == null) return (object)b == null;
      else return a.Equals(b);
    }
    public static bool operator !=(SegmentsChangedEventArgs a, SegmentsChangedEventArgs b)
    {
      return !(a == b);
    }
    class InteropSupport
    {
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Implementation_Internal_SegmentsChangedEventArgs_Construct_0_int32_t_1_int32_t(int startIndex, int endIndex, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Implementation_Internal_SegmentsChangedEventArgs_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
  }
}
