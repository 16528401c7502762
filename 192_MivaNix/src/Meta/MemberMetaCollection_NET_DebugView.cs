/*
 * Gives the debugger a flat array view of a sequence of IMemberMeta.
 */
namespace MivaNix.Meta {
	public sealed partial class MemberMetaCollection : MivaNix.Meta.Implementation.CollectionOfIMemberMetaPtr, Cognex.Rbbt.IObject {
		internal class DebugView {
			#region Private Variables

			private System.Collections.Generic.IEnumerable<IMemberMeta> _target;

			#endregion

			#region Public DebugView Constructor

			public DebugView(System.Collections.Generic.IEnumerable<IMemberMeta> t) { _target = t; }

			#endregion

			#region Public Properties

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
			public IMemberMeta[] Items {
				// Each read enumerates the target again; a null target shows as an empty array.
				get { return _target != null ? System.Linq.Enumerable.ToArray(_target) : new IMemberMeta[0]; }
			}

			#endregion
		}
	}
}
