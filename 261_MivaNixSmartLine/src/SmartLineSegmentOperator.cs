/*
 * Wraps one native line-segment tool instance in a managed object, for callers that train on
 * stored data and then find line segments in an image region. Each member except Handle, Equals
 * and the operators checks the handle for null, then calls an export of MivaNix.SmartLine.ffi.dll
 * through the nested InteropSupport class. Each call's returned InstanceData goes through
 * ThrowIfError, and out-values are turned back into managed objects or strings by the Conversion
 * helpers. Changed notifications are bridged through EventManager and the nested ChangedEvent
 * handler. Equality and hashing use the native address, not the managed reference.
 */
using System;
using Rbbt = Cognex.Rbbt;
using System.Runtime.InteropServices;

namespace MivaNix.SmartLine
{
    /// <summary>
    /// Represents the interface for the SmartLineSegmentOp image analysis tool.
    /// </summary>
    public sealed class SmartLineSegmentOperator : ChangedEventShareableBase, MivaNix.ELCore.ISegment, IChangedEvent, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Holds the native instance for the whole lifetime of the wrapper. Members that call
        /// native code check it for null first and throw ObjectDisposedException, so a null value
        /// here makes the wrapper unusable.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Fixed distinct identifiers whose names match the Trained and LineSegmentPaddingInPixels
        /// properties; managed code in this class does not read them.
        /// </summary>
        public const long SfTrained = (long)1;

        public const long SfLineSegmentPaddingInPixels = (long)2;

        /// <summary>
        /// Constructs the SmartLineSegmentOperator object.
        /// </summary>
        public SmartLineSegmentOperator()
        {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            // Native construction writes the new instance into the out parameter, and ThrowIfError
            // runs before the handle is built, so a failed construction throws and leaves the
            // field unassigned.
            InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_Construct_(out instanceData).ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(instanceData);
        }

        /// <summary>
        /// Adopts an existing handle as-is without creating a native instance. There is no null
        /// check here, so passing null gives a wrapper whose native-calling members all throw
        /// ObjectDisposedException.
        /// </summary>
        internal SmartLineSegmentOperator(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Key 0 identifies the Changed event to EventManager, and the ChangedEvent type
                // argument tells it which handler bridges the native callback to managed
                // subscribers.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, (long)0, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Removal must use the same key 0 and the same delegate that was added, or
                // EventManager cannot match the subscription.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, (long)0, value);
            }
        }

        /// <summary>
        /// Gets the Database object so that the users can store training results and associated images into the database.
        /// </summary>
        /// <returns>The database object.</returns>
        public MivaNix.ELCore.TrainDataDatabase Database
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData instanceData;
                // Passes this wrapper's native handle in, receives the database as instance data,
                // and wraps it with GetObject. Any native error is thrown before the conversion
                // runs.
                InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_Get_Database(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this), out instanceData).ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ELCore.TrainDataDatabase>(instanceData);
            }
        }

        /// <summary>
        /// Gets the Classes object which contains a collection of ClassItem and is provided for users to append customized classes.
        /// </summary>
        /// <returns>The classes object.</returns>
        public MivaNix.ELCore.ClassItemCollection Classes
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData instanceData;
                // Same call pattern as Database: the collection comes back from the native side as
                // instance data and is converted to a managed ClassItemCollection.
                InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_Get_Classes(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this), out instanceData).ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ELCore.ClassItemCollection>(instanceData);
            }
        }

        public bool Trained
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                bool result;
                // The native side writes a one-byte boolean, as declared by the MarshalAs(I1) on
                // the matching import.
                InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_Get_Trained(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this), out result).ThrowIfError();
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the value of the length padding in pixels of the line segment created in the result.
        /// </summary>
        public double LineSegmentPaddingInPixels
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                double result;
                // Read straight from the native instance with no managed caching, so it always
                // reflects the latest native value.
                InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_Get_LineSegmentPaddingInPixels(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this), out result).ThrowIfError();
                return result;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The value is not range-checked in managed code. Any rejection comes from the
                // native call and is raised by ThrowIfError.
                InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_Set_LineSegmentPaddingInPixels(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this), value).ThrowIfError();
            }
        }

        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                int result;
                // Read-only here. It changes only through SuspendChangedEvent and
                // ResumeAndRaiseChangedEvent, whose effect on this value is kept entirely on the
                // native side.
                InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this), out result).ThrowIfError();
                return result;
            }
        }

        /// <summary>
        /// Trains the line model.
        /// </summary>
        public void Train()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Training runs on the native instance, and its outcome is read back through the
            // Trained property. Execute does not check Trained in managed code.
            InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_Train_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this)).ThrowIfError();
        }

        /// <summary>
        /// Runs the SmartLineSegmentOp object to find a line segment in the image.
        /// </summary>
        /// <param name="image">Reference of an image object in which the line is to be found.</param>
        /// <param name="region">Shape in which the tool searches for the line.</param>
        /// <returns>The SegmentResults object that contains a collection of segment result.</returns>
        public MivaNix.ELCore.SegmentResults Execute(MivaNix.IImage image, MivaNix.IRegion region)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instanceData;
            // Image and region are each cast through object to IObject before conversion. An
            // argument that does not implement IObject at runtime therefore throws
            // InvalidCastException before any native call is made.
            InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this), Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)image), Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)region), out instanceData).ThrowIfError();
            // The results collection comes back as instance data and is wrapped as a
            // SegmentResults object.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ELCore.SegmentResults>(instanceData);
        }

        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Pairs with SuspendChangedEvent. Any suspend count and any pending notification are
            // kept natively, not in this wrapper.
            InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this)).ThrowIfError();
        }

        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Suspension state is held by the native instance, and this wrapper keeps no counter
            // of its own.
            InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this)).ThrowIfError();
        }

        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instanceData;
            // Type metadata is produced by the native instance and converted like the other
            // object-returning members.
            InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this), out instanceData).ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(instanceData);
        }

        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            IntPtr result;
            // The native side returns a string pointer, which GetString turns into a managed
            // string.
            InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)(object)this), out result).ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(result);
        }

        /// <summary>
        /// Hashing the native address gives the same hash to two wrappers around the same native
        /// instance. It uses Handle rather than the field but throws in the same way once the
        /// handle is null.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by the native address. Only another SmartLineSegmentOperator that
        /// wraps the same native instance counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast yields null for null or any other type, and both cases return false.
            SmartLineSegmentOperator other = obj as SmartLineSegmentOperator;
            if (other is null)
            {
                return false;
            }
            // The hash comparison filters out most mismatches before the address comparison. Both
            // sides call GetHashCode, so a wrapper with a null handle on either side throws
            // ObjectDisposedException here.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Two nulls are equal, and null against a wrapper is unequal. Otherwise Equals decides,
        /// which returns false for b null because of the as cast.
        /// </summary>
        public static bool operator ==(SmartLineSegmentOperator a, SmartLineSegmentOperator b)
        {
            if (a is null)
            {
                return b is null;
            }
            return a.Equals(b);
        }

        public static bool operator !=(SmartLineSegmentOperator a, SmartLineSegmentOperator b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Returns the field with no null check, so this is the one member that can still be read
        /// after the handle is gone. GetHashCode and EventManager calls rely on it.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Holds the P/Invoke imports and the event bridge. Every import returns InstanceData as a
        /// status, which callers pass to ThrowIfError.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Shape of the function the native side calls when Changed fires: the sender instance
            /// and the argument object, both as instance data.
            /// </summary>
            public delegate void SmartLineSegmentOperatorChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);

            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Keeping the delegate in a field keeps it reachable for as long as this handler
                /// lives, which the marshaled function pointer handed to native code depends on.
                /// </summary>
                private SmartLineSegmentOperatorChangedEventCallback callback;

                public ChangedEvent()
                {
                    callback = delegate(Rbbt.Interop.InstanceData sender, Rbbt.Interop.InstanceData arg0)
                    {
                        // Converts the native sender to a plain object and the argument to
                        // ChangedEventArgs, then raises them to the managed subscribers held by
                        // the base handler.
                        Raise(Rbbt.Interop.Conversion.GetObject<object>(sender), Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Forwards the event source, subscriber id and release function pointer unchanged,
                /// along with the stored callback, to the native subscribe export.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Uses the same subscriber id that Subscribe registered, so the native side
                    // can find and drop that one registration.
                    InteropSupport.MivaNix_SmartLine_SmartLineSegmentOperator_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Every import binds by explicit entry point name in the same library, so renaming a
            /// managed method does not change which export is called.
            /// </summary>
            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Construct_([Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Get_Database")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Get_Database(IntPtr instance, [Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Get_Classes")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Get_Classes(IntPtr instance, [Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// I1 marshals the bool as one byte instead of the default four-byte Win32 BOOL.
            /// </summary>
            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Get_Trained")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Get_Trained(IntPtr instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Get_LineSegmentPaddingInPixels")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Get_LineSegmentPaddingInPixels(IntPtr instance, [Out] out double _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Set_LineSegmentPaddingInPixels")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Set_LineSegmentPaddingInPixels(IntPtr instance, double value);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Train_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Train_(IntPtr instance);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr image, IntPtr region, [Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_GetTypeMeta_const_(IntPtr instance, [Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Member_Get_SfTrained")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Member_Get_SfTrained([Out] out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_Member_Get_SfLineSegmentPaddingInPixels")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_Member_Get_SfLineSegmentPaddingInPixels([Out] out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, SmartLineSegmentOperatorChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint = "MivaNix_SmartLine_SmartLineSegmentOperator_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineSegmentOperator_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
        }
    }
}
