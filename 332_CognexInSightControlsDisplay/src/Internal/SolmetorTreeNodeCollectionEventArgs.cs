using System;
using Cognex.Telvaren;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary> InsertEventArgs represents the arguments sent from tree node classes. </summary>
	public class SolmetorTreeNodeCollectionInsertEventArgs : EventArgs
	{
		/// <summary>Specifies the node to insert.</summary>
		public readonly SolmetorTreeNode Node;

		/// <summary>Specifies the node's index.</summary>
		public readonly int Index;

		/// <summary>Constructor for SolmetorTreeNodeCollectionInsertEventArgs.</summary>
		public SolmetorTreeNodeCollectionInsertEventArgs( int index,  SolmetorTreeNode node)
		{
			// Both values are stored as given, without checks. They are readonly, so handlers
			// cannot change them.
			Node = node;
			Index = index;
		}
	}

	/// <summary> RemoveEventArgs represents the arguments sent from tree node classes. </summary>
	public class SolmetorTreeNodeCollectionRemoveEventArgs : EventArgs
	{
		/// <summary>specifies the node to remove.</summary>
		public readonly SolmetorTreeNode Node;

		/// <summary>Constructor for SolmetorTreeNodeCollectionRemoveEventArgs.</summary>
		public SolmetorTreeNodeCollectionRemoveEventArgs( SolmetorTreeNode node)
		{
			// Stored as given and readonly, so handlers cannot swap the node.
			Node = node;
		}
	}

	/// <summary> InsertCancelEventArgs represents the arguments sent from tree node classes. </summary>
	public class SolmetorTreeNodeCollectionInsertCancelEventArgs : SolmetorTreeNodeCollectionInsertEventArgs
	{
		/// <summary>
		/// Defaults to false. All handlers of one event share this instance, so a later handler can
		/// undo an earlier handler's cancel.
		/// </summary>
		private bool _cancel = false;

		/// <summary>Constructor for SolmetorTreeNodeCollectionInsertCancelEventArgs.</summary>
		public SolmetorTreeNodeCollectionInsertCancelEventArgs( int index,  SolmetorTreeNode node) : base(index,node)
		{
		}

		/// <summary>Gets or sets whether to cancel the insert event.</summary>
		public bool Cancel
		{
			get
			{
				return _cancel;
			}

			set
			{
				_cancel = value;
			}
		}
	}

	/// <summary> SolmetorTreeNodeCollectionRemoveCancelEventArgs represents the arguments sent from tree node classes. </summary>
	public class SolmetorTreeNodeCollectionRemoveCancelEventArgs : SolmetorTreeNodeCollectionRemoveEventArgs
	{
		/// <summary>
		/// Defaults to false. Like the insert variant, it is shared by all handlers of the event.
		/// </summary>
		private bool _cancel = false;

		/// <summary>Constructor for SolmetorTreeNodeCollectionRemoveCancelEventArgs.</summary>
		public SolmetorTreeNodeCollectionRemoveCancelEventArgs( SolmetorTreeNode node) : base(node)
		{
		}

		/// <summary>Gets or sets whether to cancel the remove event.</summary>
		public bool Cancel
		{
			get
			{
				return _cancel;
			}

			set
			{
				_cancel = value;
			}
		}
	}
}
