/*
 * Passes when a tag can be read without the platform flagging an error. InternalExecute calls
 * ReadTagValue and decides the status from TagError alone, so the returned value is never
 * inspected and even a null reading passes when no error is flagged. A missing symbol gives
 * CannotEvaluate, and any other exception gives Fail.
 */
using System;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Framework;
using String = Cognex.Telvaren.JobValidation.Properties.String;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// Verifies a symbolic tag can be read. IsNotError specifically means the value can be read, and no error
    /// is returned from the platform.
    /// </summary>
    public class IsNotError : TestActionWithTag
    {
        #region Constructors

        public IsNotError()
        {
        }

        public IsNotError(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
        }

        #endregion

        #region Public Properties

        public override string TestName { get { return String.IsNotError; } }

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            // The phrase is built from a resource format with the display tag as its only
            // argument. ToNotString uses the matching error phrase.
            string str = string.Format(String._0IsNotError, DisplayTag);
            return str;
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            string str = string.Format(String._0IsError, DisplayTag);
            return str;
        }

        #endregion

        #region TestAction Overrides

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                ReadTagValue(valService); // will generate an error flag - look at it to determine status.
                return (TagError) ? TelvarenValidationStatus.Fail : TelvarenValidationStatus.Pass;
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                // A missing symbol is reported as CannotEvaluate rather than Fail, so the test
                // neither passes nor fails.
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception ex)
            {
                // Any other exception during the read is traced and counts as Fail, since the tag
                // could not be read.
                TelvarenTrace.TraceWarning(string.Format("IsEquals.Execute() failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.Fail;
            }
        }

        #endregion
    }
}
