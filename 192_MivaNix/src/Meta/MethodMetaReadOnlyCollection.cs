using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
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
	 * Wraps a collection of MethodMetaPtr objects into a read only collection.
	 * </p>
	 * <p>
	 * All methods can throw InteropException. The Message property on
	 * the InteropException will be set with more information about the
	 * cause of the problem.
	 * </p>
	 * </remarks>
	 */
	public sealed class MethodMetaReadOnlyCollection : ReadOnlyCollectionOfMethodMetaPtr, IObject
	{
		/// <summary>
		/// Native entry points for the collection. Each returns an InstanceData status that the
		/// caller must pass to ThrowIfError before it reads the out value.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_MethodMetaReadOnlyCollection_Construct_(out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_MethodMetaReadOnlyCollection_Get_Count(IntPtr instance, out int _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_MethodMetaReadOnlyCollection_Item_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Meta_MethodMetaReadOnlyCollection_ToString_(IntPtr instance, out IntPtr _OutResult_);
		}

		/**
		 * <summary>
		 * <b>Interop Support</b>
		 * </summary>															
		 */
		internal class DebugView
		{
			/// <summary>
			/// This can be null. Items then returns an empty array, so the debugger view never
			/// throws.
			/// </summary>
			private System.Collections.Generic.IEnumerable<MethodMeta> _target;

			/**
			 * <summary>
			 * <b>Interop Support</b>
			 * </summary>															
			 */
			public DebugView(System.Collections.Generic.IEnumerable<MethodMeta> t)
			{
				_target = t;
			}

			/**
			 * <summary>
			 * <b>Interop Support</b>
			 * </summary>															
			 */
			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			public MethodMeta[] Items
			{
				get
				{
					if(_target != null)
						return _target.ToArray();
					else
						return new MethodMeta[0];
				}
			}
		}

		/// <summary>
		/// This is null when the instance was built from a null handle. Every member checks it and
		/// throws ObjectDisposedException rather than pass a null handle to native code.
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
		public MethodMetaReadOnlyCollection()
		{
			InstanceData objectData;
			// The native side creates the collection and reports failure through the returned
			// status. The handle is only wrapped after ThrowIfError succeeds, so a failed
			// construction leaves no half-built object.
			var result = InteropSupport.MivaNix_Meta_MethodMetaReadOnlyCollection_Construct_(out objectData);
			result.ThrowIfError();
			_interopHandle = new InteropHandle(objectData);
		}

		/**
		 * <summary>
		 * <b>Interop Support</b>
		 * </summary>															
		 */
		internal MethodMetaReadOnlyCollection(InteropHandle handle)
		{
			// The handle comes from the interop layer and is not reference-counted here. It must
			// not outlive library shutdown.
			_interopHandle = handle;
		}

		public override int Count
		{
			get
			{
				if(_interopHandle == null)
					throw new System.ObjectDisposedException("Handle");

				int _cs_out_result_;
				// Count is read from native code on every access, so callers that loop should
				// cache it, as CopyTo and GetEnumerator do.
				var _cs_result_ = InteropSupport.MivaNix_Meta_MethodMetaReadOnlyCollection_Get_Count(Conversion.ToHandle(this), out _cs_out_result_);
				_cs_result_.ThrowIfError();
				return _cs_out_result_;
			}
		}

		public override MethodMeta GetItem(int index)
		{
			if(_interopHandle == null)
				throw new System.ObjectDisposedException("Handle");

			InstanceData _cs_out_result_;
			// Index bounds are left to the native call. An out-of-range index comes back as an
			// error status and is thrown by ThrowIfError, not as ArgumentOutOfRangeException.
			var _cs_result_ = InteropSupport.MivaNix_Meta_MethodMetaReadOnlyCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _cs_out_result_);
			_cs_result_.ThrowIfError();
			return Conversion.GetObject<MethodMeta>(_cs_out_result_);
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
			var _cs_result_ = InteropSupport.MivaNix_Meta_MethodMetaReadOnlyCollection_ToString_(Conversion.ToHandle(this), out _cs_out_result_);
			_cs_result_.ThrowIfError();
			return Conversion.GetString(_cs_out_result_);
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

			// Equality and hashing are based on the native address. Two wrappers around the same
			// native object hash alike.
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

			// Only another collection wrapping the same native address counts as equal. It also
			// throws ObjectDisposedException when either instance has no handle.
			var other = obj as MethodMetaReadOnlyCollection;
			if((object)other == null)
				return false;
			if(Handle == null || other.Handle == null)
				throw new System.ObjectDisposedException("Handle");
			return Handle.Address.Equals(other.Handle.Address);
		}

		/**
		 * <summary>
		 * <b>Interop Support</b>
		 * </summary>															
		 */
		public static bool operator ==(MethodMetaReadOnlyCollection a, MethodMetaReadOnlyCollection b)
		{
			// The casts to object avoid calling this operator again. Two nulls are equal, and null
			// never equals a non-null instance.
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
		public static bool operator !=(MethodMetaReadOnlyCollection a, MethodMetaReadOnlyCollection b)
		{
			return !(a == b);
		}

		/**
		 * <summary>
		 * Copies the elements of the <see cref="T:System.Collections.ICollection"></see> to an <see cref="T:System.Array"></see>, starting at a particular <see cref="T:System.Array"></see> index.
		 * </summary>
		 * <param name="array">
		 * The one-dimensional <see cref="T:System.Array"></see> that is the destination of the elements copied from <see cref="T:System.Collections.ICollection"></see>. The <see cref="T:System.Array"></see> must have zero-based indexing.
		 * </param>
		 * <param name="arrayIndex">
		 * The zero-based index in <paramref name="array"></paramref> at which copying begins.
		 * </param>
		 * 
		 */
		public override void CopyTo(MethodMeta[] array, int arrayIndex)
		{
			if(array == null)
				throw new System.ArgumentNullException("array");
			if(arrayIndex < 0 || arrayIndex > array.Length)
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			// Free space is checked against Count before any copying. For example, with an array
			// length of 5, an arrayIndex of 3 and a Count of 3, 5 - 3 = 2 < 3, so this throws and
			// nothing is written.
			if(array.Length - arrayIndex < Count)
				throw new System.ArgumentOutOfRangeException("arrayIndex");

			// Count is read again here, so it is queried from native code twice. If it grew in
			// between, the loop could write past the checked space.
			int count = Count;
			for(int i = 0; i < count; ++i)
				array[arrayIndex + i] = this.GetItem(i);
		}

		public override System.Collections.Generic.IEnumerator<MethodMeta> GetEnumerator()
		{
			// Count is taken once when enumeration starts. Items are fetched lazily, one native
			// call per step.
			int count = Count;
			for(int i = 0; i < count; ++i)
				yield return this.GetItem(i);
		}

		public override MethodMeta this[int index]
		{
			get
			{
				return GetItem(index);
			}
		}
	}
}
