/*
 * Passes when the tag's current value is a string that ends with the configured SubExpression, and
 * fails otherwise. InternalExecute reads the tag through the validation service and returns
 * CannotEvaluate when the tag is missing. ToString and ToNotString render the "ends with" and
 * "does not end with" texts from DisplayTag and SubExpression. Assigning SubExpression raises the
 * changed event.
 */
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.XmlHelpers;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    public class EndsWith : TestActionWithTag
    {
        private string _subExpression;

        public EndsWith()
            : base()
        {
        }

        public EndsWith(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
        }

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                TelvarenValidationStatus testStatus = TelvarenValidationStatus.Fail;
                object value = ReadTagValue(valService);
                // For example, "LOT-042" with suffix "042" passes and "042-LOT" fails.
                // EndsWith(string) compares using the current culture. An empty suffix matches any
                // string, and a null suffix throws ArgumentNullException, which ends as Fail. A
                // non-string value always fails.
                if ((value is string) && (value as string).EndsWith(_subExpression))
                {
                    testStatus = TelvarenValidationStatus.Pass;
                }
                return testStatus;
            }
            catch (TelvarenSymbolicTagNotFoundException exception)
            {
                // A missing tag reports CannotEvaluate, which is distinct from a real mismatch.
                // Every other exception is traced and reported as Fail.
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, exception));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception exception)
            {
                TelvarenTrace.TraceWarning(string.Format("EndsWith.Execute() failure for tag {0} : {1}", Tag, exception));
                return TelvarenValidationStatus.Fail;
            }
        }

        public override string TestName
        {
            get
            {
                return Properties.String.EndsWith;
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
                _subExpression = value;
                // Listeners are notified on every assignment, even when the value is unchanged.
                FireChangedEvent();
            }
        }

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return string.Format(Properties.String._0EndsWith1, DisplayTag, _subExpression);
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format(Properties.String._0DoesNotEndWith1, DisplayTag, _subExpression);
        }
    }
}
