using System;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Viewables;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>A TestAction that evaluates to true if a Tag string starts
    /// with the provided string.</summary>
    public class StartsWith: TestActionWithTag
    {
        /// <summary>
        /// Holds the prefix text; it is compared with the tag value only when the test runs.
        /// </summary>
        private string _subExpression;

        /// <summary>Ctor for no-param serialization.</summary>
        public StartsWith() { }

        /// <summary>Ctor.</summary>
        public StartsWith(string name, string tag, ITelvarenVisionValidationService valService) : 
            base(name, tag, valService) { }

        /// <summary>Passes if the tag value is a string that starts with the sub expression.</summary>
        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                TelvarenValidationStatus status = TelvarenValidationStatus.Fail;
                object val = ReadTagValue(valService);
                // Non-string values, including null, never pass and stay at Fail.
                if (val is string)
                {
                    // The comparison follows the current culture and is case-sensitive. An empty
                    // prefix always matches; a null prefix throws and is caught below as Fail.
                    if ((val as string).StartsWith(_subExpression))
                        status = TelvarenValidationStatus.Pass;
                }
                return status;
            }
            catch (TelvarenSymbolicTagNotFoundException e)
            {
                Diagnostics.TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, e));
                // A missing tag is reported as CannotEvaluate so it is kept apart from a real
                // mismatch.
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception e)
            {
                Diagnostics.TelvarenTrace.TraceWarning(string.Format("StartsWith.Execute() failure for tag {0} : {1}", Tag, e));
                // Any other error, including a null prefix, counts as Fail.
                return TelvarenValidationStatus.Fail;
            }
        }

        #region Properties
        /// <summary>What string does this test action identify as?</summary>
        public override string TestName
        {
            get { return JobValidation.Properties.String.StartsWith; }
        }

        /// <summary>Returns a string representing this TestAction used by the ValidationWindow to present
        /// this test to the user.  Specificly this is the positive test, the same keyword should be used
        /// for a positive or negative compare.
        /// Example - if this is a negative test for EqualHistogram i.e. "Histogram Not Different -
        /// This test reports good when the DisplayTag doesn't match the test value.</summary>
        /// <returns>A string representing this test.</returns>
        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return string.Format(JobValidation.Properties.String._0StartsWith1, DisplayTag, _subExpression);
        }

        /// <summary>Returns a string representing the negative test, used by ValidationWindow to present
        /// this test to the user.</summary>
        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format(JobValidation.Properties.String._0DoesNotStartWith1, DisplayTag, _subExpression);
        }

        /// <summary>The string to be compared to the value of the selected tag. (must be string tag)</summary>
        public string SubExpression
        {
            get { return _subExpression; }
            set
            {
                _subExpression = value;
                // Setting the prefix raises the changed event even when the value is unchanged.
                FireChangedEvent();
            }
        }
        #endregion
    }
}
