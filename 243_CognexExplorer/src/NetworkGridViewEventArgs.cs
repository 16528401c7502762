namespace Cognex.Explorer {
	using System;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Event args for all events being hooked off the network grid view.
	/// </summary>
	[CLSCompliant(false)]
	public class NetworkGridViewEventArgs : EventArgs {
		/// <summary>
		/// The node is stored as given, and null is not rejected.
		/// </summary>
		public NetworkGridViewEventArgs(NetworkGridNode item) {
			Node = item;
		}

		public NetworkGridNode Node { get; }
	}
}
