namespace Cognex.Designer.HMI.IDE.Actions.Internal
{
    using System;
    using System.Linq;

    /// <summary>
    /// SelectionDependentAction class sets the visibility and availability of tools depending on number of elements selected on UI.
    /// </summary>
    internal class SelectionDependentAction : UIAction
    {
        private readonly SelectionMode executingMode;
        private readonly SelectionMode visibleMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionDependentAction"/> class.
        /// </summary>
        /// <param name="executingMode">The mode in which tools are enabled.</param>
        /// <param name="visibleMode">The mode in which tools are visible.</param>
        public SelectionDependentAction(SelectionMode executingMode = SelectionMode.AnySelection, SelectionMode visibleMode = SelectionMode.AnySelection)
        {
            this.executingMode = executingMode;
            this.visibleMode = visibleMode;
            // The subscription is never removed, so the selection source keeps this action
            // reachable.
            UIHelper.Selection.SelectionChanged += this.OnSelectionChanged;
            // The initial state is applied from the current selection, and this runs after the
            // base constructor has already set state from the document, so the selection result
            // overrides the document result.
            this.OnSelectionChanged(null, null);
        }

        /// <summary>
        /// The values are bit flags, so several modes can be combined and each is tested with a
        /// bitwise AND.
        /// </summary>
        [Flags]
        public enum SelectionMode
        {
            NoSelection = 1,

            SingleSelection = 2,

            MultiSelection = 4,

            /// <summary>
            /// The value 6 is SingleSelection | MultiSelection, meaning at least one element is
            /// selected.
            /// </summary>
            AnySelection = 6,

            All = NoSelection | SingleSelection | MultiSelection
        }

        /// <summary>
        /// Function to be called when the selection is changed on UI.
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">The Parameter for OnSelectionChanged method.</param>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            this.OnSelectionChanged();
        }

        /// <summary>
        /// Function to be called when the selection is changed on UI. It handles the visibility of tools for all three modes.
        /// </summary>
        private void OnSelectionChanged()
        {
            // Any() is checked first so the empty case skips Count(); the selection is enumerated
            // again by Count().
            if (UIHelper.Selection.Multiple.Any())
            {
                if (UIHelper.Selection.Multiple.Count() == 1)
                {
                    this.IsVisible = (this.visibleMode & SelectionMode.SingleSelection) != 0;
                    this.IsEnabled = (this.executingMode & SelectionMode.SingleSelection) != 0;
                    return;
                }

                this.IsVisible = (this.visibleMode & SelectionMode.MultiSelection) != 0;
                this.IsEnabled = (this.executingMode & SelectionMode.MultiSelection) != 0;
                return;
            }

            // The state is set only from the selection here, which can override the editor-based
            // state set by UIAction.
            this.IsVisible = (this.visibleMode & SelectionMode.NoSelection) != 0;
            this.IsEnabled = (this.executingMode & SelectionMode.NoSelection) != 0;
        }
    }
}
