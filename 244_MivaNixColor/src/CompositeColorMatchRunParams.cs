/*
 * Wraps a natively implemented set of parameters for composite color matching. The public
 * constructor asks the native library to create an instance and keeps the returned handle. Every
 * property, event and method then passes that handle through Conversion.ToHandle to a P/Invoke
 * entry point declared in the nested InteropSupport class. Each native call returns an
 * InstanceData describing any native error, and ThrowIfError is called on it before any out value
 * is used. Changed notifications travel from native code through InteropSupport.ChangedEvent,
 * which EventManager registers against the handle, while equality and hashing rest on the native
 * address rather than on the parameter values.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.Color
{
	public sealed class CompositeColorMatchRunParams: ChangedEventShareableBase, Cognex.Rbbt.IObject
      {
		// Interop handle
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// GetHashCode and Equals read Handle.Address through this property, so they depend on the
        /// same handle the native calls use.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle {
			get {
				return _interopHandle;
			}
		}
        
        #region Constructor
        public CompositeColorMatchRunParams() {
			InstanceData _OutResult_;
			InstanceData _OutException_;
			// Native construction reports its result through the out parameter and its error
			// through the return value. The handle is wrapped only after ThrowIfError passes, so a
			// failed construction leaves no half-built object.
			_OutException_ = InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_Construct_(
				out _OutResult_);
			_OutException_.ThrowIfError();
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
		}
        /// <summary>
        /// Wraps a handle that already exists without making a native call. Two wrappers built this
        /// way over the same address compare equal through Equals.
        /// </summary>
        internal CompositeColorMatchRunParams(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        #endregion Constructor
        
        #region Events
        public override event System.EventHandler<ChangedEventArgs> Changed {
			add {
				if (_interopHandle == null) {
					throw new ObjectDisposedException("Handle");
				}
				// Registration goes through EventManager with the InteropSupport.ChangedEvent
				// type, which performs the native subscribe. The 0 is passed unchanged to both
				// Subscribe and Unsubscribe, so the two calls stay matched.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove {
				if (_interopHandle == null) {
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}
        #endregion Events
        
        #region Properties
        public bool NormalizeIntensityEnabled {
			get {
				if (_interopHandle == null) {// Throws exception as the object has been already disposed
					throw new System.ObjectDisposedException("Handle");
				}
				// The out value is returned only after ThrowIfError, so a native failure surfaces
				// as an exception rather than as a default false.
				bool _outResult;
				InstanceData exception =
				InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_Get_NormalizeIntensityEnabled(
					(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
					out _outResult);
				exception.ThrowIfError();
				return _outResult;
			}
			set {
				if (this._interopHandle == null) {// Throws exception as the object has been already disposed
					throw new System.ObjectDisposedException("Handle");
				}
				// Setters send the value straight to native code. Any validity check on it happens
				// there, and a rejection comes back as an exception from ThrowIfError.
				InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_Set_NormalizeIntensityEnabled(
					(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
					value)
				.ThrowIfError();
			}
		}
        public bool SortResultSetByScores {
			get {
				if (_interopHandle == null) {// Throws exception as the object has been already disposed
					throw new System.ObjectDisposedException("Handle");
				}
				bool _outResult;
				InstanceData exception =
				InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_Get_SortResultSetByScores(
					(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
					out _outResult);
				exception.ThrowIfError();
				return _outResult;
			}
			set {
				if (this._interopHandle == null) {// Throws exception as the object has been already disposed
					throw new System.ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_Set_SortResultSetByScores(
					(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
					value)
				.ThrowIfError();
			}
		}
        /// <summary>
        /// RegionModeConstants is marshaled as a plain enum value in both directions, so its
        /// numeric values are what the native side receives and returns.
        /// </summary>
        public RegionModeConstants RegionMode {
			get {
				if (_interopHandle == null) {// Throws exception as the object has been already disposed
					throw new System.ObjectDisposedException("Handle");
				}
				RegionModeConstants _outResult;
				InstanceData exception =
				InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_Get_RegionMode(
					(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
					out _outResult);
				exception.ThrowIfError();
				return _outResult;
			}
			set {
				if (this._interopHandle == null) {// Throws exception as the object has been already disposed
					throw new System.ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_Set_RegionMode(
					(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
					value)
				.ThrowIfError();
			}
		}
        /// <summary>
        /// No range is enforced on the managed side; the double reaches native code unchanged, and
        /// only a native error stops the assignment.
        /// </summary>
        public double MatchingAccuracy {
			get {
				if (_interopHandle == null) {// Throws exception as the object has been already disposed
					throw new System.ObjectDisposedException("Handle");
				}
				double _outResult;
				InstanceData exception =
				InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_Get_MatchingAccuracy(
					(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
					out _outResult);
				exception.ThrowIfError();
				return _outResult;
			}
			set {
				if (this._interopHandle == null) {// Throws exception as the object has been already disposed
					throw new System.ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_Set_MatchingAccuracy(
					(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
					value)
				.ThrowIfError();
			}
		}
        #endregion Properties
        
        #region ChangedEventArgs
        /// <summary>
        /// This property is read-only. The value is whatever the native side reports after
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent calls, and no managed counter is kept
        /// here.
        /// </summary>
        public override Int32 ChangedEventSuspended {
			get {
				if (_interopHandle == null) {// Throws exception as the object has been already disposed
					throw new System.ObjectDisposedException("Handle");
				}
				int _outResult;
				InstanceData exception =
				InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_Get_ChangedEventSuspended(
					(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
					out _outResult);
				exception.ThrowIfError();
				return _outResult;
			}
		}
        #endregion ChangedEventArgs
        
        #region Methods
        /// <summary>
        /// Both suspend and resume are forwarded to native code, which decides when Changed fires.
        /// Handlers attached through Changed receive any event raised by this call.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
			if (this._interopHandle == null) {// Throws exception as the object has been already disposed
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_ResumeAndRaiseChangedEvent_(
				(Cognex.Rbbt.Interop.Conversion.ToHandle(this)))
			.ThrowIfError();
		}
        public override void SuspendChangedEvent() {
			if (this._interopHandle == null) {// Throws exception as the object has been already disposed
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_SuspendChangedEvent_(
				(Cognex.Rbbt.Interop.Conversion.ToHandle(this)))
			.ThrowIfError();
		}
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
			if (_interopHandle == null) {// Throws exception as the object has been already disposed
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData _OutResult_;
			InstanceData _OutException_;
			_OutException_ = InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_GetTypeMeta_const_(
				(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
				out _OutResult_);
			_OutException_.ThrowIfError();
			// The returned InstanceData is turned into a managed TypeMeta by Conversion.GetObject,
			// not stored in a new handle.
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
		}
        public override string ToString() {
			if (_interopHandle == null) {// Throws exception as the object has been already disposed
				throw new System.ObjectDisposedException("Handle");
			}
			// Native code hands back the text as a pointer-sized value, and Conversion.GetString
			// turns it into a managed string after the error check.
			nint _OutResult_;
			InstanceData _OutException_;
			_OutException_ = InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_ToString_(
				(Cognex.Rbbt.Interop.Conversion.ToHandle(this)),
				out _OutResult_);
			_OutException_.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}
        
        #endregion Methods
        
        #region Statics
		/// <summary>
		/// Each flag is a distinct power of two, so flags can be combined with bitwise OR. For
		/// example, SfRegionMode | SfMatchingAccuracy gives 10, and 10 &amp;
		/// SfSortResultSetByScores gives 0.
		/// </summary>
		public const long SfNormalizeIntensityEnabled = 1L;
		public const long SfRegionMode = 2L;
		public const long SfSortResultSetByScores = 4L;
		public const long SfMatchingAccuracy = 8L;
        
        #endregion Statics
        
        #region InteropSupport
		/// <summary>
		/// Every entry point in this class returns InstanceData describing a native error, and
		/// results travel back only through out parameters.
		/// </summary>
		private class InteropSupport {
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Construct_")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Construct_(
				
				out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			/// <summary>
			/// UnmanagedType.I1 marshals bool as one byte instead of the four-byte default. The
			/// bool getters and setters below use the same marshaling.
			/// </summary>
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Get_NormalizeIntensityEnabled")
			]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Get_NormalizeIntensityEnabled(
				
				nint instance
				, 
				[MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Get_SortResultSetByScores")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Get_SortResultSetByScores(
				
				nint instance
				, 
				[MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Get_RegionMode")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Get_RegionMode(
				
				nint instance
				, 
				out
				RegionModeConstants _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Get_MatchingAccuracy")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Get_MatchingAccuracy(
				
				nint instance
				, 
				out double _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Get_ChangedEventSuspended")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Get_ChangedEventSuspended(
				
				nint instance
				, 
				out int _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Set_NormalizeIntensityEnabled"
			)]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Set_NormalizeIntensityEnabled(
				
				nint instance
				, 
				[MarshalAs(UnmanagedType.I1)] bool newVal);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Set_SortResultSetByScores")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Set_SortResultSetByScores(
				
				nint instance
				, 
				[MarshalAs(UnmanagedType.I1)] bool newVal);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Set_RegionMode")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Set_RegionMode(
				
				nint instance
				, 
				RegionModeConstants newVal);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Set_MatchingAccuracy")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Set_MatchingAccuracy(
				
				nint instance
				, 
				double newVal);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_ResumeAndRaiseChangedEvent_"
				)]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_ResumeAndRaiseChangedEvent_(
				
				nint instance
				);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_SuspendChangedEvent_")]
			public static extern
				Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_SuspendChangedEvent_(
				
				nint instance
				);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_GetTypeMeta_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_GetTypeMeta_const_(
				
				nint instance
				, 
				out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_ToString_")]
			public static extern
				Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_ToString_(
				
				nint instance
				, 
				out nint _OutResult_);
			/// <summary>
			/// These getters take no instance handle and return a long through the out parameter,
			/// the same type as the Sf constants above.
			/// </summary>
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Member_Get_SfNormalizeIntensityEnabled"
				)]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Member_Get_SfNormalizeIntensityEnabled(
				
				out long _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Member_Get_SfRegionMode")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Member_Get_SfRegionMode(
				
				out long _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Member_Get_SfSortResultSetByScores"
				)]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Member_Get_SfSortResultSetByScores
				(
				
				out long _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_Member_Get_SfMatchingAccuracy")
			]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_Member_Get_SfMatchingAccuracy(
				
				out long _OutResult_);
			/// <summary>
			/// The arguments are the subscriber id, the managed callback and a function pointer the
			/// native side can use to release a GC handle. All of them are supplied by the base
			/// InteropEventHandler.
			/// </summary>
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_ChangedEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_ChangedEvent_Subscribe(
				
				nint instance
				, 
				long subscriberId
				, 
				CompositeColorMatchRunParamsChangedEventCallback callback
				, 
				nint releaseGCHandle
				);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint =
				"MivaNix_Color_CompositeColorMatchRunParams_ChangedEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData
				MivaNix_Color_CompositeColorMatchRunParams_ChangedEvent_Unsubscribe(
				
				nint instance
				, 
				long subscriberId);
			#region Delegates
			/// <summary>
			/// Native code invokes this delegate with the sender and the event argument as
			/// InstanceData. The [Out] attribute marks arg0 for out-direction marshaling.
			/// </summary>
			public delegate void CompositeColorMatchRunParamsChangedEventCallback(
				Cognex.Rbbt.Interop.InstanceData sender, 
				[Out]Cognex.Rbbt.Interop.InstanceData arg0);
			#endregion 
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
				/// <summary>
				/// Keeping the delegate in a field holds a reference to it for as long as this
				/// ChangedEvent lives. Native code keeps only a function pointer, which does not
				/// stop the garbage collector from reclaiming an unreferenced delegate.
				/// </summary>
				private CompositeColorMatchRunParamsChangedEventCallback callback;
				public ChangedEvent() : base() {
					callback = (sender, arg0) => {
						// The sender and the argument are both converted back to managed objects
						// before Raise hands them to handlers.
						Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}
				/// <summary>
				/// This override is called by the base InteropEventHandler. A native error during
				/// subscription surfaces here as an exception.
				/// </summary>
				protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
					InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				/// <summary>
				/// Unsubscription uses the same subscriberId that Subscribe received, so the native
				/// side can find the registration to remove.
				/// </summary>
				protected override void Unsubscribe(nint eventOwner, long subscriberId) {
					InteropSupport.MivaNix_Color_CompositeColorMatchRunParams_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
		}
        #endregion Support
        
        #region Paster_User_Code

        public override int GetHashCode()
        {
            // The hash comes from the native address, so it stays the same across property changes
            // and agrees with the address comparison in Equals.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality compares the type and the native addresses, not the property values;
        /// two separately constructed objects with identical settings compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument or one of another type returns false before any handle is touched.
            CompositeColorMatchRunParams other = obj as CompositeColorMatchRunParams;
            if ((object)other == null)
            {
                return false;
            }

            // GetHashCode runs on both objects first, so a null handle on either one throws
            // ObjectDisposedException. Because matching hashes are not enough on their own, the
            // addresses are then compared directly.
            return obj.GetHashCode() == this.GetHashCode() && Handle.Address.Equals(other.Handle.Address);
        }

        public static bool operator ==(CompositeColorMatchRunParams a, CompositeColorMatchRunParams b)
        {
            // A null left operand is handled here because a.Equals would throw on it. As a result,
            // null == null is true, null == x is false, and x == null reaches Equals, which
            // returns false.
            if ((object)a == null)
            {
                return (object)b == null;
            }

            return (a.Equals(b));
        }

        public static bool operator !=(CompositeColorMatchRunParams a, CompositeColorMatchRunParams b)
        {
            // This operator is defined through ==, so both operators agree on null operands and on
            // address equality.
            return (!(a == b));
        }
       
        #endregion Paster_User_Code
  
 	}
}
