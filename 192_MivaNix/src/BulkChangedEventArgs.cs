// Managed wrapper over the native BulkChangedEventArgs of the vision library: every member forwards to
// MivaNix.Core.ffi.dll through its handle, as the neighbour wrappers do (see MivaNix.Circle).
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
  /// <summary>
  /// Managed wrapper over one native BulkChangedEventArgs.
  /// </summary>
  public sealed class BulkChangedEventArgs : EventArgs, Cognex.Rbbt.IObject
  {
    private InteropHandle _interopHandle;

    public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

    /// <summary>
    /// Wraps a native object that already exists; no new native object is constructed.
    /// </summary>
    internal BulkChangedEventArgs(InteropHandle handle)
    {
      _interopHandle = handle;
    }
    public override string ToString()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // The text comes from the native object, so it reflects the native state at the time of the call.
      InstanceData _result = InteropSupport.MivaNix_BulkChangedEventArgs_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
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
      if (!(obj is BulkChangedEventArgs other)) return false;
      else return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(BulkChangedEventArgs a, BulkChangedEventArgs b)
    {
      if ((object)a == null) return (object)b == null;
      else return a.Equals(b);
    }
    public static bool operator !=(BulkChangedEventArgs a, BulkChangedEventArgs b)
    {
      return !(a == b);
    }
    class InteropSupport
    {
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_BulkChangedEventArgs_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
  }
}
