using System;
using System.Runtime.InteropServices;

using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Meta.Implementation;

namespace MivaNix.Meta
{
	/**
	 * <remarks>
	 * ------------------------------------------------------------------------
	 * <b>This class is not sharable and does not manage a reference count. It 
	 * must not exist or be used while the library is being shutdown.</b>
	 * ------------------------------------------------------------------------
	 * <p>
	 * All methods can throw InteropException. The Message property on
	 * the InteropException will be set with more information about the
	 * cause of the problem.
	 * </p>
	 * </remarks>
	 */
	public sealed class PropertyMeta : ShareableBase, IPropertyMeta, IMemberMeta
	{
		/// <summary>
		/// Native entry points for property metadata. Boolean outs are marshalled as one byte (I1),
		/// matching a native bool rather than the default four-byte Win32 BOOL.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsClass(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsConstructor(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsEnum(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsFake(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsInterface(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsMethod(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsParameter(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsProperty(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsStatic(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_IsType(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_Name(IntPtr instance, out IntPtr _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_Get_PropertyType(IntPtr instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_FormatNameForPath_(IntPtr instance, out IntPtr _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_GetDeclaringType_const_(IntPtr instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_GetValue_0_const_rttr_variant_ref_const_(IntPtr instance, InteropVariant subject, out InteropVariant _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_SetValue_0_const_rttr_variant_ref__1_const_rttr_variant_ref_(IntPtr instance, InteropVariant subject, InteropVariant value);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_ToString_(IntPtr instance, out IntPtr _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_PropertyMeta_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
		}

		/// <summary>
		/// This is null when the wrapper was built from a null handle. Every member throws
		/// ObjectDisposedException before it makes any native call.
		/// </summary>
		private InteropHandle _interopHandle;
		/**
		 * <summary>
		 * <b>Interop Support</b>
		 * </summary>															
		 */
		public override IInteropHandle Handle
		{
			get
			{
				return _interopHandle;
			}
		}

		/**
		 * <summary>
		 * <b>Interop Support</b>
		 * </summary>															
		 */
		internal PropertyMeta(InteropHandle handle)
		{
			// The handle is supplied by the interop layer. This wrapper only stores it.
			_interopHandle = handle;
		}

		/**
		 * <summary>
		 * Returns true if this property is of class type.
		 * </summary>
		 * 
		 */
		public bool IsClass
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsClass(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns true if this constructor is the constructor of a type.
		 * </summary>
		 * 
		 */
		public bool IsConstructor
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsConstructor(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns true if this property is of enumerator type.
		 * </summary>
		 * 
		 */
		public bool IsEnum
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsEnum(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns true if this property is a fake.
		 * </summary>
		 * 
		 */
		public bool IsFake
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsFake(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns true if this property is of interface type.
		 * </summary>
		 * 
		 */
		public bool IsInterface
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsInterface(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns true if this property represents a method.
		 * </summary>
		 * 
		 */
		public bool IsMethod
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsMethod(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns true if this property is a parameter.
		 * </summary>
		 * 
		 */
		public bool IsParameter
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsParameter(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns true if this property is a real property.
		 * </summary>
		 * 
		 */
		public bool IsProperty
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsProperty(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns true if this property is READ_ONLY.
		 * </summary>
		 * 
		 */
		public bool IsReadOnly
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsReadOnly(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns true if this property is static.
		 * </summary>
		 * 
		 */
		public bool IsStatic
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsStatic(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns true if this property is a type  itself.
		 * </summary>
		 * 
		 */
		public bool IsType
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				bool _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_IsType(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		/**
		 * <summary>
		 * Returns the name of this property.
		 * </summary>
		 * 
		 */
		public string Name
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				IntPtr _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_Name(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				// The native string pointer is turned into a managed string by
				// Conversion.GetString.
				return Conversion.GetString(_cs_out_result_);
			}
		}

		/**
		 * <summary>
		 * Returns the type object for the type of this property.
		 * </summary>
		 * 
		 */
		public TypeMeta PropertyType
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				InstanceData _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_Get_PropertyType(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				// The returned InstanceData is wrapped as a TypeMeta by Conversion.GetObject.
				return Conversion.GetObject<TypeMeta>(_cs_out_result_);
			}
		}

		/**
		 * <summary>
		 * Returns a string suitable for use as an element of a property path.
		 * This member is used to format names that contain delimiting characters.
		 * The path parser can then avoid those characters as delimiters.
		 * </summary>
		 */
		public string FormatNameForPath()
		{
			if(_interopHandle == null)
				throw new System.ObjectDisposedException("Handle");

			IntPtr _cs_out_result_;
			// The name is formatted natively so that delimiting characters in it are not taken as
			// path separators by the path parser.
			var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_FormatNameForPath_(Conversion.ToHandle(this), out _cs_out_result_);
			_cs_result_.ThrowIfError();
			return Conversion.GetString(_cs_out_result_);
		}

		/**
		 * <summary>
		 * Returns the declaring object. For example, the declaring type of
		 * a string subtype would return a <see cref="T:TypeMeta"></see>
         * object for the string subtype's declaring type.
		 * </summary>
		 * <returns>
		 * The declaring type of this member.
		 * </returns>
		 * 
		 */
		public IMemberMeta GetDeclaringType()
		{
			if(_interopHandle == null)
				throw new System.ObjectDisposedException("Handle");

			InstanceData _cs_out_result_;
			var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_GetDeclaringType_const_(Conversion.ToHandle(this), out _cs_out_result_);
			_cs_result_.ThrowIfError();
			// The result is typed as IMemberMeta, so callers must cast it to reach
			// TypeMeta-specific members.
			return Conversion.GetObject<IMemberMeta>(_cs_out_result_);
		}

		/**
		 * <summary>
		 * Returns the value associated with the given <paramref
		 * name="subject"></paramref> object.
		 * </summary>
		 * <param name="subject">
		 * The subject object whose property value is to be returned.
		 * </param>
		 * <returns>
		 * Value of the property.
		 * </returns>
		 * 
		 * 
		 */
		public object GetValue(object subject)
		{
			// The subject is converted before the disposed check. The finally block frees subject_i
			// on every path.
			var subject_i = Conversion.ToInteropVariant(subject);
			try
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				InteropVariant _cs_out_result_;
				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_GetValue_0_const_rttr_variant_ref_const_(Conversion.ToHandle(this), subject_i, out _cs_out_result_);
				// A native error status throws here; the finally block still frees the subject.
				_cs_result_.ThrowIfError();
				// The result variant is handed to GetObject, not freed here.
				return Conversion.GetObject(_cs_out_result_);
			}
			finally
			{
				// The subject variant is released only after the native call has finished with it.
				Conversion.FreeInteropVariant(subject_i);
			}
		}

		/**
		 * <summary>
		 * Sets the given value to the property of the given <paramref
		 * name="subject"></paramref> object.
		 * </summary>
		 * <param name="subject">
		 * The subject object whose property value is to be set.
		 * </param>
		 * <param name="value">
		 * The value to be set to the property.
		 * </param>
		 * <remarks>
		 * <exception cref="T:System.Exception.InteropException"></exception>
		 * </remarks>
		 */
		public void SetValue(object subject, object value)
		{
			// Both variants are built before the disposed check. The finally block frees them on
			// every path.
			var subject_i = Conversion.ToInteropVariant(subject);
			var value_i = Conversion.ToInteropVariant(value);
			try
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_SetValue_0_const_rttr_variant_ref__1_const_rttr_variant_ref_(Conversion.ToHandle(this), subject_i, value_i);
				// A failed set throws here; the finally block still frees both variants.
				_cs_result_.ThrowIfError();
			}
			finally
			{
				// Both input variants are released once the native setter has returned.
				Conversion.FreeInteropVariant(subject_i);
				Conversion.FreeInteropVariant(value_i);
			}
		}

		/**
		 * <summary>
		 * <b>Interop Support</b>
		 * </summary>															
		 */
		public override string ToString()
		{
			if(_interopHandle == null)
				throw new System.ObjectDisposedException("Handle");

			IntPtr _cs_out_result_;
			var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_ToString_(Conversion.ToHandle(this), out _cs_out_result_);
			_cs_result_.ThrowIfError();
			return Conversion.GetString(_cs_out_result_);
		}

		public override TypeMeta GetTypeMeta()
		{
			if(_interopHandle == null)
				throw new System.ObjectDisposedException("Handle");

			InstanceData _cs_out_result_;
			var _cs_result_ = InteropSupport.MivaNix_Meta_PropertyMeta_GetTypeMeta_const_(Conversion.ToHandle(this), out _cs_out_result_);
			_cs_result_.ThrowIfError();
			// This returns the type metadata of this PropertyMeta object itself, which is separate
			// from PropertyType.
			return Conversion.GetObject<TypeMeta>(_cs_out_result_);
		}

		/**
		 * <summary>
		 * <b>Interop Support</b>
		 * </summary>															
		 */
		public override int GetHashCode()
		{
			if(Handle == null)
				throw new System.ObjectDisposedException("Handle");

			// The hash is based on the native address, which ties equality to native object
			// identity.
			return Handle.Address.GetHashCode();
		}

		/**
		 * <summary>
		 * <b>Interop Support</b>
		 * </summary>															
		 */
		public override bool Equals(object obj)
		{
			if(obj == null)
				return false;

			// Two wrappers are equal when they refer to the same native address. It also throws
			// ObjectDisposedException if this wrapper has no handle.
			if(Handle == null)
				throw new System.ObjectDisposedException("Handle");
			var other = obj as ShareableBase;
			if((object)other == null || other.Handle == null)
				return false;

			return Handle.Address.Equals(other.Handle.Address);
		}

		/**
		 * <summary>
		 * <b>Interop Support</b>
		 * </summary>															
		 */
		public static bool operator ==(PropertyMeta a, PropertyMeta b)
		{
			// The casts to object keep this operator from recursing. Two nulls compare equal.
			if((object)a == null)
				return (object)b == null;
			else
				return a.Equals(b);
		}

		/**
		 * <summary>
		 * <b>Interop Support</b>
		 * </summary>															
		 */
		public static bool operator !=(PropertyMeta a, PropertyMeta b)
		{
			return !(a == b);
		}
	}
}
