/*
 * Wraps a native two-image operator object in a managed class. Every property, method and event
 * forwards through the private InteropSupport declarations to the native library, passing this
 * instance's native address from Conversion.ToHandle(this). Each native call returns a status
 * InstanceData, and ThrowIfError on it turns a reported failure into an exception before any out
 * value is read or returned. A null _interopHandle marks the wrapper as unusable, and the members
 * that reach native code check it first and throw ObjectDisposedException. The Changed event
 * passes the nested ChangedEvent type to EventManager, whose Subscribe and Unsubscribe overrides
 * register and remove a native callback that raises the managed event.
 */
using System;
using MivaNix;
using Cognex.Rbbt.Interop;
using System.Runtime.InteropServices;

namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// Sealed managed proxy: it holds no operator state of its own, so every value read here comes
    /// fresh from the native object behind _interopHandle.
    /// </summary>
    public sealed class IPTwoImageMinMax
    : Implementation.IPTwoImageOperatorBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Native instance this wrapper talks to; a null value is treated as disposed by the guard
        /// at the top of each native-bound member.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Because this is a const, its value is compiled into every calling assembly, so changing
        /// it requires those assemblies to be rebuilt to see the new value.
        /// </summary>
        public const  long SfOperation = 1024;

        /// <summary>
        /// Returns the field without the null check the other members use, so callers can read a
        /// null handle here instead of getting an exception.
        /// </summary>
        public override IInteropHandle Handle {
            get { return _interopHandle; }
        }

		/// <summary>
		/// Creates a new native instance: the construct call fills _1 with the new object's data
		/// and returns a separate status value.
		/// </summary>
		public IPTwoImageMinMax()
        {
            Cognex.Rbbt.Interop.InstanceData _newInstance;

            Cognex.Rbbt.Interop.InstanceData _1;
            _newInstance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Construct_(out _1);
            // Checked before wrapping so that a failed native construction throws out of the
            // constructor and no wrapper holding invalid instance data is ever handed back.
            _newInstance.ThrowIfError();
            _interopHandle = new InteropHandle(_1);

        }

        /// <summary>
        /// Adopts an existing native handle without calling native code, for wrapping an object the
        /// native side already created; a null handle here makes every guarded member throw.
        /// </summary>
        internal IPTwoImageMinMax(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Routes handlers through EventManager, keyed by this Handle and the slot value 0, with
        /// InteropSupport.ChangedEvent as the type that bridges native callbacks to managed
        /// handlers.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed {
            add { 
                if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(
                    Handle, 0, value);
  			}
            remove { 
                if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
                // Must be given the same Handle and slot 0 as Subscribe so the registration added
                // above is the one removed.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value); 
            }
        }

        /// <summary>
        /// Each get asks the native object again, so two reads can differ if native code changed
        /// the value in between; nothing is cached in this class.
        /// </summary>
        public IPTwoImageMinMaxOperationConstants Operation { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; IPTwoImageMinMaxOperationConstants _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_Operation((Conversion.ToHandle(this)), out _OutResult_);
				// The status is checked before returning, so _OutResult_ is never returned after a
				// native failure.
				_getterReturn.ThrowIfError();
				return _OutResult_; 
			} 
			set { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				// The setter has no local validation; any rejection of the value comes back from
				// native code as an error thrown by ThrowIfError.
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Set_Operation((Conversion.ToHandle(this)), (value)).ThrowIfError(); } }

		public override double ImageAAlignmentX { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; double _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageAAlignmentX((Conversion.ToHandle(this)), out _OutResult_);
				_getterReturn.ThrowIfError();
				return _OutResult_; 
			} 
			set { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageAAlignmentX((Conversion.ToHandle(this)), (value)).ThrowIfError(); } }

		public override double ImageAAlignmentY { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; double _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageAAlignmentY((Conversion.ToHandle(this)), out _OutResult_);
				_getterReturn.ThrowIfError();
				return _OutResult_; 
			} 
			set { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageAAlignmentY((Conversion.ToHandle(this)), (value)).ThrowIfError(); } }

		/// <summary>
		/// The interop declarations marshal this bool as a single byte (UnmanagedType.I1), so the
		/// native side must use a one-byte boolean; the default four-byte marshalling would misread
		/// it.
		/// </summary>
		public override bool ImageAlignmentEnabled { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; bool _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageAlignmentEnabled((Conversion.ToHandle(this)), out _OutResult_);
				_getterReturn.ThrowIfError();
				return _OutResult_; 
			} 
			set { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageAlignmentEnabled((Conversion.ToHandle(this)), (value)).ThrowIfError(); } }

		public override double ImageBAlignmentX { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; double _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageBAlignmentX((Conversion.ToHandle(this)), out _OutResult_);
				_getterReturn.ThrowIfError();
				return _OutResult_; 
			} 
			set { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageBAlignmentX((Conversion.ToHandle(this)), (value)).ThrowIfError(); } }

		public override double ImageBAlignmentY { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; double _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageBAlignmentY((Conversion.ToHandle(this)), out _OutResult_);
				_getterReturn.ThrowIfError();
				return _OutResult_; 
			} 
			set { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageBAlignmentY((Conversion.ToHandle(this)), (value)).ThrowIfError(); } }

		/// <summary>
		/// Strings cross the boundary in both directions as UTF-8: the getter receives a native
		/// pointer and the setter marshals value with LPUTF8Str.
		/// </summary>
		public override string MergedSpaceTreeName { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; IntPtr _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_MergedSpaceTreeName((Conversion.ToHandle(this)), out _OutResult_);
				_getterReturn.ThrowIfError();
				// Conversion.GetString turns the native pointer into a managed string; the
				// conversion happens only after the status check, so a failed call never reaches
				// it.
				return Conversion.GetString(_OutResult_); 
			} 
			set { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Set_MergedSpaceTreeName((Conversion.ToHandle(this)), (value)).ThrowIfError(); } }

		/// <summary>
		/// Region modes for images A and B are stored separately on the native object, so setting
		/// one leaves the other unchanged.
		/// </summary>
		public override RegionModeConstants RegionModeA { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; RegionModeConstants _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_RegionModeA((Conversion.ToHandle(this)), out _OutResult_);
				_getterReturn.ThrowIfError();
				return _OutResult_; 
			} 
			set { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Set_RegionModeA((Conversion.ToHandle(this)), (value)).ThrowIfError(); } }

		public override RegionModeConstants RegionModeB { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; RegionModeConstants _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_RegionModeB((Conversion.ToHandle(this)), out _OutResult_);
				_getterReturn.ThrowIfError();
				return _OutResult_; 
			} 
			set { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Set_RegionModeB((Conversion.ToHandle(this)), (value)).ThrowIfError(); } }

		public override IPTwoImageSpaceTreeModeConstants SpaceTreeMode { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; IPTwoImageSpaceTreeModeConstants _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_SpaceTreeMode((Conversion.ToHandle(this)), out _OutResult_);
				_getterReturn.ThrowIfError();
				return _OutResult_; 
			} 
			set { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Set_SpaceTreeMode((Conversion.ToHandle(this)), (value)).ThrowIfError(); } }

		/// <summary>
		/// Read-only here: there is no setter, and the value changes only through
		/// SuspendChangedEvent and ResumeAndRaiseChangedEvent on the native side.
		/// </summary>
		public override int ChangedEventSuspended { 
			get { 
				if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _getterReturn; int _OutResult_; 
				_getterReturn = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ChangedEventSuspended((Conversion.ToHandle(this)), out _OutResult_);
				_getterReturn.ThrowIfError();
				return _OutResult_; 
			} 
		}

        /// <summary>
        /// Passes all four inputs to the native operator as raw handles in a single call and wraps
        /// the native result object as an IImage; the current property values on the native object
        /// govern how the two images are combined.
        /// </summary>
        public override IImage Execute( IImage inputImageA, IImage inputImageB, IRegion regionA, IRegion regionB)
        {
			if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _newInstance;

			Cognex.Rbbt.Interop.InstanceData _1;
			// The entry point's name encodes the native signature, with the images taken by
			// reference and the regions by pointer; the managed side passes each one as the IntPtr
			// from Conversion.ToHandle.
			_newInstance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IImage_ref__2_const_MivaNix_IRegion_ptr__3_const_MivaNix_IRegion_ptr_((Conversion.ToHandle(this)), (Conversion.ToHandle(inputImageA)), (Conversion.ToHandle(inputImageB)), (Conversion.ToHandle(regionA)), (Conversion.ToHandle(regionB)), out _1);
			_newInstance.ThrowIfError();
			// The result is built from _1 only after ThrowIfError passes, so a native failure
			// throws instead of returning an object built from unfilled data.
			return Conversion.GetObject<IImage>( _1); 
        }

        /// <summary>
        /// Forwards to the native object; any effect on ChangedEventSuspended or on raising Changed
        /// happens in native code, not here.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent( )
        {
			if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_ResumeAndRaiseChangedEvent_((Conversion.ToHandle(this))).ThrowIfError();

        }

        /// <summary>
        /// Also a pure forward with no managed bookkeeping, so pairing it with
        /// ResumeAndRaiseChangedEvent is left to the caller and the native object.
        /// </summary>
        public override void SuspendChangedEvent( )
        {
			if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_SuspendChangedEvent_((Conversion.ToHandle(this))).ThrowIfError();

        }

        /// <summary>
        /// Fetches type metadata from the native object on every call and wraps it with
        /// Conversion.GetObject; nothing is cached here.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta( )
        {
			if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _newInstance;

			Cognex.Rbbt.Interop.InstanceData _1;
			_newInstance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_GetTypeMeta_const_((Conversion.ToHandle(this)), out _1);
			_newInstance.ThrowIfError();
			return Conversion.GetObject<MivaNix.Meta.TypeMeta>( _1); 
        }

        /// <summary>
        /// The text comes entirely from native code. Unlike Object.ToString, this throws
        /// ObjectDisposedException once the handle is null.
        /// </summary>
        public override  string ToString()
        {
			if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _newInstance;

			IntPtr _1;
			_newInstance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMax_ToString_((Conversion.ToHandle(this)), out _1);
			_newInstance.ThrowIfError();
			return Conversion.GetString(_1);
		}
		/// <summary>
		/// Uses the native address, so wrappers around the same native object hash alike, which
		/// matches the address comparison in Equals.
		/// </summary>
		public override int GetHashCode()
		{
		if( Handle == null ) throw new ObjectDisposedException("Handle");
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Equality is identity of the native object: two separate wrapper instances are equal when
		/// their handles hold the same address.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The pattern test also rejects null and other types, so they return false before any
			// handle is touched.
			if (!(obj is IPTwoImageMinMax other)) return false;
			// The hash comparison runs first, and each GetHashCode call throws
			// ObjectDisposedException if that wrapper's Handle is null, before the address
			// comparison runs.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Casting to object avoids recursing into this operator. Two nulls compare equal, and a
		/// null left side with a non-null right side gives false.
		/// </summary>
		public static bool operator==( IPTwoImageMinMax a, IPTwoImageMinMax b )
		{
	  		if( (object) a == null ) return ((object) b == null);
			// A non-null a is delegated to Equals, which returns false for a null b through its
			// type pattern.
			return a.Equals( b );
		}

		/// <summary>
		/// Defined through == so that both operators agree on the null cases and on address
		/// identity.
		/// </summary>
		public static bool operator!=( IPTwoImageMinMax a, IPTwoImageMinMax b )
		{
			return !(a == b);
		}
        /// <summary>
        /// Holds the raw native entry points. Each returns an InstanceData status, and results come
        /// back through out parameters.
        /// </summary>
        private class InteropSupport
        {
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Construct_")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Construct_( out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_Operation")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_Operation( IntPtr instance, out IPTwoImageMinMaxOperationConstants _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageAAlignmentX")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageAAlignmentX( IntPtr instance, out double _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageAAlignmentY")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageAAlignmentY( IntPtr instance, out double _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageAlignmentEnabled")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageAlignmentEnabled( IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageBAlignmentX")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageBAlignmentX( IntPtr instance, out double _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageBAlignmentY")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ImageBAlignmentY( IntPtr instance, out double _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_MergedSpaceTreeName")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_MergedSpaceTreeName( IntPtr instance, out IntPtr _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_RegionModeA")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_RegionModeA( IntPtr instance, out RegionModeConstants _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_RegionModeB")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_RegionModeB( IntPtr instance, out RegionModeConstants _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_SpaceTreeMode")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_SpaceTreeMode( IntPtr instance, out IPTwoImageSpaceTreeModeConstants _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ChangedEventSuspended")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Get_ChangedEventSuspended( IntPtr instance, out int _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Set_Operation")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Set_Operation( IntPtr instance, IPTwoImageMinMaxOperationConstants newVal  );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageAAlignmentX")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageAAlignmentX( IntPtr instance, double newVal  );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageAAlignmentY")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageAAlignmentY( IntPtr instance, double newVal  );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageAlignmentEnabled")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageAlignmentEnabled( IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal  );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageBAlignmentX")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageBAlignmentX( IntPtr instance, double newVal  );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageBAlignmentY")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Set_ImageBAlignmentY( IntPtr instance, double newVal  );
		/// <summary>
		/// LPUTF8Str converts the managed string to a UTF-8, null-terminated buffer for the
		/// duration of the call only.
		/// </summary>
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Set_MergedSpaceTreeName")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Set_MergedSpaceTreeName( IntPtr instance,[MarshalAs(UnmanagedType.LPUTF8Str)]  string newVal  );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Set_RegionModeA")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Set_RegionModeA( IntPtr instance, RegionModeConstants newVal  );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Set_RegionModeB")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Set_RegionModeB( IntPtr instance, RegionModeConstants newVal  );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Set_SpaceTreeMode")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Set_SpaceTreeMode( IntPtr instance, IPTwoImageSpaceTreeModeConstants newVal  );
		/// <summary>
		/// Takes four IntPtr handles in this order: image A, image B, region A, region B. Execute
		/// must keep that order, because all four are IntPtr and a swapped argument would not fail
		/// to compile.
		/// </summary>
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IImage_ref__2_const_MivaNix_IRegion_ptr__3_const_MivaNix_IRegion_ptr_")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IImage_ref__2_const_MivaNix_IRegion_ptr__3_const_MivaNix_IRegion_ptr_( IntPtr instance, IntPtr inputImageA, IntPtr inputImageB, IntPtr regionA, IntPtr regionB, out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_ResumeAndRaiseChangedEvent_")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_ResumeAndRaiseChangedEvent_( IntPtr instance );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_SuspendChangedEvent_")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_SuspendChangedEvent_( IntPtr instance );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_GetTypeMeta_const_")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_GetTypeMeta_const_( IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
		/// <summary>
		/// Receives the managed callback delegate together with the releaseGCHandle function
		/// pointer supplied by the InteropEventHandler base class, keyed by subscriberId so
		/// Unsubscribe can remove that entry.
		/// </summary>
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_ChangedEvent_Subscribe")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_ChangedEvent_Subscribe( IntPtr instance, long subscriberId, IPTwoImageMinMaxChangedEventCallback callback, IntPtr releaseGCHandle );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_ChangedEvent_Unsubscribe")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_ChangedEvent_Unsubscribe( IntPtr instance, long subscriberId );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_ToString_")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_ToString_( IntPtr instance, out IntPtr _OutResult_ );
		[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageMinMax_Member_Get_SfOperation")]
		public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMax_Member_Get_SfOperation( out long _OutResult_ );

		/// <summary>
		/// Bridges a native change notification to managed handlers: the native side invokes
		/// callback, which converts both arguments to managed objects and calls base.Raise.
		/// </summary>
		public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
						{
				/// <summary>
				/// Kept in a field so the delegate stays reachable as long as this handler exists;
				/// a delegate handed to native code can be garbage-collected otherwise, leaving the
				/// native side calling a dead function pointer.
				/// </summary>
				private IPTwoImageMinMaxChangedEventCallback callback;

				public ChangedEvent()
				{
					// Built once in the constructor, so each Subscribe call passes this same
					// delegate instead of a new one per subscription.
					callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0 ) =>
						{
								// Both native arguments are converted with Conversion.GetObject,
								// the sender as a plain object and the argument as
								// ChangedEventArgs, before managed handlers see them.
								base.Raise( Cognex.Rbbt.Interop.Conversion.GetObject<object>( sender ), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>( arg0 ));
						};
				}

				/// <summary>
				/// Called by the base class. The releaseGCHandleFP pointer is passed through
				/// unchanged so native code can signal when the managed side may free the handle it
				/// holds for this subscription.
				/// </summary>
				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_ImageProcessing_IPTwoImageMinMax_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP ).ThrowIfError();
				}

				/// <summary>
				/// Removes the native registration by owner and subscriberId only; the callback
				/// delegate stays alive in the field.
				/// </summary>
				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_ImageProcessing_IPTwoImageMinMax_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// The signature must match what the native library calls: two InstanceData values,
			/// sender first and then the event argument.
			/// </summary>
			public delegate void IPTwoImageMinMaxChangedEventCallback( Cognex.Rbbt.Interop.InstanceData sender, [ Out ] Cognex.Rbbt.Interop.InstanceData arg0 );

            }
        }    

}
