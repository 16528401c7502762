/*
 * Wraps a 3x3 median filter that is implemented in native code: the managed object holds only an
 * interop handle, and its properties, methods and event accessors forward to functions exported by
 * a native library and declared in the nested InteropSupport class. Each native call returns an
 * InstanceData status. ThrowIfError checks that status before any out value is converted back
 * through the Conversion helpers. The public constructor asks native code to create the instance,
 * while the internal one adopts an existing handle. Changed notifications come from native code
 * through a callback held by InteropSupport.ChangedEvent, which EventManager attaches to and
 * detaches from the handle.
 */
using System;
using MivaNix;
using MivaNix.Meta;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// Operator that processes a single input image and returns a single output.This operator applies a 3x3 kernel median filter to the input image, and returns the filtered result in a new image.
    /// </summary>
    public sealed class IPOneImageMedian3x3 : ChangedEventShareableBase, IIPOneImageOperator
    {
        /// <summary>
        /// Holds the P/Invoke declarations for the native operator. Every entry point returns an
        /// InstanceData status that callers must pass through ThrowIfError, and any real result
        /// comes back through an out parameter. Instance functions take the native instance as an
        /// nint first argument.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The native constructor writes the new instance into _OutResult_. The returned
            /// InstanceData is only the status, so the constructor wraps the out value, not the
            /// return value.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_Construct_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_Construct_(out InstanceData _OutResult_);
            
            /// <summary>
            /// The bool is marshalled as a single byte (I1) in both directions rather than the
            /// default four-byte Win32 BOOL, so the native side must use a one-byte boolean.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_Get_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_Get_Enabled(nint instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// The name arrives as a raw pointer. The OperatorName getter converts it with
            /// Conversion.GetString instead of letting the marshaller build a string.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_Get_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_Get_OperatorName(nint instance, out nint _OutResult_);
            
            /// <summary>
            /// Reports the suspend counter as a 32-bit integer. The ChangedEventSuspended property
            /// exposes it unchanged.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_Get_ChangedEventSuspended(nint instance, out System.Int32 _OutResult_);
            
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_Set_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_Set_Enabled(nint instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);
            
            /// <summary>
            /// LPUTF8Str makes the marshaller pass the managed string as a null-terminated UTF-8
            /// buffer that lives only for the duration of the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_Set_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_Set_OperatorName(nint instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string newVal);
            
            /// <summary>
            /// Takes the operator, image and region as native handles and the region mode as the
            /// managed enum value. The filtered image comes back through the out InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(nint instance, nint inputImage, RegionModeConstants regionMode, nint region, out InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_ResumeAndRaiseChangedEvent_(nint instance);
            
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_SuspendChangedEvent_(nint instance);
            
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_ToString_(nint instance, out nint _OutResult_);
        
            /// <summary>
            /// These two static getters take no instance and report a long through the out
            /// parameter. They share the Sf names of the public constants SfEnabled and
            /// SfOperatorName declared below.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_Member_Get_SfEnabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_Member_Get_SfEnabled(out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_Member_Get_SfOperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_Member_Get_SfOperatorName(out long _OutResult_);

            /// <summary>
            /// Registers a managed callback under subscriberId. releaseGCHandle is forwarded as a
            /// function pointer supplied by the InteropEventHandler base.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_ChangedEvent_Subscribe(nint instance, System.Int64 subscriberId, IPOneImageMedian3x3ChangedEventCallback callback, nint releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageMedian3x3_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedian3x3_ChangedEvent_Unsubscribe(nint instance, System.Int64 subscriberId);
            
            /// <summary>
            /// Adapts native Changed callbacks to managed handlers. The base InteropEventHandler
            /// drives Subscribe and Unsubscribe, and the callback turns native sender and argument
            /// data into managed objects before calling Raise.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is stored in a field so this object keeps it referenced while
                /// native code may still call it. A delegate created inline at the Subscribe call
                /// could be garbage collected once that call returned.
                /// </summary>
                private IPOneImageMedian3x3ChangedEventCallback callback;
                
                public ChangedEvent()
                {
                    // Converts the native sender to a plain object and the argument to
                    // ChangedEventArgs through Conversion.GetObject, then hands both to the base
                    // Raise method.
                    callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                }
                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    // Failures in native subscription surface here as exceptions from
                    // ThrowIfError, inside whatever triggered the subscription.
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// Matches the native callback signature. The sender arrives as an InstanceData value
            /// and the event argument is declared as an Out parameter.
            /// </summary>
            public delegate void IPOneImageMedian3x3ChangedEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] InstanceData arg0);
        }
        /// <summary>
        /// The only state this wrapper keeps. It is set once by either constructor, and every
        /// native call is addressed through it.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Public constants with values 1 and 2. Their meaning is not defined in this class.
        /// </summary>
        public const long SfEnabled = 1L;
        public const long SfOperatorName = 2L;
        
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        /// <summary>
        /// Creates and returns a new IPOneImageMedian3x3 object.
        /// </summary>
        public IPOneImageMedian3x3()
        {
            // Native code writes the new instance into interopReturn. A failure throws before
            // _interopHandle is assigned, so no half-built wrapper holds a handle.
            var interopResult = InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_Construct_(out var interopReturn);
            interopResult.ThrowIfError();
            _interopHandle = new InteropHandle(interopReturn);
        }
        /// <summary>
        /// Adopts a handle created elsewhere without calling the native constructor, so several
        /// wrappers may share one native instance. Equals treats such wrappers as equal.
        /// </summary>
        internal IPOneImageMedian3x3(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Event that notifies that this object has changed.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // The add and remove accessors each throw ObjectDisposedException when Handle is
                // null, before EventManager is involved.
                if (Handle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                // The 0 passed here must match the value passed in remove, or EventManager will
                // not pair the removal with this subscription.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(
                    Handle,
                    0,
                    value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                EventManager.Unsubscribe<ChangedEventArgs>(
                    Handle,
                    0,
                    value);
            }
        }
        /// <summary>
        /// Getter for property Enabled.
        /// </summary>
        /// <value>
        /// true if this operator is enabled; false if this operator is disabled.
        /// </value>
        public bool Enabled
        {
            // The value is read from native code on every access and is not cached, so it reflects
            // changes made through any wrapper that shares the handle.
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                var interopResult = InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_Get_Enabled(Conversion.ToHandle(this), out var _OutResult_);
                interopResult.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                // Only the status of the native setter is checked. The new value is not read back.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Getter for property OperatorName.
        /// </summary>
        /// <value>
        /// The name of this operator.
        /// </value>
        public string OperatorName
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                var interopResult = InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_Get_OperatorName(Conversion.ToHandle(this), out var _OutResult_);
                interopResult.ThrowIfError();
                // Conversion.GetString turns the pointer from native code into a managed string
                // before it is returned.
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                // A null value goes to the marshaller as-is. No managed check is made before the
                // native call.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_Set_OperatorName(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Getter for GCS property ChangedEventSuspended.
        /// </summary>
        /// <value>
        /// The current number of subscribes to suspend/resume the raising of ChangedEvent. 
        /// </value>
        /// <remarks>
        /// Non-zero values indicate that raising ChangedEvent is suspended; Zero, not suspended.
        /// </remarks>
        public override int ChangedEventSuspended
        {
            // Comes straight from native code. Per the property docs, any non-zero value means
            // Changed is currently suspended.
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                var interopResult = InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_);
                interopResult.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Run this operator on a single image.
        /// </summary>
        /// <param name="inputImage">
        /// Image to process.
        /// </param>
        /// <param name="regionMode">
        /// Indicates what portion of inputImage to process.
        /// </param>
        /// <param name="region">
        /// When regionMode = Constants.UseGraphicsRegion, this property specifies the ROI to be used for processing;
        /// When regionMode = Constants.PixelAlignedBoundingBox, the bounding box of this ROI is used for processing. 
        ///  When regionMode = Constants.PixelAlignedInverseBoundingBox, the inverse of the bounding box of this ROI is used for processing.
        /// </param>
        /// <returns>
        /// The filtered output image.
        /// </returns>
        public IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // The operator, the image and the region are all converted with Conversion.ToHandle.
            // The native function writes the new image into interopReturn, and
            // Conversion.GetObject wraps it as IImage only after ThrowIfError has passed.
            var interopResult = InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImage), regionMode, Conversion.ToHandle(region), out var interopReturn);
            interopResult.ThrowIfError();
            return Conversion.GetObject<IImage>(interopReturn);
        }

        /// <summary>
        /// Resume the ChangedEvent, and raise if needed
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // Pairs with SuspendChangedEvent. Whether Changed is actually raised is decided on the
            // native side, which this wrapper only forwards to.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Suspend the raising of the ChangedEvent event for this instance.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // Forwards to native code, which governs the ChangedEventSuspended value read above.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns the dynamic type meta information for this object.
        /// </summary>
        /// <returns>
        /// The type meta information for this object. 
        /// </returns>
        public override TypeMeta GetTypeMeta()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // The returned metadata is built from native data through Conversion.GetObject, not
            // from the managed type.
            var interopResult = InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_GetTypeMeta_const_(Conversion.ToHandle(this), out var interopReturn);
            interopResult.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(interopReturn);
        }
        /// <summary>
        /// Returns a transient string representing the state of this Object.
        /// </summary>
        /// <returns>
        /// A string containing a description of this Object.
        /// </returns>
        public override string ToString()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // The description is produced by native code and converted from a raw pointer, so it
            // describes the native instance's state.
            var interopResult = InteropSupport.MivaNix_ImageProcessing_IPOneImageMedian3x3_ToString_(Conversion.ToHandle(this), out var interopReturn);
            interopResult.ThrowIfError();
            return Conversion.GetString(interopReturn);
        }
        /// <summary>
        /// Hashes the handle's address, so wrappers sharing one native instance get the same hash
        /// code. It throws when Handle is null.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Pattern matching returns false for null or other types. Otherwise both hash codes are
        /// computed, each of which needs a non-null Handle, and then the addresses are compared.
        /// Two wrappers made from the same handle therefore compare equal even though they are
        /// different objects.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is IPOneImageMedian3x3 other) && (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <summary>
        /// Gives reference-free equality. Two nulls are equal, a null on only one side is unequal,
        /// and otherwise the result delegates to Equals, which compares handle addresses.
        /// </summary>
        public static bool operator ==(IPOneImageMedian3x3 a, IPOneImageMedian3x3 b)
        {
            return a is null ? b is null : a.Equals(b);
        }

        /// <summary>
        /// Defined as the exact negation of == so that both operators always agree.
        /// </summary>
        public static bool operator !=(IPOneImageMedian3x3 a, IPOneImageMedian3x3 b)
        {
            return !(a == b);
        }
    }
}
