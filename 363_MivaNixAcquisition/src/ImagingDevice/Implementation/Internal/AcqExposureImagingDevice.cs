using System;

namespace MivaNix.Acquisition.ImagingDevice.Implementation.Internal
{
	/// <summary>
	/// A class to control the exposure of an acquisition device.
	/// </summary>
	/// <remarks>
	/// An exception will be raised if the acquisition device does not support setting the exposure.
	/// </remarks>
	public sealed class AcqExposureImagingDevice : MivaNix.Acquisition.Implementation.Internal.AcqExposureBase, Cognex.Rbbt.IObject
	{

		/// <summary>
		/// Null until a constructor assigns it; every member below throws ObjectDisposedException
		/// while it is null.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get
			{
				return _interopHandle;
			}
		}

		/// <summary>
		/// Constructor from AcqFifoImagingDevice.
		/// </summary>
		public AcqExposureImagingDevice(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice acqFifo)
		{
			Cognex.Rbbt.Interop.InstanceData resultAsInstanceData;
			// Failure is reported in the returned InstanceData; ThrowIfError must run before the
			// out value is wrapped.
			var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_(Cognex.Rbbt.Interop.Conversion.ToHandle(acqFifo), out resultAsInstanceData);
			result.ThrowIfError();
			// Stored only after a successful construct, so a device without exposure support
			// leaves no wrapper.
			this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(resultAsInstanceData);
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public AcqExposureImagingDevice()
		{
			Cognex.Rbbt.Interop.InstanceData resultAsInstanceData;
			var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Construct_(out resultAsInstanceData);
			result.ThrowIfError();
			this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(resultAsInstanceData);
		}

		/// <summary>
		/// Adopts an existing native handle without constructing a new native object; a null handle
		/// makes later members throw.
		/// </summary>
		internal AcqExposureImagingDevice(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		#region Properties
		/// <summary>
		/// Exposure value.
		/// </summary>
		public override System.Double Exposure
		{
			get
			{
				// Checked first so an unset handle raises a managed exception instead of a native
				// call on an invalid instance.
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				System.Double resultAsDouble;
				var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Get_Exposure(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultAsDouble);
				result.ThrowIfError();
				return resultAsDouble;
			}
			set
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// The device may reject the value, and the returned status turns a rejected set
				// into an exception.
				InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Set_Exposure(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		/// <summary>
		/// Minimum exposure supported by the device.
		/// </summary>
		public override System.Double MinExposure
		{
			// Read-only here; it is reported by the device and has no setter.
			get
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				System.Double resultAsDouble;
				var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Get_MinExposure(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultAsDouble);
				result.ThrowIfError();
				return resultAsDouble;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Formats a string for log output.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			System.IntPtr resultAsIntPtr;
			var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultAsIntPtr);
			result.ThrowIfError();
			// The pointer is converted to a managed string only after the status check.
			return Cognex.Rbbt.Interop.Conversion.GetString(resultAsIntPtr);
		}

		#region Object overloads
		/// <summary>
		/// Calculate a hash code for this object.
		/// </summary>
		/// <returns>An hash code for this object. Objects that do not compare Equals() may have the same hash code.</returns>
		public override int GetHashCode()
		{
			if (Handle == null) throw new System.ObjectDisposedException("Handle");
			// The hash is derived from the native address, so wrappers over the same native object
			// share it.
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Compares this instance to the passed item.
		/// </summary>
		/// <param name="obj">The item to be compared to this instance.</param>
		/// <returns><b>true</b> if obj is non-<b>null</b> and refers to the same unmanaged object as this instance.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is AcqExposureImagingDevice other)) return false;
			// Equality compares native addresses.
			return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
		}

		/// <summary>
		/// Compares two instances of this type.
		/// </summary>
		/// <param name="a">The first item to be compared.</param>
		/// <param name="b">The second item to be compared.</param>
		/// <returns><b>true</b> if a and b are referring to the same unmanaged object; otherwise <b>false</b>.</returns>
		public static bool operator ==(AcqExposureImagingDevice a, AcqExposureImagingDevice b)
		{
			// The object casts avoid calling this operator recursively; two nulls compare equal.
			if ((object)a == null) return (object)b == null;
			return a.Equals(b);
		}

		/// <summary>
		/// Compares two instances of this type.
		/// </summary>
		/// <param name="a">The first item to be compared.</param>
		/// <param name="b">The second item to be compared.</param>
		/// <returns><b>true</b> if a and b are not referring to the same unmanaged object; otherwise <b>false</b>.</returns>
		public static bool operator !=(AcqExposureImagingDevice a, AcqExposureImagingDevice b)
		{
			return !(a == b);
		}

 		#endregion
		#endregion

		#region Platform Invoke

		/// <summary>
		/// Entry point names must match the native exports exactly, or the call fails when it is
		/// first made.
		/// </summary>
		private class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_(System.IntPtr acqFifo, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Construct_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Get_Exposure")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Get_Exposure(System.IntPtr instance, out System.Double _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Get_MinExposure")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Get_MinExposure(System.IntPtr instance, out System.Double _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Set_Exposure")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_Set_Exposure(System.IntPtr instance, System.Double value);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_ToString_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqExposureImagingDevice_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

		}
		#endregion
	}
}
