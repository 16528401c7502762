/*
 * Feeds the editor's current selection into a property grid. OnSelectionChanged turns a page,
 * multiple or single selection into a value for SelectedElement. The setter checks that value,
 * skips a reference already shown, then refreshes the grid. A reentrancy flag keeps nested
 * selection events from running the handler again.
 */
using System;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;
using dg3ypDAonQcOidMs0w;

namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
	public partial class UIPropertyGrid : EditorContent
	{
		public object SelectedElement
		{
			set
			{
				// Null, a single IElement or an IElement array is accepted; anything else throws.
				if (value != null && !(value is IElement) && !(value is IElement[]))
				{
					throw new ArgumentException(WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5286));
				}
				// Reference equality, so a new array holding the same elements still refreshes the
				// grid.
				if (this.selectedElement != null && this.selectedElement == value)
				{
					return;
				}
				this.selectedElement = value;
				this.RefreshSelectedObject();
			}
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			if (this.isUpdatingSelection)
			{
				return;
			}
			try
			{
				this.isUpdatingSelection = true;
				// A page as sender empties the grid rather than showing a selection.
				if (sender is Page)
				{
					this.SelectedElement = null;
				}
				else if (base.UIHelper.Selection.Multiple.Length > 1)
				{
					this.SelectedElement = ((Selection<IElement>)base.UIHelper.Selection).Multiple;
				}
				else
				{
					this.SelectedElement = base.UIHelper.Selection.Single;
				}
			}
			finally
			{
				// Reset in finally, so an ArgumentException from the setter cannot leave the flag
				// stuck on.
				this.isUpdatingSelection = false;
			}
		}

		private void RefreshSelectedObject()
		{
			this.pGridTwo.SelectedObject = this.selectedElement;
		}
	}
}
