/*
 * Holds the expression text being edited for the current cell and keeps it in step with the
 * expression parser and the state stack. Update works out the text from the user's permissions,
 * the display state, the cell collection and the current cell. It then hands that text to
 * SetValue, which the public setter also uses. SetValue pushes each new text into both the state
 * stack's StateInfo and the parser, so all three hold the same string. The getter calls Validate
 * before it returns the cached text.
 */
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The expression we are currently editing.
    /// </summary>
    internal sealed class DisplayCurrentCellExpression : DynamicValueComputed
    {
        private readonly ExpressionParser mParser;
        private readonly DisplayParserResults mParserResults;
        private readonly DisplayCells mCells;
        private readonly DisplayCurrentCell mCurrentCell;
        private readonly DisplayStateStack mStateStack;
        private readonly DisplayUserAccess mUserAccess;
        /// <summary>
        /// Cached text. SetValue never stores null here; it replaces null with an empty string.
        /// </summary>
        private string mValue;

        public DisplayCurrentCellExpression(
            ExpressionParser parser,
            DisplayParserResults parserResults,
            DisplayCells cells,
            DisplayCurrentCell currentCell,
            DisplayStateStack stateStack,
            DisplayUserAccess userAccess) :
            base(new DynamicValue[] { parserResults, cells, currentCell, stateStack, userAccess })
        {
            mParser = parser;
            mParserResults = parserResults;
            mCells = cells;
            mCurrentCell = currentCell;
            mStateStack = stateStack;
            mUserAccess = userAccess;
        }

        public string Value
        {
            get
            {
                Validate();
                return mValue;
            }
            set
            {
                SetValue(value);
            }
        }

        private void SetValue(string value)
        {
            if (value == null)
            {
                value = string.Empty;
            }
            // The parser's results are compared as well. Setting the same text again still reaches
            // the parser when its parsed text differs from mValue.
            if (mValue != value || mParserResults.Text != value)
            {
                mValue = value;
                mStateStack.StateInfo.CellExpression = value;
                mParser.Text = value;
                OnChanged();
            }
        }

        internal override void OnInvalidated()
        {
            base.OnInvalidated();
            // Calling Validate right after the base invalidation brings the text up to date now,
            // instead of on the next read of Value.
            Validate();
        }

        protected override void Update()
        {
            // Stays null when either permission is missing or no cell is found, and SetValue turns
            // that null into an empty string.
            string value = null;
            if (mUserAccess.HasModifyPermission("IS.JOBEDITOR") && mUserAccess.HasModifyPermission("IS.EDITJOB"))
            {
                // For DisplayStateStack, the FindDialog and ProfilerDialog can start the expression editor.
                if (mStateStack.State == SolmetorDisplayState.Normal || mStateStack.ContainsDialog(typeof(FindDialog)) || mStateStack.ContainsDialog(typeof(ProfilerDialog)))
                {
                    if (mCells.Value != null)
                    {
                        SolmetorCell cell = mCells.Value[mCurrentCell.Value];
                        if (cell != null)
                        {
                            value = cell.Expression;
                        }
                    }
                }
                else
                {
                    // Outside the normal state and those two dialogs, the parser's own text is
                    // kept, so the stored cell expression does not overwrite an edit in progress.
                    value = mParserResults.Text;
                }
            }

            SetValue(value);
        }
    }
}
