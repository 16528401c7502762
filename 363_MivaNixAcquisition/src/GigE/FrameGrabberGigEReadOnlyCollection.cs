/*
 * Exposes a native collection of frame grabbers as a read-only managed collection. Each member
 * checks that the handle is present and calls one exported function from
 * MivaNix.Acquisition.ffi.dll with that handle. ThrowIfError then raises any error record the call
 * returns, and only after that is the out value converted. No elements are cached: the indexer,
 * CopyTo and the enumerator all go through GetItem, so every element read is a fresh native call.
 * Equality and hashing use the native address, so two wrappers around one native object compare
 * equal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix.Acquisition.Implementation;

namespace MivaNix.Acquisition.GigE
{
	public sealed class FrameGrabberGigEReadOnlyCollection : ReadOnlyCollectionOfIFrameGrabberPtr, IObject
	{
		public override IInteropHandle Handle
		{
			get
			{
				return _interopHandle;
			}
		}

        /// <summary>
        /// Members treat a null handle as disposed and throw ObjectDisposedException before
        /// touching native code; the handle's address is also the identity used for equality.
        /// </summary>
        private InteropHandle _interopHandle;

        public FrameGrabberGigEReadOnlyCollection()
		{
			InstanceData resultInstance;
			// The native call returns an error record and the new instance separately; the handle
			// is only created after ThrowIfError passes, so a failed construct leaves no wrapper
			// state behind.
			InstanceData resultException = InteropSupport.MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Construct_(out resultInstance);
			resultException.ThrowIfError();
			_interopHandle = new InteropHandle(resultInstance);
		}

		/// <summary>
		/// Adopts an existing handle as given, without a native construct call.
		/// </summary>
		internal FrameGrabberGigEReadOnlyCollection(InteropHandle handle)
		{
            _interopHandle = handle;
		}

		public override int Count
		{
			get
			{
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Count is not stored: each read asks the native side, so a caller that needs one
                // stable value should read it once.
                InstanceData resultException = InteropSupport.MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Get_Count(
					Conversion.ToHandle(this),
					out int resultInstance
				);
				resultException.ThrowIfError();
				return resultInstance;
			}
		}

		public string Name
		{
			get
			{
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData resultException = InteropSupport.MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Get_Name(
					Conversion.ToHandle(this),
					out IntPtr resultInstance
				);
				resultException.ThrowIfError();
				// The native string comes back as a pointer and is turned into a managed string by
				// Conversion.GetString.
				return Conversion.GetString(resultInstance);
			}
		}

		public bool Initialized
		{
			get
			{
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData resultException = InteropSupport.MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Get_Initialized(
					Conversion.ToHandle(this),
					out bool resultInstance
				);
				resultException.ThrowIfError();
				return resultInstance;
			}
		}

		public string InitializationStatus
		{
			get
			{
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData resultException = InteropSupport.MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Get_InitializationStatus(
					Conversion.ToHandle(this),
					out IntPtr resultInstance
				);
				resultException.ThrowIfError();
				return Conversion.GetString(resultInstance);
			}
		}

		public override IFrameGrabber GetItem(int index)
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData resultInstance;
			// No range check is made here; the index goes unchanged to the native call, and any
			// error it reports is raised by ThrowIfError. The result arrives as instance data and
			// is wrapped as an IFrameGrabber by Conversion.GetObject.
			InstanceData resultException = InteropSupport.MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Item_0_int32_tconst_(
				Conversion.ToHandle(this),
				index,
				out resultInstance
			);
			resultException.ThrowIfError();
			return Conversion.GetObject<IFrameGrabber>(resultInstance);
		}

		public void Refresh()
		{
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData resultException = InteropSupport.MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Refresh_(
				Conversion.ToHandle(this)
			);
			resultException.ThrowIfError();
		}

		/// <summary>
		/// Hashing a wrapper whose handle is null throws instead of returning a value, so such a
		/// wrapper cannot be stored in a hash set or used as a dictionary key.
		/// </summary>
		public override int GetHashCode()
        { 
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            return Handle.Address.GetHashCode(); }

		public override bool Equals(object obj) 
		{ 
            if (!(obj is FrameGrabberGigEReadOnlyCollection other))
            {
                return false;
            }

            // The hash comparison is a cheap early reject before the addresses are compared;
            // because GetHashCode throws on a null handle, Equals also throws when either wrapper
            // has no handle.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address); }

		public static bool operator ==(FrameGrabberGigEReadOnlyCollection a, FrameGrabberGigEReadOnlyCollection b)
		{
            // Two null references are equal, and a null and a non-null reference are not; when
            // only b is null, Equals sees a non-matching type and returns false.
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }

            return a.Equals(b);
		}

		public static bool operator !=(FrameGrabberGigEReadOnlyCollection a, FrameGrabberGigEReadOnlyCollection b)
		{
            return !(a == b);
        }

		public override void CopyTo(IFrameGrabber[] array, int arrayIndex)
		{
			if (array == null)
			{
				throw new System.ArgumentNullException("array");
			}
			if (arrayIndex < 0 || arrayIndex > array.Length)
			{
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			}
			// The target must have room for every element from arrayIndex on: with a length 5
			// array, arrayIndex 3 and Count 3, only 2 slots remain, so this throws.
			if (array.Length - arrayIndex < Count)
			{
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			}
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				array[arrayIndex + i] = GetItem(i);
			}
		}

		public override IEnumerator<IFrameGrabber> GetEnumerator()
		{
			// Because this is an iterator, Count is read on the first MoveNext rather than when
			// GetEnumerator is called, and it then stays fixed for the rest of the loop.
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				yield return GetItem(i);
			}
		}

		public override IFrameGrabber this[int index]
		{
			get
			{
				return GetItem(index);
			}
		}

		/// <summary>
		/// Gives debuggers a flattened array view of a frame grabber sequence; a null target shows
		/// as an empty array.
		/// </summary>
		internal class DebugView
		{
			private IEnumerable<IFrameGrabber> _target;

			public DebugView(IEnumerable<IFrameGrabber> t)
			{
				_target = t;
			}

			/// <summary>
			/// RootHidden lists the array's elements directly under the inspected object instead of
			/// under an Items node.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			public IFrameGrabber[] Items
			{
				get
				{
					if (_target == null)
					{
						return new IFrameGrabber[0];
					}
					return _target.ToArray();
				}
			}
		}

		/// <summary>
		/// Every entry point returns an InstanceData error record and hands any result back through
		/// an out parameter.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Construct_(
				out InstanceData _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Get_Count(
				IntPtr instance,
				out int _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Get_Name(
				IntPtr instance,
				out IntPtr _OutResult_
			);

			/// <summary>
			/// The native bool is one byte wide, so it is marshalled as I1 rather than as the
			/// default four-byte Windows BOOL.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Get_Initialized(
				IntPtr instance,
				[MarshalAs(UnmanagedType.I1)] out bool _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Get_InitializationStatus(
				IntPtr instance,
				out IntPtr _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Item_0_int32_tconst_(
				IntPtr instance,
				int index,
				out InstanceData _OutResult_
			);

			[DllImport("MivaNix.Acquisition.ffi.dll")]
			internal static extern InstanceData MivaNix_Acquisition_GigE_FrameGrabberGigEReadOnlyCollection_Refresh_(
				IntPtr instance
			);
		}
	}
}
