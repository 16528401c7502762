/*
 * Presents a native list of line-fit results as a read-only .NET collection of LineMaxResult.
 * Count and GetItem each make a fresh call into MivaNix.LineMax.ffi.dll, and the indexer,
 * enumerator and CopyTo are all built on those two calls, so items are fetched on demand rather
 * than cached. Outlier point collections and record-building methods (annotation, content,
 * sub-records) go through the same pattern: check the handle, call the native function, then
 * ThrowIfError. Equality follows the native address, as in the other wrappers.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace MivaNix.LineMax
{
    #region LineMaxResults

    /// <summary>
    /// Evaluating the display string reads Count, which calls into native code, so a disposed
    /// instance shows an exception in the debugger instead of a count.
    /// </summary>
    [DebuggerDisplay("Count = {Count}")]
    [DebuggerTypeProxy(typeof(LineMaxResults.DebugView))]
    public sealed class LineMaxResults : MivaNix.LineMax.Implementation.ReadOnlyCollectionOfLineMaxResultPtr, IRecordConstructor, Cognex.Rbbt.IObject
    {
        #region private
        /// <summary>
        /// Wraps a handle that native code already owns or returned; no native object is created
        /// here.
        /// </summary>
        internal LineMaxResults (Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Gives the debugger a flat array of items so that each result can be expanded without
        /// stepping through the enumerator.
        /// </summary>
        internal class DebugView
        {
            /// <summary>
            /// Receives the collection itself as an IEnumerable, so expanding it in the debugger
            /// runs GetEnumerator and fetches every item from native code.
            /// </summary>
            public DebugView(IEnumerable<LineMaxResult> t) { _target = t; }
            private IEnumerable<LineMaxResult> _target;
            /// <summary>
            /// RootHidden shows the array elements directly under the collection node instead of
            /// under an extra Items node.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public LineMaxResult[] Items => _target is null ? new LineMaxResult[0] : _target.ToArray();
        }

        private class InteropSupport
        {
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResults_Get_Count")]
            public static extern InstanceData MivaNix_LineMax_LineMaxResults_Get_Count(System.IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResults_Get_ConsideredOutliers")]
            public static extern InstanceData MivaNix_LineMax_LineMaxResults_Get_ConsideredOutliers(System.IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResults_Get_UnconsideredOutliers")]
            public static extern InstanceData MivaNix_LineMax_LineMaxResults_Get_UnconsideredOutliers(System.IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// The index is passed straight through; GetItem does no managed bounds check, so an
            /// out-of-range index is handled only by the native status and ThrowIfError.
            /// </summary>
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResults_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxResults_Item_0_int32_tconst_(System.IntPtr instance, int index, out InstanceData _OutResult_);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResults_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t")]
            public static extern InstanceData MivaNix_LineMax_LineMaxResults_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(System.IntPtr instance, /* ref */System.IntPtr record, int flags);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResults_ConstructContent_0_MivaNix_Record_ref__1_int32_t")]
            public static extern InstanceData MivaNix_LineMax_LineMaxResults_ConstructContent_0_MivaNix_Record_ref__1_int32_t(System.IntPtr instance, /* ref */System.IntPtr record, int flags);
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResults_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t")]
            public static extern InstanceData MivaNix_LineMax_LineMaxResults_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(System.IntPtr instance, /* ref */System.IntPtr record, int flags);
        }

        #endregion
        #region public

        // Properties
        public override int Count { get { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxResults_Get_Count(this.GetHandle(), out int _OutResult_); __interopResult.ThrowIfError();  return _OutResult_; } }
        /// <summary>
        /// Each read asks native code again and wraps a new LineMaxEdgePointCollection, so calling
        /// it twice can yield two wrapper objects that still compare by address.
        /// </summary>
        public LineMaxEdgePointCollection ConsideredOutliers { get { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxResults_Get_ConsideredOutliers(this.GetHandle(), out InstanceData _OutResult_); __interopResult.ThrowIfError();  return Conversion.GetObject<MivaNix.LineMax.LineMaxEdgePointCollection>(_OutResult_); } }
        /// <summary>
        /// Follows the same fetch-and-wrap path as ConsideredOutliers, returning the second of the
        /// two outlier collections.
        /// </summary>
        public LineMaxEdgePointCollection UnconsideredOutliers { get { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxResults_Get_UnconsideredOutliers(this.GetHandle(), out InstanceData _OutResult_); __interopResult.ThrowIfError();  return Conversion.GetObject<MivaNix.LineMax.LineMaxEdgePointCollection>(_OutResult_); } }

        // Item[]
        public override LineMaxResult GetItem(int index) { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } var __interopResult = InteropSupport.MivaNix_LineMax_LineMaxResults_Item_0_int32_tconst_(this.GetHandle(), index, out InstanceData _OutResult_); __interopResult.ThrowIfError();  return Conversion.GetObject<MivaNix.LineMax.LineMaxResult>(_OutResult_); }

        // Methods
        public void ConstructAnnotation(MivaNix.Record record, int flags) { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } InteropSupport.MivaNix_LineMax_LineMaxResults_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(this.GetHandle(), record.GetHandle(), flags).ThrowIfError(); }
        /// <summary>
        /// Passes the record's native pointer and the flags unchanged; how flags are read is
        /// decided by the native side.
        /// </summary>
        public void ConstructContent(MivaNix.Record record, int flags) { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } InteropSupport.MivaNix_LineMax_LineMaxResults_ConstructContent_0_MivaNix_Record_ref__1_int32_t(this.GetHandle(), record.GetHandle(), flags).ThrowIfError(); }
        /// <summary>
        /// Same pattern as ConstructContent: any native failure surfaces as an exception after the
        /// call returns.
        /// </summary>
        public void ConstructSubRecords(MivaNix.Record record, int flags) { if (_interopHandle is null) { throw new ObjectDisposedException("Handle"); } InteropSupport.MivaNix_LineMax_LineMaxResults_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(this.GetHandle(), record.GetHandle(), flags).ThrowIfError(); }

        // Comparisons
        public override int GetHashCode() { if (Handle is null) { throw new ObjectDisposedException("Handle"); } return Handle.Address.GetHashCode(); }
        /// <summary>
        /// The hash check comes first as a cheap filter, and the address comparison settles the
        /// result. Both sides must still hold handles, or GetHashCode throws.
        /// </summary>
        public override bool Equals(object obj) { if (!(obj is LineMaxResults other)) { return false; } return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address); }
        /// <summary>
        /// A null left side is equal only to null. Otherwise Equals decides, and it returns false
        /// for a null or foreign right side.
        /// </summary>
        public static bool operator ==(LineMaxResults a, LineMaxResults b) { if (a is null) { return b is null; } return a.Equals(b); }
        /// <summary>
        /// Defined through ==, so the two operators never disagree.
        /// </summary>
        public static bool operator !=(LineMaxResults a, LineMaxResults b) => !(a == b);

        // IEnumerable methods
        public override void CopyTo(LineMaxResult[] array, int arrayIndex)
        {
            // The checks run before any native item is fetched, so a bad argument never leaves the
            // array partly written.
            if (array == null)
            {
                throw new System.ArgumentNullException(nameof(array));
            }
            // arrayIndex equal to array.Length is allowed, but the next check passes it only when
            // Count is 0.
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }
            // Example: with an array of length 5, arrayIndex 3 and a Count of 3, the remaining
            // space is 5 − 3 = 2, which is less than 3, so the call throws.
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }

            // Count is read once into a local, which saves a native call on every pass; each
            // GetItem is still its own native call.
            for (int count = Count, i = 0; i < count; i++)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }

        /// <summary>
        /// The enumerator is lazy: Count is read on the first MoveNext, and each item is fetched
        /// only when it is reached.
        /// </summary>
        public override IEnumerator<LineMaxResult> GetEnumerator()
        {
            for (int count = Count, i = 0; i < count; i++)
            {
                yield return GetItem(i);
            }
        }

        // IReadOnlyList methods
        public override LineMaxResult this[int index] => GetItem(index);

        #region interface IObject

        /// <summary>
        /// Returns the field as it is, so it can be null after disposal; GetHashCode relies on that
        /// to detect disposal.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Set only by the internal constructor; every member treats null as disposed.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        #endregion
        #endregion
    }

    #endregion
}
