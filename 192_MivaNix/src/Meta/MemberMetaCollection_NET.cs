namespace MivaNix.Meta {
	public sealed partial class MemberMetaCollection : MivaNix.Meta.Implementation.CollectionOfIMemberMetaPtr, Cognex.Rbbt.IObject {
		#region public Overrides (ToString)

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// String representation of the <see cref="MemberMetaCollection" /> instance
		/// </returns>
		public override System.String ToString() {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _InteropError_;
			System.IntPtr _OutResult_;
			// The native side returns a string pointer, which is converted to a managed string
			// below.
			_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_InteropError_.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}

		#endregion

		#region public Overrides

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>A hash code for the current System.Object.</returns>
		public override System.Int32 GetHashCode() {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			// The hash is taken from the native address, so two wrappers over the same native
			// instance hash alike.
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" /> is equal to the current
		/// <see cref="System.Object" />.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with the current <see
		/// cref="System.Object" />.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object" /> is equal to the current
		/// <see cref="System.Object" />; otherwise, <c>false</c>.</returns>
		public override System.Boolean Equals(object obj) {
			// Equality compares the native addresses of two MemberMetaCollection wrappers.
			MemberMetaCollection other = obj as MemberMetaCollection;
			if (ReferenceEquals(other, null)) return false;
			// Calling GetHashCode on this instance throws ObjectDisposedException when Handle is
			// null.
			return (other.GetHashCode() == GetHashCode()) && Handle.Address.Equals(other.Handle.Address);
		}

		#endregion

		#region public Methods

		/// <summary>Equality comparison operator for the class.</summary>
		/// <param name="a">The operand on the left side of the == operator</param>
		/// <param name="b">The right side operand</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="MemberMetaCollection" /> instances are equal;
		/// otherwise, <c>false</c>.
		/// </returns>
		public static System.Boolean operator ==(MemberMetaCollection a, MemberMetaCollection b) {
			// Checking for null before calling Equals avoids a NullReferenceException when the
			// left operand is null; two nulls compare equal.
			if (ReferenceEquals(a, null)) return ReferenceEquals(b, null);
			return a.Equals(b);
		}

		/// <summary>
		/// Inequality comparison operator for the class.
		/// </summary>
		/// <param name="a">The operand on the left side of the != operator</param>
		/// <param name="b">The right side operand</param>
		/// <returns>
		///   <c>false</c> if the specified <see cref="MemberMetaCollection" /> instances are equal;
		/// otherwise, <c>true</c>.
		/// </returns>
		public static System.Boolean operator !=(MemberMetaCollection a, MemberMetaCollection b) {
			// Defined through == so the two operators cannot disagree.
			return !(a == b);
		}

		/// <summary>
		/// Overridden. Copies the entire <see cref="MemberMetaCollection" /> to a one-dimensional
		/// array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">Array into which <see cref="MemberMetaCollection" /> is to be copied.</param>
		/// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
		public override void CopyTo(IMemberMeta[] array, int arrayIndex) {
			// Checks follow the ICollection<T>.CopyTo contract: null array, index outside 0 to
			// Length, then too little room.
			if (array == null) throw new System.ArgumentNullException("array");
			// arrayIndex equal to array.Length is allowed, which fits an empty collection.
			if (arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException("arrayIndex");
			// Example: Length 5, arrayIndex 3, Count 3 gives 2 < 3, so this throws.
			if ((array.Length - arrayIndex) < Count) throw new System.ArgumentOutOfRangeException("arrayIndex");

			// Count is read once before the loop. If the collection changes during the copy,
			// GetItem may fail through the native error.
			for (int count = Count, i = 0; i < count; i++)
				array[arrayIndex + i] = GetItem(i);
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection. 
		/// </summary>
		/// <returns>
		/// An enumerator that can be used to iterate through the collection.
		/// </returns>
		public override System.Collections.Generic.IEnumerator<IMemberMeta> GetEnumerator() {
			// Count is captured once when enumeration starts, with no version check; removing
			// items while enumerating surfaces as a native index error.
			for (int count = Count, i = 0; i < count; i++)
				yield return GetItem(i);
		}

		/// <summary>
		/// Gets or sets the value at the specified index in the IMemberMetaCollection.
		/// </summary>
		/// <param name="index">The zero-based index of the array element to get or set.</param>
		/// <returns>The element at <paramref name="index" />.</returns>
		public override IMemberMeta this[int index] {
			// Routes through GetItem, so the indexer has the same disposed check and native bounds
			// handling.
			get { return GetItem(index); }
			// Routes through setItem, so replace notices come from the native side.
			set { setItem(index, value); }
		}

		/// <summary>
		/// Adds the elements of the specified collection to the end of <see cref="MemberMetaCollection"
		/// />
		/// </summary>
		/// <param name="items">The collection whose elements should be added to the end of the <see
		/// cref="MemberMetaCollection" />
		/// </param>
		public void AddRange(System.Collections.Generic.IEnumerable<IMemberMeta> items) {
			// Items are added one at a time, so each Add produces its own notices. If an item
			// fails, the items already added stay.
			if (items == null) throw new System.ArgumentNullException("items");
			foreach (IMemberMeta item in items)
				Add(item);
		}

		#endregion
	}
}
