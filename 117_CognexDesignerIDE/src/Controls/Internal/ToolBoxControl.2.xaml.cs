using System.Windows.Input;

using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public partial class ToolBoxControl : EditorContent
    {
		#region Event handlers

		private void ToolBoxItem_DoubleClick(object sender, MouseButtonEventArgs e)
		{
			// The command acts on the tree's selected item, not on the sender; because the event
			// bubbles, double-clicking a nested item also runs it for each ancestor item.
			this.AddSelectedItem.Execute(null);
		}

		#endregion
	}
}
