using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml.Serialization;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Solmetor;

namespace Cognex.Explorer.InSight.JobView
{
    /// <summary>
    /// LessThanAssertion expected an input that is less than the reference.
    /// </summary>
    public class ValidationAssertionLessThan : ValidationAssertion
    {
        private float mLimit;

        public ValidationAssertionLessThan()
        {
        }

        /// <summary>
        /// Creates the assertion.
        /// </summary>
        /// <param name="name">Name of the assertion.</param>
        /// <param name="tag">Tag path to the tag to check (SOLMETORTag form).</param>
        /// <param name="limit">The expected upper limit</param>
        public ValidationAssertionLessThan(string name, string tag, float limit)
            : base(name, tag)
        {
            mLimit = limit;
        }


        public override string ToString()
        {
            // Formats the limit with three decimals, so 2.5 shows as "2.500".
            String s = String.Format("{0} < {1:f3}", this.Tag, this.Limit);
            return s;
        }

        /// <summary>
        /// Gets or sets the limit. When the source is less than the limit we return "true" (the assertion is true).
        /// </summary>
        /// <value>The limit.</value>
        public float Limit
        {
            get { return mLimit; }
            // Every assignment raises the changed event, even when the value is unchanged.
            set { mLimit = value; FireChangedEvent(); }
        }

        /// <summary>
        /// Gets the edit control.
        /// </summary>
        /// <param name="insight">The insight.</param>
        public override Control GetEditControl(SolmetorInSight insight)
        {
            return new ValidationAssertionLessThanControl() { LessThanAssertion = this, InSight = insight};
        }

        /// <summary>
        /// Asserts the specified insight.  
        /// </summary>
        /// <param name="insight">The insight to check.</param>
        /// <param name="expected">Whether the assertion should be true or false (i.e. pass or fail)</param>
        public override bool Assert(SolmetorInSight insight, bool expected)
        {
            bool result = false;
            SolmetorCell t = GetCell(insight);
            if (t != null)
            {
                // NaN marks "no usable value": an error cell or an unsupported cell type leaves it
                // unset, so the check below fails regardless of the expected outcome.
                float val = float.NaN;
                if (!t.Error)
                {
                    // find a numeric value associated with the check cell
                    if (t is SolmetorCellFloat)
                    {
                        SolmetorCellFloat cf = t as SolmetorCellFloat;
                        val = cf.Value;
                    }
                    else if (t is SolmetorCellEditInt)
                    {
                        SolmetorCellEditInt ci = t as SolmetorCellEditInt;
                        val = ci.Value;
                    }
                    else if (t is SolmetorCellEditFloat)
                    {
                        SolmetorCellEditFloat cf = t as SolmetorCellEditFloat;
                        val = cf.Value;
                    }
                }

                // A missing or unreadable value always yields false, even when the assertion was
                // expected to fail.
                if (!float.IsNaN(val))
                {
                    // Strict comparison: a value equal to the limit counts as not less. With limit
                    // 5.0, 4.999 gives true when expected is true, while 5.0 gives true only when
                    // expected is false.
                    if (val < Limit)
                        result = (true == expected);
                    else
                        result = (false == expected);
                }
            }

            return result;
        }


    }
}
