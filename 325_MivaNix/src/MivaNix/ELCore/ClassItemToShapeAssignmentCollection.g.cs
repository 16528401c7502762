namespace MivaNix.ELCore
{
    using EventArgs = System.EventArgs;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Runtime.InteropServices;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::Cognex.Rbbt;
    using global::Cognex.Rbbt.Interop;
    using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
    using global::MivaNix;
    using global::MivaNix.Meta;
    
    
    /// <summary>
    /// Represents a collection of <see cref="ClassItemToShapeAssignment"/> references.
    /// </summary>
    public sealed class ClassItemToShapeAssignmentCollection : MivaNix.ELCore.Implementation.CollectionOfClassItemToShapeAssignmentPtr, IObject
    {
        private InteropHandle _interopHandle;

        /// <summary>
        /// Gets the interop handle for this ClassItemToShapeAssignmentCollection instance.
        /// </summary>
        /// <value>The interop handle.</value>
        public override IInteropHandle Handle
        {
            get { return _interopHandle; }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ClassItemToShapeAssignmentCollection"/> class.
        /// </summary>
        public ClassItemToShapeAssignmentCollection()
        {
            InstanceData result;
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Construct_(out result);
            exception.ThrowIfError();
            _interopHandle = new InteropHandle(result);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ClassItemToShapeAssignmentCollection"/> class.
        /// </summary>
        /// <param name="minimumCapacity">The minimum capacity.</param>
        public ClassItemToShapeAssignmentCollection(long minimumCapacity)
        {
            InstanceData result;
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Construct_0_int64_t(minimumCapacity, out result);
            exception.ThrowIfError();
            _interopHandle = new InteropHandle(result);
        }
        
        internal ClassItemToShapeAssignmentCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        /// <summary>
        /// Occurs when collection content has changed.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        
        /// <summary>
        /// Occurs when this collection is clearing.
        /// </summary>
        public override event EventHandler<EventArgs> Clearing
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        }
        
        /// <summary>
        /// Occurs when this collection has been cleared.
        /// </summary>
        public override event EventHandler<EventArgs> Cleared
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        }
        
        /// <summary>
        /// Occurs when item is inserting.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<ClassItemToShapeAssignment>> InsertingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionInsertEventArgs<ClassItemToShapeAssignment>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionInsertEventArgs<ClassItemToShapeAssignment>>(Handle, 3, value);
            }
        }
        
        /// <summary>
        /// Occurs after item has been inserted.
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<ClassItemToShapeAssignment>> InsertedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionInsertEventArgs<ClassItemToShapeAssignment>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionInsertEventArgs<ClassItemToShapeAssignment>>(Handle, 4, value);
            }
        }
        
        /// <summary>
        /// Occurs when item is moving.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5, value);
            }
        }
        
        /// <summary>
        /// Occurs after item has been moved.
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6, value);
            }
        }
        
        /// <summary>
        /// Occurs when item is removing.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<ClassItemToShapeAssignment>> RemovingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionRemoveEventArgs<ClassItemToShapeAssignment>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionRemoveEventArgs<ClassItemToShapeAssignment>>(Handle, 7, value);
            }
        }
        
        /// <summary>
        /// Occurs when item has been removed.
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<ClassItemToShapeAssignment>> RemovedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionRemoveEventArgs<ClassItemToShapeAssignment>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionRemoveEventArgs<ClassItemToShapeAssignment>>(Handle, 8, value);
            }
        }
        
        /// <summary>
        /// Occurs when item is replacing.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<ClassItemToShapeAssignment>> ReplacingItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionReplaceEventArgs<ClassItemToShapeAssignment>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionReplaceEventArgs<ClassItemToShapeAssignment>>(Handle, 9, value);
            }
        }
        
        /// <summary>
        /// Occurs after item has been replaced.
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<ClassItemToShapeAssignment>> ReplacedItem
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CollectionReplaceEventArgs<ClassItemToShapeAssignment>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CollectionReplaceEventArgs<ClassItemToShapeAssignment>>(Handle, 10, value);
            }
        }
        
        /// <summary>
        /// Gets the number of items contained in this collection.
        /// </summary>
        /// <value>The number of items contained in this collection.</value>
        public override int Count
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Int32 result;
                InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Get_Count(Conversion.ToHandle(this), out result);
                exception.ThrowIfError();
                return result;
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether this collection is read-only.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this collection is read-only; otherwise, <see langword="false"/>.
        /// </value>
        public override bool IsReadOnly
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Boolean result;
                InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Get_IsReadOnly(Conversion.ToHandle(this), out result);
                exception.ThrowIfError();
                return result;
            }
        }
        
        /// <summary>
        /// Gets the capacity.
        /// </summary>
        /// <value>The capacity.</value>
        public override long Capacity
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Int64 result;
                InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Get_Capacity(Conversion.ToHandle(this), out result);
                exception.ThrowIfError();
                return result;
            }
        }
        
        /// <summary>
        /// The changed event suspended
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Int32 result;
                InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out result);
                exception.ThrowIfError();
                return result;
            }
        }
        
        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        /// <exception cref="IndexOutOfRangeException"><paramref name="index"/> is not a valid index in this collection.</exception>
        /// <exception cref="InvalidOperationException">There is currently no valid element at <paramref name="index"/>.</exception>
        public override ClassItemToShapeAssignment GetItem(int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData result;
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out result);
            exception.ThrowIfError();
            return Conversion.GetObject<ClassItemToShapeAssignment>(result);
        }
        
        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="value">The item to add.</param>
        public override void Add(ClassItemToShapeAssignment value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Add_0_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value));
            exception.ThrowIfError();
        }
        
        /// <summary>
        /// Clears this collection.
        /// </summary>
        public override void Clear()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Clear_(Conversion.ToHandle(this));
            exception.ThrowIfError();
        }
        
        /// <summary>
        /// Determines whether this collection contains a specific value.
        /// </summary>
        /// <param name="item">The item to look for.</param>
        /// <returns><see langword="true"/> if <paramref name="item"/> is found in this collection; otherwise, <see langword="false"/>.</returns>
        public override bool Contains(ClassItemToShapeAssignment item)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Boolean result;
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Contains_0_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out result);
            exception.ThrowIfError();
            return result;
        }
        
        /// <summary>
        /// Determines the index of a specific item in this collection.
        /// </summary>
        /// <param name="item">The item to look for.</param>
        /// <returns>
        /// The index of <paramref name="item"/> if found in the list; otherwise, -1.
        /// </returns>
        public override int IndexOf(ClassItemToShapeAssignment item)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Int32 result;
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out result);
            exception.ThrowIfError();
            return result;
        }
        
        /// <summary>
        /// Inserts an item to this collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="value"/> should be inserted.</param>
        /// <param name="value">The item to insert into this collection.</param>
        public override void Insert(int index, ClassItemToShapeAssignment value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            exception.ThrowIfError();
        }
        
        /// <summary>
        /// Sets the item at the specified index.
        /// </summary>
        /// <param name="index">The index of the item to be set.</param>
        /// <param name="value">The item at the specified index.</param>
        /// <exception cref="IndexOutOfRangeException"><paramref name="index"/> is not a valid index in this collection.</exception>
        /// <exception cref="InvalidOperationException">This collection is read-only.</exception>
        public override void setItem(int index, ClassItemToShapeAssignment value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            exception.ThrowIfError();
        }
        
        /// <summary>
        /// Moves an item in this collection to a new position.
        /// </summary>
        /// <param name="fromIndex">The index within this collection of the item to move.</param>
        /// <param name="toIndex">The index within this collection to which to move the specified item.</param>
        public override void Move(int fromIndex, int toIndex)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex);
            exception.ThrowIfError();
        }
        
        /// <summary>
        /// Removes the first occurrence of an item from this collection.
        /// </summary>
        /// <param name="value">The item to remove.</param>
        /// <returns><see langword="true"/> if the item was removed, otherwise <see langword="false"/>.</returns>
        public override bool Remove(ClassItemToShapeAssignment value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Boolean result;
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Remove_0_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value), out result);
            exception.ThrowIfError();
            return result;
        }
        
        /// <summary>
        /// Removes the item at the specified index in this collection.
        /// </summary>
        /// <param name="index">The number of the item to remove.</param>
        public override void RemoveAt(int index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index);
            exception.ThrowIfError();
        }
        
        /// <summary>
        /// Reserves the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public override void Reserve(long index)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index);
            exception.ThrowIfError();
        }
        
        /// <summary>
        /// Resumes the changed event.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            exception.ThrowIfError();
        }
        
        /// <summary>
        /// Suspends the changed event.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_SuspendChangedEvent_(Conversion.ToHandle(this));
            exception.ThrowIfError();
        }
        
        /// <summary>
        /// Gets type meta-data for this instance.
        /// </summary>
        /// <returns>Meta-data for the type of this instance.</returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData result;
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out result);
            exception.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(result);
        }
        
        /// <summary>
        /// Returns this object as a string.
        /// </summary>
        /// <returns>The string form of this object.</returns>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            IntPtr result;
            InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ToString_(Conversion.ToHandle(this), out result);
            exception.ThrowIfError();
            return Conversion.GetString(result);
        }
        
        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>A value suitable to use in hash-based data structures.</returns>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// Tests whether this instance equals the specified object.
        /// </summary>
        /// <param name="obj">The object to test with.</param>
        /// <returns><see langword="true"/> if <paramref name="obj"/> equals this instance, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is ClassItemToShapeAssignmentCollection other))
            {
                return false;
            }
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }

        /// <summary>
        /// The == operator.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        public static bool operator ==(ClassItemToShapeAssignmentCollection a, ClassItemToShapeAssignmentCollection b)
        {
            if (a is null)
                return b is null;

            return a.Equals(b);
        }

        /// <summary>
        /// The != operator.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        public static bool operator !=(ClassItemToShapeAssignmentCollection a, ClassItemToShapeAssignmentCollection b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        /// <exception cref="ArgumentNullException">array</exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// arrayIndex
        /// or
        /// arrayIndex
        /// </exception>
        public override void CopyTo(ClassItemToShapeAssignment[] array, int arrayIndex)
        {
            if (array == null)
                throw new System.ArgumentNullException(nameof(array));
            if (arrayIndex < 0 || arrayIndex > array.Length)
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));

            var thisCount = Count;

            if ((array.Length - arrayIndex) < thisCount)
                throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));

            for (int i = 0; i < thisCount; i++)
                array[arrayIndex + i] = GetItem(i);
            
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An <see cref="System.Collections.Generic.IEnumerator{T}" /> that can be used to iterate through the collection.</returns>
        public override IEnumerator<ClassItemToShapeAssignment> GetEnumerator()
        {
            for (int i = 0, count = Count; i < count; i++)
                yield return GetItem(i);
        }

        /// <summary>
        /// Gets or sets the <see cref="ClassItemToShapeAssignment"/> by index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>A reference-counted pointer to the item at the specified index in this collection.</returns>
        /// <exception cref="System.IndexOutOfRangeException"><paramref name="index" /> is less than zero or at/greater than <see cref="Count" />.</exception>
        /// <exception cref="System.InvalidOperationException">No item was found at the specified <paramref name="index" />.</exception>
        public override ClassItemToShapeAssignment this[int index]
        {
            get { return GetItem(index); }
            set { setItem(index, value); }
        }

        /// <summary>
        /// Adds a collection of <see cref="ClassItemToShapeAssignment"/> items to this collection.
        /// </summary>
        /// <param name="items">The collection of items to add.</param>
        /// <exception cref="System.ArgumentException">Protected memory or collection is read-only or a reference is not connected to a physical item.</exception>
        public void AddRange(IEnumerable<ClassItemToShapeAssignment> items)
        {
            if (items == null)
            {
                throw new System.ArgumentNullException(nameof(items));
            }

            foreach (ClassItemToShapeAssignment item in items)
            {
                Add(item);
            }
        }

		internal class DebugView
		{
			public DebugView(IEnumerable<ClassItemToShapeAssignment> t)
			{ _target = t; }

			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			public ClassItemToShapeAssignment[] Items
			{
				get
				{
					return _target?.ToArray() ?? new ClassItemToShapeAssignment[0];
				}
			}

			private readonly IEnumerable<ClassItemToShapeAssignment> _target;
		}

        private class InteropSupport
        {
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Construct_(out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Construct_0_int64_t(Int64 minimumCapacity, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Get_Count(IntPtr instance, out Int32 _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Get_Capacity(IntPtr instance, out Int64 _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Item_0_int32_tconst_(IntPtr instance, Int32 index, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Add_0_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_(IntPtr instance, IntPtr value);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Clear_(IntPtr instance);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Contains_0_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_const_(IntPtr instance, IntPtr item, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_const_(IntPtr instance, IntPtr item, out Int32 _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_(IntPtr instance, Int32 index, IntPtr value);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_(IntPtr instance, Int32 index, IntPtr value);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Move_0_int32_t_1_int32_t(IntPtr instance, Int32 fromIndex, Int32 toIndex);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Remove_0_const_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignment__ref_(IntPtr instance, IntPtr value, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_RemoveAt_0_int32_t(IntPtr instance, Int32 index);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Reserve_0_int64_t(IntPtr instance, Int64 index);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_SuspendChangedEvent_(IntPtr instance);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ToString_(IntPtr instance, out IntPtr _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Member_Get_SfItem(out Int64 _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_Member_Get_SfCount(out Int64 _OutResult_);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionChangedEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ClearingEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionClearingEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ClearingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ClearedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionClearedEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ClearedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_InsertingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_InsertedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_MovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_MovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_MovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_MovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_RemovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_RemovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ReplacingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ReplacedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ClassItemToShapeAssignmentCollection.InteropSupport.ClassItemToShapeAssignmentCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ELCore.ffi.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
            public static extern InstanceData MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            public delegate void ClassItemToShapeAssignmentCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            public delegate void ClassItemToShapeAssignmentCollectionClearedEventCallback(InstanceData sender);
            public delegate void ClassItemToShapeAssignmentCollectionClearingEventCallback(InstanceData sender);
            public delegate void ClassItemToShapeAssignmentCollectionInsertedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1);
            public delegate void ClassItemToShapeAssignmentCollectionInsertingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1);
            public delegate void ClassItemToShapeAssignmentCollectionMovedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] Int32 arg1);
            public delegate void ClassItemToShapeAssignmentCollectionMovingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] Int32 arg1);
            public delegate void ClassItemToShapeAssignmentCollectionRemovedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1);
            public delegate void ClassItemToShapeAssignmentCollectionRemovingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1);
            public delegate void ClassItemToShapeAssignmentCollectionReplacedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
            public delegate void ClassItemToShapeAssignmentCollectionReplacingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
            
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionChangedEventCallback callback;
                
                public ChangedEvent()
                {
                    this.callback = delegate(InstanceData sender, InstanceData arg0)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }
            
            public class ClearingEvent : InteropEventHandler<EventArgs>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionClearingEventCallback callback;
                
                public ClearingEvent()
                {
                    this.callback = delegate(InstanceData sender)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ClearingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }
            
            public class ClearedEvent : InteropEventHandler<EventArgs>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionClearedEventCallback callback;
                
                public ClearedEvent()
                {
                    this.callback = delegate(InstanceData sender)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ClearedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }
            
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<ClassItemToShapeAssignment>>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionInsertingItemEventCallback callback;
                
                public InsertingItemEvent()
                {
                    this.callback = delegate(InstanceData sender, Int32 arg0, InstanceData arg1)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<ClassItemToShapeAssignment>(arg0, Conversion.GetObject<ClassItemToShapeAssignment>(arg1)));
                    };
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }

            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<ClassItemToShapeAssignment>>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionInsertedItemEventCallback callback;
                
                public InsertedItemEvent()
                {
                    this.callback = delegate(InstanceData sender, Int32 arg0, InstanceData arg1)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<ClassItemToShapeAssignment>(arg0, Conversion.GetObject<ClassItemToShapeAssignment>(arg1)));
                    };
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }
            
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionMovingItemEventCallback callback;
                
                public MovingItemEvent()
                {
                    this.callback = delegate(InstanceData sender, Int32 arg0, Int32 arg1)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }
            
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionMovedItemEventCallback callback;
                
                public MovedItemEvent()
                {
                    this.callback = delegate(InstanceData sender, Int32 arg0, Int32 arg1)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }
            
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ClassItemToShapeAssignment>>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionRemovingItemEventCallback callback;
                
                public RemovingItemEvent()
                {
                    this.callback = delegate(InstanceData sender, Int32 arg0, InstanceData arg1)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<ClassItemToShapeAssignment>(arg0, Conversion.GetObject<ClassItemToShapeAssignment>(arg1)));
                    };
                }
                
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }
            
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ClassItemToShapeAssignment>>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionRemovedItemEventCallback callback;
                
                public RemovedItemEvent()
                {
                    this.callback = delegate(InstanceData sender, Int32 arg0, InstanceData arg1)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<ClassItemToShapeAssignment>(arg0, Conversion.GetObject<ClassItemToShapeAssignment>(arg1)));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }

            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ClassItemToShapeAssignment>>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionReplacingItemEventCallback callback;
                
                public ReplacingItemEvent()
                {
                    this.callback = delegate(InstanceData sender, Int32 arg0, InstanceData arg1, InstanceData arg2)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<ClassItemToShapeAssignment>(arg0, Conversion.GetObject<ClassItemToShapeAssignment>(arg1), Conversion.GetObject<ClassItemToShapeAssignment>(arg2)));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }
            
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ClassItemToShapeAssignment>>
            {
                private InteropSupport.ClassItemToShapeAssignmentCollectionReplacedItemEventCallback callback;
                
                public ReplacedItemEvent()
                {
                    this.callback = delegate(InstanceData sender, Int32 arg0, InstanceData arg1, InstanceData arg2)
                    {
                        this.Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<ClassItemToShapeAssignment>(arg0, Conversion.GetObject<ClassItemToShapeAssignment>(arg1), Conversion.GetObject<ClassItemToShapeAssignment>(arg2)));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    exception.ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData exception = InteropSupport.MivaNix_ELCore_ClassItemToShapeAssignmentCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
                    exception.ThrowIfError();
                }
            }
        }
    }
}
