using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix;
using MivaNix.Meta;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;


namespace MivaNix.MiroDor
{
    /// <summary>
    /// <para>Represents a collection of ClassifyImageItem objects.</para>
    /// </summary>
    /// <remarks>
    /// <para>CollectionOfClassifyImageItemPtr efficiently exposes members of native STL type vidi_el::classify::ImageItemCollection via 
    ///  list-based semantics while minimizing the number of marshal hops.An API that returns an object of this type will return a reference to a native collection; 
    ///  the collection is "live"(non - copied), so subsequent non-const operations on the collection will typically invalidate iterators. 
    ///  Subsequent const operations(including indexing and enumeration) can be safely performed once  
    ///  valid managed instance is acquired from the API.</para>
    /// </remarks>
    public sealed class ClassifyImageItemCollection : Implementation.CollectionOfClassifyImageItemPtr, IObject
    {
        /// <summary>
        /// Null means disposed; every member checks it before a native call.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Gets a <see cref="Cognex.Rbbt.Interop.IInteropHandle"/> that points to the native collection.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        internal ClassifyImageItemCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <value>
        /// Number of ClassifyImageItem objects in the collection.
        /// </value>
        public override int Count
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Count is read from native code on every access rather than cached.
                var __return__ = InteropSupport.MivaNix_MiroDor_ClassifyImageItemCollection_Get_Count(Conversion.ToHandle(this), out var __output_parameter_0__);
                __return__.ThrowIfError();
                return __output_parameter_0__;
            }
        }

        /// <summary>
        /// Provides read-only indexed access to an item in the collection.
        /// </summary>
        /// <param name="index">The zero-based index in the collection.</param>
        /// <returns>The item at the specified index value.</returns>
        public override ClassifyImageItem GetItem(int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Index bounds are checked on the native side and surfaced by ThrowIfError.
            var __return__ = InteropSupport.MivaNix_MiroDor_ClassifyImageItemCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out var __output_parameter_0__);
            __return__.ThrowIfError();
            return Conversion.GetObject<ClassifyImageItem>(__output_parameter_0__);
        }


        /// <summary>
        /// Returns the image associated with the specified ID.
        /// </summary>
        /// <param name="id">The id of the image.</param>
        /// <returns>The image associated with the specified ID.</returns>
        public IImage GetImage(string id)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The id is marshalled as UTF-8, and the native result is wrapped as an IImage; a
            // missing id surfaces through ThrowIfError.
            var __return__ = InteropSupport.MivaNix_MiroDor_ClassifyImageItemCollection_GetImage_0_const_std_string_ref_const_(Conversion.ToHandle(this), id, out var __output_parameter_0__);
            __return__.ThrowIfError();
            return Conversion.GetObject<IImage>(__output_parameter_0__);
        }

        /// <summary>
        /// Calculates the hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The hash comes from the native collection's address.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ClassifyImageItemCollection other))
            {
                return false;
            }

            // Equality is address equality; throws if either side is disposed.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(ClassifyImageItemCollection a, ClassifyImageItemCollection b)
        {
            // The casts to object avoid calling this operator again; null equals only null.
            if ((object)a == null)
            {
                return (object)b == null;
            }

            return a.Equals(b);
        }

        public static bool operator !=(ClassifyImageItemCollection a, ClassifyImageItemCollection b)
        {
            return !(a == b);
        }

        public override void CopyTo(ClassifyImageItem[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException(nameof(array));
            }

            // An arrayIndex equal to array.Length passes, and is valid only when Count is zero.
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }

            // Rejects arrays too short for the copy, e.g. length 10 at index 8 leaves room for 2.
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }

            // Count is queried again; the native collection must not change between the check and
            // the copy.
            int length = Count;
            for (int index = 0; index < length; index++)
            {
                array[arrayIndex + index] = GetItem(index);
            }
        }


        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through the collection.</returns>
        public override IEnumerator<ClassifyImageItem> GetEnumerator()
        {
            // The length is captured once, so native changes during enumeration are not seen and
            // may make GetItem fail.
            int length = Count;
            for (int i = 0; i < length; i++)
            {
                yield return GetItem(i);
            }
        }


        /// <summary>
        /// Indexer that provides read-only access to the ClassifyImageItem elements in the collection.
        /// </summary>
        /// <param name="index">The zero-based index into the collection.</param>
        /// <returns>The element associated with the specified index.</returns>
        public override ClassifyImageItem this[int index]
        {
            get { return GetItem(index); }
        }

        internal class DebugView
        {
            public DebugView(IEnumerable<ClassifyImageItem> t)
            {
                _target = t;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public ClassifyImageItem[] Items
            {
                get
                {
                    // A null target shows as an empty array rather than throwing in the debugger.
                    return _target != null ? _target.ToArray() : new ClassifyImageItem[0];
                }
            }

            private IEnumerable<ClassifyImageItem> _target;
        }

        private class InteropSupport
        {
            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyImageItemCollection_Get_Count(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyImageItemCollection_Item_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);

            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyImageItemCollection_GetImage_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string id, out InstanceData _OutResult_);
        }
    }
}
