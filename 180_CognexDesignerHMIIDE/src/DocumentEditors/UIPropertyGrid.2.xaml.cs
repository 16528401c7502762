namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
	using System;
	using System.Windows;
	using Cognex.Designer.HMI.Internal;
	using Cognex.Designer.IDE.ToolWindows;
    
	/// <summary>
	/// PropertyGrid control which is bind to selected element in diagram view editor.
	/// </summary>
	public partial class UIPropertyGrid : EditorContent
	{
		/// <summary>
		/// Holds null, one IElement or an IElement array, as enforced by the SelectedElement
		/// setter.
		/// </summary>
		private object selectedElement;

		/// <summary>
		/// Set while DoUpdateSelectedObject runs so that a selection event raised during the update
		/// is ignored rather than re-entering.
		/// </summary>
		private bool updatingFlag;

        /// <summary>
        /// Sets the element or elements shown in the property grid.
        /// </summary>
        public object SelectedElement
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Null is accepted and clears the grid; any other type than IElement or IElement[]
                // is rejected before the field changes.
                if (value != null && !(value is IElement) && !(value is IElement[]))
                {
                    throw new ArgumentException(string.Format("'{0}' is not a subclass of type '{1}'.", value.GetType().ToString(), "UIPropertyGrid"));
                }

                // Reference comparison only: a new array holding the same elements still refreshes
                // the grid.
                if (this.selectedElement != null && this.selectedElement == value)
                {
                    return;
                }

                this.selectedElement = value;
                this.UpdatePropertyGrid();
            }
        }

		/// <summary>
		/// Updates the selected object of property grid.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DoUpdateSelectedObject(object sender, EventArgs e)
		{
			// Guards against re-entry while the grid is being updated.
			if (this.updatingFlag)
			{
				return;
			}

			try
			{
				this.updatingFlag = true;
				// A page is not shown in the grid, so selecting it clears the property grid.
				if (sender is Cognex.Designer.HMI.Controls.Internal.Page)
				{
					this.SelectedElement = null;
					return;
				}

				// An array is passed only for two or more elements; a one-element multiple
				// selection falls through to Single.
				if (UIHelper.Selection.Multiple.Length > 1)
				{
					this.SelectedElement = UIHelper.Selection.Multiple;
				}
				else
				{
					this.SelectedElement = UIHelper.Selection.Single;
				}
			}
			finally
			{
				// Reset in finally so an exception from the setter cannot leave further selection
				// changes blocked.
				this.updatingFlag = false;
			}
		}

		/// <summary>
		/// Shows the selected element in the property grid.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdatePropertyGrid()
		{
			this.pGridTwo.SelectedObject = this.selectedElement;
		}
	}
}
