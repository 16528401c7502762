namespace MivaNix.Meta {
	/// <summary>
	/// MemberMetaCollection defines a read-write collection of <see cref="IMemberMeta"/> instances.
	/// </summary>
	public sealed partial class MemberMetaCollection : MivaNix.Meta.Implementation.CollectionOfIMemberMetaPtr, Cognex.Rbbt.IObject {
		/// <summary>
		/// Set once by a constructor and never reassigned here, so every member below that checks
		/// Handle for null only sees null if a constructor stored null.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		/// <summary>
		/// Interop handle holding a pointer to the instance's underlying native address.
		/// </summary>
		/// <returns>Interop Handle</returns>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle {
			// Every public member throws ObjectDisposedException when this returns null, so this
			// getter is the single gate for using the native instance.
			get { return _interopHandle; }
		}
	}
}
