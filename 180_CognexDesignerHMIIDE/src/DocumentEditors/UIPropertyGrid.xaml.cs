/*
 * Passes the designer's current selection to a property grid, so the grid shows one element, an
 * element array or nothing. Selection-change notifications become that value, and an assignment
 * that is not the current non-null value reloads the grid. A flag makes the handler ignore
 * notifications raised while it is itself setting the selection.
 */
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.ToolWindows;
using System;

namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
	public partial class UIPropertyGrid : EditorContent
	{
		public object SelectedElement
		{
			set
			{
				if (value != null && !(value is IElement) && !(value is IElement[]))
				{
					throw new ArgumentException(int.MinValue.TelvarenNoloc(843, 878, 1065, 1101));
				}
				if (_selectedElement != null && _selectedElement == value)
				{
					return;
				}
				_selectedElement = value;
				ReloadPage();
			}
		}

		private void OnSelectedObjectsChanged(object sender, EventArgs e)
		{
			if (_isInternalChange)
			{
				return;
			}
			try
			{
				_isInternalChange = true;
				if (sender is Page)
				{
					SelectedElement = null;
					_isInternalChange = false;
					return;
				}
				// Zero or one selected item shows Single; two or more pass the whole array.
				if (UIHelper.Selection.Multiple.Length <= 1)
				{
					SelectedElement = UIHelper.Selection.Single;
				}
				else
				{
					SelectedElement = UIHelper.Selection.Multiple;
				}
			}
			finally
			{
				_isInternalChange = false;
			}
		}

		private void ReloadPage()
		{
			pGridTwo.SelectedObject = _selectedElement;
		}
	}
}
