namespace MivaNix.SmartLine
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;
    
    /// <summary>
    /// SmartLineTrainData is a subclass of ELCore.TrainData.
    /// </summary>
    public sealed class SmartLineTrainData : global::MivaNix.ELCore.TrainData, global::Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Creates a SmartLineTrainData object.
        /// </summary>
        /// <param name="image"> The image outside of which features will not be located. If this is null, then features will not be sought outside the region bounding box. Features also will not be sought in areas with no image (for example, if an image is transformed, and the region that contains area outside the transformed image). Cognex.VisionPro.IImage</param>
        /// <param name="region"> The region in which features will be sought at run. If this is null, then the whole image (or the imageable area of the image) will be assumed.Cognex.VisionPro.IRegion</param>
        /// <param name="regionMode">Specifies subtract or union region mode. RegionModeConstants</param>
        /// <param name="assignments"> A list of assignments between classes and features in the training image.Cognex.VisionPro.ELCore.ClassItemToShapeAssignmentCollection</param>
        /// <param name="isForTraining">isForTraining bool</param>
        /// <param name="expectedRotation">The expected rotation in degrees of search lines in the image relative to their trained positions. double</param>
        /// <permission cref="System.Security.PermissionSet">
        /// Public access, demand for unrestricted permission.
        /// </permission>
        public SmartLineTrainData(global::MivaNix.IImage image, global::MivaNix.IRegion region, global::MivaNix.RegionModeConstants regionMode, global::MivaNix.ELCore.ClassItemToShapeAssignmentCollection assignments, bool isForTraining, double expectedRotation)
        {
            // The arguments are converted to native handles and passed in declaration order. Per
            // the parameter docs, a null image or region widens the search rather than failing.
            // expectedRotation is in degrees, so a turn of 0.0873 radians must be given as 5.
            InteropSupport.MivaNix_SmartLine_SmartLineTrainData_Construct_0_std_shared_ptr_MivaNix_IImage__1_std_shared_ptr_MivaNix_IRegion__2_MivaNix_RegionModeConstants_3_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignmentCollection__4_bool_5_double(Cognex.Rbbt.Interop.Conversion.ToHandle(image), Cognex.Rbbt.Interop.Conversion.ToHandle(region), regionMode, Cognex.Rbbt.Interop.Conversion.ToHandle(assignments), isForTraining, expectedRotation, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_).ThrowIfError();
            // This line is reached only after ThrowIfError accepts the native construction. The
            // field it sets is the one every member below checks for null.
            _interopHandle = new InteropHandle(_OutResult_);
        }
        
        /// <summary>
        /// Creates a SmartLineTrainData from an existing unmanaged pointer.
        /// </summary>
        /// <param name="handle">Pointer to an existing unmanaged  dll.SmartLineTrainData instance. </param>
        /// <permission cref="System.Security.PermissionSet">
        /// Internally accessed.
        /// </permission>
        internal SmartLineTrainData(InteropHandle handle)
        {
            // This constructor makes no native call and does no validation. A null handle makes
            // every later checked member throw ObjectDisposedException.
            _interopHandle = handle;
        }
        
        /// <summary>
        /// Represents 'ovld Changed 3 void(void peer, void peer, const Cognex.? peer){set;get;}'
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">
        ///The instance has been disposed.
        /// </exception>
        public override event EventHandler<global::MivaNix.ChangedEventArgs> Changed
        {
            add
            {
                // The check runs before subscribing, so no native subscription is made through a
                // disposed wrapper.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                // The nested ChangedEvent handler bridges native callbacks to managed handlers.
                // The subscriber id 0L must match the one used in remove.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, global::MivaNix.SmartLine.SmartLineTrainData.InteropSupport.ChangedEvent>(this.Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                // Removal uses the same handle and the same id 0L as add. Handlers must be removed
                // through the instance they were added to.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(this.Handle, 0L, value);
            }
        }
        
        /// <summary>
        /// Expected rotation in degrees of search lines in the image relative to their trained positions.
        /// </summary>
        /// <value>
        /// Expected rotation in degrees of search lines in the image relative to their trained positions. If homogeneity is desired, specify in ELImageLinePairWeakerHomogeneityLimit class. If homogeneity is not desired, one can use this to correct a known rotation in the image.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// Instance is disposed.
        /// </exception>
        /// <exception cref="Cognex.Rbbt.Interop.Exceptions.OperationFailedException">
        /// Operation could not be completed.
        /// </exception>
        /// <permission cref="System.Security.PermissionSet">
        /// Public access, demand for unrestricted permission.
        /// </permission>
        public double ExpectedRotation
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                // This type has no setter, so the rotation given to the constructor can only be
                // read back. It is fetched from native on each call.
                InteropSupport.MivaNix_SmartLine_SmartLineTrainData_Get_ExpectedRotation(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double _OutResult_).ThrowIfError();
                return _OutResult_;
            }
        }
        
        /// <summary>
        /// Whether or not the Changed event is suspended.
        /// </summary>
        /// <value>
        /// Returns the suspended state of the Changed event. Returns an integer where &gt;=1 means suspended, 0 means not suspended.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// Instance is disposed.
        /// </exception>
        /// <exception cref="Cognex.Rbbt.Interop.Exceptions.OperationFailedException">
        /// Operation could not be completed.
        /// </exception>
        /// <permission cref="System.Security.PermissionSet" />
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                // The value is a level, not a flag. Any result of 1 or more means suspended, so
                // callers should test for zero rather than compare with 1.
                InteropSupport.MivaNix_SmartLine_SmartLineTrainData_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int _OutResult_).ThrowIfError();
                return _OutResult_;
            }
        }
        
        /// <summary>
        /// Resume Changed event, and raise it if it was changed while suspended.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">
        /// Instance is disposed.
        /// </exception>
        /// <exception cref="Cognex.Rbbt.Interop.Exceptions.OperationFailedException">
        /// Operation could not be completed.
        /// </exception>
        /// <permission cref="System.Security.PermissionSet" />
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            
            // Per the summary, Changed is raised here only if something changed while the event
            // was suspended.
            InteropSupport.MivaNix_SmartLine_SmartLineTrainData_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Suspend Changed event (so that event will not be raised).
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">
        /// Instance is disposed.
        /// </exception>
        /// <exception cref="Cognex.Rbbt.Interop.Exceptions.OperationFailedException">
        /// Operation could not be completed.
        /// </exception>
        /// <permission cref="System.Security.PermissionSet" />
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            
            // After this call, changes are noted but Changed is not raised until
            // ResumeAndRaiseChangedEvent runs.
            InteropSupport.MivaNix_SmartLine_SmartLineTrainData_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Gets the object type meta.
        /// </summary>
        /// <returns> MivaNix.Meta.TypeMeta</returns>
        /// <exception cref="System.ObjectDisposedException">
        /// Instance is disposed.
        /// </exception>
        /// <exception cref="Cognex.Rbbt.Interop.Exceptions.OperationFailedException">
        /// Operation could not be completed.
        /// </exception>
        /// <permission cref="System.Security.PermissionSet" />
        public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            
            // The type meta is read from the native object for this instance.
            InteropSupport.MivaNix_SmartLine_SmartLineTrainData_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out global::Cognex.Rbbt.Interop.InstanceData _OutResult_).ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        
        /// <summary>
        /// Returns the string representation of this object.
        /// </summary>
        /// <returns> The object as a string.</returns>
        /// <exception cref="System.ObjectDisposedException">
        /// Instance is disposed.
        /// </exception>
        /// <exception cref="Cognex.Rbbt.Interop.Exceptions.OperationFailedException">
        /// Operation could not be completed.
        /// </exception>
        /// <permission cref="System.Security.PermissionSet">
        /// Public access, demand for unrestricted permission.
        /// </permission>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            
            // The native side returns a string pointer, which GetString converts to a managed
            // string.
            InteropSupport.MivaNix_SmartLine_SmartLineTrainData_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr _OutResult_).ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        
        /// <summary>
        /// Returns hash code
        /// </summary>
        /// <returns> hash code</returns>
        public override int GetHashCode()
        {
            // A disposed wrapper throws here instead of hashing, so lookups of it in hash-based
            // collections throw.
            if (this.Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash follows the native address. Separate wrappers around the same native
            // instance hash alike.
            return this.Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// Equality generic.
        /// </summary>
        /// <param name="obj">reference object</param >
        /// <returns> equality comparison</returns>
        /// <permission cref="System.Security.PermissionSet">
        /// Demands unrestricted
        /// </permission>
        public override bool Equals(object obj)
        {
            SmartLineTrainData other = obj as SmartLineTrainData;
            if ((object)other == null)
            {
                return false;
            }
            
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        
        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="a">left object</param>
        /// <param name="b">right object</param>
        /// <returns> equality comparison</returns>
        /// <permission cref="System.Security.PermissionSet">
        /// Demands unrestricted
        /// </permission>
        public static bool operator ==(SmartLineTrainData a, SmartLineTrainData b) 
        { 
            // The casts to object force reference comparisons, so the check does not re-enter this
            // operator. Two nulls are equal, and null never equals an instance.
            if ((object)a == null)
            {
                return (object)b == null;
            }
            
            return a.Equals(b);
        }
        
        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="a">left object</param>
        /// <param name="b">right object</param>
        /// <returns> inequality comparison</returns>
        /// <permission cref="System.Security.PermissionSet">
        /// Demands unrestricted
        /// </permission>
        public static bool operator !=(SmartLineTrainData a, SmartLineTrainData b) 
        { 
            // This is defined through == so the two operators cannot disagree.
            return (!(a==b));
        }
        
        #region Interop Support
        
        private class InteropSupport
        {
            /// <summary>
            /// The native side takes a one-byte bool, hence UnmanagedType.I1. Without it, bool
            /// would be marshalled as a four-byte value and the arguments after it could be read at
            /// the wrong offsets.
            /// </summary>
            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineTrainData_Construct_0_std_shared_ptr_MivaNix_IImage__1_std_shared_ptr_MivaNix_IRegion__2_MivaNix_RegionModeConstants_3_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignmentCollection__4_bool_5_double")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineTrainData_Construct_0_std_shared_ptr_MivaNix_IImage__1_std_shared_ptr_MivaNix_IRegion__2_MivaNix_RegionModeConstants_3_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignmentCollection__4_bool_5_double(IntPtr image, IntPtr region, global::MivaNix.RegionModeConstants regionMode, IntPtr assignments, [MarshalAs(UnmanagedType.I1)] bool isForTraining, double expectedRotation, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineTrainData_Get_ExpectedRotation")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineTrainData_Get_ExpectedRotation(IntPtr instance, out double _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineTrainData_Get_ChangedEventSuspended")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineTrainData_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineTrainData_ResumeAndRaiseChangedEvent_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineTrainData_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineTrainData_SuspendChangedEvent_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineTrainData_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineTrainData_GetTypeMeta_const_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineTrainData_GetTypeMeta_const_(IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineTrainData_ToString_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineTrainData_ToString_(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>
            /// Native passes raw instance data for the sender and the change arguments. The handler
            /// below converts both to managed objects.
            /// </summary>
            public delegate void SmartLineTrainDataChangedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [Out] global::Cognex.Rbbt.Interop.InstanceData arg0);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineTrainData_ChangedEvent_Subscribe")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineTrainData_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, SmartLineTrainDataChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.SmartLine.ffi.dll", EntryPoint="MivaNix_SmartLine_SmartLineTrainData_ChangedEvent_Unsubscribe")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_SmartLine_SmartLineTrainData_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            public class ChangedEvent : InteropEventHandler<global::MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// The field keeps the delegate alive as long as this handler. Native holds only a
                /// function pointer, which cannot keep a delegate from being collected.
                /// </summary>
                global::MivaNix.SmartLine.SmartLineTrainData.InteropSupport.SmartLineTrainDataChangedEventCallback callback;
                
                public ChangedEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        // The sender arrives as a plain object, so handlers must cast it to use
                        // it.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<global::System.Object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ChangedEventArgs>(arg0));
                    };
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // The stored delegate is passed rather than a new lambda, so the native
                    // pointer refers to the delegate this handler keeps reachable.
                    global::MivaNix.SmartLine.SmartLineTrainData.InteropSupport.MivaNix_SmartLine_SmartLineTrainData_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Only the subscriber id identifies what to remove. It must equal the id given
                    // at subscription.
                    global::MivaNix.SmartLine.SmartLineTrainData.InteropSupport.MivaNix_SmartLine_SmartLineTrainData_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
        #endregion
    }
}
