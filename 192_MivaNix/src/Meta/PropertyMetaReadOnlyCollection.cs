using Rbbt = Cognex.Rbbt;
using System;
using System.Linq;
using System.Collections.Generic;

namespace MivaNix.Meta
{
    /// <summary>
    /// Represents the collection of PropertyMetaInfo classes
    /// </summary>
    public sealed class PropertyMetaReadOnlyCollection : MivaNix.Meta.Implementation.ReadOnlyCollectionOfPropertyMetaPtr, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Private member _interopHandle.
        /// </summary>
        private Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Gets the interop wrapper handle.
        /// </summary>
        ///
        /// <value>
        /// The handle.
        /// </value>
        public override Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        #region Methods
        //
        // Construct
        //
        /// <summary>
        /// Constructs a new instance of the <see cref="PropertyMetaReadOnlyCollection"/> class.
        /// </summary>
        public PropertyMetaReadOnlyCollection()
        {
            // Call the interop method
            Cognex.Rbbt.Interop.InstanceData _error;
            Cognex.Rbbt.Interop.InstanceData _result;
            _error = InteropSupport.MivaNix_Meta_PropertyMetaReadOnlyCollection_Construct_(out _result);
            // The error value has to be checked before the handle is wrapped. Otherwise a failed
            // construction would leave an object holding an invalid result.
            _error.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_result);
        }

        //
        // InteropConstructor
        //
        /// <summary>
        /// Constructs a new instance of the <see cref="PropertyMetaReadOnlyCollection"/> class.
        /// </summary>
        internal PropertyMetaReadOnlyCollection(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            // The handle is stored exactly as given, with no null check. If a null handle is
            // passed, the instance behaves as disposed from the start.
            _interopHandle = handle;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the number of PropertyMetaInfo in this collection.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");

                // Call the interop method
                Cognex.Rbbt.Interop.InstanceData _error;
                System.Int32 _result;
                _error = InteropSupport.MivaNix_Meta_PropertyMetaReadOnlyCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result);
                _error.ThrowIfError();
                return _result;
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Gets a value from this collection by index.
        /// </summary>
        ///
        /// <param name="index">
        /// The index.
        /// </param>
        ///
        /// <returns>
        /// The item.
        /// </returns>
        public override PropertyMeta GetItem(int index)
        {
            // A null handle is treated as disposed, so every native call is guarded against
            // passing a missing instance.
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");

            // Call the interop method
            Cognex.Rbbt.Interop.InstanceData _error;
            Cognex.Rbbt.Interop.InstanceData _result;
            // The native side is given this instance's handle together with the caller's index,
            // which is passed through without any managed bounds check.
            _error = InteropSupport.MivaNix_Meta_PropertyMetaReadOnlyCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _result);
            _error.ThrowIfError();
            // The native call returns a handle, and the conversion layer turns it into a managed
            // PropertyMeta. Index range checking is left to the native side, which reports failure
            // through the returned error value.
            return Cognex.Rbbt.Interop.Conversion.GetObject<PropertyMeta>(_result);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        ///
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");

            // Call the interop method
            Cognex.Rbbt.Interop.InstanceData _error;
            System.IntPtr _result;
            _error = InteropSupport.MivaNix_Meta_PropertyMetaReadOnlyCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result);
            _error.ThrowIfError();
            // The native layer returns a pointer, and the conversion layer reads the text from it
            // into a managed string.
            return Cognex.Rbbt.Interop.Conversion.GetString(_result);
        }
        #endregion

        #region Operators

        /// <summary>
        /// Returns a hash Code for this object.
        /// </summary>
        ///
        /// <returns>
        /// The hash Code.
        /// </returns>
        public override int GetHashCode()
        {
            if (Handle == null) throw new System.ObjectDisposedException("Handle");
            // The hash code comes from the native handle address, not the contents, so it stays
            // stable only while the handle is unchanged. Once the handle is null this throws
            // instead of returning a value, which matters if the instance sits in a hash-based
            // container.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Check equality of this object and a second object.
        /// </summary>
        ///
        /// <param name="obj">
        /// (Nullable) A reference to the second object.
        /// </param>
        ///
        /// <returns>
        /// True if the objects are equal, false if not.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (!(obj is PropertyMetaReadOnlyCollection other)) return false;
            // Equality compares handle addresses, so two collections are equal whenever their
            // handles share an address. A disposed instance throws ObjectDisposedException here
            // instead of returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Is this instance describing the same thing as the given parameter?
        /// </summary>
        ///
        /// <param name="a">
        /// One instance.
        /// </param>
        /// <param name="b">
        /// An instance to compare.
        /// </param>
        ///
        /// <returns>
        /// True if the a and b parameters have the same handle address.
        /// </returns>
        public static bool operator ==(PropertyMetaReadOnlyCollection a, PropertyMetaReadOnlyCollection b)
        {
            // The casts to object keep this null check from calling the overloaded == operator
            // again, which would recurse without end. Two null references compare equal, and null
            // never equals a live instance.
            if ((object)a == null)
                return ((object)b) == null;
            return a.Equals(((object)b));
        }

        /// <summary>
        /// Is this instance describing something different than the given parameter?
        /// </summary>
        ///
        /// <param name="a">
        /// One instance.
        /// </param>
        /// <param name="b">
        /// An instance to compare.
        /// </param>
        ///
        /// <returns>
        /// True if the a and b parameters have different handle addresses.
        /// </returns>
        public static bool operator !=(PropertyMetaReadOnlyCollection a, PropertyMetaReadOnlyCollection b)
        {
            return !(a == b);
        }

        #endregion

        #region IEnumerable<PropertyMeta>

        /// <summary>
        /// Copies all the PropertyMetaInfo in this collection to the given array.
        /// </summary>
        ///
        /// <param name="array">
        /// The destination array.
        /// </param>
        /// <param name="arrayIndex">
        /// The index to copy the first PropertyMetaInfo in this collection.
        /// </param>
        public override void CopyTo(PropertyMeta[] array, int arrayIndex)
        {
            if (array == null) throw new System.ArgumentNullException("array");
            // arrayIndex may equal array.Length, which is valid only when the collection is empty;
            // in that case the loop copies nothing.
            if (arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException("arrayIndex");
            // The free space must hold every item. For example, with an array of length 10,
            // arrayIndex 7 and Count 4, only 3 slots remain, so this throws before anything is
            // written and the array is left unchanged.
            if (array.Length - arrayIndex < Count) throw new System.ArgumentOutOfRangeException("arrayIndex");
            // Count is read once before the loop, so each copy makes a single native count call.
            // If the native collection changes size while copying, the loop still runs to the
            // count taken at the start.
            for (int index = 0, next = Count; index < next; index++)
            {
                array[arrayIndex + index] = GetItem(index);
            }
        }

        /// <summary>
        /// Get an enumerator.
        /// </summary>
        ///
        /// <returns>
        /// The enumerator.
        /// </returns>
        public override System.Collections.Generic.IEnumerator<PropertyMeta> GetEnumerator()
        {
            // The enumerator is lazy: the count is fetched on the first MoveNext call, not when
            // GetEnumerator is called. Each item then takes its own native call, so an index
            // outside the native range surfaces from ThrowIfError during enumeration.
            for (int index = 0, next = Count; index < next; index++)
            {
                yield return GetItem(index);
            }
        }
        #endregion

        #region IReadableCollection<PropertyMetaInfo>

        /// <summary>
        /// Gets a value from this collection by index.
        /// </summary>
        ///
        /// <param name="index">
        /// The index to the value in this collection.
        /// </param>
        ///
        /// <value>
        /// The item at position index in this collection.
        /// </value>
        public override PropertyMeta this[int index]
        {
            get
            {
                return GetItem(index);
            }
        }
        #endregion

        #region InteropSupport

        /// <summary>
        /// Private interop support class.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Constructs a new instance of the PropertyMetaReadOnlyCollection class.
            /// </summary>
            ///
            /// <param name="_OutResult_">
            /// The new object handle.
            /// </param>
            ///
            /// <returns>
            /// True if the operation completed successfully.
            /// </returns>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_PropertyMetaReadOnlyCollection_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// MivaNix_Meta_PropertyMetaReadOnlyCollection_Get_Count.
            /// </summary>
            ///
            /// <param name="instance">
            /// The object instance.
            /// </param>
            /// <param name="_OutResult_">
            /// The number of PropertyMetaInfo in this collection.
            /// </param>
            ///
            /// <returns>
            /// True if the operation completed successfully.
            /// </returns>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_PropertyMetaReadOnlyCollection_Get_Count(System.IntPtr instance, out System.Int32 _OutResult_);
            /// <summary>
            /// MivaNix_Meta_PropertyMetaReadOnlyCollection_Item_0_int32_tconst_.
            /// </summary>
            ///
            /// <param name="instance">
            /// The object instance.
            /// </param>
            /// <param name="index">
            /// The position in this collection of the desired PropertyMetaInfo.
            /// </param>
            /// <param name="_OutResult_">
            /// The PropertyMetaInfo at position index in this collection.
            /// </param>
            ///
            /// <returns>
            /// True if the operation completed successfully.
            /// </returns>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_PropertyMetaReadOnlyCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// MivaNix_Meta_PropertyMetaReadOnlyCollection_ToString_.
            /// </summary>
            ///
            /// <param name="instance">
            /// The object instance.
            /// </param>
            /// <param name="_OutResult_">
            /// Returns a string that represents the current object.
            /// </param>
            ///
            /// <returns>
            /// True if the operation completed successfully.
            /// </returns>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_PropertyMetaReadOnlyCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
        }
        #endregion

        /// <summary>
        /// Used to display PropertyMetaInfo information during debugging.
        /// </summary>
        internal class DebugView
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="DebugView"/> class.
            /// </summary>
            /// <param name="t">
            /// The collection to use in the DebugView.
            /// </param>
            public DebugView(IEnumerable<PropertyMeta> t)
            {
                _target = t;
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public PropertyMeta[] Items
            {
                get
                {
                    if (_target != null) {
                        // The debugger enumerates the whole collection, making one native call per
                        // item. RootHidden shows the items directly, without an Items node above
                        // them.
                        return _target.ToArray();
                    }
                    else {
                        // If no target is set, the debugger shows an empty list instead of
                        // failing.
                        return new PropertyMeta[0];
                    }
                }
            }

            private IEnumerable<PropertyMeta> _target;
        }
    }
}
