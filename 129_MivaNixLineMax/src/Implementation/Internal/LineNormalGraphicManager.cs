/*
 * Wraps a native line-normal graphic manager object and exposes it as a managed object. The public
 * constructor asks the native library to build the object and keeps the returned handle in
 * _interopHandle; the internal constructor wraps a handle that already exists. Each property and
 * method first checks that handle, then passes it as a pointer to one exported function in
 * InteropSupport, throws if the returned status reports an error, and converts the output into a
 * managed value. Changed-event handlers go through EventManager, which uses the nested
 * ChangedEvent class to subscribe with the native side and to raise native callbacks as managed
 * events. Equality and hashing depend only on the native handle's address.
 */
namespace MivaNix.LineMax.Implementation.Internal
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System;
    using System.Text;

    /// <summary>
    /// This class modifies a normal angle graphic in a normal direction.
    /// The image passed to this tool is used to calculate the offset vector for modifying
    /// the normal angle graphic.
    /// </summary>
    public sealed class LineNormalGraphicManager : ChangedEventShareableBase, Cognex.Rbbt.IObject
    {

        /// <summary>
        /// Shared by every member as the link to the native object; while it is null, each
        /// property, event accessor and instance method throws ObjectDisposedException before
        /// reaching native code.
        /// </summary>
        InteropHandle _interopHandle = null;

        /// <inheritdoc/>
        public override IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// This is the flag that indicates whether NormalAngle has changed in the change event.
        /// </summary>
        public const long SfNormalAngle = 1;

        /// <summary>
        /// This is the flag that indicates whether Image has changed in the change event.
        /// </summary>
        public const long SfImage = 2;

        /// <summary>
        /// This method returns an instance of LineNormalGrahicManager.
        /// <br/><br/>You can throw the NotEnoughMemory error.
        /// </summary>
        public LineNormalGraphicManager()
        {
            // The native call returns a status and, through the out parameter, the data for the
            // new object's handle.
            InstanceData id = InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Construct_(out var _OutResult_);
            // The status is checked before the handle is wrapped, so a failed native construction
            // throws out of the constructor and no instance is returned.
            id.ThrowIfError();
            // The handle is set only after the native call succeeds, so from here on every
            // member's null check passes.
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// This constructor wraps an existing handle.
        /// </summary>
        internal LineNormalGraphicManager(Cognex.Rbbt.Interop.InteropHandle handle) => _interopHandle = handle;

        /// <summary>
        /// Holds the P/Invoke entry points; each instance function takes the native object as an
        /// IntPtr and returns an InstanceData status that the caller must check itself.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// With PreserveSig set to true the native return value comes back unchanged rather
            /// than being turned into an exception by the marshaler, which is why every caller
            /// calls ThrowIfError on it.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Construct_", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Construct_([System.Runtime.InteropServices.Out()]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_Image", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_Image([System.Runtime.InteropServices.In()]System.IntPtr instance,[System.Runtime.InteropServices.Out()]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_LineNormalGraphic", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_LineNormalGraphic([System.Runtime.InteropServices.In()]System.IntPtr instance,[System.Runtime.InteropServices.Out()]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_NormalAngle", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_NormalAngle([System.Runtime.InteropServices.In()]System.IntPtr instance,[System.Runtime.InteropServices.Out()]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Unlike the object getters, the suspended state comes back as a plain int, so the
            /// property returns it without conversion.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_ChangedEventSuspended", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_ChangedEventSuspended([System.Runtime.InteropServices.In()]System.IntPtr instance,[System.Runtime.InteropServices.Out()]out int _OutResult_);
            /// <summary>
            /// The new image is passed as a native pointer produced by Conversion.ToHandle, not as
            /// a managed reference.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Set_Image", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Set_Image([System.Runtime.InteropServices.In()]System.IntPtr instance, [System.Runtime.InteropServices.In()]System.IntPtr value);
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Set_NormalAngle", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Set_NormalAngle([System.Runtime.InteropServices.In()]System.IntPtr instance, [System.Runtime.InteropServices.In()]System.IntPtr value);
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ResumeAndRaiseChangedEvent_", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ResumeAndRaiseChangedEvent_([System.Runtime.InteropServices.In()]System.IntPtr instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_SuspendChangedEvent_", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_SuspendChangedEvent_([System.Runtime.InteropServices.In()]System.IntPtr instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_GetTypeMeta_const_", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_GetTypeMeta_const_([System.Runtime.InteropServices.In()]System.IntPtr instance,[System.Runtime.InteropServices.Out()]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// The string comes back as a raw pointer; ToString turns it into a managed string
            /// through Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ToString_", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ToString_([System.Runtime.InteropServices.In()]System.IntPtr instance,[System.Runtime.InteropServices.Out()]out System.IntPtr _OutResult_);

            /// <summary>
            /// Reads a flag value without an instance pointer, since the flag belongs to the type
            /// and not to one object.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Member_Get_SfNormalAngle", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Member_Get_SfNormalAngle([System.Runtime.InteropServices.Out()]out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Member_Get_SfImage", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Member_Get_SfImage([System.Runtime.InteropServices.Out()]out long _OutResult_);
            /// <summary>
            /// Signature of the function pointer the native side calls when the object changes;
            /// sender and argument arrive as InstanceData and must be converted before managed code
            /// can use them.
            /// </summary>
            public delegate void LineNormalGraphicManagerChangedEventCallback([System.Runtime.InteropServices.In()] Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Besides the callback, the native side receives the subscriber id and a release
            /// function pointer, which the base handler supplies through Subscribe.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ChangedEvent_Subscribe", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ChangedEvent_Subscribe([System.Runtime.InteropServices.In()]System.IntPtr instance, long subscriberId, LineNormalGraphicManagerChangedEventCallback callback, [System.Runtime.InteropServices.In()]System.IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ChangedEvent_Unsubscribe", PreserveSig = true)]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ChangedEvent_Unsubscribe([System.Runtime.InteropServices.In()]System.IntPtr instance, long subscriberId);

            /// <summary>
            /// Connects the generic InteropEventHandler to this type's native subscribe and
            /// unsubscribe functions.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is kept in a field so it stays reachable as long as this handler
                /// does; a delegate marshaled to native code and then collected would leave the
                /// native side calling a pointer that is no longer valid.
                /// </summary>
                LineNormalGraphicManagerChangedEventCallback callback;
                public ChangedEvent()
                {
                    callback = new LineNormalGraphicManagerChangedEventCallback((sender, arg0) =>
                    {
                        // Turns the native sender and argument into managed objects and forwards
                        // them to the handlers registered through Raise.
                        this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    });
                }
                /// <summary>
                /// Subscription failure is reported as an exception instead of being ignored, so a
                /// handler is never silently left unregistered.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) => MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) => MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        /// <summary>
        /// This event is raised when changed events are not suspended and the content of this object has changed.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                // The same handle and the same 0 argument are used in add and remove, so a removal
                // finds the entry that the matching add created.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                // Removal goes through EventManager with the same handle, so a handler can be
                // removed from a different wrapper instance around the same native object.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        #region properties

        /// <summary>
        /// This property controls the image
        /// </summary>
        public IImage Image
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                // The handle of this wrapper, not the field itself, is passed so the native side
                // works on the object it created.
                InstanceData id = InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_Image(Conversion.ToHandle(this), out var _OutResult_);
                id.ThrowIfError();
                // The status was checked on the previous line, so conversion only runs on output
                // from a successful call.
                return Conversion.GetObject<IImage>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                // The setter reports failure only through the status returned here; no managed
                // state changes either way.
                InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Set_Image(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }
        /// <summary>
        /// This property refers to the normal angle composite graphic.
        /// </summary>
        public MivaNix.CompositeShape LineNormalGraphic
        {
            // Read-only in the managed API; the graphic is produced on the native side and only
            // read here.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                InstanceData id = InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_LineNormalGraphic(Conversion.ToHandle(this), out var _OutResult_);
                id.ThrowIfError();
                // The result is converted to CompositeShape even though the property is declared
                // through its namespace-qualified name; both refer to the same type.
                return Conversion.GetObject<CompositeShape>(_OutResult_);
            }
        }

        /// <summary>
        /// This property controls the normal angle of the graphic.
        /// </summary>
        public CoordinateSpaceAngle NormalAngle
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                InstanceData id = InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_NormalAngle(Conversion.ToHandle(this), out var _OutResult_);
                id.ThrowIfError();
                // The angle comes back as a native object and is converted into a managed
                // CoordinateSpaceAngle before it is returned.
                return Conversion.GetObject<CoordinateSpaceAngle>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                // As with Image, the angle is handed over as a native pointer.
                InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Set_NormalAngle(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <inheritdoc />
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                InstanceData id = InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_);
                id.ThrowIfError();
                // The int from the native getter is returned unchanged.
                return _OutResult_;
            }
        }

        #endregion
        #region methods

        /// <summary>
        /// This method is used to clear the changed event suspended flag.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // Suspension state lives on the native side; this call and SuspendChangedEvent only
            // forward to it, and the current state can be read through ChangedEventSuspended.
            InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// This method is used to suspend the changed event.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // No managed bookkeeping is kept here, so the native object alone decides when Changed
            // is raised again.
            InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// This method returns an instance of the TypeMeta class corresponding to a LineNormalGraphicManager.
        /// </summary>
        public  override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException(nameof(Handle));
            }
            InstanceData id = InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_);
            id.ThrowIfError();
            // Type information comes from the native object rather than from reflection on this
            // wrapper.
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// This method returns a string representation of this LineNormalGraphicManager.
        /// <br/><br/>You can throw the NotEnoughMemory error.
        /// </summary>
        public override string ToString()
        {
            // Unlike object.ToString, this throws when the handle is null, so logging or debugger
            // display on such an instance raises ObjectDisposedException.
            if (_interopHandle == null) {
                throw new ObjectDisposedException(nameof(Handle));
            }
            InstanceData id = InteropSupport.MivaNix_LineMax_Implementation_Internal_LineNormalGraphicManager_ToString_(Conversion.ToHandle(this), out var _OutResult_);
            id.ThrowIfError();
            // Converts the native string pointer into a managed string.
            return Conversion.GetString(_OutResult_);
        }
        #endregion
        #region object

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            if (Handle == null) {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // The hash comes from the native address, so two wrapper instances around the same
            // native object, for example one built through the internal constructor, hash the
            // same.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Null and objects of other types give false before any handle is touched.
            if (!(obj is LineNormalGraphicManager other)) {
                return false;
            }
            // The hash comparison runs first and calls GetHashCode on both sides, so a null handle
            // on either object throws instead of returning false; the address comparison then
            // confirms the match.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }

        /// <inheritdoc />
        public static bool operator ==(LineNormalGraphicManager a, LineNormalGraphicManager b)
        {
            // The cast to object makes this a reference check rather than a recursive call to this
            // operator; two nulls are equal, and one null is not.
            if ((object)a == null) {
                return (object)b == null;
            }
            // A non-null left side falls through to Equals, which returns false when b is null.
            return a.Equals(b);
        }

        /// <inheritdoc />
        public static bool operator !=(LineNormalGraphicManager a, LineNormalGraphicManager b) => !(a == b);

        #endregion
    }
}
