// Managed wrapper over the native ResultLimitChannel of the vision library: every member forwards to
// MivaNix.ResultLimit.ffi.dll through its handle, as the neighbour wrappers do (see MivaNix.Circle).
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.ResultLimit
{
  /// <summary>
  /// Managed wrapper over one native ResultLimitChannel.
  /// </summary>
  public sealed class ResultLimitChannel : MivaNix.Implementation.TrackedItemBase, Cognex.Rbbt.IObject
  {
    private InteropHandle _interopHandle;

    public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

    public ResultLimitChannel()
    {
      // The status is checked before the handle is wrapped, so no wrapper holds an invalid handle.
      InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Construct_(out InstanceData result);
      _result.ThrowIfError();
      _interopHandle = new InteropHandle(result);
    }
    /// <summary>
    /// Wraps a native object that already exists; no new native object is constructed.
    /// </summary>
    internal ResultLimitChannel(InteropHandle handle)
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
    public override event EventHandler<CancelChangingStringEventArgs> NameChanging
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Each event kind on a handle has its own subscriber id; add and remove pass the same one.
        EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 1L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 1L, value);
      }
    }
    public override string Name
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_Name(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Set_Name(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override string ID
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_ID(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
      }
    }
    public override Cognex.Rbbt.IObject Parent
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(result);
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Set_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
      }
    }
    public override int ChangedEventSuspended
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_ChangedEventSuspended(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
    }
    public override void ResumeAndRaiseChangedEvent()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_ResumeAndRaiseChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    public override void SuspendChangedEvent()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_SuspendChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    public double RunningMean
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_RunningMean(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
    }
    public double RunningStandardDeviation
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_RunningStandardDeviation(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
    }
    public double RunningMinValue
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_RunningMinValue(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
    }
    public double RunningMaxValue
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_RunningMaxValue(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
    }
    public int RunningNumSamples
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_RunningNumSamples(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
    }
    public bool CurrentValueIsInvalid
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_CurrentValueIsInvalid(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
    }
    public bool RejectLowLimitEnabled
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_RejectLowLimitEnabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Set_RejectLowLimitEnabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public bool WarnLowLimitEnabled
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_WarnLowLimitEnabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Set_WarnLowLimitEnabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public bool WarnHighLimitEnabled
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_WarnHighLimitEnabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Set_WarnHighLimitEnabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public bool RejectHighLimitEnabled
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Get_RejectHighLimitEnabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_Set_RejectHighLimitEnabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public int GetBufferedNumSamples(int startIndex, int numSamples)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_GetBufferedNumSamples_0_int32_t_1_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), startIndex, numSamples, out int result);
      _result.ThrowIfError();
      return result;
    }
    public double GetBufferedMean(int startIndex, int numSamples)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_GetBufferedMean_0_int32_t_1_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), startIndex, numSamples, out double result);
      _result.ThrowIfError();
      return result;
    }
    public double GetBufferedStandardDeviation(int startIndex, int numSamples)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_GetBufferedStandardDeviation_0_int32_t_1_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), startIndex, numSamples, out double result);
      _result.ThrowIfError();
      return result;
    }
    public double GetBufferedMinValue(int startIndex, int numSamples)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_GetBufferedMinValue_0_int32_t_1_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), startIndex, numSamples, out double result);
      _result.ThrowIfError();
      return result;
    }
    public double GetBufferedMaxValue(int startIndex, int numSamples)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_GetBufferedMaxValue_0_int32_t_1_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), startIndex, numSamples, out double result);
      _result.ThrowIfError();
      return result;
    }
    public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(result);
    }
    public override string ToString()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // The text comes from the native object, so it reflects the native state at the time of the call.
      InstanceData _result = InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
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
      if (!(obj is ResultLimitChannel other)) return false;
      else return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(ResultLimitChannel a, ResultLimitChannel b)
    {
      if ((object)a == null) return (object)b == null;
      else return a.Equals(b);
    }
    public static bool operator !=(ResultLimitChannel a, ResultLimitChannel b)
    {
      return !(a == b);
    }
    class InteropSupport
    {
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Construct_(out InstanceData _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_Name(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_ID(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_Parent(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Set_Parent(IntPtr instance, IntPtr value);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_ResumeAndRaiseChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_SuspendChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_RunningMean(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_RunningStandardDeviation(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_RunningMinValue(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_RunningMaxValue(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_RunningNumSamples(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_CurrentValueIsInvalid(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_RejectLowLimitEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Set_RejectLowLimitEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_WarnLowLimitEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Set_WarnLowLimitEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_WarnHighLimitEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Set_WarnHighLimitEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Get_RejectHighLimitEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_Set_RejectHighLimitEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_GetBufferedNumSamples_0_int32_t_1_int32_t(IntPtr instance, int startIndex, int numSamples, out int _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_GetBufferedMean_0_int32_t_1_int32_t(IntPtr instance, int startIndex, int numSamples, out double _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_GetBufferedStandardDeviation_0_int32_t_1_int32_t(IntPtr instance, int startIndex, int numSamples, out double _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_GetBufferedMinValue_0_int32_t_1_int32_t(IntPtr instance, int startIndex, int numSamples, out double _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_GetBufferedMaxValue_0_int32_t_1_int32_t(IntPtr instance, int startIndex, int numSamples, out double _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_ToString_(IntPtr instance, out IntPtr _OutResult_);
      public delegate void ResultLimitChannelChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, ResultLimitChannelChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        private ResultLimitChannelChangedEventCallback callback;
        public ChangedEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void ResultLimitChannelNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, ResultLimitChannelNameChangingEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.ResultLimit.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_ResultLimit_ResultLimitChannel_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
      {
        private ResultLimitChannelNameChangingEventCallback callback;
        public NameChangingEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_ResultLimit_ResultLimitChannel_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
    }
  }
}
