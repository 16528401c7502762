/*
 * Exposes a native collection of frame grabbers from the GenTL namespace as a read-only collection
 * of IFrameGrabber. Count and GetItem are forwarded to the native object on every call, and
 * CopyTo, the enumerator and the indexer are each built on Count, GetItem or both. Name,
 * Initialized, InitializationStatus and Refresh are further single native calls followed by
 * ThrowIfError. No count or item is kept managed-side, so each result reflects the native
 * collection when it is read. Equality and hashing use the native address behind Handle.
 */
namespace MivaNix.Acquisition.GenTL
{
    using System;
    using System.Collections;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using MivaNix.Acquisition;
    public sealed class FrameGrabberGenTLReadOnlyCollection: MivaNix.Acquisition.Implementation.ReadOnlyCollectionOfIFrameGrabberPtr, IObject
    {
        /// <summary>
        /// Assigned only by the constructors. Every member that reaches native code checks it for
        /// null first and throws ObjectDisposedException.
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
        /// Creates a fresh native collection. ThrowIfError runs before the handle is wrapped, so on
        /// failure the constructor throws and stores nothing.
        /// </summary>
        public FrameGrabberGenTLReadOnlyCollection()
        {
            Cognex.Rbbt.Interop.InstanceData managedException;

            Cognex.Rbbt.Interop.InstanceData instance;
            managedException = InteropSupport.MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Construct_(out instance);
            managedException.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }
        /// <summary>
        /// Takes over an existing native instance without any native call. With a null handle,
        /// every forwarding member throws ObjectDisposedException.
        /// </summary>
        internal FrameGrabberGenTLReadOnlyCollection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Every access is a native call. CopyTo reads it twice and the enumerator reads it once at
        /// the start.
        /// </summary>
        public override int Count
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            int _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (_OutResult_);
        }
        }
        /// <summary>
        /// Text is fetched as a native pointer and converted by Conversion.GetString after the
        /// error check, fresh on each read.
        /// </summary>
        public string Name
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            System.IntPtr _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_));
        }
        }
        /// <summary>
        /// The native result is marshaled as one byte because the import's out parameter is marked
        /// I1. Reading it does not itself start any initialization.
        /// </summary>
        public bool Initialized
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            bool _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_Initialized(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (_OutResult_);
        }
        }
        /// <summary>
        /// Returned as a string converted from a native pointer and not stored. Reading it
        /// alongside Initialized means two separate native calls.
        /// </summary>
        public string InitializationStatus
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            System.IntPtr _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_InitializationStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_));
        }
        }
        /// <summary>
        /// index goes to native code unchanged, with no managed range check. The returned
        /// InstanceData becomes an IFrameGrabber through Conversion.GetObject after ThrowIfError.
        /// </summary>
        public override MivaNix.Acquisition.IFrameGrabber GetItem(int index)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this),  index, out _OutResult_);
            managedException.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IFrameGrabber>(_OutResult_));
        }
        /// <summary>
        /// Only a native call plus an error check. Any count or item taken before Refresh may not
        /// match what Count and GetItem report afterwards.
        /// </summary>
        public void Refresh()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;
            managedException = InteropSupport.MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Refresh_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            managedException.ThrowIfError();
        }
        /// <summary>
        /// P/Invoke declarations into MivaNix.Acquisition.ffi.dll. Each returns InstanceData for
        /// errors and gives its result through the last out parameter, except Refresh_, which has
        /// none.
        /// </summary>
        private class InteropSupport
        {
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Construct_")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Construct_(
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);
/// return: int32_t
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_Count")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData 
            MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_Count(
                    System.IntPtr instance,  
                out int _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_Name")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_Name(
                    System.IntPtr instance, 
                out System.IntPtr _OutResult_);
/// return: bool
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_Initialized")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData 
            MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_Initialized(
                    System.IntPtr instance,  
                [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_InitializationStatus")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Get_InitializationStatus(
                    System.IntPtr instance, 
                out System.IntPtr _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Item_0_int32_tconst_")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Item_0_int32_tconst_(
                    System.IntPtr instance,  
                int index, 
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Refresh_")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_GenTL_FrameGrabberGenTLReadOnlyCollection_Refresh_(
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
        /// <summary>
        /// Native addresses are compared, so only a collection at this address counts as equal.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // A hash mismatch rejects early, and the address check then settles collisions. A null
            // obj or one of another type gives false, while a null handle on either side makes
            // GetHashCode throw ObjectDisposedException.
            return obj is FrameGrabberGenTLReadOnlyCollection other && other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        public static bool operator==(FrameGrabberGenTLReadOnlyCollection a, FrameGrabberGenTLReadOnlyCollection b)
        {
            // The object casts keep the null tests from calling this operator again. Two nulls are
            // equal, and a single null is unequal.
            return null == (object)a ? null == (object)b : a.Equals(b);
        }
        public static bool operator!=(FrameGrabberGenTLReadOnlyCollection a, FrameGrabberGenTLReadOnlyCollection b)
        {
            // Defined as the negation of ==, so the two operators always agree.
            return !(a == b);
        }
        #region IEnumerator<IFrameGrabber>
        /// <summary>
        /// Follows the usual CopyTo argument rules: array must not be null, arrayIndex must lie
        /// from 0 to array.Length inclusive, and the space from arrayIndex to the end must hold
        /// Count items. For example, Length 4, arrayIndex 1 and Count 3 exactly fit, filling slots
        /// 1 to 3, while arrayIndex 2 throws.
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
        /// Being an iterator, this runs nothing until the first MoveNext. The null check in Count
        /// fires then, the count is fixed at that moment, and each item is fetched natively only as
        /// it is yielded.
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
        /// Delegates straight to GetItem, so it has no managed bounds check.
        /// </summary>
        public override MivaNix.Acquisition.IFrameGrabber this[int index] { get { return GetItem(index); } }
        /// <summary>
        /// Debugger display helper that works only through IEnumerable of IFrameGrabber and never
        /// touches the handle itself.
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
                    // Enumerates the target into a new array on each read, one native call per
                    // item through the enumerator. A null target gives an empty array. RootHidden
                    // shows the elements directly without an Items node.
                    return _target != null ? System.Linq.Enumerable.ToArray(_target) : new MivaNix.Acquisition.IFrameGrabber[0];
                }
            }
        }
    }
}
