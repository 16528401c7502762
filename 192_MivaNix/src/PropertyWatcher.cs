/*
 * Wraps a native watcher built from a subject and a path, and exposes its value, property
 * metadata, connection state and change events through an interop handle. The watcher can be
 * created empty, and Attach or the Subject and Path setters can point it at a subject later, or it
 * can be created already bound to a subject and path. Each property and method forwards to a
 * native entry point, checks the returned status and converts the result into managed strings,
 * objects or metadata. Changed handlers go through an event manager to a nested bridge class,
 * which registers a native callback and re-raises each notification as a managed event.
 */
using System;
using Cognex.Rbbt.Interop;
using MivaNix;
using Cognex.Rbbt;

namespace MivaNix
{
    public sealed class PropertyWatcher : MivaNix.ChangedEventShareableBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The six flags are distinct powers of two, so any OR of them can be split back into its
        /// parts. For example, SfSubject | SfValue is 1 + 8 = 9, and no other set of these flags
        /// sums to 9.
        /// </summary>
        public const long SfSubject = 1;
        public const long SfPath = 2;
        public const long SfPropertyMeta = 4;
        public const long SfValue = 8;
        public const long SfOptimizeIneffectiveChanges = 16;
        public const long SfIsConnected = 32;
        /// <summary>
        /// The native watcher this wrapper refers to. Members that reach native code treat a null
        /// value as disposed and throw ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;

        public override IInteropHandle Handle
        { get { return _interopHandle; } }

        /// <summary>
        /// Declarations of the native entry points plus the event bridge. Every entry point returns
        /// an InstanceData status that the wrapper members check with ThrowIfError, and results
        /// come back through out parameters.
        /// </summary>
        private sealed class InteropSupport
        {
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Construct_")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Construct_(
                    out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

            /// <summary>
            /// The path is marshaled as a UTF-8 char pointer. The subject travels as a variant,
            /// which the managed side frees after the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Construct_0_const_rttr_variant_ref__1_const_std_string_ref_")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Construct_0_const_rttr_variant_ref__1_const_std_string_ref_(
                    Cognex.Rbbt.Interop.InteropVariant subject, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]System.String path, 
                    out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

            /// <summary>
            /// I1 marshaling reads the result as a single byte. Without it, the marshaler would
            /// assume a four-byte Windows BOOL and read the wrong width.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Get_IsConnected")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Get_IsConnected(
                    System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]out System.Boolean _OutResult_
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Get_OptimizeIneffectiveChanges")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Get_OptimizeIneffectiveChanges(
                    System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]out System.Boolean _OutResult_
            );

            /// <summary>
            /// Strings come back as native pointers, which Conversion.GetString turns into managed
            /// strings.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Get_Path")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Get_Path(
                    System.IntPtr instance, 
                    out System.IntPtr _OutResult_
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Get_PropertyMeta")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Get_PropertyMeta(
                    System.IntPtr instance, 
                    out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

            /// <summary>
            /// Subject and Value come back as variants, which Conversion.GetObject unwraps into a
            /// plain object of whatever type the variant holds.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Get_Subject")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Get_Subject(
                    System.IntPtr instance, 
                    out Cognex.Rbbt.Interop.InteropVariant _OutResult_
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Get_Value")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Get_Value(
                    System.IntPtr instance, 
                    out Cognex.Rbbt.Interop.InteropVariant _OutResult_
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Get_ChangedEventSuspended")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Get_ChangedEventSuspended(
                    System.IntPtr instance, 
                    out System.Int32 _OutResult_
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Set_OptimizeIneffectiveChanges")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Set_OptimizeIneffectiveChanges(
                    System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]System.Boolean value
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Set_Path")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Set_Path(
                    System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]System.String value
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Set_Subject")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Set_Subject(
                    System.IntPtr instance, Cognex.Rbbt.Interop.InteropVariant value
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Set_Value")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Set_Value(
                    System.IntPtr instance, Cognex.Rbbt.Interop.InteropVariant value
            );


            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Attach_0_const_rttr_variant_ref__1_const_std_string_ref_")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Attach_0_const_rttr_variant_ref__1_const_std_string_ref_(
                    System.IntPtr instance, 
                    Cognex.Rbbt.Interop.InteropVariant subject, 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]System.String path
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_ToString_")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_ToString_(
                    System.IntPtr instance, 
                    out System.IntPtr _OutResult_
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_ResumeAndRaiseChangedEvent_")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_ResumeAndRaiseChangedEvent_(
                    System.IntPtr instance
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_SuspendChangedEvent_")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_SuspendChangedEvent_(
                    System.IntPtr instance
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_GetTypeMeta_const_")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_GetTypeMeta_const_(
                    System.IntPtr instance, 
                    out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Member_Get_SfSubject")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Member_Get_SfSubject(
                    out System.Int64 _OutResult_
            );    

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Member_Get_SfPath")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Member_Get_SfPath(
                    out System.Int64 _OutResult_
            );    

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Member_Get_SfPropertyMeta")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Member_Get_SfPropertyMeta(
                    out System.Int64 _OutResult_
            );    

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Member_Get_SfValue")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Member_Get_SfValue(
                    out System.Int64 _OutResult_
            );    

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Member_Get_SfOptimizeIneffectiveChanges")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Member_Get_SfOptimizeIneffectiveChanges(
                    out System.Int64 _OutResult_
            );    

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_Member_Get_SfIsConnected")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_Member_Get_SfIsConnected(
                    out System.Int64 _OutResult_
            );    

            /// <summary>
            /// Subscribe passes the callback together with a subscriber id and a function pointer
            /// for releasing a GC handle, both supplied by the base event handler. Unsubscribe
            /// needs only the instance and the id.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_ChangedEvent_Subscribe")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_ChangedEvent_Subscribe(
                    System.IntPtr instance, System.Int64 subscriberId, PropertyWatcherChangedEventCallback callback, System.IntPtr releaseGCHandle
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_PropertyWatcher_ChangedEvent_Unsubscribe")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_PropertyWatcher_ChangedEvent_Unsubscribe(
                    System.IntPtr instance, System.Int64 subscriberId
            );

            /// <summary>
            /// Bridges the native Changed event to managed handlers. Its callback converts the
            /// native sender and arguments into managed objects and hands them to Raise, and its
            /// overrides register or remove that callback on the native side.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays reachable as long as this handler lives. A
                /// delegate passed to native code and then reclaimed by the garbage collector would
                /// fail when the native side called it.
                /// </summary>
                PropertyWatcherChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built once in the constructor, so Subscribe always hands the native side
                    // this same delegate instance.
                    callback = (InstanceData sender, InstanceData arg0) =>
                    {
                        Raise(
                            Conversion.GetObject<System.Object>(sender), 
                            Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Errors reported by the native subscribe or unsubscribe call surface as
                /// exceptions through ThrowIfError.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_PropertyWatcher_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_PropertyWatcher_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The signature the native side calls on each change. The sender and the event
            /// arguments arrive as instance data, and arg0 carries an Out marshaling attribute.
            /// </summary>
            public delegate void PropertyWatcherChangedEventCallback(
                    Cognex.Rbbt.Interop.InstanceData sender,[System.Runtime.InteropServices.OutAttribute]Cognex.Rbbt.Interop.InstanceData arg0);    
        }

        /// <summary>
        /// Creates a native watcher without a subject or path. Attach or the Subject and Path
        /// setters can supply them later.
        /// </summary>
        public PropertyWatcher()
        {
            InstanceData _OutResult_;
            var _Result_ = InteropSupport.MivaNix_PropertyWatcher_Construct_(
                out _OutResult_);
            // If ThrowIfError throws, no handle is stored and the constructor never returns a
            // wrapper to the caller.
            _Result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }

        public PropertyWatcher(
            System.Object subject, 
            System.String path)
        {
            // The subject is converted to a variant for the native call. It is freed right after
            // the call and before the status check, so it is released even when the status reports
            // an error.
            InteropVariant _Arg0_ = Conversion.ToInteropVariant(subject);
            InstanceData _OutResult_;
            var _Result_ = InteropSupport.MivaNix_PropertyWatcher_Construct_0_const_rttr_variant_ref__1_const_std_string_ref_(
                _Arg0_, 
                path, 
                out _OutResult_);
            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(_Arg0_);
            _Result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Adopts a handle that already exists instead of creating a new native watcher.
        /// </summary>
        internal PropertyWatcher(InteropHandle handle)
        { _interopHandle = handle; }

        /// <summary>
        /// This class stores no handlers. Add and remove forward to the event manager with the same
        /// handle and the same 0 argument, naming ChangedEvent as the bridge type for
        /// subscriptions.
        /// </summary>
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed {
            add
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                EventManager.Subscribe<MivaNix.ChangedEventArgs, MivaNix.PropertyWatcher.InteropSupport.ChangedEvent>(
                    Handle,
                    0,
                    value);
            }
            remove
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(
                    Handle,
                    0,
                    value);
            }
        }

        /// <summary>
        /// Read from the native watcher on every access. This wrapper caches nothing, so each read
        /// reflects the native state at that moment.
        /// </summary>
        public System.Boolean IsConnected {
            get
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                System.Boolean _OutResult_;
                var _Result_ = InteropSupport.MivaNix_PropertyWatcher_Get_IsConnected(
                    Conversion.ToHandle(this), 
                    out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
        }

        public System.Boolean OptimizeIneffectiveChanges {
            get
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                System.Boolean _OutResult_;
                var _Result_ = InteropSupport.MivaNix_PropertyWatcher_Get_OptimizeIneffectiveChanges(
                    Conversion.ToHandle(this), 
                    out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                // The setter passes the bool with the same single-byte marshaling as the getter
                // and surfaces any native error through ThrowIfError.
                InteropSupport.MivaNix_PropertyWatcher_Set_OptimizeIneffectiveChanges(
                    Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public System.String Path {
            get
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                System.IntPtr _OutResult_;
                var _Result_ = InteropSupport.MivaNix_PropertyWatcher_Get_Path(
                    Conversion.ToHandle(this), 
                    out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                // The value is marshaled as UTF-8 for this call only. The wrapper keeps no copy,
                // so reading Path later asks the native watcher again.
                InteropSupport.MivaNix_PropertyWatcher_Set_Path(
                    Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public MivaNix.Meta.IPropertyMeta PropertyMeta {
            get
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                InstanceData _OutResult_;
                var _Result_ = InteropSupport.MivaNix_PropertyWatcher_Get_PropertyMeta(
                    Conversion.ToHandle(this), 
                    out _OutResult_);
                _Result_.ThrowIfError();
                // Conversion.GetObject unwraps the result into the managed property metadata
                // interface.
                return Conversion.GetObject<MivaNix.Meta.IPropertyMeta>(_OutResult_);
            }
        }

        public System.Object Subject {
            get
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                InteropVariant _OutResult_;
                var _Result_ = InteropSupport.MivaNix_PropertyWatcher_Get_Subject(
                    Conversion.ToHandle(this), 
                    out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetObject(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                // The variant is created before the try block and freed in finally, so it is
                // released whether or not ThrowIfError throws. Because the conversion sits outside
                // the try, a failed conversion leaves nothing to free.
                InteropVariant value_Interop = Conversion.ToInteropVariant(value);
                try
                {
                    InteropSupport.MivaNix_PropertyWatcher_Set_Subject(
                        Conversion.ToHandle(this), value_Interop).ThrowIfError();
                }
                finally
                {
                    Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(value_Interop);
                }
            }
        }

        public System.Object Value {
            get
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                InteropVariant _OutResult_;
                var _Result_ = InteropSupport.MivaNix_PropertyWatcher_Get_Value(
                    Conversion.ToHandle(this), 
                    out _OutResult_);
                _Result_.ThrowIfError();
                // Returns whatever object the variant holds, so callers must cast or type-test the
                // result.
                return Conversion.GetObject(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                // Same conversion and release pattern as the Subject setter. The variant belongs
                // to this call alone and is freed once the native setter returns or fails.
                InteropVariant value_Interop = Conversion.ToInteropVariant(value);
                try
                {
                    InteropSupport.MivaNix_PropertyWatcher_Set_Value(
                        Conversion.ToHandle(this), value_Interop).ThrowIfError();
                }
                finally
                {
                    Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(value_Interop);
                }
            }
        }

        /// <summary>
        /// Overrides the base member with an integer read from the native watcher on each access.
        /// </summary>
        public override System.Int32 ChangedEventSuspended {
            get
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                System.Int32 _OutResult_;
                var _Result_ = InteropSupport.MivaNix_PropertyWatcher_Get_ChangedEventSuspended(
                    Conversion.ToHandle(this), 
                    out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
        }

        public void Attach(
            System.Object subject, 
            System.String path)
        {
            // Unlike the properties, Attach converts the subject before the disposal check.
            // Because that check sits inside the try, the variant is freed even when
            // ObjectDisposedException is thrown.
            InteropVariant _Arg0_ = Conversion.ToInteropVariant(subject);
            try
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                // Subject and path go to the native side in a single call, instead of through the
                // Subject and Path setters one after the other.
                InteropSupport.MivaNix_PropertyWatcher_Attach_0_const_rttr_variant_ref__1_const_std_string_ref_(
                    Conversion.ToHandle(this), 
                    _Arg0_, 
                    path).ThrowIfError();
            }
            finally
            {
                Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(_Arg0_);
            }
        }

        public override System.String ToString()
        {
            // The text comes from the native side, so ToString also throws once the handle is
            // null.
            if (_interopHandle == null)
            { throw new System.ObjectDisposedException("Handle"); }
            System.IntPtr _OutResult_;
            var _Result_ = InteropSupport.MivaNix_PropertyWatcher_ToString_(
                Conversion.ToHandle(this), 
                out _OutResult_);
            _Result_.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Only forwards to the native watcher. No suspension state is held in this wrapper, and
        /// ChangedEventSuspended is read back from the native side.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            { throw new System.ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_PropertyWatcher_ResumeAndRaiseChangedEvent_(
                Conversion.ToHandle(this)).ThrowIfError();
        }

        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            { throw new System.ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_PropertyWatcher_SuspendChangedEvent_(
                Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns the native type metadata, wrapped as a managed TypeMeta through
        /// Conversion.GetObject.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            { throw new System.ObjectDisposedException("Handle"); }
            InstanceData _OutResult_;
            var _Result_ = InteropSupport.MivaNix_PropertyWatcher_GetTypeMeta_const_(
                Conversion.ToHandle(this), 
                out _OutResult_);
            _Result_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// Hashes the native address, so wrappers over the same native watcher hash alike. A null
        /// handle throws instead of returning a value.
        /// </summary>
        public override System.Int32 GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by comparing hash codes and addresses. Because GetHashCode throws
        /// without a handle, Equals also throws on a wrapper with a null handle.
        /// </summary>
        public override System.Boolean Equals(System.Object obj)
        {
            if (!(obj is PropertyWatcher other))
                return false;
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <summary>
        /// A null left side equals only a null right side. Otherwise Equals decides, and it returns
        /// false for a null right side because the is-pattern fails.
        /// </summary>
        public static System.Boolean operator ==(PropertyWatcher a, PropertyWatcher b)
        {
            if (object.ReferenceEquals(a, null))
                return object.ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static System.Boolean operator !=(PropertyWatcher a, PropertyWatcher b)
        { return !(a == b); }

    }
}
