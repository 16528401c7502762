/*
 * Tree-view contract: paired BeginUpdate and EndUpdate calls, a settable cursor and selected
 * TreeNode, and events raised by name.
 */
namespace Cognex.InSight.Opc.Controls
{
	using System;
	using System.Windows.Forms;
	public interface INetworkTreeView
	{
		void BeginUpdate();

		void EndUpdate();

		Cursor Cursor
		{
			get;
			set;
		}

		TreeNode SelectedNode
		{
			get;
			set;
		}

		void OnEvent(string eventName, EventArgs e);
	}
}
