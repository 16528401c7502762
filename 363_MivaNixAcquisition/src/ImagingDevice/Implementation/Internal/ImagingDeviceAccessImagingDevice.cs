/*
 * Gives managed code access to a native object that inspects and drives an imaging device's named
 * features, all passed as text. Each member checks the handle and calls one exported function,
 * marshalling its string arguments as ANSI. ThrowIfError raises any returned error record before
 * the out value is converted: strings through Conversion.GetString, collections through
 * Conversion.GetObject<StringCollection>, and the owner through an InteropVariant. Callers can
 * list a category's features, query a feature's type, comment, enum values and access flags, then
 * get or set its value as a string or execute it as a command. Equality and hashing use the native
 * address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Acquisition.ImagingDevice.Implementation.Internal
{
	/// <summary>
	/// Implements IImagingDeviceAccess by forwarding every call to one native instance; the wrapper
	/// keeps no state beyond its handle.
	/// </summary>
	public sealed class ImagingDeviceAccessImagingDevice : IImagingDeviceAccess, IObject, IOwnedParams
	{
		public IInteropHandle Handle
		{
			get
			{
				return _interopHandle;
			}
		}

        /// <summary>
        /// A null handle marks the wrapper as disposed: each member, including ToString and
        /// GetHashCode, throws ObjectDisposedException before reaching native code.
        /// </summary>
        private InteropHandle _interopHandle;

        public ImagingDeviceAccessImagingDevice()
		{
			InstanceData resultInstance;
			// The instance is only wrapped after ThrowIfError passes, so a failed native construct
			// throws without leaving a half-built handle.
			InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_Construct_(out resultInstance);
			resultException.ThrowIfError();
            _interopHandle = new InteropHandle(resultInstance);
        }

		/// <summary>
		/// Wraps an existing handle as given, with no native construct call.
		/// </summary>
		internal ImagingDeviceAccessImagingDevice(InteropHandle handle)
		{
            _interopHandle = handle;
		}

		public void ExecuteCommand(string node)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The node name crosses as an ANSI string; the command produces no value, so the only
            // sign of failure is an exception from ThrowIfError.
            InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_ExecuteCommand_0_const_std_string_ref_(
				Conversion.ToHandle(this),
				node
			);
			resultException.ThrowIfError();
		}

		public StringCollection GetAvailableFeatures(string category)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData resultInstance;
			// The returned collection is a native instance wrapped by Conversion.GetObject, not a
			// managed list built here.
			InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetAvailableFeatures_0_const_std_string_ref_const_(
				Conversion.ToHandle(this),
				category,
				out resultInstance
			);
			resultException.ThrowIfError();
			return Conversion.GetObject<StringCollection>(resultInstance);
		}

		public string GetComment(string feature)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The comment text comes back as a native pointer and is converted by
            // Conversion.GetString.
            InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetComment_0_const_std_string_ref_const_(
				Conversion.ToHandle(this),
				feature,
				out IntPtr resultInstance
			);
			resultException.ThrowIfError();
			return Conversion.GetString(resultInstance);
		}

		public string GetFeature(string node)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Every feature value comes back as text whatever its kind; GetFeatureType gives the
            // type constant a caller can use to interpret it.
            InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetFeature_0_const_std_string_ref_const_(
				Conversion.ToHandle(this),
				node,
				out IntPtr resultInstance
			);
			resultException.ThrowIfError();
			return Conversion.GetString(resultInstance);
		}

		public CustomPropertyTypeConstants GetFeatureType(string feature)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The type constant is marshalled straight into the enum, so its numeric values must
            // match the ones the native side returns.
            InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetFeatureType_0_const_std_string_ref_const_(
				Conversion.ToHandle(this),
				feature,
				out CustomPropertyTypeConstants resultInstance
			);
			resultException.ThrowIfError();
			return resultInstance;
		}

		public StringCollection GetValidEnumValues(string feature)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData resultInstance;
			// Uses the same wrapping as GetAvailableFeatures: the native instance comes back
			// through an out parameter and is converted to a StringCollection.
			InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetValidEnumValues_0_const_std_string_ref_const_(
				Conversion.ToHandle(this),
				feature,
				out resultInstance
			);
			resultException.ThrowIfError();
			return Conversion.GetObject<StringCollection>(resultInstance);
		}

		public bool IsReadable(string feature)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The three access checks share one pattern: each passes the feature name and receives
            // a one-byte bool.
            InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_IsReadable_0_const_std_string_ref_const_(
				Conversion.ToHandle(this),
				feature,
				out bool resultInstance
			);
			resultException.ThrowIfError();
			return resultInstance;
		}

		public bool IsReserved(string feature)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_IsReserved_0_const_std_string_ref_const_(
				Conversion.ToHandle(this),
				feature,
				out bool resultInstance
			);
			resultException.ThrowIfError();
			return resultInstance;
		}

		public bool IsWriteable(string feature)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_IsWriteable_0_const_std_string_ref_const_(
				Conversion.ToHandle(this),
				feature,
				out bool resultInstance
			);
			resultException.ThrowIfError();
			return resultInstance;
		}

		public void SetFeature(string node, string value)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Both the node name and the value are sent as ANSI strings, so characters outside the
            // system code page are not preserved by the marshaller.
            InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_SetFeature_0_const_std_string_ref__1_const_std_string_ref_(
				Conversion.ToHandle(this),
				node,
				value
			);
			resultException.ThrowIfError();
		}

		public override string ToString()
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Unlike the default object.ToString, this throws on a disposed wrapper, so formatting
            // or logging such an instance raises ObjectDisposedException.
            InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_ToString_(
				Conversion.ToHandle(this),
				out IntPtr resultInstance
			);
			resultException.ThrowIfError();
			return Conversion.GetString(resultInstance);
		}

		public object GetOwner()
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The owner arrives as an InteropVariant, and Conversion.GetObject turns it into
            // whatever managed object the variant holds, typed only as object.
            InstanceData resultException = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetOwner_const_(
				Conversion.ToHandle(this),
				out InteropVariant resultInstance
			);
			resultException.ThrowIfError();
			return Conversion.GetObject(resultInstance);
		}

		public override int GetHashCode()
		{
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Hashes the native address, so wrappers around the same native object share a hash
            // code.
            return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Equality compares native addresses, so only a wrapper of this type at this address
		/// counts as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
            if (!(obj is ImagingDeviceAccessImagingDevice other))
            {
                return false;
            }

            // GetHashCode runs on both sides first, so Equals throws when either wrapper's handle
            // is null.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		public static bool operator ==(ImagingDeviceAccessImagingDevice a, ImagingDeviceAccessImagingDevice b)
		{
            // Null equals only null; for a non-null a, Equals decides, and it returns false for a
            // null b because the type check fails.
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }

            return a.Equals(b);
		}

		public static bool operator !=(ImagingDeviceAccessImagingDevice a, ImagingDeviceAccessImagingDevice b)
		{
            return !(a == b);
		}

		/// <summary>
		/// Declares the native entry points; each takes the instance pointer first, returns an
		/// InstanceData error record and hands any result back through an out parameter.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_Construct_(
				out InstanceData _OutResult_
			);

			/// <summary>
			/// LPStr marshals each managed string as a null-terminated ANSI copy that lasts for the
			/// duration of the call.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_ExecuteCommand_0_const_std_string_ref_(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPStr)] string node
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetAvailableFeatures_0_const_std_string_ref_const_(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPStr)] string category,
				out InstanceData _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetComment_0_const_std_string_ref_const_(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPStr)] string feature,
				out IntPtr _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetFeature_0_const_std_string_ref_const_(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPStr)] string node,
				out IntPtr _OutResult_
			);

			/// <summary>
			/// The enum is passed through as its underlying integer with no conversion.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetFeatureType_0_const_std_string_ref_const_(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPStr)] string feature,
				out CustomPropertyTypeConstants _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetValidEnumValues_0_const_std_string_ref_const_(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPStr)] string feature,
				out InstanceData _OutResult_
			);

			/// <summary>
			/// I1 matches a one-byte native bool; the default four-byte Windows BOOL would read the
			/// wrong width.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_IsReadable_0_const_std_string_ref_const_(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPStr)] string feature,
				[MarshalAs(UnmanagedType.I1)] out bool _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_IsReserved_0_const_std_string_ref_const_(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPStr)] string feature,
				[MarshalAs(UnmanagedType.I1)] out bool _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_IsWriteable_0_const_std_string_ref_const_(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPStr)] string feature,
				[MarshalAs(UnmanagedType.I1)] out bool _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_SetFeature_0_const_std_string_ref__1_const_std_string_ref_(
				IntPtr instance,
				[MarshalAs(UnmanagedType.LPStr)] string node,
				[MarshalAs(UnmanagedType.LPStr)] string value
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_ToString_(
				IntPtr instance,
				out IntPtr _OutResult_
			);

            /// <summary>
            /// The owner comes back as a variant struct, not as an InstanceData handle like the
            /// collection results.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll")]
            internal static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_ImagingDeviceAccessImagingDevice_GetOwner_const_(
				IntPtr instance,
				out InteropVariant _OutResult_
			);
		}
	}
}
