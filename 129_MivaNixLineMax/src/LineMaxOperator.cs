/*
 * Wraps a natively implemented line-finding operator so that .NET code can configure it, run it on
 * images and listen for its change notifications. Every public member follows one path: a null
 * handle is treated as disposed, a P/Invoke entry point in the nested InteropSupport class is
 * called with the native instance pointer, the returned status is turned into an exception by
 * ThrowIfError, and only then is an out value converted back to a managed object or string. The
 * only state kept on the managed side is the interop handle; all tuning values live in the native
 * object and are read or written afresh on each access. Change notifications go from native code
 * through a stored callback delegate into the shared EventManager, and can be held back and
 * released with the suspend and resume pair.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.LineMax;
using MivaNix.LineMax.Implementation;
using MivaNix.Meta;

namespace MivaNix.LineMax
{

	/// <summary>
	/// Sealed concrete operator whose members all override LineMaxOperatorBase and forward to the
	/// native library, so no option value is cached here and every read reflects the native
	/// object's current state.
	/// </summary>
	public sealed class LineMaxOperator : LineMaxOperatorBase, IObject
	{
		#region P/Invoke
		/// <summary>
		/// Holds the raw native entry points and the event bridge; every import returns an
		/// InstanceData status and, where a value comes back, delivers it through an out parameter
		/// named _OutResult_.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// Creates a new native operator and returns its address through the out parameter; the
			/// returned status must be checked before that address is used.
			/// </summary>
			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Construct_(out InstanceData _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_Assurance(System.IntPtr instance, out System.Double _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_CoverageThreshold(System.IntPtr instance, out System.Double _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_DistanceTolerance(System.IntPtr instance, out System.Double _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_EdgeAngleTolerance(System.IntPtr instance, out System.Double _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_EdgeDetectionParams(System.IntPtr instance, out InstanceData _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_ExpectedLineNormal(System.IntPtr instance, out InstanceData _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_FittingMode(System.IntPtr instance, out LineMaxFittingModeConstants _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_LengthThreshold(System.IntPtr instance, out System.Double _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_LineAngleTolerance(System.IntPtr instance, out System.Double _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_MaxNumLines(System.IntPtr instance, out System.Int32 _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_Polarity(System.IntPtr instance, out LineMaxPolarityConstants _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_RegionMode(System.IntPtr instance, out RegionModeConstants _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_Timeout(System.IntPtr instance, out System.Double _OutResult_);

			/// <summary>
			/// The boolean is marshaled as a single byte rather than the default four-byte Win32
			/// BOOL, so both sides must agree on a one-byte flag; the setter import below uses the
			/// same marshaling.
			/// </summary>
			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_TimeoutEnabled(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Get_ChangedEventSuspended(System.IntPtr instance, out System.Int32 _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_Assurance(System.IntPtr instance, System.Double value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_CoverageThreshold(System.IntPtr instance, System.Double value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_DistanceTolerance(System.IntPtr instance, System.Double value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_EdgeAngleTolerance(System.IntPtr instance, System.Double value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_EdgeDetectionParams(System.IntPtr instance, System.IntPtr value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_ExpectedLineNormal(System.IntPtr instance, System.IntPtr value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_FittingMode(System.IntPtr instance, LineMaxFittingModeConstants value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_LengthThreshold(System.IntPtr instance, System.Double value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_LineAngleTolerance(System.IntPtr instance, System.Double value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_MaxNumLines(System.IntPtr instance, System.Int32 value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_Polarity(System.IntPtr instance, LineMaxPolarityConstants value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_RegionMode(System.IntPtr instance, RegionModeConstants value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_Timeout(System.IntPtr instance, System.Double value);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Set_TimeoutEnabled(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] System.Boolean value);

			/// <summary>
			/// The long export names encode each parameter's position and native type, which is how
			/// the four Execute overloads stay distinct across the C boundary where overloading is
			/// not available.
			/// </summary>
			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Execute_0_const_MivaNix_IImageCollection_ref__1_const_MivaNix_IRegionCollection_ptr__2_const_MivaNix_Image8GreyCollection_ptr__3_const_MivaNix_Int32Collection_ptr__4_const_MivaNix_Int32Collection_ptr_(System.IntPtr instance, System.IntPtr inputImages, System.IntPtr regions, System.IntPtr imageMasks, System.IntPtr imageMaskOffsetXs, System.IntPtr imageMaskOffsetYs, out InstanceData _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Execute_0_const_MivaNix_IImageCollection_ref__1_const_MivaNix_IRegionCollection_ptr_(System.IntPtr instance, System.IntPtr inputImages, System.IntPtr regions, out InstanceData _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr__2_const_MivaNix_Image8Grey_ptr__3_const_int32_t_4_const_int32_t(System.IntPtr instance, System.IntPtr inputImage, System.IntPtr region, System.IntPtr imageMask, System.Int32 imageMaskOffsetX, System.Int32 imageMaskOffsetY, out InstanceData _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(System.IntPtr instance, System.IntPtr inputImage, System.IntPtr region, out InstanceData _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_SuspendChangedEvent_(System.IntPtr instance);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

			/// <summary>
			/// Signature the native side calls back with; both arguments arrive as InstanceData and
			/// are turned into managed objects before the managed event is raised.
			/// </summary>
			public delegate void LineMaxOperatorChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, LineMaxOperatorChangedEventCallback callback, System.IntPtr releaseGCHandle);

			[global::System.Runtime.InteropServices.DllImport("MivaNix.LineMax.ffi.dll")]
			public static extern InstanceData MivaNix_LineMax_LineMaxOperator_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

			/// <summary>
			/// Bridges the native changed notification to managed subscribers by implementing the
			/// subscribe and unsubscribe hooks that InteropEventHandler calls.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Held in a field so the delegate stays reachable for as long as this handler
				/// object lives; a function pointer marshaled from a delegate becomes invalid once
				/// that delegate is garbage collected.
				/// </summary>
				private LineMaxOperatorChangedEventCallback callback;
				public ChangedEvent()
				{
					callback = (sender, arg0) =>
					{
						// Converts the native sender and argument into managed objects and passes
						// them to the base Raise, which delivers them to the registered managed
						// handlers.
						base.Raise(Conversion.GetObject<object>(sender), (ChangedEventArgs)Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}
				/// <summary>
				/// Registers the stored callback with the native event source under the given
				/// subscriber id; the releaseGCHandle pointer is forwarded unchanged from the base
				/// class, and a failing status is raised as an exception.
				/// </summary>
				protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
	
				/// <summary>
				/// Removes the native registration for the same subscriber id used in Subscribe; a
				/// failing status surfaces as an exception rather than being ignored.
				/// </summary>
				protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
				{
					var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}

		}

		#endregion P/Invoke

		#region Construction/Destruction

		/// <summary>
		/// The only per-instance state; a null value makes every member below throw
		/// ObjectDisposedException before any native call is made.
		/// </summary>
		InteropHandle _interopHandle;
		public override IInteropHandle Handle
		{
			get { return _interopHandle; }
		}

		/// <summary>
		/// Creates a fresh native operator and wraps its address in a new handle.
		/// </summary>
		public LineMaxOperator()
		{
			InstanceData address;
			var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Construct_(out address);
			// The status is checked before the handle is built, so a failed native construction
			// throws and never leaves an object holding an invalid address.
			result.ThrowIfError();
			_interopHandle = new InteropHandle(address);
		}

		/// <summary>
		/// Adopts a handle that already exists, with no native construct call; there is no null
		/// check, so passing null yields an object that every member rejects as disposed.
		/// </summary>
		internal LineMaxOperator(InteropHandle handle)
		{
			_interopHandle = handle;
		}

		#endregion Construction/Destruction

		/// <summary>
		/// Managed handlers are routed through EventManager keyed by this operator's handle, with
		/// InteropSupport.ChangedEvent supplying the native subscribe and unsubscribe calls.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The fixed id 0L must match the one used in remove below, or the unsubscribe
				// would not find the registration made here.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe(Handle, 0L, value);
			}
		}


		/// <summary>
		/// Each option property below follows the same pattern: the getter reads the value live
		/// from the native object and the setter writes it straight through, with range checks, if
		/// any, left to the native side and reported via ThrowIfError.
		/// </summary>
		public override double Assurance
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				global::System.Double _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_Assurance(Conversion.ToHandle(this), out _OutResult_);
				// The out value is returned only after the status check, so a failed native read
				// throws instead of returning an uninitialised default.
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_Assurance(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		public override double CoverageThreshold
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				global::System.Double _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_CoverageThreshold(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_CoverageThreshold(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		public override double DistanceTolerance
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				global::System.Double _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_DistanceTolerance(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_DistanceTolerance(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		public override double EdgeAngleTolerance
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				global::System.Double _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_EdgeAngleTolerance(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_EdgeAngleTolerance(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		/// <summary>
		/// The getter converts the returned native instance into a managed
		/// LineMaxEdgeDetectionParams through Conversion.GetObject, so callers receive an object
		/// wrapping the native parameters rather than a value built in managed code.
		/// </summary>
		public override LineMaxEdgeDetectionParams EdgeDetectionParams
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData _OutResult_ ;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_EdgeDetectionParams(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return Conversion.GetObject<LineMaxEdgeDetectionParams>(_OutResult_);
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The parameter object is passed to native code as its handle, so the value must
				// be a live wrapped object that Conversion.ToHandle can resolve.
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_EdgeDetectionParams(Conversion.ToHandle(this), Conversion.ToHandle(value));
				result.ThrowIfError();
			}
		}

		/// <summary>
		/// Same object round-trip as EdgeDetectionParams, using a CoordinateSpaceAngle wrapper for
		/// the expected normal of the line.
		/// </summary>
		public override CoordinateSpaceAngle ExpectedLineNormal
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData _OutResult_ ;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_ExpectedLineNormal(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return Conversion.GetObject<CoordinateSpaceAngle>(_OutResult_);
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_ExpectedLineNormal(Conversion.ToHandle(this), Conversion.ToHandle(value));
				result.ThrowIfError();
			}
		}

		/// <summary>
		/// The enum is passed by value across the boundary, so its numeric values must match the
		/// native enumeration one-for-one; Polarity and RegionMode below rely on the same rule.
		/// </summary>
		public override LineMaxFittingModeConstants FittingMode
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				LineMaxFittingModeConstants _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_FittingMode(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_FittingMode(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		public override double LengthThreshold
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				global::System.Double _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_LengthThreshold(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_LengthThreshold(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		public override double LineAngleTolerance
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				global::System.Double _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_LineAngleTolerance(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_LineAngleTolerance(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		/// <summary>
		/// Passed as a 32-bit integer on both sides; any limit on allowed values is enforced in
		/// native code and reported through the status.
		/// </summary>
		public override int MaxNumLines
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				global::System.Int32 _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_MaxNumLines(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_MaxNumLines(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		public override LineMaxPolarityConstants Polarity
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				LineMaxPolarityConstants _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_Polarity(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_Polarity(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		public override RegionModeConstants RegionMode
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				RegionModeConstants _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_RegionMode(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_RegionMode(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		/// <summary>
		/// The value is stored natively alongside TimeoutEnabled; the two are independent
		/// properties, and each setter changes only its own value.
		/// </summary>
		public override double Timeout
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				global::System.Double _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_Timeout(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_Timeout(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		/// <summary>
		/// Uses the one-byte boolean marshaling declared on the matching imports.
		/// </summary>
		public override bool TimeoutEnabled
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				bool _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_TimeoutEnabled(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Set_TimeoutEnabled(Conversion.ToHandle(this), value);
				result.ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only here as an integer straight from the native object; the suspend and resume
		/// methods below are the only members of this class that act on it.
		/// </summary>
		public override int ChangedEventSuspended {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				global::System.Int32 _OutResult_;
				var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_);
				result.ThrowIfError();
				return _OutResult_;
			}
		}


		/// <summary>
		/// Runs the operator over a collection of images with matching regions, masks and per-mask
		/// X and Y offsets, each passed as a native handle, and wraps the native result object as
		/// LineMaxResults.
		/// </summary>
		public override LineMaxResults Execute(IImageCollection inputImages, IRegionCollection regions,
			Image8GreyCollection imageMasks, Int32Collection imageMaskOffsetXs, Int32Collection imageMaskOffsetYs)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_;
			var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Execute_0_const_MivaNix_IImageCollection_ref__1_const_MivaNix_IRegionCollection_ptr__2_const_MivaNix_Image8GreyCollection_ptr__3_const_MivaNix_Int32Collection_ptr__4_const_MivaNix_Int32Collection_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImages), Conversion.ToHandle(regions), Conversion.ToHandle(imageMasks), Conversion.ToHandle(imageMaskOffsetXs), Conversion.ToHandle(imageMaskOffsetYs), out _OutResult_);
			result.ThrowIfError();
			return Conversion.GetObject<LineMaxResults>(_OutResult_);
		}

		/// <summary>
		/// Shorter collection form that passes only images and regions, using a separate native
		/// export that takes no mask arguments.
		/// </summary>
		public override LineMaxResults Execute(IImageCollection inputImages, IRegionCollection regions)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_;
			var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Execute_0_const_MivaNix_IImageCollection_ref__1_const_MivaNix_IRegionCollection_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImages), Conversion.ToHandle(regions), out _OutResult_);
			result.ThrowIfError();
			return Conversion.GetObject<LineMaxResults>(_OutResult_);
		}

		/// <summary>
		/// Single-image form; the mask is passed as a handle while the two offsets are plain 32-bit
		/// integers passed by value.
		/// </summary>
		public override LineMaxResults Execute(IImage inputImage, IRegion region,
			Image8Grey imageMask, int imageMaskOffsetX, int imageMaskOffsetY)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_;
			var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr__2_const_MivaNix_Image8Grey_ptr__3_const_int32_t_4_const_int32_t(Conversion.ToHandle(this), Conversion.ToHandle(inputImage), Conversion.ToHandle(region), Conversion.ToHandle(imageMask), imageMaskOffsetX, imageMaskOffsetY, out _OutResult_);
			result.ThrowIfError();
			return Conversion.GetObject<LineMaxResults>(_OutResult_);
		}

		/// <summary>
		/// Simplest form, taking one image and one region; like the others it throws on a failing
		/// status before converting the result.
		/// </summary>
		public override LineMaxResults Execute(IImage inputImage, IRegion region)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_;
			var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImage), Conversion.ToHandle(region), out _OutResult_);
			result.ThrowIfError();
			return Conversion.GetObject<LineMaxResults>(_OutResult_);
		}

		/// <summary>
		/// Calls the native resume entry point, whose name indicates it also raises the changed
		/// event; subscribers attached through Changed are reached by the callback in
		/// InteropSupport.ChangedEvent.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
			result.ThrowIfError();
		}

		/// <summary>
		/// Meant to be paired with ResumeAndRaiseChangedEvent around a batch of property changes;
		/// ChangedEventSuspended reports the native state between the two calls.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_SuspendChangedEvent_(Conversion.ToHandle(this));
			result.ThrowIfError();
		}

		/// <summary>
		/// Type metadata comes from the native object and is wrapped as a managed TypeMeta.
		/// </summary>
		public override TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_;
			var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
			result.ThrowIfError();
			return Conversion.GetObject<TypeMeta>(_OutResult_);
		}

		/// <summary>
		/// The text is produced by the native object and returned as a pointer, which
		/// Conversion.GetString turns into a managed string.
		/// </summary>
		public override string ToString()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			System.IntPtr _OutResult_;
			var result = InteropSupport.MivaNix_LineMax_LineMaxOperator_ToString_(Conversion.ToHandle(this), out _OutResult_);
			result.ThrowIfError();
			return Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// The hash comes from the native address, so two wrappers around the same native object
		/// hash alike even if they are different managed instances.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null) throw new ObjectDisposedException("Handle");
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Equality is identity of the native object: two LineMaxOperator wrappers are equal when
		/// their handles hold the same address, and any other type compares unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is LineMaxOperator other)) return false;

			// The hash comparison is a quick reject and the address comparison decides; for
			// example, wrappers over addresses A and A pass both tests, while A and B usually fail
			// at the hash test and always fail at the address test.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Handles null on either side without dereferencing it: two nulls are equal, a null and a
		/// non-null are not.
		/// </summary>
		public static bool operator ==(LineMaxOperator a, LineMaxOperator b)
		{
			// The cast to object forces a reference comparison here, avoiding a recursive call
			// back into this operator.
			if ((object)a == null) 
				return (object)b == null;
			return a.Equals(b);
		}

		/// <summary>
		/// Defined as the exact negation of the == operator, so the null rules and the
		/// address-based equality carry over unchanged.
		/// </summary>
		public static bool operator !=(LineMaxOperator a, LineMaxOperator b) => !(a == b);


	}

}
