/*
 * Exposes a native image operator that multiplies an image by a constant as a managed object.
 * Every property read, property write and method call is forwarded through the P/Invoke functions
 * in the nested InteropSupport class. Each native function returns an InstanceData error value
 * that is checked with ThrowIfError before any out result is used, so native failures surface as
 * managed exceptions. The interop handle is the only instance state; each member that reaches
 * native code through it first throws ObjectDisposedException when it is null. Changed
 * notifications travel from native code through a stored callback delegate into the managed
 * Changed event, and can be held back with SuspendChangedEvent followed by
 * ResumeAndRaiseChangedEvent.
 */
using System;
using System.Runtime.InteropServices;
// Use project's namespace.
using MivaNix.ImageProcessing;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.ImageProcessing
{
	/// <summary>Native interop class for IPOneImageMultiplyConstant.</summary>
	public sealed class IPOneImageMultiplyConstant : ChangedEventShareableBase, IIPOneImageOperator
	{
		#region Fields

		/// <summary>
		/// Groups the native entry points and the event bridge; all imports name the same library
		/// and use default calling convention and marshaling unless an attribute says otherwise.
		/// </summary>
		private class InteropSupport
		{
			#region P/Invokes

			/// <summary>
			/// Signature native code invokes when the operator changes; both arguments arrive as
			/// raw InstanceData and become managed objects only inside the callback body.
			/// </summary>
			public delegate void IPOneImageMultiplyConstantChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Kept in a field so the delegate handed to native code stays referenced for as
				/// long as this ChangedEvent object lives; a temporary delegate could be collected
				/// while native code still holds its function pointer.
				/// </summary>
				private IPOneImageMultiplyConstantChangedEventCallback callback;

				public ChangedEvent()
				{
					// Built once in the constructor, so every Subscribe call passes the same
					// delegate; it converts the native sender and argument with
					// Conversion.GetObject and hands them to Raise from the InteropEventHandler
					// base.
					callback = (InstanceData sender,InstanceData arg0) =>
					{
						Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}

				/// <summary>
				/// Registers the stored callback with the native event source under subscriberId,
				/// passing releaseGCHandleFP through unchanged; a native error becomes an exception
				/// from ThrowIfError.
				/// </summary>
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					MivaNix_ImageProcessing_IPOneImageMultiplyConstant_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				/// <summary>
				/// Removes the native registration for the same subscriberId that was used in
				/// Subscribe; an error reported by native code is thrown.
				/// </summary>
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					MivaNix_ImageProcessing_IPOneImageMultiplyConstant_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Creates the native operator; the error is the return value and the new instance
			/// comes back through the out parameter.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Construct_([Out] out InstanceData _OutResult_);

			/// <summary>
			/// Every getter import has the same shape: native instance pointer in, value through
			/// the out parameter, error as the return value.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_ConstantPlane0Value(IntPtr instance, [Out] out double _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_ConstantPlane1Value(IntPtr instance, [Out] out double _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_ConstantPlane2Value(IntPtr instance, [Out] out double _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_ConstantValue(IntPtr instance, [Out] out double _OutResult_);
			
			/// <summary>
			/// I1 marshals the bool as a single byte instead of the default four-byte Win32 BOOL,
			/// so both sides must use one-byte truth values.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
			
			/// <summary>
			/// Yields a native string pointer rather than a managed string; the property getter
			/// converts it with Conversion.GetString.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_OperatorName(IntPtr instance, [Out] out IntPtr _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_OverflowMode(IntPtr instance, [Out] out IPOneImageMultiplyConstantOverflowModeConstants _OutResult_);
			
			/// <summary>
			/// Native count of outstanding suspensions, read as a 32-bit int.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);

			/// <summary>
			/// Setter imports take the new value directly and report only an error result.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_ConstantPlane0Value(IntPtr instance, double newVal);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_ConstantPlane1Value(IntPtr instance, double newVal);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_ConstantPlane2Value(IntPtr instance, double newVal);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_ConstantValue(IntPtr instance, double newVal);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);
			
			/// <summary>
			/// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the
			/// duration of the call.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_OperatorName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string newVal);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_OverflowMode(IntPtr instance, IPOneImageMultiplyConstantOverflowModeConstants newVal);
			
			/// <summary>
			/// The long name encodes the native overload's parameter list; image and region cross
			/// as native pointers taken from their managed wrappers, and the output image returns
			/// as InstanceData.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr inputImage, RegionModeConstants regionMode, IntPtr region, [Out] out InstanceData _OutResult_);

			/// <summary>
			/// Paired with SuspendChangedEvent below; the managed overrides call these two with no
			/// extra logic of their own.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_ResumeAndRaiseChangedEvent_(IntPtr instance);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_SuspendChangedEvent_(IntPtr instance);
			
			/// <summary>
			/// Type metadata and text form are produced natively, not from the managed type.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);
			
			/// <summary>
			/// Instance-free lookups that return each property's change flag from the native
			/// library as an Int64; the class's public Sf constants are fixed literals and do not
			/// come from these calls.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Member_Get_SfEnabled([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Member_Get_SfOperatorName([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Member_Get_SfConstantValue([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Member_Get_SfOverflowMode([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Member_Get_SfConstantPlane0Value([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Member_Get_SfConstantPlane1Value([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Member_Get_SfConstantPlane2Value([Out] out Int64 _OutResult_);
			
			/// <summary>
			/// The callback delegate is marshaled to a native function pointer and sent together
			/// with the releaseGCHandle pointer that the event base passes into Subscribe.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IPOneImageMultiplyConstantChangedEventCallback callback, IntPtr releaseGCHandle);
			/// <summary>
			/// Identifies the registration only by instance and subscriberId, so the id must match
			/// the one given at subscribe time.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMultiplyConstant_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
			#endregion
		}

		/// <summary>Interop handle for this instance.</summary>
		private InteropHandle _interopHandle;

		/// <summary>Change flag for Enabled.</summary>
		public const long SfEnabled = 1L;

		/// <summary>Change flag for OperatorName.</summary>
		public const long SfOperatorName = 2L;

		/// <summary>Change flag for ConstantValue.</summary>
		public const long SfConstantValue = 4L;

		/// <summary>Change flag for OverflowMode.</summary>
		public const long SfOverflowMode = 8L;

		/// <summary>Change flag for ConstantPlane0Value.</summary>
		public const long SfConstantPlane0Value = 16L;

		/// <summary>Change flag for ConstantPlane1Value.</summary>
		public const long SfConstantPlane1Value = 32L;

		/// <summary>Change flag for ConstantPlane2Value.</summary>
		public const long SfConstantPlane2Value = 64L;
		
		#endregion
		
		#region Constructors
		
		/// <summary>Constructor for DotNet.</summary>
		public IPOneImageMultiplyConstant()
		{
			InstanceData _OutError_;
			InstanceData _OutResult_;
			// ThrowIfError runs before any handle is created, so a failed native construction
			// leaves no wrapper around an invalid result.
			_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Construct_(out _OutResult_);
			_OutError_.ThrowIfError();
			// From here on the handle is the only link to the native object; each later call
			// passes it via Conversion.ToHandle(this).
			_interopHandle = new InteropHandle(_OutResult_);
		}
		
		/// <summary>
		/// Wraps a native object that already exists instead of constructing a new one; the handle
		/// is stored unchecked, so a null handle yields an instance that throws
		/// ObjectDisposedException on first use.
		/// </summary>
		internal IPOneImageMultiplyConstant(InteropHandle handle)
		{
			_interopHandle = handle;
		}
		#endregion
		
		#region Events

		/// <summary>
		/// Event fires when any parameter in the operator changes.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			// Hands subscription to EventManager, keyed by this instance's Handle and naming
			// InteropSupport.ChangedEvent as the type that bridges native callbacks to the managed
			// handler.
			add { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); else EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value); }
			// Removal goes through EventManager with the same Handle and key, so the handler given
			// must be the one that was added.
			remove { if (_interopHandle == null) throw new System.ObjectDisposedException("Handle"); else EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value); }
		}		
		
		#endregion

		#region Properties

		/// <exclude />
		public override IInteropHandle Handle
		{
			// Returns the field without a disposal check, so it yields null once the handle is
			// gone; GetHashCode relies on that null to detect disposal.
			get
			{
				return _interopHandle;
			}
		}
		
		/// <summary>Image plane constant value (1 of 3).</summary>
		public double ConstantPlane0Value
		{
			get
			{
				// The disposal check comes first so a null handle never reaches native code.
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				double _OutResult_;
				InstanceData _OutError_;
				// The value is returned only after ThrowIfError has passed, so a native failure
				// never yields a stale or default double.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_ConstantPlane0Value(Conversion.ToHandle(this), out _OutResult_);
				_OutError_.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				InstanceData _OutError_;
				// Writes go straight to native storage with no managed caching, so the next getter
				// reads back whatever native code holds.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_ConstantPlane0Value(Conversion.ToHandle(this), value);
				_OutError_.ThrowIfError();
				return;
			}
		}

		/// <summary>Image plane constant value (2 of 3).</summary>
		public double ConstantPlane1Value
		{
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				double _OutResult_;
				InstanceData _OutError_;
				// Same pattern as the first plane, for the second plane's constant.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_ConstantPlane1Value(Conversion.ToHandle(this), out _OutResult_);
				_OutError_.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				InstanceData _OutError_;
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_ConstantPlane1Value(Conversion.ToHandle(this), value);
				_OutError_.ThrowIfError();
				return;
			}
		}

		/// <summary>Image plane constant value (3 of 3).</summary>
		public double ConstantPlane2Value
		{
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				double _OutResult_;
				InstanceData _OutError_;
				// Same pattern again, for the third plane's constant.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_ConstantPlane2Value(Conversion.ToHandle(this), out _OutResult_);
				_OutError_.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				InstanceData _OutError_;
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_ConstantPlane2Value(Conversion.ToHandle(this), value);
				_OutError_.ThrowIfError();
				return;
			}
		}

		/// <summary>Constant to multiply input image by. If the input image is multi-plane, then the multiplier is replicated across all the image planes.</summary>
		public double ConstantValue
		{
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				double _OutResult_;
				InstanceData _OutError_;
				// A separate native property from the three per-plane values; nothing in this
				// class copies between them.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_ConstantValue(Conversion.ToHandle(this), out _OutResult_);
				_OutError_.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				InstanceData _OutError_;
				// The setter raises nothing itself, so any Changed notification for this write
				// comes from the native side.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_ConstantValue(Conversion.ToHandle(this), value);
				_OutError_.ThrowIfError();
				return;
			}
		}

		/// <summary>Enables the operator.</summary>
		public bool Enabled
		{
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				bool _OutResult_;
				InstanceData _OutError_;
				// The result crosses as one byte because of the I1 marshaling on the import.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_Enabled(Conversion.ToHandle(this), out _OutResult_);
				_OutError_.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				InstanceData _OutError_;
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_Enabled(Conversion.ToHandle(this), value);
				_OutError_.ThrowIfError();
				return;
			}
		}

		/// <summary>Operator name.</summary>
		public string OperatorName
		{
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				IntPtr _OutResult_;
				InstanceData _OutError_;
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_OperatorName(Conversion.ToHandle(this), out _OutResult_);
				_OutError_.ThrowIfError();
				// The native pointer is converted to a managed string before returning.
				return Conversion.GetString(_OutResult_);
			}
			set
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				InstanceData _OutError_;
				// A null value crosses as a null pointer through the UTF-8 marshaler.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_OperatorName(Conversion.ToHandle(this), value);
				_OutError_.ThrowIfError();
				return;
			}
		}

		/// <summary>Select overflow mode for over saturation pixel values.</summary>
		public IPOneImageMultiplyConstantOverflowModeConstants OverflowMode
		{
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				IPOneImageMultiplyConstantOverflowModeConstants _OutResult_;
				InstanceData _OutError_;
				// The enum crosses as its underlying integer value.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_OverflowMode(Conversion.ToHandle(this), out _OutResult_);
				_OutError_.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				InstanceData _OutError_;
				// No managed range check is made; an enum value outside the defined members is
				// passed through as-is.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Set_OverflowMode(Conversion.ToHandle(this), value);
				_OutError_.ThrowIfError();
				return;
			}
		}

		/// <summary>The number of objects that need to call ResumeAndRaiseChangedEvent() before the Changed event will fire.</summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				int _OutResult_;
				InstanceData _OutError_;
				// There is no setter; this class affects the count through SuspendChangedEvent and
				// ResumeAndRaiseChangedEvent. Going by the summary, after two suspends it reads 2
				// and Changed fires only after two resumes.
				_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_);
				_OutError_.ThrowIfError();
				return _OutResult_;
			}
		}
		

		#endregion

		#region Methods
        
		/// <summary>Process input image with operator.</summary>
		/// <param name="inputImage">Input image.</param>
		/// <param name="regionMode">Region of interest mode.</param>
		/// <param name="region">Region object.</param>
		public IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region)
		{
			// Only this operator's handle is checked; inputImage and region go to
			// Conversion.ToHandle without a managed null check.
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");

			InstanceData _OutError_;
			InstanceData _OutResult_;
			// The region mode travels as its enum value alongside the region pointer.
			_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImage), regionMode, Conversion.ToHandle(region), out _OutResult_);
			_OutError_.ThrowIfError();

			// The native output image is wrapped as a managed IImage via Conversion.GetObject.
			return Conversion.GetObject<IImage>(_OutResult_);
		}
		
        /// <exclude />
        public override void ResumeAndRaiseChangedEvent()
        {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InstanceData _OutError_;
			// Call once per earlier SuspendChangedEvent; going by ChangedEventSuspended's summary,
			// Changed fires only when every suspension has been resumed.
			_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
			_OutError_.ThrowIfError();
			return;
        }
		
        /// <exclude />
        public override void SuspendChangedEvent()
        {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InstanceData _OutError_;
			// Nothing is counted on the managed side; the suspension is recorded natively and
			// shows up through ChangedEventSuspended.
			_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_SuspendChangedEvent_(Conversion.ToHandle(this));
			_OutError_.ThrowIfError();
			return;
        }
		
        /// <exclude />
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			InstanceData _OutError_;
			InstanceData _OutResult_;
			// The metadata object is built natively and wrapped through Conversion.GetObject.
			_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
			_OutError_.ThrowIfError();
			return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        
        /// <exclude />
		public override string ToString()
        {
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			IntPtr _OutResult_;
			InstanceData _OutError_;
			// Text comes from native code, so a disposed instance throws here instead of falling
			// back to the type name.
			_OutError_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageMultiplyConstant_ToString_(Conversion.ToHandle(this), out _OutResult_);
			_OutError_.ThrowIfError();
			return Conversion.GetString(_OutResult_);
        }
        
        /// <exclude />
		public override int GetHashCode()
		{
            // Going through Handle rather than the field, a null handle throws
            // ObjectDisposedException.
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            // Hashing the native address gives two wrappers around the same native object the same
            // hash, matching Equals.
            return Handle.Address.GetHashCode();
		}
		
        /// <exclude />
		public override bool Equals(object obj)
		{
			// The type pattern is false for null and for other types, so both return false without
			// touching any handle.
			if (!(obj is IPOneImageMultiplyConstant other))
			{
				return false;
			}
			// Two instances count as equal when their native addresses match. Disposal state is
			// not checked here before the hash is read.
			return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
		}
        
        /// <exclude />
		public static bool operator == (IPOneImageMultiplyConstant a, IPOneImageMultiplyConstant b)
		{
			// Casting to object avoids calling this operator recursively; two nulls compare equal,
			// and a null left side with a non-null right side is unequal.
			if (((object)a) == null)
			{
				return ((object)b) == null;
			}
			// With a non-null left side, Equals covers a null right side through its type pattern.
			return a.Equals(b);
		}
        
        /// <exclude />
		public static bool operator != (IPOneImageMultiplyConstant a, IPOneImageMultiplyConstant b)
		{
			// Defined through == so the two operators always agree.
			return !(a == b);
		}
		
		#endregion
	}
}
