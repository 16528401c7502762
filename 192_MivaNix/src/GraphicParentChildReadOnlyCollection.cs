/*
 * Wraps a native read-only collection of parent/child graphic entries in a managed read-only
 * collection. Every member forwards to the native library through P/Invoke using this wrapper's
 * handle. Each native call returns a status that ThrowIfError checks before any out value is used.
 * CopyTo, the enumerator and the indexer are all built on the native Count and GetItem calls. A
 * null handle is treated as disposed, and equality and hashing depend only on the native handle's
 * address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Cognex.Rbbt.Interop;


namespace MivaNix
{
    public sealed class GraphicParentChildReadOnlyCollection : MivaNix.Implementation.ReadOnlyCollectionOfIGraphicParentChildPtr, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Debugger display proxy that shows the entries as a flat array; a null target shows as an
        /// empty array rather than failing.
        /// </summary>
        internal class DebugView
        {
            IEnumerable<IGraphicParentChild> _target;

            public DebugView(IEnumerable<IGraphicParentChild> t)
            {
                _target = t;
            }

            /// <summary>
            /// RootHidden makes the debugger list the array elements directly instead of under an
            /// Items node.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public IGraphicParentChild[] Items
            {
                get
                {
                    // ToArray walks the whole enumeration, which costs one native Count call plus
                    // one native item call per element.
                    return _target?.ToArray()
                        ?? new IGraphicParentChild[0];
                }
            }
        }

        public GraphicParentChildReadOnlyCollection()
        {
            InstanceData _OutResult_;
            InstanceData _outInterruptStatus__1;
            // The status is checked before the out value is wrapped, so a failed native
            // construction throws and no handle is created.
            _outInterruptStatus__1 = InteropSupport.MivaNix_GraphicParentChildReadOnlyCollection_Construct_(out _OutResult_);
            _outInterruptStatus__1.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// A null value here means disposed; the members that call native code test it first and
        /// throw ObjectDisposedException.
        /// </summary>
        InteropHandle _interopHandle;
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Adopts an existing native handle without constructing a new native instance.
        /// </summary>
        internal GraphicParentChildReadOnlyCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override int Count
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                InstanceData _outInterruptStatus_;
                int _OutResult_;

                // The native count is fetched on every call and never cached, so it reflects the
                // native collection at the moment of the call.
                _outInterruptStatus_ = InteropSupport.MivaNix_GraphicParentChildReadOnlyCollection_Get_Count(Conversion.ToHandle(this), out _OutResult_);
                _outInterruptStatus_.ThrowIfError();
                return _OutResult_;
            }
        }

        public override IGraphicParentChild GetItem(int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            InstanceData _outInterruptStatus_;
            InstanceData _OutResult_;

            // The index is passed on with no managed range check, so any failure the native call
            // reports through its status is raised by ThrowIfError.
            _outInterruptStatus_ = InteropSupport.MivaNix_GraphicParentChildReadOnlyCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _OutResult_);
            _outInterruptStatus_.ThrowIfError();

            // Conversion.GetObject turns the returned instance data into the managed
            // IGraphicParentChild.
            return Conversion.GetObject<IGraphicParentChild>(_OutResult_);
        }

        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            InstanceData _outInterruptStatus_;
            IntPtr _OutResult_;

            // The native text comes back as a pointer, and Conversion.GetString converts it to a
            // managed string.
            _outInterruptStatus_ = InteropSupport.MivaNix_GraphicParentChildReadOnlyCollection_ToString_(Conversion.ToHandle(this), out _OutResult_);
            _outInterruptStatus_.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // The hash depends only on the handle address, so wrappers of the same native object
            // hash alike.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Equality is decided by the native handle address, so two collections compare equal
            // exactly when they wrap the same native collection. Objects of other types never
            // count as equal.
            var other = obj as GraphicParentChildReadOnlyCollection;
            if ((object)other == null) return false;
            // Comparing hash codes first rejects most mismatches cheaply. If either collection is
            // disposed, GetHashCode throws.
            return other.GetHashCode() == GetHashCode() && Handle.Address.Equals(other.Handle.Address);
        }

        public static bool operator ==(GraphicParentChildReadOnlyCollection a, GraphicParentChildReadOnlyCollection b)
        {
            // Two nulls are equal and null never equals an instance; for non-null a, Equals
            // returns false when b is null.
            if ((object)a == null)
                return (object)b == null;

            return a.Equals(b);
        }

        public static bool operator !=(GraphicParentChildReadOnlyCollection a, GraphicParentChildReadOnlyCollection b)
        {
            return !(a == b);
        }
        public override void CopyTo(IGraphicParentChild[] array, int arrayIndex)
        {
            if (array == null) throw new System.ArgumentNullException(nameof(array));
            // arrayIndex may equal array.Length, but only an empty collection then fits. For
            // example, with length 5 and index 5, Count 0 passes, while Count 1 fails the next
            // check because 5 - 5 = 0 < 1.
            if (arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            if (array.Length - arrayIndex < Count) throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));

            // Count is read again here, which is a second native call, so the loop uses that later
            // value.
            int count = Count;
            for (int i = 0; i < count; ++i)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }
        public override IEnumerator<IGraphicParentChild> GetEnumerator()
        {
            // The iterator is lazy: Count is read on the first MoveNext, entries added afterwards
            // are not visited, and each entry is fetched only when reached.
            int count = Count;
            for (int i = 0; i < count; ++i)
            {
                yield return GetItem(i);
            }
        }
        public override IGraphicParentChild this[int index] { get { return GetItem(index); } }


        // PInvoke declaration for class 'Cognex::Vision::GraphicParentChildReadOnlyCollection'
        private class InteropSupport
        {
            // PInvoke declaration for constructor '(Cognex::Vision::GraphicParentChildReadOnlyCollection *this)'
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_GraphicParentChildReadOnlyCollection_Construct_(out InstanceData _OutResult_);

            // PInvoke declaration for property getter '(Cognex::Vision::GraphicParentChildReadOnlyCollection *this) -> int32_t'
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_GraphicParentChildReadOnlyCollection_Get_Count(
                IntPtr instance, out int _OutResult_);

            // PInvoke declaration for indexer 'Cognex::Vision::Graphic &(int32_t index) const'
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_GraphicParentChildReadOnlyCollection_Item_0_int32_tconst_(
                IntPtr instance, int index, out InstanceData _OutResult_);

            // PInvoke declaration for '(Cognex::Vision::GraphicParentChildReadOnlyCollection *this) -> std::string'
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_GraphicParentChildReadOnlyCollection_ToString_(
                IntPtr instance, out IntPtr _OutResult_);
        };
    }
}
