/*
 * Shows the current selection in a property grid. OnElementChanged picks null, the multi-selection
 * or the single selection and assigns it to SelectedElement. The setter validates that value and
 * forwards it to pGridTwo through UpdatePropertyGrid. The sendingChange flag blocks nested change
 * events while one is being handled.
 */
using System;
using System.Windows;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.ToolWindows;
namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
	/// <summary>
	/// Interaction logic for UIPropertyGrid.xaml
	/// </summary>
	public partial class UIPropertyGrid : EditorContent
	{
		public object SelectedElement
		{
			set
			{
				if (value == null || value is IElement || value is IElement[])
				{
					// The != here compares references, so the grid refreshes only for a different
					// object. While nothing is selected, even a repeated null triggers a refresh.
					if (selectedElement == null || selectedElement != value)
					{
						selectedElement = value;
						UpdatePropertyGrid();
					}
				}
				else
				{
					// Any other type, such as a plain object, throws instead of reaching the grid.
					throw new ArgumentException(string.Format("Property {0} does not accept value {1}", "SelectedElement", value));
				}
			}
		}
		private void OnElementChanged(object sender, EventArgs e)
		{
			// Skips events that arrive while an earlier one is still being handled.
			if (sendingChange)
			{
				return;
			}

			try
			{
				sendingChange = true;

				// A change raised by a page clears the grid rather than showing the page.
				if (sender is Page)
				{
					SelectedElement = null;
				}
				else if (UIHelper.Selection.Multiple.Count() > 1)
				{
					// With two or more elements selected, the whole collection goes to the grid.
					// The setter throws unless the value is null, an IElement or an IElement[].
					SelectedElement = UIHelper.Selection.Multiple;
				}
				else
				{
					SelectedElement = UIHelper.Selection.Single;
				}
			}
			finally
			{
				// Resetting the flag in finally means that after a throw, such as an
				// ArgumentException from the setter, later events are not ignored.
				sendingChange = false;
			}
		}
		private void UpdatePropertyGrid()
		{
			pGridTwo.SelectedObject = selectedElement;
		}
	}
}
