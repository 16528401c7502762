using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using Interop = Cognex.Rbbt.Interop;
namespace MivaNix.ImageProcessing
{
	/// <summary>
	/// Encapsulates a 2D kernel for convolution by an image.
	/// </summary>
	public sealed class IPOneImageConvolveNxM : ChangedEventShareableBase, IIPOneImageOperator
	{
		internal IPOneImageConvolveNxM(InteropHandle handle)
		{
			_interopHandle = handle;
		}
		
		private InteropHandle _interopHandle;
#pragma warning disable 1591

		// Helper class that will handle registration of objects with the Interop Layer
		private class InteropSupport
		{
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Construct_(out InstanceData _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_BoundaryMode (nint instance, out IPOneImageBoundaryModeConstants _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_Enabled (nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_KernelHeight (nint instance, out int _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_KernelWidth (nint instance, out int _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_OperatorName (nint instance, out nint _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_ChangedEventSuspended (nint instance, out int _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Set_BoundaryMode (nint instance, IPOneImageBoundaryModeConstants newVal);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Set_Enabled (nint instance, [MarshalAs(UnmanagedType.I1)] bool newVal);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Set_KernelHeight (nint instance, int newVal);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Set_KernelWidth (nint instance, int newVal);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Set_OperatorName (nint instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string newVal);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_ (nint instance, nint inputImage, RegionModeConstants regionMode, nint region, out InstanceData _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_GetKernelValue_0_int32_t_1_int32_tconst_ (nint instance, int col, int row, out double _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_SetKernelValue_0_int32_t_1_int32_t_2_double (nint instance, int col, int row, double newValue);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_ResumeAndRaiseChangedEvent_ (nint instance);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_SuspendChangedEvent_ (nint instance);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_GetTypeMeta_const_ (nint instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_ToString_ (nint instance, out nint _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Member_Get_SfEnabled(out Int64 _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Member_Get_SfOperatorName(out Int64 _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Member_Get_SfKernelWidth(out Int64 _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Member_Get_SfKernelHeight(out Int64 _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Member_Get_SfBoundaryMode(out Int64 _OutResult_);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_Member_Get_SfGetKernelValue(out Int64 _OutResult_);

			// Event support
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_ChangedEvent_Subscribe (nint instance, Int64 subscriberId, IPOneImageConvolveNxMChangedEventCallback callback, nint releaseGCHandle);
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public extern static InstanceData MivaNix_ImageProcessing_IPOneImageConvolveNxM_ChangedEvent_Unsubscribe (nint instance, long subscriberId);

			// Event callback
			[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
			public delegate void IPOneImageConvolveNxMChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				private IPOneImageConvolveNxM.InteropSupport.IPOneImageConvolveNxMChangedEventCallback callback;
				public ChangedEvent()
				{
					callback = (InstanceData sender, InstanceData arg0) => {
							Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
						};
				}
				protected override void Subscribe(nint eventSource, Int64 subscriberId, nint releaseGCHandleFP)
				{
					MivaNix_ImageProcessing_IPOneImageConvolveNxM_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(nint eventOwner, Int64 subscriberId)
				{
					MivaNix_ImageProcessing_IPOneImageConvolveNxM_ChangedEvent_Unsubscribe (eventOwner, subscriberId).ThrowIfError();
				}
			}
		}

		public override Interop.IInteropHandle Handle { get { return _interopHandle; } }

		/// <summary>Constructs a new operator instance.</summary>
		public IPOneImageConvolveNxM()
		{
			Interop.InstanceData instanceData0;
			Interop.InstanceData r = InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Construct_(out instanceData0);
			r.ThrowIfError();
			_interopHandle = new Interop.InteropHandle(instanceData0);
		}
		
		/// <summary>Determines how to handle pixels near the image boundary.</summary>
		public IPOneImageBoundaryModeConstants BoundaryMode {
			get {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				IPOneImageBoundaryModeConstants r;
				Interop.InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_BoundaryMode ((Interop.Conversion.ToHandle(this)), out r);
				result.ThrowIfError();
				return r;
			}
			set {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Set_BoundaryMode((Interop.Conversion.ToHandle(this)), value).ThrowIfError();
			}
		}
		
		/// <summary>Indicates whether the operator is enabled.</summary>
		public bool Enabled {
			get {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				bool r;
				Interop.InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_Enabled ((Interop.Conversion.ToHandle(this)), out r);
				result.ThrowIfError();
				return r;
			}
			set {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Set_Enabled((Interop.Conversion.ToHandle(this)), value).ThrowIfError();
			}
		}
		
		/// <summary>Specifies the height of the cusomizable convolution kernel.</summary>
		public int KernelHeight {
			get {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				int r;
				Interop.InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_KernelHeight ((Interop.Conversion.ToHandle(this)), out r);
				result.ThrowIfError();
				return r;
			}
			set {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Set_KernelHeight((Interop.Conversion.ToHandle(this)), value).ThrowIfError();
			}
		}
		
		/// <summary>Specifies the width of the cusomizable convolution kernel.</summary>
		public int KernelWidth {
			get {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				int r;
				Interop.InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_KernelWidth ((Interop.Conversion.ToHandle(this)), out r);
				result.ThrowIfError();
				return r;
			}
			set {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Set_KernelWidth((Interop.Conversion.ToHandle(this)), value).ThrowIfError();
			}
		}
		
		/// <summary>Specifies the name of the image operator that will be used for displays, spreadsheet columns, result picks, etc.</summary>
		public string OperatorName {
			get {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				IntPtr r;
				Interop.InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_OperatorName ((Interop.Conversion.ToHandle(this)), out r);
				result.ThrowIfError();
				return Interop.Conversion.GetString(r);
			}
			set {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Set_OperatorName((Interop.Conversion.ToHandle(this)), value).ThrowIfError();
			}
		}
		
		/// <summary>Gets the change suspension counter of this IChangedEvent. If this is zero, the ChangedEvent is not suspended. See SuspendChangedEvent() and ResumeAndRaiseChangedEvent().</summary>
		public override int ChangedEventSuspended {
			get {
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				int r;
				Interop.InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Get_ChangedEventSuspended ((Interop.Conversion.ToHandle(this)), out r);
				result.ThrowIfError();
				return r;
			}
		}

		/// <summary>Occurs whenever a relevant change to the object's state occurs. The details of this differ from type to type.</summary>
		public override event EventHandler<ChangedEventArgs> Changed {
			add
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, ChangedEventId, value);
			}
			remove
			{
				if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
				Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, ChangedEventId, value);
			}
		}

		public IImage Execute (IImage inputImage, RegionModeConstants regionMode, IRegion region)
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			Interop.InstanceData instanceData1;
			InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_((Interop.Conversion.ToHandle(this)), (Interop.Conversion.ToHandle(inputImage)), regionMode, (Interop.Conversion.ToHandle(region)), out instanceData1).ThrowIfError();
			return Interop.Conversion.GetObject<IImage>(instanceData1);

		}
		
		/// <summary> Gets the value at the location specified by the kernel's column and row</summary>
		public double GetKernelValue (int col, int row)
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			double r;
			InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_GetKernelValue_0_int32_t_1_int32_tconst_((Interop.Conversion.ToHandle(this)), col, row, out r).ThrowIfError();
			return r;
		}

		/// <summary> Sets the value at the location specified by the row and column of the kernel</summary>
		public void SetKernelValue (int col, int row, double newValue)
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_SetKernelValue_0_int32_t_1_int32_t_2_double((Interop.Conversion.ToHandle(this)), col, row, newValue).ThrowIfError();
		}


		/// <summary>Called to resume event delivery after SuspendChangedEvent() and raise the change event if it occurred at some point during the suspension. This method should only be called after a previous call to SuspendChangedEvent() and after notification is safe to continue. See SuspendChangedEvent().</summary>
		public override void ResumeAndRaiseChangedEvent ()
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_ResumeAndRaiseChangedEvent_((Interop.Conversion.ToHandle(this))).ThrowIfError();
		}

		/// <summary>Called to suspend event delivery for events this object's ChangedEvent. This method increments the suspension counter of ChangedEvent. See ResumeAndRaiseChangedEvent().</summary>
		public override void SuspendChangedEvent ()
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_SuspendChangedEvent_((Interop.Conversion.ToHandle(this))).ThrowIfError();
		}

		/// <summary>Returns a meta-data object that can be used to query information about the type.</summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta ()
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			Interop.InstanceData instanceData1;
			InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_GetTypeMeta_const_((Interop.Conversion.ToHandle(this)), out instanceData1).ThrowIfError();
			return Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(instanceData1);

		}

		/// <summary>Returns a human readable string that is a name of the item suitable for display. The returned string is not guaranteed to be unique.</summary>
		public override string ToString ()
		{
			if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr r;
			Interop.InstanceData result = InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolveNxM_ToString_((Interop.Conversion.ToHandle(this)), out r);
			result.ThrowIfError();
			return Interop.Conversion.GetString(r);
		}

		// event ids
		private static Int64 ChangedEventId = 0;

		public override int GetHashCode()
		{
			if (Handle == null) { throw new ObjectDisposedException("Handle"); }
			return Handle.Address.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return obj is IPOneImageConvolveNxM other && other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		public static bool operator ==(IPOneImageConvolveNxM a, IPOneImageConvolveNxM b)
		{
			if (a is null)
				return b is null;
			return a.Equals(b);
		}

		public static bool operator !=(IPOneImageConvolveNxM a, IPOneImageConvolveNxM b)
		{
			return !(a == b);
		}


		public const Int64 SfEnabled = 1;
		public const Int64 SfOperatorName = 2;
		public const Int64 SfKernelWidth = 4;
		public const Int64 SfKernelHeight = 8;
		public const Int64 SfBoundaryMode = 16;
		public const Int64 SfGetKernelValue = 32;
#pragma warning restore 1591
	}
}
