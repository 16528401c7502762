using System;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Viewables;
using Cognex.Telvaren.Services;
using System.Text.RegularExpressions;
namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>A Conditional that evaluates to True if a string tag
    /// matches a supplied regular expression.</summary>
    public class IsRegularExpressionMatch : TestActionWithTag
    {
        /// <summary>
        /// Holds the pattern text; a new Regex is built from it on every execution, so a change
        /// takes effect on the next run.
        /// </summary>
        private string _regularExpression;

        /// <summary>Ctor for no-param serialization.</summary>
        public IsRegularExpressionMatch() { }

        /// <summary>Ctor.</summary>
        public IsRegularExpressionMatch(string name, string tag, ITelvarenVisionValidationService valService) :
            base(name, tag, valService) { }

        /// <summary>Passes if the tag value is a string that matches the regular expression.</summary>
        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                TelvarenValidationStatus status = TelvarenValidationStatus.Fail;
                object val = ReadTagValue(valService);
                // Non-string values, including null, are never matched and leave the status at
                // Fail.
                if (val is string)
                {
                    // A null or malformed pattern throws here and is caught below as a plain Fail,
                    // not CannotEvaluate.
                    Regex reg = new Regex(_regularExpression);
                    // IsMatch looks for the pattern anywhere in the value unless the pattern
                    // anchors itself, so "ab" matches "xaby".
                    if (reg.IsMatch(val as string))
                        status = TelvarenValidationStatus.Pass;
                }
                return status;
            }
            catch (TelvarenSymbolicTagNotFoundException e)
            {
                Diagnostics.TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, e));
                // A missing tag is reported as CannotEvaluate so it is kept apart from a value
                // that simply did not match.
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception e)
            {
                // Any other error, such as a bad pattern or a failed read, counts as Fail.
                Diagnostics.TelvarenTrace.TraceWarning(string.Format("IsEquals.Execute() failure for tag {0} : {1}", Tag, e));
                return TelvarenValidationStatus.Fail;
            }
        }

        /// <summary>What string does this test action identify as?</summary>
        public override string TestName
        {
            get { return JobValidation.Properties.String.RegularExpressionMatch; }
        }

        /// <summary>The string to be compared to the value of the selected tag. (must be string tag)</summary>
        public string RegularExpression
        {
            get { return _regularExpression; }
            set
            {
                _regularExpression = value;
                // Setting the pattern raises the changed event even when the value is unchanged.
                FireChangedEvent();
            }
        }
        /// <summary>Returns a string representing this TestAction used by the ValidationWindow to present
        /// this test to the user.  Specificly this is the positive test, the same keyword should be used
        /// for a positive or negative compare.
        /// Example - if this is a negative test for EqualHistogram i.e. "Histogram Not Different -
        /// This test reports good when the DisplayTag doesn't match the test value.</summary>
        /// <returns>A string representing this test.</returns>
        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return string.Format(JobValidation.Properties.String._0Matches1, DisplayTag, _regularExpression);
        }

        /// <summary>Returns a string representing the negative test, used by ValidationWindow to present
        /// this test to the user.</summary>
        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format(JobValidation.Properties.String._0DoesNotMatch1, DisplayTag, _regularExpression);
        }
    }
}
