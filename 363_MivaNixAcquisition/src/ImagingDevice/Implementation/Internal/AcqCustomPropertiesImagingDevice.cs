using System;

namespace MivaNix.Acquisition.ImagingDevice.Implementation.Internal
{
	/// <summary>
	/// A class to access the custom properties for a specific AcqFifo.
	/// </summary>
	/// <remarks>
	/// An exception will be thrown if the acquisition device does not support custom properties.
	/// These properties typically provide access to non-standard features of the device that cannot
	/// be accessed through the runtime APIs.
	/// </remarks>
	public sealed class AcqCustomPropertiesImagingDevice : MivaNix.Acquisition.Implementation.Internal.AcqCustomPropertiesBase, Cognex.Rbbt.IObject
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
		public AcqCustomPropertiesImagingDevice(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice acqFifo)
		{
			Cognex.Rbbt.Interop.InstanceData resultAsInstanceData;
			// This type has only the fifo constructor and the internal handle constructor, so a
			// wrapper always starts from a device or an existing native object.
			var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_(Cognex.Rbbt.Interop.Conversion.ToHandle(acqFifo), out resultAsInstanceData);
			result.ThrowIfError();
			// Assigned only after ThrowIfError, so a device without custom properties leaves no
			// wrapper behind.
			this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(resultAsInstanceData);
		}

		/// <summary>
		/// Adopts an existing native handle without a native construct call; a null handle makes
		/// every later member throw.
		/// </summary>
		internal AcqCustomPropertiesImagingDevice(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		#region Properties
		/// <summary>
		/// Obtains a string representation of the custom properties exposed
		/// by the specified device.
		/// </summary>
		public override System.String CustomPropsAsString
		{
			get
			{
				// Checked first so an unset handle raises a managed exception rather than reaching
				// native code.
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				System.IntPtr resultAsIntPtr;
				var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_Get_CustomPropsAsString(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultAsIntPtr);
				result.ThrowIfError();
				// The native pointer is converted to a managed string only after the status check.
				return Cognex.Rbbt.Interop.Conversion.GetString(resultAsIntPtr);
			}
			set
			{
				if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
				// The string is marshalled as UTF-8 according to the import declaration; the
				// device may reject the text, and the returned status is turned into an exception.
				InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_Set_CustomPropsAsString(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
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
			var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultAsIntPtr);
			result.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(resultAsIntPtr);
		}

		/// <summary>
		/// Returns the device's properties as a collection object built from the native instance
		/// data after the status check.
		/// </summary>
		public override AcqCustomPropertyCollection GetCustomProps()
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData resultAsInstanceData;
			var result = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_GetCustomProps_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultAsInstanceData);
			result.ThrowIfError();
			// GetObject builds the managed collection from the native instance returned by the
			// const getter.
			return Cognex.Rbbt.Interop.Conversion.GetObject<AcqCustomPropertyCollection>(resultAsInstanceData);
		}

		public override void SetCustomProps(AcqCustomPropertyCollection value)
		{
			if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
			// The collection is passed as a native handle, so the device receives the native
			// object that the managed collection wraps.
			InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_SetCustomProps_0_std_shared_ptr_MivaNix_Acquisition_AcqCustomPropertyCollection_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}

		#region Object overloads
		/// <summary>
		/// Calculate a hash code for this object.
		/// </summary>
		/// <returns>An hash code for this object. Objects that do not compare Equals() may have the same hash code.</returns>
		public override int GetHashCode()
		{
			if (Handle == null) throw new System.ObjectDisposedException("Handle");
			// The hash comes from the native address, so two wrappers over the same native object
			// share a hash.
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Compares this instance to the passed item.
		/// </summary>
		/// <param name="obj">The item to be compared to this instance.</param>
		/// <returns><b>true</b> if obj is non-<b>null</b> and refers to the same unmanaged object as this instance.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is AcqCustomPropertiesImagingDevice other)) return false;
			// Equality is decided by comparing native addresses.
			return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
		}

		/// <summary>
		/// Compares two instances of this type.
		/// </summary>
		/// <param name="a">The first item to be compared.</param>
		/// <param name="b">The second item to be compared.</param>
		/// <returns><b>true</b> if a and b are referring to the same unmanaged object; otherwise <b>false</b>.</returns>
		public static bool operator ==(AcqCustomPropertiesImagingDevice a, AcqCustomPropertiesImagingDevice b)
		{
			// The object casts avoid recursing into this operator; two nulls are equal.
			if ((object)a == null) return (object)b == null;
			return a.Equals(b);
		}

		/// <summary>
		/// Compares two instances of this type.
		/// </summary>
		/// <param name="a">The first item to be compared.</param>
		/// <param name="b">The second item to be compared.</param>
		/// <returns><b>true</b> if a and b are not referring to the same unmanaged object; otherwise <b>false</b>.</returns>
		public static bool operator !=(AcqCustomPropertiesImagingDevice a, AcqCustomPropertiesImagingDevice b)
		{
			return !(a == b);
		}

 		#endregion
		#endregion

		#region Platform Invoke

		/// <summary>
		/// Entry point names must match the native exports; the UTF-8 marshalling on the string
		/// setter must match what the native side reads.
		/// </summary>
		private class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_(System.IntPtr acqFifo, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_Get_CustomPropsAsString")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_Get_CustomPropsAsString(System.IntPtr instance, out System.IntPtr _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_Set_CustomPropsAsString")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_Set_CustomPropsAsString(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String value);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_ToString_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_GetCustomProps_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_GetCustomProps_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_SetCustomProps_0_std_shared_ptr_MivaNix_Acquisition_AcqCustomPropertyCollection_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqCustomPropertiesImagingDevice_SetCustomProps_0_std_shared_ptr_MivaNix_Acquisition_AcqCustomPropertyCollection_(System.IntPtr instance, System.IntPtr value);

		}
		#endregion
	}
}
