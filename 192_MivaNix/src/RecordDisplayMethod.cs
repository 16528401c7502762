using System;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
	/// <summary>
	/// Specifies the relationship between a task's addition space and its parent addition space, where one exists.
	/// This has no effect if the task has no parent addition space.
	///  </summary>
	public sealed class RecordDisplayMethod : MivaNix.ShareableBase, Cognex.Rbbt.IObject
	{
		Cognex.Rbbt.Interop.InteropHandle _interopHandle;

		/// <summary>
		/// The instance that provides access to this class's properties, methods, and events. Used by the rbbt framework; not intended for regular user code.
		/// </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get { return _interopHandle; }
		}

		/// <summary>
		/// Native entry points in the companion library. Each returns a status that must be checked
		/// with ThrowIfError before the out value is used.
		/// </summary>
		private static class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordDisplayMethod_Construct_0_const_std_string_ref__1_const_std_string_ref__2_std_shared_ptr_MivaNix_ITransform2D_([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String addSpaceParentName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String addSpaceChildName, System.IntPtr addSpaceParentFromChildTransform, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordDisplayMethod_Get_AddSpaceParentName(System.IntPtr instance, out System.IntPtr _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordDisplayMethod_Get_AddSpaceChildName(System.IntPtr instance, out System.IntPtr _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordDisplayMethod_Get_AddSpaceParentFromChildTransform(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordDisplayMethod_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordDisplayMethod_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="MivaNix.RecordDisplayMethod"/> class.
		///  </summary>
		public RecordDisplayMethod(System.String addSpaceParentName, System.String addSpaceChildName, MivaNix.ITransform2D addSpaceParentFromChildTransform)
		{
			Cognex.Rbbt.Interop.InstanceData _result;
			Cognex.Rbbt.Interop.InstanceData _createdHandle;

			// The transform is passed as a native handle, with the two names marshalled as UTF-8.
			// The call's status result is checked before the out handle is wrapped, so a failed
			// construction throws and never stores a handle.
			_result = InteropSupport.MivaNix_RecordDisplayMethod_Construct_0_const_std_string_ref__1_const_std_string_ref__2_std_shared_ptr_MivaNix_ITransform2D_(addSpaceParentName, addSpaceChildName, ((System.IntPtr)Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)addSpaceParentFromChildTransform)), out _createdHandle);
			_result.ThrowIfError();
			// The wrapper keeps this handle for its lifetime; every member reads the native object
			// through it.
			_interopHandle = new InteropHandle(_createdHandle);
		}

		/// <summary>
		/// Wraps a handle obtained elsewhere without a native call; the caller must pass a handle
		/// to a native object of this type.
		/// </summary>
		internal RecordDisplayMethod(InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary>
		/// The name of the addition space in the parent object to which the child's get and set functions
		/// will be applied.  This addition space should bear some relationship to the addition
		/// space of the parent with whom it will be matching; otherwise, it will never be processed.
		///  </summary>
		/// <returns>The value.</returns>
		public System.String AddSpaceParentName
		{
			get
			{
				// A null handle is treated as disposed; every member checks it before passing this
				// instance to native code.
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _result;
				System.IntPtr p0;
				_result = InteropSupport.MivaNix_RecordDisplayMethod_Get_AddSpaceParentName(((System.IntPtr)Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out p0);
				_result.ThrowIfError();
				// The native string pointer is converted to a managed string only after the status
				// check, so a failed call never reads p0.
				return Cognex.Rbbt.Interop.Conversion.GetString(p0);
			}
		}

		/// <summary>
		/// The name of the addition space in the task owning this <see cref="MivaNix.RecordDisplayMethod"/> to
		/// which the parent's get and set functions will be applied.
		///  </summary>
		/// <returns>The value.</returns>
		public System.String AddSpaceChildName
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _result;
				System.IntPtr p0;
				_result = InteropSupport.MivaNix_RecordDisplayMethod_Get_AddSpaceChildName(((System.IntPtr)Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out p0);
				_result.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetString(p0);
			}
		}

		/// <summary>
		/// Specifies the relationship between the parent and child addition spaces. If this function is not
		/// called and a parent task exists, the transform will default to the identity, implying that the child's addition
		/// space is identical to the parent's addition space. This has no effect if the task has no parent addition space.
		/// If not null, the transform is constrained to one that takes the child addition space to the
		/// parent addition space. This constraint only applies to the case where the addition space transform is being retrieved
		/// using the ProcessingRecord.GetAdditionSpaceTransform method; no constraint is placed on the transform in this class
		/// or when using the <see cref="MivaNix.Tool.Record.ProcessingRecord.SetAdditionSpaceTransform"/> method.
		///  </summary>
		/// <returns>The value.</returns>
		public MivaNix.ITransform2D AddSpaceParentFromChildTransform
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _result;
				Cognex.Rbbt.Interop.InstanceData _createdHandle;
				_result = InteropSupport.MivaNix_RecordDisplayMethod_Get_AddSpaceParentFromChildTransform(((System.IntPtr)Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _createdHandle);
				_result.ThrowIfError();
				// The native call yields a fresh handle, which is wrapped as an ITransform2D; each
				// read can produce a new managed wrapper.
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITransform2D>(_createdHandle);
			}
		}

		/// <summary>
		/// Returns a <see cref="MivaNix.Meta.TypeMeta"/> for this instance.
		///  </summary>
		/// <returns>
		/// The <see cref="MivaNix.Meta.TypeMeta"/> for this instance.
		/// </returns>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _result;
			Cognex.Rbbt.Interop.InstanceData _createdHandle;
			_result = InteropSupport.MivaNix_RecordDisplayMethod_GetTypeMeta_const_(((System.IntPtr)Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _createdHandle);
			_result.ThrowIfError();
			// The type metadata is returned as a managed wrapper over the handle produced by the
			// native call.
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_createdHandle);
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
		///  </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
		/// </returns>
		public override System.String ToString()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _result;
			System.IntPtr p0;
			// Even the text form needs the native object, so ToString throws on a disposed
			// instance instead of falling back to a default string.
			_result = InteropSupport.MivaNix_RecordDisplayMethod_ToString_(((System.IntPtr)Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out p0);
			_result.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(p0);
		}
		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="GetHashCode"/> is suitable for use in hashing algorithms and data structures such as a hash table.
		///  </summary>
		/// <returns>
		/// A hash code for the current <see cref="MivaNix.RecordDisplayMethod"/>.
		/// </returns>
		public override System.Int32 GetHashCode()
		{
			// Unlike the other members, this goes through the Handle property, which returns the
			// same field, so a null handle throws here too and a disposed instance cannot be
			// hashed or compared.
			if (Handle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// The hash comes from the native address, not from the space names or transform, so
			// two instances built with identical arguments hash differently unless they share one
			// native object.
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="MivaNix.RecordDisplayMethod"/>.
		///  </summary>
		/// <param name="obj">
		/// The <see cref="System.Object"/> to compare with the current <see cref="MivaNix.RecordDisplayMethod"/>.
		/// </param>
		/// <returns>
		/// true if the specified <see cref="System.Object"/> is equal to the current <see cref="MivaNix.RecordDisplayMethod"/>;
		/// otherwise, false.
		/// </returns>
		public override System.Boolean Equals(System.Object obj)
		{
			if (!(obj is RecordDisplayMethod other))
			{
				return false;
			}

			// Equality compares hash codes, which are the handle address hashed, and the
			// addresses, so two wrappers over the same native object compare equal. If the current
			// instance has a null handle, GetHashCode throws rather than this returning false.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Determines whether the specified <see cref="MivaNix.RecordDisplayMethod"/> instances are considered equal.
		///  </summary>
		/// <param name="a">
		/// The first <see cref="MivaNix.RecordDisplayMethod"/> to compare.
		/// </param>
		/// <param name="b">
		/// The second <see cref="MivaNix.RecordDisplayMethod"/> to compare.
		/// </param>
		/// <returns>
		/// true if <paramref name="a"/> is considered equal to <paramref name="b"/>;
		/// otherwise, false.
		/// </returns>
		public static bool operator ==(RecordDisplayMethod a, RecordDisplayMethod b)
		{
			// The cast to object prevents this check from calling the overloaded == operator
			// recursively. Two null references are equal; a null on the left only equals a null on
			// the right.
			if (((object)a) == null)
			{
				return ((object)b) == null;
			}

			// A null right-hand side reaches Equals, which returns false without touching the
			// handle.
			return a.Equals(b);
		}

		/// <summary>
		/// Determines whether the specified <see cref="MivaNix.RecordDisplayMethod"/> instances are not considered equal.
		///  </summary>
		/// <param name="a">
		/// The first <see cref="MivaNix.RecordDisplayMethod"/> to compare.
		/// </param>
		/// <param name="b">
		/// The second <see cref="MivaNix.RecordDisplayMethod"/> to compare.
		/// </param>
		/// <returns>
		/// true if <paramref name="a"/> is not considered equal to <paramref name="b"/>;
		/// otherwise, false.
		/// </returns>
		public static bool operator !=(RecordDisplayMethod a, RecordDisplayMethod b)
		{
			// Defined through == so the two operators can never disagree.
			return !(a == b);
		}
	}
}
