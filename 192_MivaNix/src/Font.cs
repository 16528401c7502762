// Managed wrapper over the native Font of the vision library: every member forwards to
// MivaNix.Core.ffi.dll through its handle, as the neighbour wrappers do (see MivaNix.Circle).
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
  /// <summary>
  /// Managed wrapper over one native Font.
  /// </summary>
  public sealed class Font : ChangedEventShareableBase, Cognex.Rbbt.IObject
  {
    private InteropHandle _interopHandle;

    public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

    public Font()
    {
      // The status is checked before the handle is wrapped, so no wrapper holds an invalid handle.
      InstanceData _result = InteropSupport.MivaNix_Font_Construct_(out InstanceData result);
      _result.ThrowIfError();
      _interopHandle = new InteropHandle(result);
    }
    /// <summary>
    /// Wraps a native object that already exists; no new native object is constructed.
    /// </summary>
    internal Font(InteropHandle handle)
    {
      _interopHandle = handle;
    }
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Each event kind on a handle has its own subscriber id; add and remove pass the same one.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 0L, value);
      }
    }
    public override int ChangedEventSuspended
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Font_Get_ChangedEventSuspended(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
    }
    public override void ResumeAndRaiseChangedEvent()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Font_ResumeAndRaiseChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    public override void SuspendChangedEvent()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Font_SuspendChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Font_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(result);
    }
    public override string ToString()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // The text comes from the native object, so it reflects the native state at the time of the call.
      InstanceData _result = InteropSupport.MivaNix_Font_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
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
      if (!(obj is Font other)) return false;
      else return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(Font a, Font b)
    {
      if ((object)a == null) return (object)b == null;
      else return a.Equals(b);
    }
    public static bool operator !=(Font a, Font b)
    {
      return !(a == b);
    }
    class InteropSupport
    {
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Font_Construct_(out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Font_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Font_ResumeAndRaiseChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Font_SuspendChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Font_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Font_ToString_(IntPtr instance, out IntPtr _OutResult_);
      public delegate void FontChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Font_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, FontChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Font_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        private FontChangedEventCallback callback;
        public ChangedEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Font_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Font_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
    }
  }
}
