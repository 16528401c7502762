/*
 * Checks that a value read from the InSight is logically true: GetFloat supplies a number, any
 * nonzero value counts as true, and the assertion passes when that truth value equals the expected
 * flag. GetEditControl returns an edit control bound to this assertion and the given InSight.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cognex.InSight.Validation.Assertions
{
    public class IsTrue : Assertion
    {
        public IsTrue()
        {
        }

        public IsTrue(string name, string tag) : base(name, tag)
        {
        }

        #region Overrides of Assertion

        public override string TestName
        {
            get { return "Is True"; }
        }
        #endregion


        #region Overrides of Assertion

        /// <summary>
        /// Get the edit control to configure the settings.
        /// </summary>
        /// <param name="insight">The InSight to get results from.</param>
        public override Control GetEditControl(SolmetorInSight insight)
        {
            ValidationAssertionIsTrueControl control = new ValidationAssertionIsTrueControl();
            control.IsTrueAssertion = this;
            control.InSight = insight;
            return control;
        }

        #endregion

        #region Overrides of Assertion

        public override string ToString()
        {
            string str = String.Format("{0} is True", Tag);
            return str;
        }


        public override bool Assert(SolmetorInSight insight, bool expected, out string details)
        {
            details = String.Empty;
            bool ret = false;
            // The details from GetFloat are kept; a NaN reading fails the assertion whatever the
            // expected value is.
            float raw = this.GetFloat(insight, out details);
            if (!Single.IsNaN(raw))
            {
                // For example, raw 0.5 gives true and raw 0 gives false; with expected true, 0
                // fails and yields "Is True: Expected True, Actual False".
                bool val = (raw != 0);
                ret = (val == expected);
                if (!ret)
                {
                    details = String.Format("{0}: Expected {1}, Actual {2}", TestName, expected, val);                    
                }
            }            

            return ret;
        }

        #endregion
    }
}
