/*
 * Defines a validation check that passes when comparing a cell's numeric value with a float limit
 * using "greater than" gives the expected outcome. Assert looks up the cell through GetCell.
 * Unless the cell reports an error, it reads a value from one of three cell kinds and compares
 * that value with Limit. ToString renders the check as text, and GetEditControl builds an editor
 * bound to this instance.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Validation;

namespace Cognex.Explorer.InSight.JobView
{
    public class ValidationAssertionGreaterThan : ValidationAssertion
    {
        private float mLimit;

        public ValidationAssertionGreaterThan()
            : base()
        {
        }

        public ValidationAssertionGreaterThan(string name, string tag, float limit)
            : base(name, tag)
        {
            mLimit = limit;
        }

        public override string ToString()
        {
            // For example, tag A0 with limit 2.5 gives "A0 > 2.500"; the limit always shows three
            // decimals.
            string functionCall = String.Format("{0} > {1:f3}", Tag, Limit);
            return functionCall;
        }

        public float Limit
        {
            get { return mLimit; }
            // Setting Limit raises the changed event even when the value is the same; the
            // constructor writes the field directly and raises none.
            set { mLimit = value; FireChangedEvent(); }
        }

        public override Control GetEditControl(SolmetorInSight insight)
        {
            return new ValidationAssertionGreaterThanControl() {
                GreaterThanAssertion = this,
                InSight = insight
            };
        }

        public override bool Assert(SolmetorInSight insight, bool expected)
        {
            bool retval = false;
            SolmetorCell cell = GetCell(insight);
            if (cell != null)
            {
                // NaN marks "no usable value": it stays NaN for an error cell or any other cell
                // type, so Assert then returns false whatever expected is.
                float value = float.NaN;

                if (!cell.Error)
                {
                    if (cell is SolmetorCellFloat)
                    {
                        SolmetorCellFloat cellTool = cell as SolmetorCellFloat;
                        value = cellTool.Value;
                    }
                    else if (cell is SolmetorCellEditInt)
                    {
                        SolmetorCellEditInt cellToolI = cell as SolmetorCellEditInt;
                        value = cellToolI.Value;
                    }
                    else if (cell is SolmetorCellEditFloat)
                    {
                        SolmetorCellEditFloat cellToolF = cell as SolmetorCellEditFloat;
                        value = cellToolF.Value;
                    }
                }

                if (!float.IsNaN(value))
                {
                    bool returnCode = value > Limit;
                    // The check passes when the comparison matches expected; for example, value 3,
                    // limit 2.5 and expected false give false. A value equal to the limit counts
                    // as not greater.
                    retval = (returnCode == expected);
                }
            }

            return retval;
        }
    }
}
