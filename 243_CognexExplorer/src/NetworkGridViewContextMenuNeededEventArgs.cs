namespace Cognex.Explorer {
	using System.ComponentModel;
	using Telerik.WinControls.UI;

	/// <summary>
	/// Arguments for the context menu needed event.
	/// 
	/// Hook this event to modify the context menu when
	/// a right-click occurs in the network grid view.
	/// </summary>
	public class NetworkGridViewContextMenuNeededEventArgs : CancelEventArgs {
		/// <summary>
		/// New args.
		/// </summary>
		public NetworkGridViewContextMenuNeededEventArgs(NetworkGridNode node) {
			// Node may be null when the right-click did not land on a node.
			Node = node;
		}

		/// <summary>
		/// The node that was right-clicked.
		/// </summary>
		public NetworkGridNode Node { get; }

		/// <summary>
		/// The context menu to show.
		/// </summary>
		public RadContextMenu Menu { get; set; }
	}
}
