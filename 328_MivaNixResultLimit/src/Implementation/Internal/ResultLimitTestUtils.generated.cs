/*
 * Exposes static helpers that create result-limit objects on the native side and then change them
 * from managed code. Each helper forwards to one entry point of a native library, declared in the
 * nested InteropSupport class. Every call follows the same path. Arguments are turned into handles
 * or interop variants, and the native function returns an InstanceData status. ThrowIfError is
 * called on that status before any out value is read, and the out value is then wrapped with
 * Conversion.GetObject or Conversion.GetString. The Append and Modify helpers work on an object
 * the caller already has, so a factory call comes first.
 */
using System;
using Cognex.Rbbt.Interop;

namespace MivaNix.ResultLimit.Implementation.Internal
{
	/// <summary>
	/// generated
	/// </summary>
	public sealed class ResultLimitTestUtils : ObjectBase, Cognex.Rbbt.IObject
	{
		/// <summary>
		/// Native handle stored once by the internal constructor. ToString and GetHashCode treat a
		/// null value as disposed and throw ObjectDisposedException.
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
		/// Internal, so only code in this assembly that already holds a handle can create an
		/// instance; the handle is stored as given, with no null check.
		/// </summary>
		internal ResultLimitTestUtils(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary>
		/// Builds a new result object natively and wraps the returned instance data as a managed
		/// ResultLimitResult; the status is checked before the out value is touched.
		/// </summary>
		public static MivaNix.ResultLimit.ResultLimitResult ResultFactory()
		{
			Cognex.Rbbt.Interop.InstanceData rv = InteropSupport.MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultFactory_(out var _OutResult_);
			rv.ThrowIfError();
			return Conversion.GetObject<MivaNix.ResultLimit.ResultLimitResult>(_OutResult_);
		}
		/// <summary>
		/// Passes name, a marshaled copy of value, and the handle of target to the native modify
		/// routine; the native signature takes target by reference, so the change happens in place
		/// rather than returning a new object.
		/// </summary>
		public static void ResultModify(
			string name,
			object value,
			MivaNix.ResultLimit.ResultLimitResult target)
		{
			Cognex.Rbbt.Interop.InteropVariant _MarshaledValue_ = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(value);
			Cognex.Rbbt.Interop.InstanceData rv = InteropSupport.MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultModify_0_const_std_string_ref__1_rttr_variant_2_MivaNix_ResultLimit_ResultLimitResult_ref_(
				name,
				_MarshaledValue_,
				Conversion.ToHandle(target));
			rv.ThrowIfError();
			// The variant has to stay allocated until the native call that reads it has returned,
			// so freeing it must come after that call and not before it.
			Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(_MarshaledValue_);
		}
		/// <summary>
		/// Same pattern as ResultFactory, but the wrapped result is a read-only collection of
		/// results that the Append and Modify helpers below can then fill or alter.
		/// </summary>
		public static MivaNix.ResultLimit.ResultLimitResultReadOnlyCollection ResultReadOnlyCollectionFactory()
		{
			Cognex.Rbbt.Interop.InstanceData rv = InteropSupport.MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultReadOnlyCollectionFactory_(out var _OutResult_);
			rv.ThrowIfError();
			return Conversion.GetObject<MivaNix.ResultLimit.ResultLimitResultReadOnlyCollection>(_OutResult_);
		}
		/// <summary>
		/// Both objects go across as handles. The native signature takes src as a shared pointer
		/// and dst by reference, so dst is extended in place and src is shared with it, not
		/// consumed.
		/// </summary>
		public static void ResultReadOnlyCollectionAppend(
			MivaNix.ResultLimit.ResultLimitResult src,
			MivaNix.ResultLimit.ResultLimitResultReadOnlyCollection dst)
		{
			Cognex.Rbbt.Interop.InstanceData rv = InteropSupport.MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultReadOnlyCollectionAppend_0_std_shared_ptr_MivaNix_ResultLimit_ResultLimitResult__1_MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ref_(
				Conversion.ToHandle(src),
				Conversion.ToHandle(dst));
			rv.ThrowIfError();
		}
		/// <summary>
		/// Mirrors ResultModify for a collection: value is marshaled to a variant, target is passed
		/// by handle, and the variant is released after the status check.
		/// </summary>
		public static void ResultReadOnlyCollectionModify(
			string name,
			object value,
			MivaNix.ResultLimit.ResultLimitResultReadOnlyCollection target)
		{
			Cognex.Rbbt.Interop.InteropVariant _MarshaledValue_ = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(value);
			Cognex.Rbbt.Interop.InstanceData rv = InteropSupport.MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultReadOnlyCollectionModify_0_const_std_string_ref__1_rttr_variant_2_MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ref_(
				name,
				_MarshaledValue_,
				Conversion.ToHandle(target));
			rv.ThrowIfError();
			Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(_MarshaledValue_);
		}
		public static MivaNix.ResultLimit.ResultLimitToolToleranceStatusReadOnlyCollection ToolToleranceStatusReadOnlyCollectionFactory()
		{
			Cognex.Rbbt.Interop.InstanceData rv = InteropSupport.MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ToolToleranceStatusReadOnlyCollectionFactory_(out var _OutResult_);
			rv.ThrowIfError();
			return Conversion.GetObject<MivaNix.ResultLimit.ResultLimitToolToleranceStatusReadOnlyCollection>(_OutResult_);
		}
		/// <summary>
		/// Unlike the other append, src is an enum value passed directly by value, so no handle
		/// conversion is needed for it.
		/// </summary>
		public static void ToolToleranceStatusReadOnlyCollectionAppend(
			MivaNix.ResultLimit.ResultLimitToolToleranceStatusConstants src,
			MivaNix.ResultLimit.ResultLimitToolToleranceStatusReadOnlyCollection dst)
		{
			Cognex.Rbbt.Interop.InstanceData rv = InteropSupport.MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ToolToleranceStatusReadOnlyCollectionAppend_0_MivaNix_ResultLimit_ResultLimitToolToleranceStatusConstants_1_MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_ref_(
				src,
				Conversion.ToHandle(dst));
			rv.ThrowIfError();
		}
		/// <summary>
		/// A missing handle throws ObjectDisposedException. Otherwise the native side builds the
		/// text, and Conversion.GetString reads it from the returned pointer once the status has
		/// passed.
		/// </summary>
		public override string ToString()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData rv = InteropSupport.MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ToString_(Conversion.ToHandle(this), out var _OutResult_);
			rv.ThrowIfError();
			return Conversion.GetString(_OutResult_);
		}

		//
		// GetHashCode(), Equals(), tests
		//
		public override int GetHashCode()
		{
			// The hash is taken from the native address, so two wrappers over the same native
			// object hash alike; a null handle throws instead of producing a hash.
			if (Handle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			return Handle.Address.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// A null obj or an object of another type gives false. If either handle is null, the
			// GetHashCode calls below throw ObjectDisposedException, so comparing a disposed
			// wrapper throws instead of returning false.
			if (!(obj is ResultLimitTestUtils other))
			{
				return false;
			}
			// Equality compares the hash codes and native addresses of both objects.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}
		/// <summary>
		/// Casting to object avoids calling this operator again. Two nulls are equal, and a null is
		/// never equal to a non-null. Otherwise Equals decides, and it returns false when b is
		/// null.
		/// </summary>
		public static bool operator ==(ResultLimitTestUtils a, ResultLimitTestUtils b)
		{
			if ((object)a == null)
			{
				return ((object)b == null);
			}
			return a.Equals(b);
		}
		/// <summary>
		/// Defined as the exact negation of ==, so the null handling and the disposed-handle
		/// exceptions are the same for both operators.
		/// </summary>
		public static bool operator !=(ResultLimitTestUtils a, ResultLimitTestUtils b)
		{
			return !(a == b);
		}
		/// <summary>
		/// Holds one DllImport declaration per native entry point. Each returns InstanceData as its
		/// status, passes objects as IntPtr handles and marshals name strings as UTF-8.
		/// </summary>
		private class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.ResultLimit.ffi.dll", EntryPoint = "MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultFactory_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultFactory_([System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ResultLimit.ffi.dll", EntryPoint = "MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultModify_0_const_std_string_ref__1_rttr_variant_2_MivaNix_ResultLimit_ResultLimitResult_ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultModify_0_const_std_string_ref__1_rttr_variant_2_MivaNix_ResultLimit_ResultLimitResult_ref_([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string name, Cognex.Rbbt.Interop.InteropVariant value, System.IntPtr target);

			[System.Runtime.InteropServices.DllImport("MivaNix.ResultLimit.ffi.dll", EntryPoint = "MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultReadOnlyCollectionFactory_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultReadOnlyCollectionFactory_([System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ResultLimit.ffi.dll", EntryPoint = "MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultReadOnlyCollectionAppend_0_std_shared_ptr_MivaNix_ResultLimit_ResultLimitResult__1_MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultReadOnlyCollectionAppend_0_std_shared_ptr_MivaNix_ResultLimit_ResultLimitResult__1_MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ref_(System.IntPtr src, System.IntPtr dst);

			[System.Runtime.InteropServices.DllImport("MivaNix.ResultLimit.ffi.dll", EntryPoint = "MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultReadOnlyCollectionModify_0_const_std_string_ref__1_rttr_variant_2_MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ResultReadOnlyCollectionModify_0_const_std_string_ref__1_rttr_variant_2_MivaNix_ResultLimit_ResultLimitResultReadOnlyCollection_ref_([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string name, Cognex.Rbbt.Interop.InteropVariant value, System.IntPtr target);

			[System.Runtime.InteropServices.DllImport("MivaNix.ResultLimit.ffi.dll", EntryPoint = "MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ToolToleranceStatusReadOnlyCollectionFactory_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ToolToleranceStatusReadOnlyCollectionFactory_([System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ResultLimit.ffi.dll", EntryPoint = "MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ToolToleranceStatusReadOnlyCollectionAppend_0_MivaNix_ResultLimit_ResultLimitToolToleranceStatusConstants_1_MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_ref_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ToolToleranceStatusReadOnlyCollectionAppend_0_MivaNix_ResultLimit_ResultLimitToolToleranceStatusConstants_1_MivaNix_ResultLimit_ResultLimitToolToleranceStatusReadOnlyCollection_ref_(MivaNix.ResultLimit.ResultLimitToolToleranceStatusConstants src, System.IntPtr dst);

			/// <summary>
			/// Unlike the factories, the out value here is a raw IntPtr and not InstanceData, which
			/// is why ToString reads it with Conversion.GetString.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ResultLimit.ffi.dll", EntryPoint = "MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ToString_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ResultLimit_Implementation_Internal_ResultLimitTestUtils_ToString_(System.IntPtr instance, [System.Runtime.InteropServices.Out] out System.IntPtr _OutResult_);
		}
	}
}
