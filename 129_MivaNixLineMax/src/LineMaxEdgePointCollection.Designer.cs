namespace MivaNix.LineMax
{
    using Cognex.Rbbt.Interop;
    using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
    using MivaNix;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Provides a read-only collection of LineMaxEdgePoint instances.
    /// </summary>
    public sealed class LineMaxEdgePointCollection : MivaNix.LineMax.Implementation.ReadOnlyCollectionOfLineMaxEdgePointPtr, Cognex.Rbbt.IObject
    {
        private InteropHandle _interopHandle = null;
        public override IInteropHandle Handle { get { return _interopHandle; } }
        internal LineMaxEdgePointCollection(InteropHandle handle) : base()
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Gets the number of objects in this collection.
        /// </summary>
        public override Int32 Count
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                int _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePointCollection_Get_Count(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets an item by index from this read-only collection.
        /// </summary>
        public override LineMaxEdgePoint GetItem(Int32 index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");

            InstanceData _OutResult_;
            var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePointCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _OutResult_);
            _ffiError.ThrowIfError();

            return Conversion.GetObject<LineMaxEdgePoint>(_OutResult_);
        }

        public override int GetHashCode()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is LineMaxEdgePointCollection other)) return false;
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(LineMaxEdgePointCollection a, LineMaxEdgePointCollection b)
        {
            if (((object)a) == null) return ((object)b) == null;
            return a.Equals(b);
        }

        public static bool operator !=(LineMaxEdgePointCollection a, LineMaxEdgePointCollection b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Copies this collection into the specified one-dimensional array starting at the target array index.
        /// </summary>
        /// <param name="array">The array to which items should be copied.</param>
        /// <param name="arrayIndex">The zero-based starting index receive items from this collection.</param>
        public override void CopyTo(LineMaxEdgePoint[] array, int arrayIndex)
        {
            // nullcheck arg0
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            // check if index is out of range
            if(arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }            

            if(array.Length - arrayIndex < Count) 
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }

            int index = 0; 
            var total = Count;

            while(index < total)
            {
                array[arrayIndex + index] = GetItem(index);
                index++;
            }
        }

        /// <summary>
        /// Gets an enumerator of LineMaxEdgePoint for this collection.
        /// </summary>
        public override IEnumerator<LineMaxEdgePoint> GetEnumerator()
        {
            var count = Count;
            for (var i = 0; i < count; ++i)
            {
                yield return GetItem(i);
            }
        }

        /// <summary>
        /// Gets an item by index from this read-only collection.
        /// </summary>
        public override LineMaxEdgePoint this[Int32 index]
        {
            get { return GetItem(index); }
        }

        internal class DebugView
        {
            public DebugView(IEnumerable<LineMaxEdgePoint> t)
            {
                _target = t;
            }

            private IEnumerable<LineMaxEdgePoint> _target;

            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public LineMaxEdgePoint[] Items
            {
                get
                {
                    if (_target != null) return _target.ToArray();
                    return new LineMaxEdgePoint[0];
                }
            }
        }

        private class InteropSupport
        {
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePointCollection_Get_Count")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePointCollection_Get_Count(
                IntPtr instance, out int Count);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePointCollection_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePointCollection_Item_0_int32_tconst_(
                IntPtr instance, int index, out InstanceData _OutResult_);
        }
    }
}
