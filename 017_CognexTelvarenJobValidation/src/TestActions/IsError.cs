using System;
using Cognex.Telvaren.Diagnostics;

using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// Passes when reading the tag reports an error, which is the reverse of the other tests. It
    /// does not compare any value.
    /// </summary>
    public class IsError : TestActionWithTag
    {
        /// <summary>
        /// Parameterless constructor for XML serialization.
        /// </summary>
        public IsError() : base() { }

        /// <summary>
        /// Creates an IsError test for the specified tag.
        /// </summary>
        public IsError(string name, string tag, Services.ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
        }

        /// <summary>
        /// Gets the title of the action.
        /// </summary>
        public override string TestName
        {
            get { return Properties.String.IsError; }
        }

        public override string ToString(Services.ITelvarenVisionValidationService valService)
        {
            string testValue;

            testValue = string.Format(Properties.String._0IsError, DisplayTag);

            return testValue;
        }

        public override string ToNotString(Services.ITelvarenVisionValidationService valService)
        {
            string testValue;

            testValue = string.Format(Properties.String._0IsNotError, DisplayTag);

            return testValue;
        }

        /// <summary>
        /// Reads the tag and passes if reading it produced an error.
        /// </summary>
        /// <param name="valService">The service to use for I/O.</param>
        protected override TelvarenValidationStatus InternalExecute(Services.ITelvarenVisionValidationService valService)
        {
            try
            {
                // Called only for its side effect of setting TagError. The value it returns is not
                // needed.
                this.ReadTagValue(valService);

                // A read with no error counts as Fail. A missing tag is handled separately below
                // as CannotEvaluate.
                return TagError ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
            }
            catch (TelvarenSymbolicTagNotFoundException e)
            {
                TelvarenTrace.TraceWarning(String.Format("Test failure for tag {0} : {1}", Tag, e));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceWarning(String.Format("IsEquals.Execute() failure for tag {0} : {1}", Tag, e));
                return TelvarenValidationStatus.Fail;
            }
        }
    }
}
