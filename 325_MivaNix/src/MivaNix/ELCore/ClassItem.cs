/*
 * Wraps one native class-item object behind a managed class, reaching it only through P/Invoke
 * entry points held in the nested InteropSupport class. Each member follows the same steps: it
 * checks the stored handle, calls a native function with that handle, turns the returned status
 * into an exception with ThrowIfError, and only then converts any out value into a managed string
 * or object. Change notification runs the other way: subscribing goes through EventManager and the
 * nested ChangedEvent, which gives native code a callback that raises the managed event. Equality
 * and hashing use the native address rather than the wrapper's identity.
 */
using System;
using System.Runtime.InteropServices; 
using Cognex.Rbbt;
using Cognex.Rbbt.Interop; 
using MivaNix;
using MivaNix.ELCore;
using MivaNix.ELCore.Implementation;
using MivaNix.Meta; 
 
 
 
 
 
 
namespace MivaNix.ELCore
{
    public sealed class ClassItem : ChangedEventShareableBase, IClassItem
    { 
        //State/non-static members... 
        private InteropHandle _interopHandle;
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        /// <summary>
        /// Singlefeature, mask out Class,
        /// </summary>
        public const System.Int64 SfClass = 1 ;   
        
        /// <summary>
        /// Constructs a new ClassItem object.
        /// </summary>
        /// <param name="className">was: const std::string &amp;</param>
        public ClassItem(System.String className) 
        {
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The native call returns a status and writes the new instance through the out
            // parameter, with the class name sent as a UTF-8 string.
            Cognex.Rbbt.Interop.InstanceData __result_ = InteropSupport.MivaNix_ELCore_ClassItem_Construct_0_const_std_string_ref_(className,out _OutResult_);
            // The status is checked before the handle is built, so a failed native construct
            // throws and never produces a wrapper.
            __result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
        
        
        /// <summary>
        /// Wraps an existing native object without creating a new one. The registration class
        /// supplies this constructor as the factory for native handles of this type.
        /// </summary>
        internal ClassItem(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        /// <summary>
        /// Add and remove both pass this handle and key 0 to EventManager. On subscribe, the nested
        /// ChangedEvent type is given as a type argument, and that type is what reaches the native
        /// side.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed 
        { 
            add
            {
                if(_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if(_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe(Handle, 0, value);
            }
        } 
        
        public String Class
        {
            get
            {
                if(_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                global::System.IntPtr _OutResult_;
                // The native status is checked before the out pointer is read, so on failure the
                // pointer is never converted to a string.
                Cognex.Rbbt.Interop.InstanceData __result_ = InteropSupport.MivaNix_ELCore_ClassItem_Get_Class(Conversion.ToHandle(this),out _OutResult_);
                __result_.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                if(_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                // The setter has no out value, so only the native status is checked. The new name
                // is sent as UTF-8.
                InteropSupport.MivaNix_ELCore_ClassItem_Set_Class(Conversion.ToHandle(this), value).ThrowIfError();
            }
        } 
        
        /// <summary>
        /// This property is read-only because only a native getter is bound for it. It follows the
        /// same call, check and convert steps as Class.
        /// </summary>
        public String Identifier
        {
            get
            {
                if(_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                global::System.IntPtr _OutResult_;
                Cognex.Rbbt.Interop.InstanceData __result_ = InteropSupport.MivaNix_ELCore_ClassItem_Get_Identifier(Conversion.ToHandle(this),out _OutResult_);
                __result_.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
        } 
        
        /// <summary>
        /// Returns the current value of the changed event suspended counter.
        /// </summary>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if(_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }
                Int32 _OutResult_;
                // The counter is stored in the native object, so the value includes suspends and
                // resumes made through any wrapper of the same native address.
                Cognex.Rbbt.Interop.InstanceData __result_ = InteropSupport.MivaNix_ELCore_ClassItem_Get_ChangedEventSuspended(Conversion.ToHandle(this),out _OutResult_);
                __result_.ThrowIfError();
                return _OutResult_;
            }
        }
        
        /// <summary>
        /// Decrements the changed event suspended counter, and if zero, raises a changed event.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if(_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            // Calls must pair with SuspendChangedEvent. For example, after two suspends the
            // counter is 2. The first resume takes it to 1 with no event, and the second takes it
            // to 0 and raises Changed once.
            InteropSupport.MivaNix_ELCore_ClassItem_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Increments the changed event suspended counter
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if(_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            // The increment happens natively. Without a matching ResumeAndRaiseChangedEvent the
            // counter stays above zero, so the resume path raises no changed event.
            InteropSupport.MivaNix_ELCore_ClassItem_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Returns TypeMeta for the type of this object.  Note that this returns
        /// the TypeMeta for the 'current type' of the object, not necessarily
        /// for the class that implements the function.  For example, consider
        /// a pattern matcher object.  ToString() can be virtual, so it might
        /// be implemented by class 'PatMax' which is derived from 'PatternMatcher'.
        /// If we call ToString() on a pattern matcher object and the object is
        /// actually a PatMax object, you will see the name of PatMax, not PatternMatcher.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if(_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Cognex.Rbbt.Interop.InstanceData __result_ = InteropSupport.MivaNix_ELCore_ClassItem_GetTypeMeta_const_(Conversion.ToHandle(this),out _OutResult_);
            __result_.ThrowIfError();
            // The native call hands back instance data, which Conversion.GetObject turns into a
            // managed TypeMeta.
            return Conversion.GetObject<TypeMeta>(_OutResult_);
        }
        
        /// <summary>
        /// Returns a string representation of this object.
        /// If a string operation is applied to this object without first calling ToString,
        /// then this method is called automatically.  Therefore, it is usually safe
        /// to just rely on this automatic conversion.
        /// </summary>
        public override String ToString()
        {
            if(_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            global::System.IntPtr _OutResult_;
            Cognex.Rbbt.Interop.InstanceData __result_ = InteropSupport.MivaNix_ELCore_ClassItem_ToString_(Conversion.ToHandle(this),out _OutResult_);
            __result_.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
        
        
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }
            // Hashes the native address, so two wrappers around the same native object get the
            // same hash. A wrapper with a null handle throws instead of hashing.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality compares native addresses, so it holds only for a wrapper of this type at
        /// the wrapped address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ClassItem other))
            {
                return false;
            }
            // The hash comparison runs first. Either GetHashCode call throws
            // ObjectDisposedException if that wrapper's handle is null, before any address is
            // compared.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(ClassItem a, ClassItem b)
        {
            // Two null references are equal, and a null left side with a non-null right side is
            // not. A non-null left side with a null right side falls to Equals, which returns
            // false because null is not a ClassItem.
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }
            return a.Equals(b);
        }
        public static bool operator !=(ClassItem a, ClassItem b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Groups the native entry points and the event bridge. It is nested and private to
        /// ClassItem, so only this class calls them.
        /// </summary>
        sealed class InteropSupport
        {
            public sealed class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so that the delegate handed to native code stays reachable for
                /// as long as this handler object lives. Without that reference, the garbage
                /// collector could collect a delegate that native code still holds.
                /// </summary>
                private ClassItemChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Converts the native sender and argument data into managed objects before
                    // raising the managed event.
                    callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    // The subscriber id and the release function pointer come from the base
                    // handler and are passed on unchanged, together with the stored callback.
                    InteropSupport.MivaNix_ELCore_ClassItem_ChangedEvent_Subscribe(eventSource, subscriberId,callback,releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_ELCore_ClassItem_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_Construct_0_const_std_string_ref_([MarshalAs(UnmanagedType.LPUTF8Str)] System.String className, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_Get_Class(IntPtr instance, out System.IntPtr _OutResult_);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_Get_Identifier(IntPtr instance, out System.IntPtr _OutResult_);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_Set_Class(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] System.String className);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_ToString_(IntPtr instance, out System.IntPtr _OutResult_);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_Member_Get_SfClass(out System.Int64 _OutResult_);

            public delegate void ClassItemChangedEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.Out] InstanceData arg0);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_ClassItem_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
        }
    }
}
