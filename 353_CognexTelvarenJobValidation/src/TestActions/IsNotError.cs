/*
 * Passes when reading a tag leaves no tag error flagged, fails when TagError is set, and reports
 * CannotEvaluate when the tag does not exist. The test takes no parameters, so ToString and
 * ToNotString only wrap DisplayTag in the "is not error" and "is error" texts.
 */
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Properties;
using Cognex.Telvaren.JobValidation.XmlHelpers;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    public class IsNotError : TestActionWithTag
    {
        public IsNotError()
            : base()
        {
        }

        public IsNotError(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
        }

        public override string TestName
        {
            get
            {
                return String.IsNotError;
            }
        }

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return string.Format(Properties.String._0IsNotError, DisplayTag);
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format(Properties.String._0IsError, DisplayTag);
        }

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                ReadTagValue(valService);
                // The value that is read is discarded. The result depends only on TagError, which
                // is checked right after the read.
                return !TagError ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
            }
            catch (TelvarenSymbolicTagNotFoundException exception)
            {
                // A missing tag reports CannotEvaluate rather than Fail. Any other exception is
                // traced and counted as Fail.
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, exception));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (System.Exception exception)
            {
                TelvarenTrace.TraceWarning(string.Format("IsEquals.Execute() failure for tag {0} : {1}", Tag, exception));
                return TelvarenValidationStatus.Fail;
            }
        }
    }
}
