using System;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.Explorer.InSight.JobView
{
    /// <summary>
    /// The part the assertion edit controls share: the cell's tag in a label whose tool tip shows
    /// the cell's current text, kept up as the sensor's results change.
    /// </summary>
    public class ValidationAssertionTagControl : UserControl
    {
        private SolmetorInSight mInSight;
        protected readonly Label lblSymbolicTag = new Label { AutoSize = true, Left = 4, Top = 4 };
        private readonly ToolTip toolTip = new ToolTip();

        public ValidationAssertionTagControl()
        {
            Width = 260;
            Height = 60;
            Controls.Add(lblSymbolicTag);
        }

        protected ValidationAssertion EditedAssertion { get; set; }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                if (mInSight != null)
                    mInSight.ResultsChanged -= mInSight_ResultsChanged;
                mInSight = value;
                if (mInSight != null)
                {
                    mInSight.ResultsChanged += mInSight_ResultsChanged;
                    UpdateToolTip();
                }
            }
        }

        private void mInSight_ResultsChanged(object sender, EventArgs e)
        {
            UpdateToolTip();
        }

        protected void UpdateToolTip()
        {
            if (EditedAssertion != null && InSight != null)
            {
                SolmetorCell cell = EditedAssertion.GetCell(InSight);
                if (cell != null)
                    toolTip.SetToolTip(lblSymbolicTag, cell.Text);
            }
        }

        protected void ShowAssertion(ValidationAssertion assertion)
        {
            EditedAssertion = assertion;
            if (assertion != null)
            {
                lblSymbolicTag.Text = assertion.Tag;
                UpdateToolTip();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InSight = null;
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Edits an Is True assertion (the tag only).</summary>
    public class ValidationAssertionIsTrueControl : ValidationAssertionTagControl
    {
        public ValidationAssertionIsTrue IsTrueAssertion
        {
            get { return (ValidationAssertionIsTrue)EditedAssertion; }
            set { ShowAssertion(value); }
        }
    }

    /// <summary>Edits an In Range assertion: its tag, and the lower and upper limits.</summary>
    public class ValidationAssertionInRangeControl : ValidationAssertionTagControl
    {
        private readonly NumericUpDown updMin = new NumericUpDown { Left = 4, Top = 28, Width = 110, DecimalPlaces = 3, Minimum = decimal.MinValue, Maximum = decimal.MaxValue };
        private readonly NumericUpDown updMax = new NumericUpDown { Left = 124, Top = 28, Width = 110, DecimalPlaces = 3, Minimum = decimal.MinValue, Maximum = decimal.MaxValue };

        public ValidationAssertionInRangeControl()
        {
            Controls.Add(updMin);
            Controls.Add(updMax);
            updMin.ValueChanged += delegate { if (InRangeAssertion != null) InRangeAssertion.MinLimit = (float)updMin.Value; };
            updMax.ValueChanged += delegate { if (InRangeAssertion != null) InRangeAssertion.MaxLimit = (float)updMax.Value; };
        }

        public ValidationAssertionInRange InRangeAssertion
        {
            get { return (ValidationAssertionInRange)EditedAssertion; }
            set
            {
                EditedAssertion = null;
                if (value != null)
                {
                    updMin.Value = (decimal)value.MinLimit;
                    updMax.Value = (decimal)value.MaxLimit;
                }
                ShowAssertion(value);
            }
        }
    }
}
