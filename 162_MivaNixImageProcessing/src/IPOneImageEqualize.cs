/*
 * Wraps a native histogram-equalize image operator so managed code can configure and run it, and
 * forwards every member to a matching entry point in the native library declared in
 * InteropSupport. Construction creates or adopts a native instance and keeps it in an
 * InteropHandle, which all later calls pass back as their first argument. Each native call returns
 * an InstanceData status that is checked with ThrowIfError before any out value is converted, and
 * every member guards against a null handle first. Change notifications travel from native code
 * through a stored callback into the managed Changed event, and equality rests on the native
 * address.
 */
namespace MivaNix.ImageProcessing {
    using System;
    using System.Runtime.InteropServices;
    using MivaNix;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;
    /// <summary>
    /// <para>The one-image equalize operator of the Cognex Image Processing Library<c>--.Net edition</c>, which adjusts the brightness distribution of
    /// the input image to accentuate details. Its implementation is based on histogram equalization. It creates
    /// a histogram of the input image, performs an integration of the histogram to create a monotonically increasing
    /// function, scales the function appropriately to the image size, and finally uses the scaled function to map
    /// the input image to the output image.</para><para>For more information, see the following topic in the Cognex Image Processing Library
    /// help:</para><list type="bullet"><item><description><b>Technical Discussions &gt; Operators </b>(One-Image Operators, Equalize Operator)</description></item></list><para>For information on coding using the Cognex Image Processing Library, see the following topics in the
    /// Cognex Image Processing Library help:</para><list type="bullet"><item><description><b>Programming Guide </b>(All Library Editions) in the <i>Cognex Image Processing Library</i> help</description></item><item><description><b>Technical Discussions &gt; Error Handling (C++ Programmers Only) </b>in the <i>Cognex Image Processing Library<c>--.Net Edition</c></i> help</description></item></list></summary>
    public sealed class IPOneImageEqualize : ChangedEventShareableBase, IIPOneImageOperator
	
	
    {
        /// <summary>
        /// Holds the P/Invoke declarations; each entry point returns an InstanceData status, and
        /// results that need converting come back through an out parameter.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_Construct_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_Construct_(out InstanceData _OutResult_);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_Get_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_Get_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_Get_OperatorName(IntPtr instance, out IntPtr _OutResult_);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_Set_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] Boolean newVal);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_Set_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_Set_OperatorName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String newVal);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr inputImage, RegionModeConstants regionMode, IntPtr region, out InstanceData _OutResult_);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_ResumeAndRaiseChangedEvent_(IntPtr instance);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_SuspendChangedEvent_(IntPtr instance);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_ToString_(IntPtr instance, out IntPtr _OutResult_);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_Member_Get_SfEnabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_Member_Get_SfEnabled(out Int64 _OutResult_);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_Member_Get_SfOperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_Member_Get_SfOperatorName(out Int64 _OutResult_);
			
            /// <summary>
            /// The signature native code invokes when the operator changes, where sender and arg0
            /// arrive as InstanceData wrappers.
            /// </summary>
            public delegate void IPOneImageEqualizeChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, IPOneImageEqualizeChangedEventCallback callback, IntPtr releaseGCHandle);
			
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageEqualize_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageEqualize_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
			
            /// <summary>
            /// Adapts native change callbacks to the managed event model; the base
            /// InteropEventHandler drives Subscribe and Unsubscribe, and this class only supplies
            /// the native calls and the callback.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs> {
                /// <summary>
                /// Kept in a field so the delegate stays referenced for as long as this handler
                /// lives; a delegate handed to native code that nothing references can be collected
                /// while native code still holds its pointer.
                /// </summary>
                private IPOneImageEqualizeChangedEventCallback callback;
				
                public ChangedEvent() {
                    // Converts both native arguments to managed objects before raising, so
                    // subscribers receive the sender object and a ChangedEventArgs rather than raw
                    // InstanceData.
                    callback = delegate(InstanceData sender, 
                                InstanceData arg0) {
                                    this.Raise(sender.GetObject<object>(), arg0.GetObject<MivaNix.ChangedEventArgs>());
                                };
                }
                /// <summary>
                /// Passes the stored callback and the release function pointer to native code under
                /// the given subscriber id, then checks the returned status.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, 
                                System.IntPtr releaseGCHandleFP) {
                    InstanceData result = MivaNix.ImageProcessing.IPOneImageEqualize.InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    result.ThrowIfError();
                }
                /// <summary>
                /// Removes the native subscription for the same id that Subscribe registered.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                    InstanceData result = MivaNix.ImageProcessing.IPOneImageEqualize.InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    result.ThrowIfError();
                }
            }
        }
        /// <summary>
        /// The only link to the native instance; every member checks it for null before making a
        /// native call.
        /// </summary>
        private InteropHandle _interopHandle;
        #region Change Notification
        public override IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }
        #endregion Change Notification
        public IPOneImageEqualize() {
            // The native constructor reports success through the returned status and hands the new
            // instance back through the out parameter, so the status must be checked before that
            // value is wrapped.
            InstanceData constructResult = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_Construct_(out var result);
            constructResult.ThrowIfError();
            // Wrapping happens only after ThrowIfError, so a failed construction never leaves a
            // handle around an unusable result.
            _interopHandle = new InteropHandle(result);
        }
        /// <summary>
        /// Adopts a handle that already refers to a native instance, for code in this assembly that
        /// obtains one elsewhere; no native constructor runs.
        /// </summary>
        internal IPOneImageEqualize(InteropHandle handle) {
            _interopHandle = handle;
        }
        /// <summary>
        /// Both accessors route through the EventManager with subscriber id 0, so removing a
        /// handler must use the same operator instance and delegate that was added.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The generic argument names InteropSupport.ChangedEvent as the adapter, so its
                // Subscribe and callback are what wire the handler to native code.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0L, value);
            }
        }
        /// <summary>
        /// Public constant that callers can use to refer to the Enabled property; OperatorName has
        /// the value 2.
        /// </summary>
        public const long SfEnabled = 1;
        public Boolean Enabled
        {
			get {
				// Throws ObjectDisposedException when there is no handle, before any native call
				// is attempted.
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				
                // The native side writes a one-byte boolean, as declared by the I1 marshaling,
                // into the out parameter.
                InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_Get_Enabled(
                    this.ToHandle(), out Boolean _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
			}
			set {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
					
                InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_Set_Enabled(
                        this.ToHandle(),
                        value);
                result.ThrowIfError();
			}
		}
        public const long SfOperatorName = 2;
        /// <summary>
		/// <para>The display name of this operator in Vision Tool applications and other Cognex graphical
        /// application interfaces.</para>
		/// </summary>
		/// <seealso cref="ToString()"/>
        public String OperatorName
        {
			get {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				
                InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_Get_OperatorName(
                    this.ToHandle(), out IntPtr _OutResult_);
                result.ThrowIfError();
                // The native getter returns a pointer rather than a string, and GetString turns it
                // into the managed value only after the status check.
                return _OutResult_.GetString();
			}
			set {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
					
                // The value is marshaled to native code as a UTF-8 string according to the
                // LPUTF8Str attribute on the declaration.
                InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_Set_OperatorName(
                        this.ToHandle(),
                        value);
                result.ThrowIfError();
			}
		}
        
        /// <summary>
        /// Read-only and always fetched from the native instance, so it reflects calls to
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent made through any wrapper of the same
        /// native object.
        /// </summary>
        public override int ChangedEventSuspended
        {
			get {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				
                InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_Get_ChangedEventSuspended(
                    this.ToHandle(), out Int32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
			}
		}
        /// <summary>
        /// <para>Runs the equalize operator on the input image, using the given region mode and region, and
        /// returns the resulting image.</para></summary>
        public IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
			// Passes the handles of the operator, the input image and the region, together with
			// the region mode, to the native operator; the result image comes back through the out
			// parameter.
			InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(
                this.ToHandle(), 
                ((IObject)inputImage).ToHandle(), 
                regionMode, 
                ((IObject)region).ToHandle(),
                out InstanceData _OutResult_);
            result.ThrowIfError();
            // The output is converted to an IImage only after the status check, so a native
            // failure surfaces as an exception instead of a returned image.
            return _OutResult_.GetObject<IImage>();
        }
        
        /// <summary>
        /// Forwards straight to native code, which both resumes change notification and raises the
        /// event; any managed handlers are reached through the subscribed callback.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
			InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_ResumeAndRaiseChangedEvent_(
                this.ToHandle());
            result.ThrowIfError();
        }
        
        /// <summary>
        /// Only the native call is made here; the suspended state lives in the native instance and
        /// is read back through ChangedEventSuspended.
        /// </summary>
        public override void SuspendChangedEvent() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
			InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_SuspendChangedEvent_(
                this.ToHandle());
            result.ThrowIfError();
        }

        /// <summary>
        /// <para>Retrieves the type meta data of this operator.</para></summary>
        /// <returns>Returns the type meta data of this instance of the IPOneImageEqualize operator.</returns>
        public override TypeMeta GetTypeMeta() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
			InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_GetTypeMeta_const_(
                this.ToHandle(),
                out InstanceData _OutResult_);
            result.ThrowIfError();
            // The metadata object is built from the returned InstanceData, so it is produced by
            // the native instance rather than by reflection over this class.
            return _OutResult_.GetObject<TypeMeta>();



        }
        
        /// <summary>
		/// <para>Returns a string representation of this operator.</para>
		/// </summary>
        /// <returns>Returns a string representation of the object.</returns>
		/// <seealso cref="OperatorName"/>
        public override string ToString() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
			InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageEqualize_ToString_(
                this.ToHandle(), out IntPtr _OutResult_);
            result.ThrowIfError();
            // The text comes from native code, so it can differ from OperatorName even though the
            // documentation links the two.
            return _OutResult_.GetString();
        }
        #region Equality Members
        /// <summary>
        /// Reads Handle, not the field directly, and throws ObjectDisposedException when it is
        /// null, so hashing also fails on an instance without a handle.
        /// </summary>
        public override int GetHashCode() {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Hashing the native address keeps wrappers of the same native object in the same hash
            // bucket, matching the rule used by Equals.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equality compares native addresses, so only wrappers of the same native object are
        /// treated as equal. A null argument is never equal.
        /// </summary>
        public override bool Equals(object obj) {
            // The pattern test also rejects objects of any other type, which return false.
            if (!(obj is IPOneImageEqualize other))
                return false;
            // The hash comparison is a quick rejection before the address check; because it calls
            // GetHashCode on both sides, comparing with an instance whose handle is null throws
            // instead of returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        public static bool operator ==(MivaNix.ImageProcessing.IPOneImageEqualize a, MivaNix.ImageProcessing.IPOneImageEqualize b) {
            // Two null references compare equal, and a null left side against a non-null right
            // side gives false, all without calling Equals.
            if (a is null)
                return b is null;
        
            // With a non-null left side the result is that of Equals, so a null right side gives
            // false and a right side without a handle makes Equals throw.
            return a.Equals(b);
        }
        public static bool operator !=(MivaNix.ImageProcessing.IPOneImageEqualize a, MivaNix.ImageProcessing.IPOneImageEqualize b) {
            // Defined as the negation of ==, so the two operators always give opposite answers,
            // including for null operands.
            return !(a == b);
        }
        #endregion Equality Members
    }
}
