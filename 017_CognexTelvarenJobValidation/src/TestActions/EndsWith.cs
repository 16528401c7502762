using System;
using Cognex.Telvaren.Diagnostics;
using System.Xml.Serialization;

using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// A test that checks whether a string ends with a target substring.
    /// </summary>
    public class EndsWith : TestActionWithTag
    {
        private string _subExpression;

        /// <summary>
        /// For XML serialization, looks for an instance with a tag that's a string.
        /// </summary>
        public EndsWith()
        {
        }

        public EndsWith(string name, string tag, Services.ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
        }

        /// <summary>
        /// Executes the InternalExecute method.
        /// Obtains the current string value of the target tag and determines
        /// whether it ends with the substring target.
        /// </summary>
        /// <param name="valService">The service to use for I/O.</param>
        protected override TelvarenValidationStatus InternalExecute(Services.ITelvarenVisionValidationService valService)
        {
            try
            {
                // Starts as Fail so a non-string or null value fails instead of passing.
                TelvarenValidationStatus status = TelvarenValidationStatus.Fail;
                object readTagValue = this.ReadTagValue(valService);
                // A read error leaves the value null, and "is String" is false for null, so the
                // test fails.
                if (readTagValue is String)
                {
                    string stringValue = readTagValue as string;
                    // This EndsWith is culture-sensitive. A null SubExpression throws and is
                    // reported as Fail, and an empty one matches every string.
                    if (stringValue.EndsWith(_subExpression))
                    {
                        status = TelvarenValidationStatus.Pass;
                    }
                }

                return status;
            }
            catch (TelvarenSymbolicTagNotFoundException e)
            {
                TelvarenTrace.TraceWarning(String.Format("Test failure for tag {0} : {1}", this.Tag, e));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceWarning(String.Format("EndsWith.Execute() failure for tag {0} : {1}", this.Tag, e));
                return TelvarenValidationStatus.Fail;
            }
        }

        /// <summary>
        /// Gets the title of the action.
        /// </summary>
        public override string TestName
        {
            get { return Properties.String.EndsWith; }
        }

        /// <summary>
        /// Gets or sets the substring target.
        /// </summary>
        public string SubExpression
        {
            get { return _subExpression; }
            // Raises Changed so listeners see edits, including those made during XML
            // deserialization.
            set { _subExpression = value; FireChangedEvent(); }
        }

        public override string ToString(Services.ITelvarenVisionValidationService valService)
        {
            string testValue;

            testValue = string.Format(Properties.String._0EndsWith1, DisplayTag, _subExpression);

            return testValue;
        }

        public override string ToNotString(Services.ITelvarenVisionValidationService valService)
        {
            string testValue;

            testValue = string.Format(Properties.String._0DoesNotEndWith1, DisplayTag, _subExpression);

            return testValue;
        }

    }
}
