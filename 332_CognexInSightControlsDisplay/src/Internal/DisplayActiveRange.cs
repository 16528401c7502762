using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds the active range, either from the current custom view or dialog mode.
    /// </summary>
    internal sealed class DisplayActiveRange : DynamicValueComputed
    {
        private readonly DisplayView mView;
        private readonly DisplayDialogRange mDialogRange;
        private readonly DisplayShowEntireSheet mShowEntireSheet;
        private readonly DisplayShowCustomViewNow mShowCustomViewNow;
        private readonly DisplayActiveResultSet mActiveResultSet;
        private readonly DisplaySheetInfo mSheetInfo;
        private SolmetorCellRange mValue;

        public DisplayActiveRange(DisplayView view, DisplayDialogRange dialogRange, DisplayShowEntireSheet showEntireSheet, DisplayShowCustomViewNow showCustomViewNow, DisplayActiveResultSet activeResultSet, DisplaySheetInfo sheetInfo)
            : base(view, dialogRange, showEntireSheet, showCustomViewNow, activeResultSet, sheetInfo)
        {
            mView = view;
            mDialogRange = dialogRange;
            mShowCustomViewNow = showCustomViewNow;
            mActiveResultSet = activeResultSet;
            mShowEntireSheet = showEntireSheet;
            mSheetInfo = sheetInfo;
        }

        /// <summary>
        /// The current active range, either from dialog mode or the current custom view.
        /// </summary>
        public SolmetorCellRange Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        /// <summary>
        /// The current active range's sheet index.
        /// </summary>
        public int SheetIndex
        {
            get
            {
                Validate();
                return this.Value.Sheet.Index;
            }
        }

        /// <summary>
        /// The current active range's sheet.
        /// </summary>
        public SolmetorSheetDefinition SheetDef
        {
            get
            {
                Validate();
                return this.Value.Sheet;
            }
        }

        /// <summary>
        /// Updates the value of this variable.
        /// </summary>
        protected override void Update()
        {
            // The order of precedence is: dialog range, then no view (empty), then the whole
            // sheet, then the view's own range.
            SolmetorCellRange newValue;
            // If in dialog mode, use the dialog's range
            if (!mDialogRange.Value.IsEmpty)
                newValue = mDialogRange.Value;

            // Otherwise, use the current view's range
            else if (mView.Value == null)
                newValue = SolmetorCellRange.Empty;
            else if (mShowEntireSheet.Value && !mShowCustomViewNow.Value && mActiveResultSet.Value != null && mActiveResultSet.Value.ProcessorConstants != null)
                newValue = new SolmetorCellRange(0, 0, mActiveResultSet.Value.ProcessorConstants.SpreadsheetTotalRows, mActiveResultSet.Value.ProcessorConstants.SpreadsheetColumns);
            else
                newValue = mView.Value.ActiveRange;

            // Listeners are notified only on a real change, so the dependents that follow do not
            // recompute for nothing.
            if (mValue != newValue)
            {
                mValue = newValue;
                OnChanged();
            }
        }
    }
}
