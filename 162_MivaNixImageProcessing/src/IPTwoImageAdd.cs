using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using Meta = MivaNix.Meta;

namespace MivaNix.ImageProcessing
{
	/// <summary>
	/// Performs a pixel-by-pixel addition of two images.
	/// </summary>
	public sealed class IPTwoImageAdd : Implementation.IPTwoImageOperatorBase, IObject
	{
		private class InteropSupport
		{
			#region FFI_Support
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Construct_(
				out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_OverflowMode(
				IntPtr instance,
				out IPTwoImageAddOverflowModeConstants _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_ImageAAlignmentX(
				IntPtr instance,
				out double _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_ImageAAlignmentY(
				IntPtr instance,
				out double _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_ImageAlignmentEnabled(
				IntPtr instance,
				[MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_ImageBAlignmentX(
				IntPtr instance,
				out double _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_ImageBAlignmentY(
				IntPtr instance,
				out double _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_MergedSpaceTreeName(
				IntPtr instance,
				out IntPtr _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_RegionModeA(
				IntPtr instance,
				out RegionModeConstants _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_RegionModeB(
				IntPtr instance,
				out RegionModeConstants _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_SpaceTreeMode(
				IntPtr instance,
				out IPTwoImageSpaceTreeModeConstants _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Get_ChangedEventSuspended(
				IntPtr instance,
				out int _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Set_OverflowMode(
				IntPtr instance,
				IPTwoImageAddOverflowModeConstants newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Set_ImageAAlignmentX(
				IntPtr instance,
				double newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Set_ImageAAlignmentY(
				IntPtr instance,
				double newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Set_ImageAlignmentEnabled(
				IntPtr instance,
				[MarshalAs(UnmanagedType.I1)] bool newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Set_ImageBAlignmentX(
				IntPtr instance,
				double newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Set_ImageBAlignmentY(
				IntPtr instance,
				double newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Set_MergedSpaceTreeName(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPUTF8Str)] string newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Set_RegionModeA(
				IntPtr instance,
				RegionModeConstants newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Set_RegionModeB(
				IntPtr instance,
				RegionModeConstants newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Set_SpaceTreeMode(
				IntPtr instance,
				IPTwoImageSpaceTreeModeConstants newVal);

			/// <summary>
			/// The export name encodes the parameter list: two images passed by reference and two
			/// regions passed by pointer. It must match the native export exactly or the entry
			/// point will not be found.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IImage_ref__2_const_MivaNix_IRegion_ptr__3_const_MivaNix_IRegion_ptr_(
				IntPtr instance,
				IntPtr inputImageA,
				IntPtr inputImageB,
				IntPtr regionA,
				IntPtr regionB,
				out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_ResumeAndRaiseChangedEvent_(
				IntPtr instance);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_SuspendChangedEvent_(
				IntPtr instance);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_GetTypeMeta_const_(
				IntPtr instance,
				out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_ToString_(
				IntPtr instance,
				out IntPtr _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_Member_Get_SfOverflowMode(out long _OutResult_);

			/// <summary>
			/// Subscriptions are keyed by the pair of instance and subscriber id. Unsubscribe must
			/// therefore pass the same id that Subscribe used.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_ChangedEvent_Subscribe(
				IntPtr instance,
				long subscriberId,
				IPTwoImageAddChangedEventCallback callback,
				IntPtr releaseGCHandle
			);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageAdd_ChangedEvent_Unsubscribe(
				IntPtr instance,
				long subscriberId
			);

			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// The delegate is held in a field for the lifetime of this handler because native
				/// code keeps only a function pointer to it. A delegate reachable from nowhere else
				/// could be collected while native code can still call it.
				/// </summary>
				private IPTwoImageAddChangedEventCallback callback;

				public ChangedEvent()
				{
					// The native side calls this delegate with raw instance data, so the sender
					// and arguments are turned back into managed objects before the event is
					// raised to managed handlers.
					callback = (sender, arg0) => { Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0)); };
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					// The release function pointer is passed on to the native side so that it can
					// free the managed handle tied to this subscription when it no longer needs
					// it.
					MivaNix_ImageProcessing_IPTwoImageAdd_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_ImageProcessing_IPTwoImageAdd_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// The native signature of this callback must match the delegate exactly. Changing the
			/// parameter types or their order would corrupt the call across the boundary.
			/// </summary>
			public delegate void IPTwoImageAddChangedEventCallback(
				InstanceData sender,
				[Out] InstanceData arg0);

			#endregion FFI_Support
		}

		/// <summary>
		/// Holds the native object for this wrapper. Null means the wrapper is disposed, and every
		/// member checks for that before use.
		/// </summary>
		private InteropHandle _interopHandle;

		/// <summary>
		/// Gets the interop handle of this object.
		/// </summary>
		public override IInteropHandle Handle { get { return _interopHandle; } }

		/// <summary>
		/// Sf overflow mode.
		/// </summary>
		public const long SfOverflowMode = 0x400;

		/// <summary>
		/// Constructs a <see cref="IPTwoImageAdd"/> instance.
		/// </summary>
		public IPTwoImageAdd()
		{
			InstanceData instanceData;

			// A native instance is created first, and the wrapper owns a handle to it. If
			// construction fails, the exception is thrown before any handle is stored.
			InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Construct_(out instanceData).ThrowIfError();

			_interopHandle = new InteropHandle(instanceData);
		}

		/// <summary>
		/// This wraps an existing native instance without constructing a new one. It is used when
		/// native code hands back an object of this type.
		/// </summary>
		internal IPTwoImageAdd(InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary>
		/// Raised after changing any parameters that affects the result of the operation.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				// A null handle means the wrapper no longer refers to a native object. Every
				// member checks this before it touches native code, so such calls throw instead of
				// passing a null pointer across.
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }
				// The subscriber id is always 0 here. Add and remove must keep using the same id,
				// or a removal will not match the earlier subscription.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
			}
		}

		

		/// <summary>
		/// Gets or sets the overflow mode.
		/// </summary>
		public IPTwoImageAddOverflowModeConstants OverflowMode
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				IPTwoImageAddOverflowModeConstants returnValue;
				// The native call reports errors through its return value, and ThrowIfError turns
				// a failure into an exception. Because of that, the out value is returned only
				// after a successful call.
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_OverflowMode(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				return returnValue;
			}
			set
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				// Setting a value goes straight to the native operator, and no value is cached in
				// the managed wrapper. A later get always reads the value back from native code.
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Set_OverflowMode(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Gets or sets the X-value of the alignment position of the image A.
		/// </summary>
		public override double ImageAAlignmentX
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				double returnValue;
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_ImageAAlignmentX(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				return returnValue;
			}
			set
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Set_ImageAAlignmentX(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}



		/// <summary>
		/// Gets or sets the Y-value of the alignment position of the image A.
		/// </summary>
		public override double ImageAAlignmentY
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				double returnValue;
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_ImageAAlignmentY(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				return returnValue;
			}
			set
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Set_ImageAAlignmentY(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}



		/// <summary>
		/// Gets or sets whether the image alignment is enabled.
		/// </summary>
		public override bool ImageAlignmentEnabled
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				bool returnValue;
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_ImageAlignmentEnabled(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				return returnValue;
			}
			set
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				// Whether alignment is on is stored separately from the X and Y positions, so the
				// positions keep their values while alignment is turned off.
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Set_ImageAlignmentEnabled(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}



		/// <summary>
		/// Gets or sets the X-value of the alignment position of the image B.
		/// </summary>
		public override double ImageBAlignmentX
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				double returnValue;
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_ImageBAlignmentX(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				return returnValue;
			}
			set
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Set_ImageBAlignmentX(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}



		/// <summary>
		/// Gets or sets the Y-value of the alignment position of the image B.
		/// </summary>
		public override double ImageBAlignmentY
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				double returnValue;
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_ImageBAlignmentY(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				return returnValue;
			}
			set
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Set_ImageBAlignmentY(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}



		/// <summary>
		/// Gets or sets the name of merged result space tree.
		/// </summary>
		public override string MergedSpaceTreeName
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				IntPtr returnValue;
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_MergedSpaceTreeName(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				// Native code returns a pointer to a string, and it is converted to a managed
				// string before it is returned to the caller.
				return Conversion.GetString(returnValue);
			}
			set
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Set_MergedSpaceTreeName(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}



		/// <summary>
		/// Gets or sets the region mode of the image A.
		/// </summary>
		public override RegionModeConstants RegionModeA
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				RegionModeConstants returnValue;
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_RegionModeA(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				return returnValue;
			}
			set
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Set_RegionModeA(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}



		/// <summary>
		/// Gets or sets the region mode of the image B.
		/// </summary>
		public override RegionModeConstants RegionModeB
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				RegionModeConstants returnValue;
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_RegionModeB(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				return returnValue;
			}
			set
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Set_RegionModeB(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}



		/// <summary>
		/// Gets or sets the operator behavior about the space resolutions of two input images.
		/// </summary>
		/// <remarks>
		/// If space resolutions of the image A and the image B are different, it indicates how the operator applies
		/// space resolution ( space tree ) of the result image.
		/// </remarks>
		public override IPTwoImageSpaceTreeModeConstants SpaceTreeMode
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				IPTwoImageSpaceTreeModeConstants returnValue;
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_SpaceTreeMode(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				return returnValue;
			}
			set
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Set_SpaceTreeMode(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}



		/// <summary>
		/// Gets the number of currently suspended Changed events.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

				int returnValue;
				// The returned number is the current nesting depth of suspend calls. Zero means
				// Changed events are not suspended.
				InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Get_ChangedEventSuspended(Conversion.ToHandle(this), out returnValue).ThrowIfError();
				return returnValue;
			}
		}



		#region Methods

		/// <summary>
		/// Adds the two input images.
		/// </summary>
		/// <param name="inputImageA">The image A.</param>
		/// <param name="inputImageB">The image B.</param>
		/// <param name="regionA">The region of the image A.</param>
		/// <param name="regionB">The region of the image B.</param>
		/// <returns>Returns the result image.</returns>
		public override IImage Execute(
			IImage inputImageA,
			IImage inputImageB,
			IRegion regionA,
			IRegion regionB
		)
		{
			if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

			InstanceData returnValue;
			// All four inputs are turned into native handles before the call. If the call fails,
			// the error is raised as an exception and the output data is never wrapped.
			InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IImage_ref__2_const_MivaNix_IRegion_ptr__3_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImageA), Conversion.ToHandle(inputImageB), Conversion.ToHandle(regionA), Conversion.ToHandle(regionB), out returnValue).ThrowIfError();

			// The instance data returned by native code is wrapped as a managed image here. The
			// image is created by the native operator, not taken from either input.
			return Conversion.GetObject<IImage>(returnValue);
		}



		/// <summary>
		/// Resumes the pending Changed event and raises it.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }
			// Each call undoes one earlier suspend call, so calls must pair with
			// SuspendChangedEvent to bring the count back to zero.
			InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}



		/// <summary>
		/// Suspends Changed event.
		/// </summary>
		/// <remarks>
		/// It is possible to nest the SuspendChangedEvent() calls. Each SuspendChangedEvent() call increments the suspend count.
		/// ResumeAndRaiseChangedEvent() decrements the suspend count, and if the suspend count reaches 0, it resumes the Changed event.
		/// </remarks>
		public override void SuspendChangedEvent()
		{
			if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }
			// Wrap a group of setter calls between this and ResumeAndRaiseChangedEvent so that
			// listeners are notified once instead of after every single change.
			InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}



		/// <summary>
		/// Gets the meta object of this type.
		/// </summary>
		/// <returns>Returns the meta object of this type.</returns>
		public override Meta.TypeMeta GetTypeMeta()
		{
			if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

			InstanceData returnValue;
			// The type meta object comes from the native side and is wrapped on every call.
			InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_GetTypeMeta_const_(Conversion.ToHandle(this), out returnValue).ThrowIfError();

			return Conversion.GetObject<Meta.TypeMeta>(returnValue);
		}



		/// <summary>
		/// Gets the description of this instance.
		/// </summary>
		/// <returns>Returns a string describing this instance.</returns>
		public override string ToString()
		{
			if (null == _interopHandle) { throw new ObjectDisposedException("Handle"); }

			IntPtr returnValue;
			// The description text is produced by the native object, not by the managed wrapper.
			InteropSupport.MivaNix_ImageProcessing_IPTwoImageAdd_ToString_(Conversion.ToHandle(this), out returnValue).ThrowIfError();

			return Conversion.GetString(returnValue);
		}

		#endregion Methods

		#region Object Service

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// Getting the hash code of a disposed wrapper throws, because no address is left to
			// hash.
			if (Handle == null) { throw new ObjectDisposedException("Handle"); }
			// The hash comes from the native object's address. Two wrappers around the same native
			// instance therefore produce the same hash.
			return Handle.Address.GetHashCode(); //Uses the address of the native implementation object as hash basis.
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object">Object</see> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object">Object</see> to compare with this instance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified <see cref="System.Object">Object</see> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			// A null argument is never equal to this instance, and it is checked first so that
			// GetHashCode is not called on it.
			if (!(obj is IPTwoImageAdd other)) return false;

			// Equality here is decided by comparing hash codes, which means comparing native
			// addresses. Two distinct managed wrappers over one native object count as equal.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Operator == overload, needed because we have overridden Equals
		/// </summary>
		/// <param name="a">The first instance</param>
		/// <param name="b">The second instance</param>
		/// <returns>True if a equals b, false otherwise</returns>
		public static bool operator ==(IPTwoImageAdd a, IPTwoImageAdd b)
		{
			// When the left side is null, the result is true only if both sides are null. This
			// check comes before Equals so that Equals is never called on a null reference.
			if (ReferenceEquals(a, null)) return ReferenceEquals(b, null);
			return a.Equals(b);
		}

		/// <summary>
		/// Operator != overload, needed because we have overridden Equals
		/// </summary>
		/// <param name="a">The first instance</param>
		/// <param name="b">The second instance</param>
		/// <returns>True if a does not equal b, false otherwise</returns>
		public static bool operator !=(IPTwoImageAdd a, IPTwoImageAdd b)
		{
			// This is defined through == so that the two operators cannot disagree, including on
			// null operands.
			return !(a == b);
		}
		#endregion
	}
}
