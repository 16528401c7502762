/*
 * Wraps a native object that pairs a class item with a shape, and forwards every property, method
 * and event to entry points in MivaNix.ELCore.ffi.dll through P/Invoke. Each public member first
 * checks that the native handle is present, then passes it to a native function that returns a
 * status, turns a failed status into an exception with ThrowIfError, and only then converts any
 * out result into a managed object, string or int. The Changed event is bridged by the event
 * manager together with the nested ChangedEvent handler, whose callback turns native sender and
 * argument data into managed objects before raising. Equality and hashing use the native handle
 * address, so two wrappers around the same native object behave as one value.
 */
#pragma warning disable CS1701, CS8618, CS8625, CS1591, CS1573, CA1001, CS0693, CS0108

using System;
using System.Runtime.InteropServices;
using Ci = Cognex.Rbbt.Interop;
using Ct = MivaNix.Meta;

namespace MivaNix.ELCore
{
    public class ClassItemToShapeAssignment : global::MivaNix.ChangedEventShareableBase, global::Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The new modifier hides any nested type of the same name inherited from the base class,
        /// so references inside this class resolve to these entry points.
        /// </summary>
        new private class InteropSupport
        {
            
            /// <summary>
            /// Each import returns InstanceData that serves as a status for the caller to check
            /// with ThrowIfError; results come back through the out parameter, which callers read
            /// only after that check passes.
            /// </summary>
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_Construct_0_std_shared_ptr_MivaNix_ELCore_IClassItem__1_std_shared_ptr_MivaNix_IShape_(IntPtr classItem, IntPtr shape, [System.Runtime.InteropServices.Out] out Ci.InstanceData _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_Get_ClassItem(IntPtr instance, [System.Runtime.InteropServices.Out] out Ci.InstanceData _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_Get_Shape(IntPtr instance, [System.Runtime.InteropServices.Out] out Ci.InstanceData _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_Get_ChangedEventSuspended(IntPtr instance, [System.Runtime.InteropServices.Out] out System.Int32 _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_Set_Shape(IntPtr instance, IntPtr shape);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_ResumeAndRaiseChangedEvent_(IntPtr instance);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_SuspendChangedEvent_(IntPtr instance);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_GetTypeMeta_const_(IntPtr instance, [System.Runtime.InteropServices.Out] out Ci.InstanceData _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_ToString_(IntPtr instance, [System.Runtime.InteropServices.Out] out System.IntPtr _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_Member_Get_SfShape([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_ChangedEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, ClassItemToShapeAssignmentChangedEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll")]
            public static extern Ci.InstanceData MivaNix_ELCore_ClassItemToShapeAssignment_ChangedEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
            
            /// <summary>
            /// Signature of the function the native side calls when the event fires; sender and
            /// arg0 arrive as raw instance data, not managed objects.
            /// </summary>
            public delegate void ClassItemToShapeAssignmentChangedEventCallback(Ci.InstanceData sender, [System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg0);
            
            
            public class ChangedEvent : Ci.InteropEventHandler<global::MivaNix.ChangedEventArgs>
            {
                
                /// <summary>
                /// Held in a field so the delegate stays referenced as long as this handler lives;
                /// the garbage collector could otherwise collect it while native code still holds
                /// the function pointer made from it.
                /// </summary>
                private InteropSupport.ClassItemToShapeAssignmentChangedEventCallback callback;
                
                public ChangedEvent() : 
                        base()
                {
                    // Converts both native values to managed objects first, so subscribers receive
                    // an object sender and a ChangedEventArgs rather than interop data.
                    this.callback = (sender, arg0) => 
                            {
                                this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ChangedEventArgs>(arg0));
                            };
                }
                
                
                /// <summary>
                /// Called by the base handler when subscribing; the same callback field is passed
                /// on every subscription, and releaseGCHandleFP is forwarded to the native side
                /// unchanged.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, System.Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                
                /// <summary>
                /// Mirrors Subscribe: the subscriber id identifies which native subscription to
                /// drop, and a native failure surfaces as an exception.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, System.Int64 subscriberId)
                {
                    InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
        
        
        
        /// <summary>
        /// A null value means there is no native object; every member checks it first and throws
        /// ObjectDisposedException. It is protected so a derived type can assign it.
        /// </summary>
        protected Ci.InteropHandle _interopHandle;
        
        public const long SfShape = 0x1;
        
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return this._interopHandle;
            }
        }
        
        
        /// <summary>
        /// Leaves the handle null, so every member of the instance throws ObjectDisposedException
        /// until a derived type sets _interopHandle.
        /// </summary>
        protected ClassItemToShapeAssignment() : 
                base()
        {
        }
        
        
        public ClassItemToShapeAssignment(MivaNix.ELCore.IClassItem classItem, MivaNix.IShape shape) : 
                base()
        {
            Ci.InstanceData _interopReturnValue;
            // Both arguments are cast to the interop object interface and converted to native
            // handles before the native constructor runs.
            _interopReturnValue = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_Construct_0_std_shared_ptr_MivaNix_ELCore_IClassItem__1_std_shared_ptr_MivaNix_IShape_(Cognex.Rbbt.Interop.Conversion.ToHandle((global::Cognex.Rbbt.IObject)classItem), Cognex.Rbbt.Interop.Conversion.ToHandle((global::Cognex.Rbbt.IObject)shape), out var _interopOutResult);
            // The check runs before the handle is stored, so a failed native construction ends
            // with an exception and no usable wrapper.
            _interopReturnValue.ThrowIfError();
            this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_interopOutResult);
        }
        
        /// <summary>
        /// Wraps an existing native handle without any native call; nothing checks it for null, and
        /// a null handle gives an instance whose members throw.
        /// </summary>
        internal ClassItemToShapeAssignment(Cognex.Rbbt.Interop.InteropHandle handle) : 
                base()
        {
            this._interopHandle = handle;
        }
        
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            add
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Add and remove both pass this wrapper's handle and the value 0, and ChangedEvent
                // as the handler type supplies the native subscribe and unsubscribe calls.
                Ci.EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
            }
            remove
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Ci.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(this.Handle, 0, value);
            }
        }
        
        public MivaNix.ELCore.IClassItem ClassItem
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Ci.InstanceData _interopReturnValue;
                // ToHandle(this) passes this wrapper's own native handle as the instance argument.
                _interopReturnValue = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_Get_ClassItem(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _interopOutResult);
                _interopReturnValue.ThrowIfError();
                // The native result is converted to a managed IClassItem only after the status
                // check has passed.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ELCore.IClassItem>(_interopOutResult);
            }
        }
        
        public MivaNix.IShape Shape
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Ci.InstanceData _interopReturnValue;
                // Same pattern as ClassItem: status first, then the out data is converted to
                // IShape.
                _interopReturnValue = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_Get_Shape(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _interopOutResult);
                _interopReturnValue.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IShape>(_interopOutResult);
            }
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The setter has no out result; only the status is checked, and the new shape is
                // converted to a native handle through the interop object interface.
                InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_Set_Shape(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle((global::Cognex.Rbbt.IObject)value)).ThrowIfError();
            }
        }
        
        public override int ChangedEventSuspended
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Ci.InstanceData _interopReturnValue;
                _interopReturnValue = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _interopOutResult);
                _interopReturnValue.ThrowIfError();
                // The native int is returned as it is, with no conversion.
                return _interopOutResult;
            }
        }
        
        public override void ResumeAndRaiseChangedEvent()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Only forwards to the native object; suspension and resumption are tracked there, not
            // in this wrapper.
            InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        public override void SuspendChangedEvent()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Like ResumeAndRaiseChangedEvent, this keeps no managed state; ChangedEventSuspended
            // reads the native value afterwards.
            InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Ci.InstanceData _interopReturnValue;
            // The type metadata comes from the native object and is converted to a managed
            // TypeMeta.
            _interopReturnValue = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _interopOutResult);
            _interopReturnValue.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_interopOutResult);
        }
        
        public override string ToString()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Ci.InstanceData _interopReturnValue;
            // The native side returns a pointer in the out parameter rather than managed text.
            _interopReturnValue = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignment_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _interopOutResult);
            _interopReturnValue.ThrowIfError();
            // GetString turns that native pointer into a managed string.
            return Cognex.Rbbt.Interop.Conversion.GetString(_interopOutResult);
        }
        
        public override int GetHashCode()
        {
            // Reads through the Handle property, which returns the same field, and throws rather
            // than hashing a missing handle.
            if ((this.Handle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash comes from the native address alone, so it stays the same as long as the
            // wrapper keeps the same handle.
            return this.Handle.Address.GetHashCode();
        }
        
        public override bool Equals(object obj)
        {
            // The pattern fails for null and for any other type, so those cases return false
            // without touching either handle.
            if (!(obj is ClassItemToShapeAssignment other))
            {
                return false;
            }

            // Equality is decided by the native handle address. Two wrappers around the same
            // native object therefore compare equal. Calling this on a wrapper whose handle is
            // null throws instead of returning false.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        
        /// <summary>
        /// Trace: both null gives true; a null and b not null gives false; a not null and b null
        /// reaches Equals, which returns false; with both present the native addresses decide. If
        /// either wrapper's handle is null, Equals throws through GetHashCode.
        /// </summary>
        public static bool operator ==(ClassItemToShapeAssignment a, ClassItemToShapeAssignment b)
        {
            if ((a is null))
            {
                return b is null;
            }

            return a.Equals(b);
        }
        
        /// <summary>
        /// Negates the == operator, so the same null cases and the same throwing cases apply.
        /// </summary>
        public static bool operator !=(ClassItemToShapeAssignment a, ClassItemToShapeAssignment b)
        {
            return !(a == b);
        }
    }
}
