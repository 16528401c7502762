/*
 * Passes when the tag's current value is a string that contains the configured SubExpression, and
 * fails in every other case. InternalExecute reads the tag through the validation service and
 * turns a missing tag into CannotEvaluate. ToString and ToNotString build the positive and negated
 * descriptions from DisplayTag and SubExpression. Setting SubExpression raises the changed event.
 */
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.XmlHelpers;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    public class ContainsString : TestActionWithTag
    {
        private string _subExpression;

        public ContainsString()
            : base()
        {
        }

        public ContainsString(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
        }

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                TelvarenValidationStatus testStatus = TelvarenValidationStatus.Fail;
                object value = ReadTagValue(valService);
                // A value that is not a string, such as a number, fails without being converted.
                // An empty SubExpression matches any string, for example "ABC".Contains("") is
                // true. A null SubExpression makes Contains throw ArgumentNullException, which the
                // general catch turns into Fail.
                if ((value is string) && (value as string).Contains(_subExpression))
                {
                    testStatus = TelvarenValidationStatus.Pass;
                }
                return testStatus;
            }
            catch (TelvarenSymbolicTagNotFoundException exception)
            {
                // A tag that cannot be found means the test could not run, so it returns
                // CannotEvaluate rather than Fail. This catch must stay ahead of the general one
                // or it would never be reached.
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, exception));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception exception)
            {
                TelvarenTrace.TraceWarning(string.Format("ContainsString.Execute() failure for tag {0} : {1}", Tag, exception));
                return TelvarenValidationStatus.Fail;
            }
        }

        public override string TestName
        {
            get
            {
                return Properties.String.Contains;
            }
        }

        public string SubExpression
        {
            get
            {
                return _subExpression;
            }
            set
            {
                // Assign through this setter rather than the field so that change listeners are
                // notified.
                _subExpression = value;
                FireChangedEvent();
            }
        }

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return string.Format(Properties.String._0_Contains1, DisplayTag, _subExpression);
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format(Properties.String._0_DoesNotContain1, DisplayTag, _subExpression);
        }
    }
}
