using System;

namespace MivaNix.Acquisition.ImagingDevice.Implementation.Internal
{
	/// <summary>
	/// A class to control the brightness of an acquisition device.
	/// </summary>
	/// <remarks>
	/// An exception will be raised if the acquisition device does not support setting the brightness.
	/// </remarks>
	public sealed class AcqBrightnessImagingDevice : MivaNix.Acquisition.Implementation.Internal.AcqBrightnessBase, Cognex.Rbbt.IObject
	{

		/// <summary>
		/// Null until a constructor assigns it; every member below treats null as a disposed or
		/// unset wrapper and throws ObjectDisposedException.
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
		public AcqBrightnessImagingDevice(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice acqFifo)
		{
			Cognex.Rbbt.Interop.InstanceData resultAsInstanceData;
			// The native call reports failure through its returned InstanceData, not by throwing,
			// so ThrowIfError must run before the out value is used.
			var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_(Cognex.Rbbt.Interop.Conversion.ToHandle(acqFifo), out resultAsInstanceData);
			result.ThrowIfError();
			// The handle is stored only after the native construct succeeded, so a failed
			// construct leaves no handle that points at an invalid object.
			this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(resultAsInstanceData);
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public AcqBrightnessImagingDevice()
		{
			Cognex.Rbbt.Interop.InstanceData resultAsInstanceData;
			// Same pattern as the fifo constructor, without a device; calls that reach a device
			// may then fail in the native layer and throw.
			var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Construct_(out resultAsInstanceData);
			result.ThrowIfError();
			this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(resultAsInstanceData);
		}

		/// <summary>
		/// Wraps an existing native handle without a native construct call; a null handle here
		/// makes every later member throw ObjectDisposedException.
		/// </summary>
		internal AcqBrightnessImagingDevice(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		#region Properties
		/// <summary>
		/// Brightness value.
		/// </summary>
		public override System.Double Brightness
		{
			get
			{
				// Checked before the native call so that an unset handle surfaces as a managed
				// exception rather than a native call on an invalid instance.
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				System.Double resultAsDouble;
				var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Get_Brightness(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultAsDouble);
				result.ThrowIfError();
				return resultAsDouble;
			}
			set
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// The device may reject the value; the returned status is checked at once so a
				// rejected set throws instead of failing silently.
				InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Set_Brightness(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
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
			var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultAsIntPtr);
			result.ThrowIfError();
			// The native layer returns a string pointer; GetString converts it to a managed string
			// after the status has been checked.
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
			// The hash comes from the native address, so two wrappers around the same native
			// object share a hash code.
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Compares this instance to the passed item.
		/// </summary>
		/// <param name="obj">The item to be compared to this instance.</param>
		/// <returns><b>true</b> if obj is non-<b>null</b> and refers to the same unmanaged object as this instance.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is AcqBrightnessImagingDevice other)) return false;
			// Equality is decided by comparing native addresses; an obj of another type never
			// compares equal.
			return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
		}

		/// <summary>
		/// Compares two instances of this type.
		/// </summary>
		/// <param name="a">The first item to be compared.</param>
		/// <param name="b">The second item to be compared.</param>
		/// <returns><b>true</b> if a and b are referring to the same unmanaged object; otherwise <b>false</b>.</returns>
		public static bool operator ==(AcqBrightnessImagingDevice a, AcqBrightnessImagingDevice b)
		{
			// The object casts avoid recursing into this operator; two nulls are equal, and one
			// null is unequal to any instance.
			if ((object)a == null) return (object)b == null;
			return a.Equals(b);
		}

		/// <summary>
		/// Compares two instances of this type.
		/// </summary>
		/// <param name="a">The first item to be compared.</param>
		/// <param name="b">The second item to be compared.</param>
		/// <returns><b>true</b> if a and b are not referring to the same unmanaged object; otherwise <b>false</b>.</returns>
		public static bool operator !=(AcqBrightnessImagingDevice a, AcqBrightnessImagingDevice b)
		{
			return !(a == b);
		}

 		#endregion
		#endregion

		#region Platform Invoke

		/// <summary>
		/// Entry point names must match the exports of the native library exactly; renaming a
		/// method here does not rename the export.
		/// </summary>
		private class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_(System.IntPtr acqFifo, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Construct_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Get_Brightness")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Get_Brightness(System.IntPtr instance, out System.Double _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Set_Brightness")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_Set_Brightness(System.IntPtr instance, System.Double value);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_ToString_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqBrightnessImagingDevice_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

		}
		#endregion
	}
}
