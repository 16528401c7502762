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
    /// <para>Represents a collection of ClassifyClassItem objects.</para>
    /// </summary>
    /// <remarks>
    /// <para>CollectionOfClassifyClassItemPtr efficiently exposes members of native STL type vidi_el::classify::ClassItemCollection via 
    ///  list-based semantics while minimizing the number of marshal hops.An API that returns an object of this type will return a reference to a native collection; 
    ///  the collection is "live"(non - copied), so subsequent non-const operations on the collection will typically invalidate iterators. 
    ///  Subsequent const operations(including indexing and enumeration) can be safely performed once  
    ///  valid managed instance is acquired from the API.</para>
    /// </remarks>
    public sealed class ClassifyClassItemCollection : Implementation.CollectionOfClassifyClassItemPtr, IObject
    {
        /// <summary>
        /// Null means disposed; Count, GetItem and GetClass check it before each native call.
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

        internal ClassifyClassItemCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <value>
        /// Number of ClassifyClassItem objects in the collection.
        /// </value>
        public override int Count
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Count is queried from native code on each access, so it tracks the live
                // collection.
                var __return__ = InteropSupport.MivaNix_MiroDor_ClassifyClassItemCollection_Get_Count(Conversion.ToHandle(this), out var __output_parameter_0__);
                __return__.ThrowIfError();
                return __output_parameter_0__;
            }
        }

        /// <summary>
        /// Provides read-only indexed access to an item in the collection.
        /// </summary>
        /// <param name="index">The zero-based index in the collection.</param>
        /// <returns>The item at the specified index value.</returns>
        public override ClassifyClassItem GetItem(int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Index bounds are left to native code, and a bad index is raised through
            // ThrowIfError.
            var __return__ = InteropSupport.MivaNix_MiroDor_ClassifyClassItemCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out var __output_parameter_0__);
            __return__.ThrowIfError();
            return Conversion.GetObject<ClassifyClassItem>(__output_parameter_0__);
        }


        /// <summary>
        /// Returns the name of a class with the specified ID value.
        /// </summary>
        /// <param name="id">The id of the class.</param>
        /// <returns>The name of the class with the requested id.</returns>
        public string GetClass(string id)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The id is marshalled as UTF-8 and the result is a class name string, not an item; an
            // unknown id is reported through the returned status.
            var __return__ = InteropSupport.MivaNix_MiroDor_ClassifyClassItemCollection_GetClass_0_const_std_string_ref_const_(Conversion.ToHandle(this), id, out var __output_parameter_0__);
            __return__.ThrowIfError();
            return Conversion.GetString(__output_parameter_0__);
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
            if (!(obj is ClassifyClassItemCollection other))
            {
                return false;
            }

            // Equality is address equality; throws if either side is disposed.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(ClassifyClassItemCollection a, ClassifyClassItemCollection b)
        {
            // The casts to object keep this operator from calling itself; two nulls are equal.
            if ((object)a == null)
            {
                return (object)b == null;
            }

            return a.Equals(b);
        }

        public static bool operator !=(ClassifyClassItemCollection a, ClassifyClassItemCollection b)
        {
            return !(a == b);
        }

        public override void CopyTo(ClassifyClassItem[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException(nameof(array));
            }

            // An arrayIndex equal to array.Length is accepted, which leaves room only for an empty
            // collection.
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }

            // Checks that the remaining room fits Count, e.g. a length-4 array at index 1 fits 3
            // items.
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }

            // Count is read a second time, so the native collection must not change during the
            // copy.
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
        public override IEnumerator<ClassifyClassItem> GetEnumerator()
        {
            // The length is fixed when enumeration starts; native changes during the loop can make
            // GetItem fail.
            int length = Count;
            for (int i = 0; i < length; i++)
            {
                yield return GetItem(i);
            }
        }


        /// <summary>
        /// Indexer that provides read-only access to the ClassifyClassItem elements in the collection.
        /// </summary>
        /// <param name="index">The zero-based index into the collection.</param>
        /// <returns>The element associated with the specified index.</returns>
        public override ClassifyClassItem this[int index]
        {
            get { return GetItem(index); }
        }

        internal class DebugView
        {
            public DebugView(IEnumerable<ClassifyClassItem> t)
            {
                _target = t;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public ClassifyClassItem[] Items
            {
                get
                {
                    // A null target appears as an empty array in the debugger.
                    return _target != null ? _target.ToArray() : new ClassifyClassItem[0];
                }
            }

            private IEnumerable<ClassifyClassItem> _target;
        }

        private class InteropSupport
        {
            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyClassItemCollection_Get_Count(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyClassItemCollection_Item_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);

            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyClassItemCollection_GetClass_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string id, out IntPtr _OutResult_);
        }
    }
}
