/*
 * Supplies the reference ranges the display should show, taken either from a parent display or
 * from the expression parser. With a parent display, both get and set go through the parent's
 * ReferenceRanges. In that case the parent's ReferenceRangesChanged event raises OnChanged here,
 * and Dispose removes that subscription. Without a parent, the array is stored locally and an
 * empty array is turned into null. Update copies the parser's ranges in through the setter, but
 * only while the state stack holds EditingCellExpression and no PropertySheetBase dialog.
 */
using System;
using System.Globalization;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Gets an array of SolmetorReferenceRanges, from either the parser (expression
    /// editor) or from the parent display (e.g., a dialog).
    /// </summary>
    internal sealed class DisplayReferenceRangeArray : DynamicValueComputed
    {
        private readonly SolmetorInSightDisplay mParentDisplay;
        private readonly DisplayParserResults mParserResults;
        private readonly DisplayStateStack mStateStack;
        private SolmetorReferenceRange[] mValue;

        /// <summary>
        /// The parent display is not passed to the base constructor; its changes arrive only
        /// through the event subscribed below.
        /// </summary>
        public DisplayReferenceRangeArray(SolmetorInSightDisplay parentDisplay, DisplayParserResults parserResults, DisplayStateStack stateStack) :
            base(new DynamicValue[] { parserResults, stateStack })
        {
            mParentDisplay = parentDisplay;
            mParserResults = parserResults;
            mStateStack = stateStack;
            if (mParentDisplay != null)
            {
                mParentDisplay.ReferenceRangesChanged += new EventHandler(parentDisplay_ReferenceRangesChanged);
            }
        }

        internal override void Dispose()
        {
            if (mParentDisplay != null)
            {
                mParentDisplay.ReferenceRangesChanged -= parentDisplay_ReferenceRangesChanged;
            }
            base.Dispose();
        }

        public SolmetorReferenceRange[] Value
        {
            get
            {
                Validate();
                if (mParentDisplay != null)
                {
                    return mParentDisplay.ReferenceRanges;
                }
                return mValue;
            }
            set
            {
                if (mParentDisplay != null)
                {
                    mParentDisplay.ReferenceRanges = value;
                    return; // Ignore change, mParentDisplay will signal change if they do.
                }

                if (value != null && value.Length == 0)
                {
                    value = null; // Store null rather than zero-length.
                }
                // This is a reference comparison, so a new array with equal contents still counts
                // as a change and is traced and signalled.
                if (mValue != value)
                {
                    mValue = value;
                    SolmetorInSightDisplayController.TraceInfo("ReferenceRangeArray[" + ((value == null) ? "0" : value.Length.ToString(CultureInfo.CurrentCulture)) + "]");
                    OnChanged();
                }
            }
        }

        protected override void Update()
        {
            // In any other state, the last stored value is left as it is rather than cleared.
            if (mStateStack.Contains(SolmetorDisplayState.EditingCellExpression) && !mStateStack.ContainsDialog(typeof(PropertySheetBase)))
            {
                Value = mParserResults.ReferenceRanges;
            }
        }

        private void parentDisplay_ReferenceRangesChanged(object sender, EventArgs e)
        {
            OnChanged();
        }
    }
}
