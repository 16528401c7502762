/*
 * Keeps the property grid pGridTwo in step with the current UI selection. OnUISelectionChanged
 * reads UIHelper.Selection and passes a single element, an element array or null to the
 * SelectedElement setter. The setter stores the value and calls UpdateControls, which hands it to
 * the grid. The isUpdatingUI flag makes selection events that arrive during an update return
 * early.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.HMI.Controls.Internal;

namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
    /// <summary>
    /// Interaction logic for UIPropertyGrid.
    /// </summary>
    public partial class UIPropertyGrid : EditorContent
    {
        /// <summary>
        /// Holds an IElement, an IElement array or null, because the setter throws for any other
        /// type.
        /// </summary>
        private object selectedElement;
        private bool isUpdatingUI;

        /// <summary>
        /// Explicitly set selected element.
        /// </summary>
        public object SelectedElement
        {
            set
            {
                // A single element is skipped when it is the same reference as the current one, so
                // the grid is not refilled for nothing.
                if (value is IElement)
                {
                    if (selectedElement == value) return;
                    selectedElement = (IElement)value;
                    UpdateControls();
                }
                else if (value is IElement[])
                {
                    // Arrays are compared by reference, so a new array with the same members still
                    // refreshes the grid.
                    if (selectedElement != null && selectedElement == value)
                    {
                        return;
                    }
                    selectedElement = value;
                    UpdateControls();
                }
                else
                    if (value == null)
                    {
                        // Null clears the grid.
                        selectedElement = null;
                        UpdateControls();
                    }
                    else
                        throw new ArgumentException("invalid selected element");
            }
        }

        /// <summary>
        /// Update grids content.
        /// </summary>
        private void UpdateControls()
        {
            // The grid gets the single element or the whole array as it is.
            pGridTwo.SelectedObject = selectedElement;
        }
        
        /// <summary>
        /// Selection has changed, update property grids with value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUISelectionChanged(object sender, EventArgs e)
        {
            // Set by the try block below, so a selection change raised while one is already being
            // handled is ignored.
            if (isUpdatingUI)
                return;

            try
            {
            isUpdatingUI = true;

                // A page sender clears the grid instead of showing any element.
                if (sender is Page)
                {
                    SelectedElement = null;
                }
                else if (UIHelper.Selection.Multiple.Length > 1)
                {
                    // For example, with two selected elements the grid receives the array; with
                    // one, Single is used instead.
                    SelectedElement = UIHelper.Selection.Multiple;
                }
                else
                {
                    SelectedElement = UIHelper.Selection.Single;
                }
            }
            finally
            {
                // Reset in finally so the flag is cleared even when the setter throws
                // ArgumentException.
                isUpdatingUI = false;
            }
        }
    }
}
