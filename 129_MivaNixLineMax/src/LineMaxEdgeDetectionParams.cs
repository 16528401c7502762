/*
 * Wraps a native edge-detection parameter object so that .NET code can read and write its four
 * double settings, subscribe to its Changed event, suspend and resume that event, and fetch its
 * type metadata and text form. Every member first checks the held InteropHandle and throws
 * ObjectDisposedException when it is null. It then calls a P/Invoke function in
 * MivaNix.LineMax.ffi.dll with the native pointer and turns any error status in the returned
 * InstanceData into an exception through ThrowIfError. The nested ChangedEvent class carries
 * native change notifications back into managed handlers. Equality and hashing follow the native
 * address, not managed identity.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using System.Runtime.InteropServices;

namespace MivaNix.LineMax
{
    #region LineMaxEdgeDetectionParams

    public sealed class LineMaxEdgeDetectionParams : MivaNix.ChangedEventShareableBase, Cognex.Rbbt.IObject
    {
        #region private
        /// <summary>
        /// Adopts a handle that already exists instead of creating a new native object, so it is
        /// how native results come back as wrappers.
        /// </summary>
        internal LineMaxEdgeDetectionParams (Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Every import returns an InstanceData status that callers must pass to ThrowIfError; real
        /// results come back through out parameters.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Construct_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Construct_(out InstanceData _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_ContrastThreshold")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_ContrastThreshold(System.IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_GradientKernelSizeInPixels")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_GradientKernelSizeInPixels(System.IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_NormalizedContrastThreshold")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_NormalizedContrastThreshold(System.IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_ProjectionLengthInPixels")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_ProjectionLengthInPixels(System.IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_ContrastThreshold")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_ContrastThreshold(System.IntPtr instance, double value);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_GradientKernelSizeInPixels")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_GradientKernelSizeInPixels(System.IntPtr instance, double value);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_NormalizedContrastThreshold")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_NormalizedContrastThreshold(System.IntPtr instance, double value);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_ProjectionLengthInPixels")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_ProjectionLengthInPixels(System.IntPtr instance, double value);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_SuspendChangedEvent_(System.IntPtr instance);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_ToString_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Member_Get_SfGradientKernelSizeInPixels")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Member_Get_SfGradientKernelSizeInPixels(out long _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Member_Get_SfProjectionLengthInPixels")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Member_Get_SfProjectionLengthInPixels(out long _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Member_Get_SfContrastThreshold")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Member_Get_SfContrastThreshold(out long _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_Member_Get_SfNormalizedContrastThreshold")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_Member_Get_SfNormalizedContrastThreshold(out long _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, [MarshalAs(UnmanagedType.FunctionPtr)] LineMaxEdgeDetectionParamsChangedEventCallback callback, System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgeDetectionParams_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgeDetectionParams_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            /// <summary>
            /// Marshalled as a function pointer, so native code calls straight into this delegate
            /// with the sender and the argument still in their InstanceData form.
            /// </summary>
            public delegate void LineMaxEdgeDetectionParamsChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            /// <summary>
            /// Connects one native Changed subscription to the managed InteropEventHandler, which
            /// dispatches to the managed handlers.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                public ChangedEvent()
                {
                    // The delegate is built once and stored in a field, so it stays reachable as
                    // long as this handler object lives; native code keeps only the function
                    // pointer.
                    callback = (sender, arg0) =>
                    {
                        // Both native values are turned into managed objects before Raise, so
                        // handlers never see raw InstanceData.
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Passes the stored callback and the release function pointer supplied by the base
                /// class to native code unchanged; a failed subscription throws instead of failing
                /// silently.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) => InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                /// <summary>
                /// Uses the same subscriberId that was given to Subscribe, so the native side can
                /// find the registration to remove.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) => InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                private InteropSupport.LineMaxEdgeDetectionParamsChangedEventCallback callback;
            }

        }

        #endregion
        #region public

        /// <summary>
        /// Creates a fresh native instance. The handle is stored only after ThrowIfError succeeds,
        /// so a failed construct throws out of the constructor and leaves no half-made wrapper.
        /// </summary>
        public LineMaxEdgeDetectionParams () { var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_Construct_(out InstanceData _OutResult_); __interopResult.ThrowIfError();  _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_); }

        // Member constants
        public const long SfGradientKernelSizeInPixels = 1L;
        /// <summary>
        /// Each constant is a distinct single bit (1, 2, 4, 8), so any mix joined with | stays
        /// unambiguous; for example SfGradientKernelSizeInPixels | SfContrastThreshold is 5 and can
        /// be split back into its parts.
        /// </summary>
        public const long SfProjectionLengthInPixels = 2L;
        public const long SfContrastThreshold = 4L;
        public const long SfNormalizedContrastThreshold = 8L;

        // Properties
        public double ContrastThreshold { get { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_ContrastThreshold(this.GetHandle(), out double _OutResult_); __interopResult.ThrowIfError();  return _OutResult_; } set {if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_ContrastThreshold(this.GetHandle(), value).ThrowIfError(); } }
        /// <summary>
        /// Like the other three double properties, the getter returns the native value only after
        /// its status passes ThrowIfError. The setter does no range check in managed code, so any
        /// rejection of a value comes from the native status as an exception.
        /// </summary>
        public double GradientKernelSizeInPixels { get { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_GradientKernelSizeInPixels(this.GetHandle(), out double _OutResult_); __interopResult.ThrowIfError();  return _OutResult_; } set {if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_GradientKernelSizeInPixels(this.GetHandle(), value).ThrowIfError(); } }
        public double NormalizedContrastThreshold { get { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_NormalizedContrastThreshold(this.GetHandle(), out double _OutResult_); __interopResult.ThrowIfError();  return _OutResult_; } set {if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_NormalizedContrastThreshold(this.GetHandle(), value).ThrowIfError(); } }
        public double ProjectionLengthInPixels { get { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_ProjectionLengthInPixels(this.GetHandle(), out double _OutResult_); __interopResult.ThrowIfError();  return _OutResult_; } set {if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_Set_ProjectionLengthInPixels(this.GetHandle(), value).ThrowIfError(); } }

        // Events
        public override event EventHandler<ChangedEventArgs> Changed { add { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, MivaNix.LineMax.LineMaxEdgeDetectionParams.InteropSupport.ChangedEvent>(Handle, 0, (global::System.EventHandler<ChangedEventArgs>)value); } remove { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, (global::System.EventHandler<ChangedEventArgs>)value); } }

        // Methods
        public override int ChangedEventSuspended { get { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_Get_ChangedEventSuspended(this.GetHandle(), out int _OutResult_); __interopResult.ThrowIfError();  return _OutResult_; } }
        /// <summary>
        /// The suspended state lives entirely on the native side and is read back through
        /// ChangedEventSuspended. This wrapper keeps no count of its own, so suspend and resume
        /// calls made through other wrappers of the same native object affect it too.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_ResumeAndRaiseChangedEvent_(this.GetHandle()).ThrowIfError(); }
        /// <summary>
        /// Errors from the native call become exceptions, so a suspend the native side refuses is
        /// never ignored silently.
        /// </summary>
        public override void SuspendChangedEvent() { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_SuspendChangedEvent_(this.GetHandle()).ThrowIfError(); }
        /// <summary>
        /// Native code returns the metadata as InstanceData, which Conversion.GetObject turns into
        /// a managed TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_GetTypeMeta_const_(this.GetHandle(), out InstanceData __ManagedResult); __interopResult.ThrowIfError(); return Conversion.GetObject<MivaNix.Meta.TypeMeta>(__ManagedResult); }
        /// <summary>
        /// Native code builds the text and Conversion.GetString converts the returned pointer. A
        /// disposed wrapper throws here instead of returning a string, which a debugger or logger
        /// that calls ToString will meet.
        /// </summary>
        public override string ToString() { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxEdgeDetectionParams_ToString_(this.GetHandle(), out System.IntPtr __ManagedResult); __interopResult.ThrowIfError(); return Cognex.Rbbt.Interop.Conversion.GetString(__ManagedResult); }

        // Comparisons
        public override int GetHashCode() { if (Handle is null) { throw new ObjectDisposedException("Handle"); } return Handle.Address.GetHashCode(); }
        /// <summary>
        /// Equality is decided by the native address, so two wrappers around the same native object
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj) { if (!(obj is LineMaxEdgeDetectionParams other)) { return false; } return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address); }
        /// <summary>
        /// Two nulls are equal and a null left side with a non-null right side is not. Otherwise
        /// Equals decides, and it returns false for a null right side through its type pattern. A
        /// disposed left operand throws, because Equals calls GetHashCode.
        /// </summary>
        public static bool operator ==(LineMaxEdgeDetectionParams a, LineMaxEdgeDetectionParams b) { if (a is null) { return b is null; } return a.Equals(b); }
        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree, including on null and
        /// disposed cases.
        /// </summary>
        public static bool operator !=(LineMaxEdgeDetectionParams a, LineMaxEdgeDetectionParams b) => !(a == b);

        #region interface IObject

        /// <summary>
        /// May return null once the wrapper is disposed; GetHashCode tests this property, while the
        /// other members test the field directly.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Set only by a constructor. Every member treats null here as disposed and throws
        /// ObjectDisposedException.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        #endregion
        #endregion
    }

    #endregion
}
