/*
 * Wraps a native object reached through an InteropHandle, exposing its image, region, region mode,
 * class-item-to-shape assignments, identifier, training flag and last verification result. Each
 * member first checks that the handle is set, then calls an extern function in
 * MivaNix.ELCore.ffi.dll. It turns the returned InstanceData status into an exception with
 * ThrowIfError and converts the out value into a managed object, string or enum. Change
 * notifications come from native code through a callback held by the nested ChangedEvent handler,
 * which EventManager subscribes and unsubscribes per handle. Hashing and equality go by the native
 * address.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using static Cognex.Rbbt.Interop.Conversion;

namespace MivaNix.ELCore
{
    public class TrainData : ChangedEventShareableBase, IObject
    {
        /// <summary>
        /// A null handle is read as disposed, and every member then throws ObjectDisposedException.
        /// The protected constructor leaves it null, so a derived class must assign it before any
        /// member is usable.
        /// </summary>
        protected InteropHandle _interopHandle;

        public const System.Int64 SfLastRunVerificationResult = 1;
        public const System.Int64 SfIsTraining = 2;

        /// <summary>
        /// Returns the same field the members check, so the Changed accessors and GetHashCode,
        /// which test Handle, and the other members, which test _interopHandle, agree.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Leaves _interopHandle null and makes no native call.
        /// </summary>
        protected TrainData() { }
        /// <summary>
        /// The arguments are handed over as native handles, and the wrapper stores a handle only
        /// after the status check passes. If native construction fails, ThrowIfError throws before
        /// _interopHandle is assigned.
        /// </summary>
        public TrainData(IImage image, IRegion region, RegionModeConstants regionMode, ClassItemToShapeAssignmentCollection assignments, System.Boolean isForTraining)
        {
            var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_Construct_0_std_shared_ptr_MivaNix_IImage__1_std_shared_ptr_MivaNix_IRegion__2_MivaNix_RegionModeConstants_3_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignmentCollection__4_bool(image.ToHandle(), region.ToHandle(), regionMode, assignments.ToHandle(), isForTraining, out var outInstance);
            instanceResult.ThrowIfError();
            this._interopHandle = new InteropHandle(outInstance);
        }
        /// <summary>
        /// Adopts an existing handle as is, with no null check and no native call.
        /// </summary>
        internal TrainData(InteropHandle handle) { this._interopHandle = handle; }

        private static class InteropSupport
        {
            /// <summary>
            /// Every import returns a status as InteropHandle and passes any result through an out
            /// parameter. Booleans are marshalled as one byte (UnmanagedType.I1) rather than the
            /// default four-byte BOOL, so the native signatures must use a one-byte bool.
            /// </summary>
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Construct_0_std_shared_ptr_MivaNix_IImage__1_std_shared_ptr_MivaNix_IRegion__2_MivaNix_RegionModeConstants_3_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignmentCollection__4_bool(IntPtr image, IntPtr region, RegionModeConstants regionMode, IntPtr assignments, [MarshalAs(UnmanagedType.I1)]System.Boolean isForTraining, out InstanceData _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Get_Image(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Get_Assignments(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Get_LastRunVerificationResult(IntPtr instance, out TrainDataVerificationStatusConstants _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Get_IsTraining(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);
            /// <summary>
            /// The identifier comes back as a raw pointer that the Identifier getter reads with
            /// GetString. ToString receives its result the same way.
            /// </summary>
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Get_Identifier(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Get_Region(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Get_RegionMode(IntPtr instance, out RegionModeConstants _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Get_ChangedEventSuspended(IntPtr instance, out System.Int32 _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Set_IsTraining(IntPtr instance, [MarshalAs(UnmanagedType.I1)]System.Boolean value);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_SuspendChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_ToString_(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Member_Get_SfLastRunVerificationResult(out System.Int64 _OutResult_);
            [DllImport("MivaNix.ELCore.ffi.dll")] public static extern InstanceData MivaNix_ELCore_TrainData_Member_Get_SfIsTraining(out System.Int64 _OutResult_);
            

            /// <summary>
            /// This signature must match the callback type the native subscribe function expects.
            /// Both arguments arrive as InstanceData and are converted to managed objects in the
            /// handler.
            /// </summary>
            public delegate void TrainDataChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainData_ChangedEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, TrainDataChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern InstanceData MivaNix_ELCore_TrainData_ChangedEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);

            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// object lives. Without that, the GC could collect a delegate that native code
                /// still calls through its function pointer.
                /// </summary>
                TrainDataChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Converts the native sender to an object and the argument to ChangedEventArgs
                    // before raising to managed subscribers.
                    this.callback = (sender, arg0) =>
                    {
                        this.Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
                    };
                }

                /// <summary>
                /// Registers the stored callback under the given subscriber id. The release
                /// function pointer supplied by the base handler is passed through unchanged.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, System.Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ELCore_TrainData_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Unregistering uses the same subscriber id that was given to Subscribe.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_ELCore_TrainData_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }

        /// <summary>
        /// Both accessors use subscriber id 0 with this object's handle, so removing a handler only
        /// matches one added through this event. Either accessor throws ObjectDisposedException
        /// once the handle is gone.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (this.Handle == null) throw new ObjectDisposedException("Handle");
                // The ChangedEvent type argument tells EventManager which native subscribe and
                // unsubscribe pair to use for this handle.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
            }
            remove
            {
                if (this.Handle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
            }
        }
        public IImage Image
        {
            get
            {
                if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
                // Each read crosses into native code and converts the result, and nothing is
                // cached on the managed side. The other getters follow the same check, call,
                // throw, convert sequence.
                var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_Get_Image(this.ToHandle(), out var _OutResult_);
                instanceResult.ThrowIfError();
                return _OutResult_.GetObject<IImage>();
            }
        }
        public ClassItemToShapeAssignmentCollection Assignments
        {
            get
            {
                if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
                var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_Get_Assignments(this.ToHandle(), out var _OutResult_);
                instanceResult.ThrowIfError();
                return _OutResult_.GetObject<ClassItemToShapeAssignmentCollection>();
            }
        }
        public TrainDataVerificationStatusConstants LastRunVerificationResult
        {
            get
            {
                if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
                // The enum is marshalled straight into the out parameter, so its values must line
                // up with the native enumeration.
                var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_Get_LastRunVerificationResult(this.ToHandle(), out var _OutResult_);
                instanceResult.ThrowIfError();
                return _OutResult_;
            }
        }
        public System.Boolean IsTraining
        {
            get
            {
                if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
                var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_Get_IsTraining(this.ToHandle(), out var _OutResult_);
                instanceResult.ThrowIfError();
                return _OutResult_;
            }
            // IsTraining is the only property with a setter. The value goes to native code as a
            // one-byte bool, and a native failure surfaces as an exception from ThrowIfError.
            set
            {
                if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
                var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_Set_IsTraining(this.ToHandle(), value);
                instanceResult.ThrowIfError();
            }
        }
        public System.String Identifier
        {
            get
            {
                if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
                var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_Get_Identifier(this.ToHandle(), out var _OutResult_);
                instanceResult.ThrowIfError();
                // Converts the returned native string pointer into a managed string.
                return _OutResult_.GetString();
            }
        }
        public IRegion Region
        {
            get
            {
                if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
                var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_Get_Region(this.ToHandle(), out var _OutResult_);
                instanceResult.ThrowIfError();
                return _OutResult_.GetObject<IRegion>();
            }
        }
        public RegionModeConstants RegionMode
        {
            get
            {
                if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
                var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_Get_RegionMode(this.ToHandle(), out var _OutResult_);
                instanceResult.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Overrides the base class value with the state held in native code. It is not a field
        /// kept on this side.
        /// </summary>
        public override System.Int32 ChangedEventSuspended
        {
            get
            {
                if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
                var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_Get_ChangedEventSuspended(this.ToHandle(), out var _OutResult_);
                instanceResult.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Both SuspendChangedEvent and this method only forward to native code; whatever
        /// change-event behaviour they have is carried out there.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
            var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_ResumeAndRaiseChangedEvent_(this.ToHandle());
            instanceResult.ThrowIfError();
        }
        public override void SuspendChangedEvent()
        {
            if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
            var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_SuspendChangedEvent_(this.ToHandle());
            instanceResult.ThrowIfError();
        }
        /// <summary>
        /// Type metadata comes from native code and is wrapped as a TypeMeta object.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
            var instanceResult = InteropSupport.MivaNix_ELCore_TrainData_GetTypeMeta_const_(this.ToHandle(), out var _OutResult_);
            instanceResult.ThrowIfError();
            return _OutResult_.GetObject<TypeMeta>();
        }
        /// <summary>
        /// Unlike Object.ToString, this throws ObjectDisposedException once the handle is null. It
        /// returns the text that native code produces.
        /// </summary>
        public override string ToString()
        {
           if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
           var instanceResult =  InteropSupport.MivaNix_ELCore_TrainData_ToString_(this.ToHandle(), out var _OutResult_);
           instanceResult.ThrowIfError();
           return _OutResult_.GetString();
        }
        /// <summary>
        /// Hashes the native address, so two wrappers around the same native object hash alike. It
        /// throws once the handle is null, which also makes Equals throw on a disposed wrapper.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.Handle == null) throw new ObjectDisposedException("Handle");
            return this.Handle.Address.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // Equality goes by native address, so only a TrainData at this wrapper's native
            // address compares equal; calling Equals on a disposed wrapper throws through
            // GetHashCode.
            if (!(obj is TrainData other)) return false; return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        /// <summary>
        /// A null left operand is handled here, because calling Equals on it would throw. For
        /// example, a non-null a with a null b goes to a.Equals(null), whose type test fails and
        /// returns false. Two nulls give true.
        /// </summary>
        public static bool operator ==(TrainData a, TrainData b)
        {
            if (a is null) return b is null;
            return a.Equals(b);
        }
        /// <summary>
        /// Defined as the exact negation of ==, so it inherits the same null handling.
        /// </summary>
        public static bool operator !=(TrainData a, TrainData b)
        {
            return !(a == b);
		}
    }
}
