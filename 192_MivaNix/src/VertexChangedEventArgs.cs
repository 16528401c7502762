// Managed wrapper over the native VertexChangedEventArgs of the vision library: every member forwards to
// MivaNix.Core.ffi.dll through its handle, as the neighbour wrappers do (see MivaNix.Circle).
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
  /// <summary>
  /// Managed wrapper over one native VertexChangedEventArgs.
  /// </summary>
  public sealed class VertexChangedEventArgs : EventArgs, Cognex.Rbbt.IObject
  {
    private InteropHandle _interopHandle;

    public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

    /// <summary>
    /// Wraps a native object that already exists; no new native object is constructed.
    /// </summary>
    internal VertexChangedEventArgs(InteropHandle handle)
    {
      _interopHandle = handle;
    }
    public int Index
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_VertexChangedEventArgs_Get_Index(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
    }
    public double NewX
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_VertexChangedEventArgs_Get_NewX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
    }
    public double NewY
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_VertexChangedEventArgs_Get_NewY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
    }
    public override string ToString()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // The text comes from the native object, so it reflects the native state at the time of the call.
      InstanceData _result = InteropSupport.MivaNix_VertexChangedEventArgs_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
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
      if (!(obj is VertexChangedEventArgs other)) return false;
      else return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(VertexChangedEventArgs a, VertexChangedEventArgs b)
    {
      if ((object)a == null) return (object)b == null;
      else return a.Equals(b);
    }
    public static bool operator !=(VertexChangedEventArgs a, VertexChangedEventArgs b)
    {
      return !(a == b);
    }
    class InteropSupport
    {
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_VertexChangedEventArgs_Get_Index(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_VertexChangedEventArgs_Get_NewX(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_VertexChangedEventArgs_Get_NewY(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_VertexChangedEventArgs_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
  }
}
