using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Gets the results of the parser. These results are only valid after
    /// the parser as completed its parsing. That is why this class is named
    /// 'results' as it is only intended to represent the parser after it is
    /// done its parsing.
    /// </summary>
    internal sealed class DisplayParserResults : DynamicValueComputed
    {
        private readonly ExpressionParser mParser;
        private string mText;
        private SolmetorReferenceRange[] mReferenceRanges;
        private bool mAllowCellRef;
        private bool mAllowOK;

        /// <summary>
        /// No dynamic dependencies; invalidation comes only from the two parser events below.
        /// </summary>
        public DisplayParserResults(ExpressionParser parser) :
            base(new DynamicValue[0])
        {
            mParser = parser;
            mParser.ResultsChanged += new EventHandler(mParser_ResultsChanged);
            mParser.ReferenceRangesChanged += new EventHandler(mParser_ResultsChanged);
        }

        /// <summary>
        /// The expression text that was parsed.
        /// </summary>
        public string Text
        {
            get
            {
                Validate();
                return mText;
            }
        }

        /// <summary>
        /// The reference ranges discovered by the parser.
        /// </summary>
        public SolmetorReferenceRange[] ReferenceRanges
        {
            get
            {
                Validate();
                return mReferenceRanges;
            }
        }

        /// <summary>
        /// Whether the cursor is in the reference to insert another reference.
        /// </summary>
        public bool InsertingReferenceExpression
        {
            get
            {
                return mParser.InsertingReferenceExpression;
            }
        }

        /// <summary>
        /// Whether cell reference ranges are allowed.
        /// </summary>
        public bool AllowCellRef
        {
            get
            {
                Validate();
                return mAllowCellRef;
            }
        }

        /// <summary>
        /// Whether direct OK ranges are allowed.
        /// </summary>
        public bool AllowOK
        {
            get
            {
                Validate();
                return mAllowOK;
            }
        }

        protected override void Update()
        {
            // The raw parser state is sampled here and compared below; OnChanged fires only if a
            // field differs.
            SolmetorReferenceRange[] rr = mParser.ReferenceRanges;
            if (rr != null && rr.Length == 0)
            {
                rr = null; // These two are equivalent and we don't want to transmit change events.
            }
            string value = mParser.Text;
            bool allowCellRef = false;
            bool allowOK = false;
            if (mParser.Results != null)
            {
                allowCellRef = mParser.Results.AllowCellRef;
                allowOK = mParser.Results.AllowOK;
            }
            // The ranges are compared by reference, so a new array with the same contents still
            // raises a change.
            if (mReferenceRanges != rr || mText != value || mAllowCellRef != allowCellRef || mAllowOK != allowOK)
            {
                mReferenceRanges = rr;
                mText = value;
                mAllowCellRef = allowCellRef;
                mAllowOK = allowOK;
                OnChanged();
            }
        }

        private void mParser_ResultsChanged(object sender, EventArgs e)
        {
            // Both parser events share this handler.
            Invalidate(true);
        }
    }
}
