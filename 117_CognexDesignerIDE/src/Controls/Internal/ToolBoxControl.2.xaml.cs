using System.Windows.Input;

using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public partial class ToolBoxControl : EditorContent
    {
		#region Event handlers

		private void ToolBoxItem_DoubleClick(object sender, MouseButtonEventArgs e)
		{
			// The command acts on the tree's selected item, not on the sender; each ancestor item
			// of a nested item gets its own double-click, so only the selected item runs it.
			if (!((System.Windows.Controls.TreeViewItem)sender).IsSelected)
				return;
			this.AddSelectedItem.Execute(null);
		}

		#endregion
	}
}
