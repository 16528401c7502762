/*
 * Exposes a native list of frame grabbers as a read-only collection of IFrameGrabber. Count and
 * GetItem go to the native object on every call, and CopyTo, the enumerator and the indexer are
 * each built on Count, GetItem or both. Refresh and InitializationStatus are likewise single
 * native calls followed by an error check. No count or item is kept on the managed side, so each
 * result reflects the native list at the moment of the call. Equality and hashing use the native
 * address behind Handle.
 */
namespace MivaNix.Acquisition
{
    using System;
    using System.Collections;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    public sealed class FrameGrabberReadOnlyCollection: MivaNix.Acquisition.Implementation.ReadOnlyCollectionOfIFrameGrabberPtr, IObject
    {
        /// <summary>
        /// Assigned only by the constructors. A null value makes Count, InitializationStatus,
        /// GetItem and Refresh throw ObjectDisposedException.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        /// <summary>
        /// Creates a new native collection. A failure reported in the returned InstanceData makes
        /// ThrowIfError throw before the handle is wrapped.
        /// </summary>
        public FrameGrabberReadOnlyCollection()
        {
            Cognex.Rbbt.Interop.InstanceData managedException;

            Cognex.Rbbt.Interop.InstanceData instance;
            managedException = InteropSupport.MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Construct_(out instance);
            managedException.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }
        /// <summary>
        /// Takes over an existing native instance without any native call. Ownership rules for the
        /// handle live in InteropHandle, not in this class.
        /// </summary>
        internal FrameGrabberReadOnlyCollection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Every access is a native call. CopyTo reads it twice, once for the room check and once
        /// for the loop, and the enumerator reads it once.
        /// </summary>
        public override int Count
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            int _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (_OutResult_);
        }
        }
        /// <summary>
        /// Status text is converted from a native pointer on each read and is not stored.
        /// </summary>
        public string InitializationStatus
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            System.IntPtr _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Get_InitializationStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_));
        }
        }
        /// <summary>
        /// index is passed to native code unchanged, with no managed range check. The returned
        /// InstanceData becomes an IFrameGrabber through Conversion.GetObject, and only after
        /// ThrowIfError.
        /// </summary>
        public override MivaNix.Acquisition.IFrameGrabber GetItem(int index)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this),  index, out _OutResult_);
            managedException.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IFrameGrabber>(_OutResult_));
        }
        /// <summary>
        /// Only a native call and an error check. Later Count and GetItem calls report whatever the
        /// native list then holds, so a count read before Refresh may no longer match.
        /// </summary>
        public void Refresh()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;
            managedException = InteropSupport.MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Refresh_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            managedException.ThrowIfError();
        }
        /// <summary>
        /// P/Invoke declarations for this collection. Refresh_ has no out parameter, so its
        /// InstanceData carries only the error.
        /// </summary>
        private class InteropSupport
        {
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Construct_")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Construct_(
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);
/// return: int32_t
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Get_Count")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData 
            MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Get_Count(
                    System.IntPtr instance,  
                out int _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Get_InitializationStatus")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Get_InitializationStatus(
                    System.IntPtr instance, 
                out System.IntPtr _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Item_0_int32_tconst_")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Item_0_int32_tconst_(
                    System.IntPtr instance,  
                int index, 
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Refresh_")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_FrameGrabberReadOnlyCollection_Refresh_(
                    System.IntPtr instance);
        }
        /// <summary>
        /// Hashes the native address. It throws ObjectDisposedException when Handle is null.
        /// </summary>
        public override int GetHashCode()
        {
        if (Handle == null)
            throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        public override bool Equals(System.Object obj)
        {
            // Compares hashes first, then addresses. A null obj or one of another type gives
            // false, and a null handle on either side makes GetHashCode throw.
            return obj is FrameGrabberReadOnlyCollection other && other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        public static bool operator==(FrameGrabberReadOnlyCollection a, FrameGrabberReadOnlyCollection b)
        {
            // The object casts avoid recursion. Both null counts as equal and one null as unequal.
            return null == (object)a ? null == (object)b : a.Equals(b);
        }
        public static bool operator!=(FrameGrabberReadOnlyCollection a, FrameGrabberReadOnlyCollection b)
        {
            return !(a == b);
        }
        #region IEnumerator<IFrameGrabber>
        /// <summary>
        /// Requires a non-null array, an arrayIndex from 0 to array.Length inclusive, and enough
        /// room. For example, Length 5, arrayIndex 3 and Count 3 leave only 2 slots, so it throws.
        /// An arrayIndex equal to Length passes the second check but succeeds only when Count is 0.
        /// </summary>
        public override void CopyTo(IFrameGrabber[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException(nameof(array));
            }
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }
            // Count is read again here, a second native call after the room check.
            int count = Count;
            for (int i = 0; i != count; ++i)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }
        /// <summary>
        /// As an iterator, the body first runs on MoveNext, so the disposed check inside Count
        /// happens then, not when GetEnumerator is called. The count is fixed at that point, and
        /// each item is fetched natively as it is yielded.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<IFrameGrabber> GetEnumerator()
        {
            int count = Count;
            for (int i = 0; i != count; ++i)
            {
                yield return GetItem(i);
            }
        }
        #endregion
        /// <summary>
        /// Delegates straight to GetItem, so it has the same lack of a managed bounds check.
        /// </summary>
        public override MivaNix.Acquisition.IFrameGrabber this[int index] { get { return GetItem(index); } }
        /// <summary>
        /// Debugger display helper over any IFrameGrabber sequence. It works only through
        /// IEnumerable and never touches the handle directly.
        /// </summary>
        internal class DebugView
        {
            private System.Collections.Generic.IEnumerable<MivaNix.Acquisition.IFrameGrabber> _target;
            public DebugView(System.Collections.Generic.IEnumerable<MivaNix.Acquisition.IFrameGrabber> t)
            {
                _target = t;
            }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public MivaNix.Acquisition.IFrameGrabber[] Items
            {
                get
                {
                    // Builds a new array by enumerating the target on every read, which makes one
                    // native call per item through the enumerator. A null target gives an empty
                    // array. RootHidden lists the elements without an Items node.
                    return _target != null ? System.Linq.Enumerable.ToArray(_target) : new MivaNix.Acquisition.IFrameGrabber[0];
                }
            }
        }
    }
}
