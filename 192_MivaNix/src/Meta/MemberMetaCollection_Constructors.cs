namespace MivaNix.Meta {
	public sealed partial class MemberMetaCollection : MivaNix.Meta.Implementation.CollectionOfIMemberMetaPtr, Cognex.Rbbt.IObject {
		/// <summary>
		/// Initializes a new instance of the <see cref="MemberMetaCollection"/> class that
		/// is empty.
		/// </summary>
		public MemberMetaCollection() {
			Cognex.Rbbt.Interop.InstanceData _InteropError_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			// The native call reports failure through its return value rather than by throwing, so
			// the result must be checked before the out value is trusted.
			_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_Construct_(out _OutResult_);
			// Throwing here keeps a failed native construction from being wrapped into a handle
			// below.
			_InteropError_.ThrowIfError();
			// Wrapping happens only after the error check, so a half-built instance never gets a
			// handle.
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MemberMetaCollection"/> class that
		/// is empty and has the specified initial capacity.
		/// </summary>
		/// <param name="minimumCapacity">The minimum fixed capacity of the <see cref="MemberMetaCollection"/> instance</param>
		public MemberMetaCollection(long minimumCapacity) {
			Cognex.Rbbt.Interop.InstanceData _InteropError_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			// The long capacity is passed through unchanged as a 64-bit value; any range rule on
			// it is enforced on the native side, and a failure comes back through the returned
			// error.
			_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_Construct_0_int64_t(minimumCapacity, out _OutResult_);
			// As with the default constructor, a native failure throws before a handle exists.
			_InteropError_.ThrowIfError();
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MemberMetaCollection"/> class with the raw interop handle provided.
		/// </summary>
		/// <param name="handle">The raw interop handle</param>
		internal MemberMetaCollection(Cognex.Rbbt.Interop.InteropHandle handle) {
			// Adopts an existing native instance without a native call; the caller supplies the
			// handle, and a null one makes every later member throw ObjectDisposedException.
			_interopHandle = handle;
		}
	}
}
