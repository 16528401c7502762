namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
    using System;
    using System.Windows;
    using Cognex.Designer.Core;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.HMI.Controls.Internal;
    using Cognex.Designer.HMI.IDE.Actions;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.ToolWindows;

    /// <summary>
    /// Interaction logic for UIPropertyGrid.xaml
    /// </summary>
    public partial class UIPropertyGrid : EditorContent
    {
        /// <summary>
        /// Set while the selection handler runs, so that a selection change raised during that run
        /// is ignored instead of re-entering the handler.
        /// </summary>
        private bool selectionLock;
        private object selectedElement;
        /// <summary>   Initializes a new instance of the UIPropertyGrid class. </summary>
        /// <param name="modeProvider"> The ModeProvider. </param>
        public UIPropertyGrid(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this.InitializeComponent();

            pGridTwo.RenameComponentAction = Edit.Rename;
            pGridTwo.SetPropertyOverride = new CustomSetProperty(Edit.SetValue); 

            // add the change notification Event for the selection
            UIHelper.Selection.SelectionChanged += this.UiTree_PropertyChanged;
        }

        /// <summary>   Sets the selected element. </summary>
        /// <value> The selected element. </value>
        public object SelectedElement
        {
            set
            {
                // Only null, a single IElement or an IElement array is accepted; any other type
                // throws, so callers must pass selection values in one of these shapes.
                if (value == null || value is IElement || value is IElement[])
                {
                    // if nothing happened, return silently
                    if (this.selectedElement == null)
                    {
                        this.selectedElement = value;
                    }
                    else
                    {
                        // Reference comparison: a new array holding the same elements counts as a
                        // change and refreshes the grid.
                        if (this.selectedElement == value) return;
                        this.selectedElement = value;
                    }

                    // Also reached when the stored value was null and the new value is null, so
                    // clearing an empty selection still refreshes the grid.
                    this.DisplaySelectedElement();
                }
                else
                {
                    throw new ArgumentException("Invalid Input type");
                }
            }
        }

        /// <summary>   Uis tree property changed. </summary>
        /// <param name="sender">   The sender. </param>
        /// <param name="e">        Event information to send to registered event handlers. </param>
        private void UiTree_PropertyChanged(object sender, EventArgs e)
        {
            // Re-entrant notifications are dropped, not queued, so a selection change made by the
            // grid itself does not loop back here.
            if (this.selectionLock)
            {
                return;
            }

            try
            {
                this.selectionLock = true;

                // A page raising the change clears the grid rather than showing the page's own
                // properties.
                if (sender is Page)
                {
                    this.SelectedElement = null;
                    return;
                }

                // With more than one element selected the grid receives the whole array; with one
                // or none it receives Single.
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
                // Released in finally so an exception from the grid does not leave later selection
                // changes ignored.
                this.selectionLock = false;
            }
        }

        /// <summary>   Displays the selected element. </summary>
        private void DisplaySelectedElement()
        {
            this.pGridTwo.SelectedObject = this.selectedElement;
        }
    }
}
