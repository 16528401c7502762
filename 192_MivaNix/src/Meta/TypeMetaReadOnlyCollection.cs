namespace MivaNix.Meta
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;

    #endregion

    // Represents a read-only collection of TypeMeta objects.
    public sealed class TypeMetaReadOnlyCollection : Implementation.ReadOnlyCollectionOfTypeMetaPtr, Cognex.Rbbt.IObject
    {
        #region Member Variables

        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        #endregion

        #region Constructors and Destructor

        // Constructs a new TypeMetaReadOnlyCollection instance.
        public TypeMetaReadOnlyCollection()
        {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData resultInstanceData;

            instanceData = InteropSupport.MivaNix_Meta_TypeMetaReadOnlyCollection_Construct_(out resultInstanceData);
            // The status is checked before the handle is created, so a failed native construction
            // throws and leaves no wrapper holding result data.
            instanceData.ThrowIfError();

            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(resultInstanceData);
        }

        /// <summary>
        /// Wraps an existing handle with no native call. The handle is stored as given, so a null
        /// handle makes every member that checks it throw ObjectDisposedException.
        /// </summary>
        internal TypeMetaReadOnlyCollection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        #endregion

        #region Properties

        // Gets the interop handle of the current instance.
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        public override int Count
        {
            get
            {
    			// A null handle is treated as disposed, and the native call is never made with it.
    			if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData instanceData;
                int _OutResult_;

                // ToHandle(this) passes this instance's native address as the first argument of
                // every native call.
                instanceData = InteropSupport.MivaNix_Meta_TypeMetaReadOnlyCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                instanceData.ThrowIfError();

                return _OutResult_;
            }
        }

        // Get the value at the given index.
        public override TypeMeta GetItem(int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;

            // The index goes to the native side unchecked. An out-of-range index surfaces only
            // through the returned error data.
            instanceData = InteropSupport.MivaNix_Meta_TypeMetaReadOnlyCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
            // The error check must come before the conversion, otherwise the result data is read
            // after a failed call.
            instanceData.ThrowIfError();

            // The returned instance data is wrapped as a TypeMeta by the conversion helper, not by
            // this class.
            return Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(_OutResult_);
        }
        #endregion

        #region Methods
        // Gets the string representation of the current instance.
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData instanceData;
            System.IntPtr _OutResult_;

            instanceData = InteropSupport.MivaNix_Meta_TypeMetaReadOnlyCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            instanceData.ThrowIfError();

            // The native result comes back as a pointer that the conversion helper turns into a
            // managed string.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        // Returns the hash code for the given MivaNix.Meta.TypeMetaReadOnlyCollection instance.
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The hash is taken from the native address, so wrappers around the same native
            // collection hash alike, and a wrapper with no handle throws ObjectDisposedException.
            return Handle.Address.GetHashCode();
        }

        // Determines whether the given MivaNix.Meta.TypeMetaReadOnlyCollection instance is equal to this MivaNix.Meta.TypeMetaReadOnlyCollection instance.
        public override bool Equals(object obj)
        {
            if (!(obj is TypeMetaReadOnlyCollection other))
            {
                return false;
            }

            // Two wrappers are equal when they share a native address, and a disposed
            // instance throws here instead of returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        // Implements the == operator.
        public static bool operator ==(TypeMetaReadOnlyCollection a, TypeMetaReadOnlyCollection b)
        {
            if (((object)a) == null)
            {
               // Two null references are equal, and a null left side never calls Equals.
               return ((object)b) == null;;
            }

            // A non-null left side delegates to Equals, which returns false for a null right side.
            return a.Equals(b);
        }

        // Implements the != operator.
        public static bool operator !=(TypeMetaReadOnlyCollection a, TypeMetaReadOnlyCollection b)
        {
            return !(a == b);
        }
        #endregion

        #region Explicit Interface Methods
        // Copies all of the items in the collection to an array, starting at a particular array index.
        public override void CopyTo(TypeMeta[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            // We allow 'arrayIndex' to be equal to the array length because we want to allow
            // empty ranges to be copied to empty arrays.
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }

            // Count makes a native call, so it is read again below. The check and the copy each
            // see the count at the moment they run.
            if (array.Length - arrayIndex < Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }

            // Count is read once before the loop so each item costs a single native call. For
            // example, 3 items copied at arrayIndex 2 need an array of at least 5.
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }
        #endregion

        #region IEnumerable Members
        // Returns an enumerator that iterates through a collection.
        public override IEnumerator<TypeMeta> GetEnumerator()
        {
            // The count is captured when enumeration starts, so the loop always runs that many
            // times. Each item is fetched lazily through GetItem when the enumerator advances.
            int count = Count;
            for (int index = 0; index < count; index++)
            {
                yield return GetItem(index);
            }
        }
        #endregion

        #region Indexers

        public override TypeMeta this[int index]
        {
            get
            {
                return GetItem(index);
            }
        }

        #endregion

        // Determines a debugger view of the current TypeMetaReadOnlyCollection object.
        internal class DebugView
        {
            #region Constructors and Destructor

            // Constructs a new TypeMetaReadOnlyCollection.DebugView instance.
            public DebugView(IEnumerable<TypeMeta> t)
            {
                _target = t;
            }

            #endregion

            #region Properties

            // Overload of the Items property to implement the DebuggerBrowsableAttribute.
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public TypeMeta[] Items
            {
                get
                {
                    // A null target shows as an empty array, so the debugger view never throws on
                    // it. ToArray enumerates the whole collection through native calls.
                    return _target != null ? _target.ToArray() : new TypeMeta[0];
                }
            }
            #endregion

            #region Member Variables
            private IEnumerable<TypeMeta> _target;
            #endregion
        };

        /// <summary>
        /// Holds the native entry points. Each one returns status data as its result and puts the
        /// actual value in an out parameter.
        /// </summary>
        private class InteropSupport
        {
            // Instantiatable class.  Public default constructor not required.

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaReadOnlyCollection_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_TypeMetaReadOnlyCollection_Construct_(
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaReadOnlyCollection_Get_Count")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_TypeMetaReadOnlyCollection_Get_Count(
                System.IntPtr instance,
                out int _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaReadOnlyCollection_Item_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_TypeMetaReadOnlyCollection_Item_0_int32_tconst_(
                System.IntPtr instance,
                int index,
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Meta_TypeMetaReadOnlyCollection_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_TypeMetaReadOnlyCollection_ToString_(
                System.IntPtr instance,
                out System.IntPtr _OutResult_);

        }
    }
}
