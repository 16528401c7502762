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
    /// <para>Represents a collection of ClassifyClassResult objects.</para>
    /// </summary>
    /// <remarks>
    /// <para>CollectionOfClassifyClassResultPtr efficiently exposes members of native STL type vidi_el::classify::ClassResultCollection via 
    ///  list-based semantics while minimizing the number of marshal hops.An API that returns an object of this type will return a reference to a native collection; 
    ///  the collection is "live"(non - copied), so subsequent non-const operations on the collection will typically invalidate iterators. 
    ///  Subsequent const operations(including indexing and enumeration) can be safely performed once  
    ///  valid managed instance is acquired from the API.</para>
    /// </remarks>
    public sealed class ClassifyClassResultCollection : Implementation.CollectionOfClassifyClassResultPtr, IObject
    {
        /// <summary>
        /// Null means the wrapper is disposed; Count, GetItem and GetClassResult check it before
        /// each native call.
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

        internal ClassifyClassResultCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <value>
        /// Number of ClassifyClassResult objects in the collection.
        /// </value>
        public override int Count
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Count is read from native code on every access, so it follows changes to the
                // live collection.
                var __return__ = InteropSupport.MivaNix_MiroDor_ClassifyClassResultCollection_Get_Count(Conversion.ToHandle(this), out var __output_parameter_0__);
                __return__.ThrowIfError();
                return __output_parameter_0__;
            }
        }

        /// <summary>
        /// Provides read-only indexed access to an item in the collection.
        /// </summary>
        /// <param name="index">The zero-based index in the collection.</param>
        /// <returns>The item at the specified index value.</returns>
        public override ClassifyClassResult GetItem(int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The index goes straight to native code; an out-of-range index is reported by
            // ThrowIfError, since no managed bounds check is made here.
            var __return__ = InteropSupport.MivaNix_MiroDor_ClassifyClassResultCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out var __output_parameter_0__);
            __return__.ThrowIfError();
            return Conversion.GetObject<ClassifyClassResult>(__output_parameter_0__);
        }


        /// <summary>
        /// Returns the ClassifyClassResult corresponding to the specified class name.
        /// </summary>
        /// <param name="className">Name of the class.</param>
        /// <returns>The ClassifyClassResult result associated with the specified class name.</returns>
        public ClassifyClassResult GetClassResult(string className)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The class name is marshalled as UTF-8; a name that is not found is reported through
            // the returned status and raised by ThrowIfError.
            var __return__ = InteropSupport.MivaNix_MiroDor_ClassifyClassResultCollection_GetClassResult_0_const_std_string_ref_const_(Conversion.ToHandle(this), className, out var __output_parameter_0__);
            __return__.ThrowIfError();
            return Conversion.GetObject<ClassifyClassResult>(__output_parameter_0__);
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
            // The hash comes from the native collection's address, so wrappers over the same
            // native collection hash alike.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ClassifyClassResultCollection other))
            {
                return false;
            }

            // Equality is address equality, so a disposed collection on either side throws rather
            // than returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(ClassifyClassResultCollection a, ClassifyClassResultCollection b)
        {
            // The casts to object keep this operator from calling itself; two nulls are equal.
            if ((object)a == null)
            {
                return (object)b == null;
            }

            return a.Equals(b);
        }

        public static bool operator !=(ClassifyClassResultCollection a, ClassifyClassResultCollection b)
        {
            return !(a == b);
        }

        public override void CopyTo(ClassifyClassResult[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException(nameof(array));
            }

            // arrayIndex may equal array.Length, which is valid only when the collection is empty.
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }

            // Checks that enough room remains, e.g. a 5-element array at index 3 holds at most 2
            // items, so Count 3 throws.
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
            }

            // Count is read again here; if the native collection changes between the check and
            // this read, the check no longer covers the copy.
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
        public override IEnumerator<ClassifyClassResult> GetEnumerator()
        {
            // Count is taken once at the start, so items added or removed natively during
            // enumeration are not seen and may make GetItem fail.
            int length = Count;
            for (int i = 0; i < length; i++)
            {
                yield return GetItem(i);
            }
        }


        /// <summary>
        /// Indexer that provides read-only access to the ClassifyClassResult elements in the collection.
        /// </summary>
        /// <param name="index">The zero-based index into the collection.</param>
        /// <returns>The element associated with the specified index.</returns>
        public override ClassifyClassResult this[int index]
        {
            get { return GetItem(index); }
        }

        /// <summary>
        /// Gives debuggers a flat array of items; enumerating calls into native code once per
        /// element.
        /// </summary>
        internal class DebugView
        {
            public DebugView(IEnumerable<ClassifyClassResult> t)
            {
                _target = t;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public ClassifyClassResult[] Items
            {
                get
                {
                    // A null target shows as an empty array rather than failing in the debugger.
                    return _target != null ? _target.ToArray() : new ClassifyClassResult[0];
                }
            }

            private IEnumerable<ClassifyClassResult> _target;
        }

        private class InteropSupport
        {
            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyClassResultCollection_Get_Count(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyClassResultCollection_Item_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);

            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyClassResultCollection_GetClassResult_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string className, out InstanceData _OutResult_);
        }
    }
}
