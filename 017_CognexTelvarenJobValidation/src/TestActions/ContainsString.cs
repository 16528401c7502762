using System;
using Cognex.Telvaren.Diagnostics;
using System.Xml.Serialization;

using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// A test that checks for whether a target substring exists in a string.
    /// </summary>
    public class ContainsString : TestActionWithTag
    {
        private string _subExpression;

        /// <summary>
        /// For XML serialization, looks for an instance with a tag that's a string.
        /// </summary>
        public ContainsString()
        { 
        }

        public ContainsString(string name, string tag, Services.ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
        }

        /// <summary>
        /// Executes the InternalExecute method.
        /// Obtains the current string value of the target tag and determines
        /// whether it contains the substring target.
        /// </summary>
        /// <param name="valService">The service to use for I/O.</param>
        protected override TelvarenValidationStatus InternalExecute(Services.ITelvarenVisionValidationService valService)
        {
            try
            {
                // Starts as Fail so a non-string value, including null from a read error, fails
                // instead of passing.
                TelvarenValidationStatus status = TelvarenValidationStatus.Fail;
                object readTagValue = this.ReadTagValue(valService);
                // ReadTagValue returns null on a tag error, and "is String" is false for null, so
                // an unreadable tag fails here.
                if (readTagValue is String)
                {
                    string stringValue = readTagValue as string;
                    // A null SubExpression makes Contains throw, which the general catch turns
                    // into Fail. An empty SubExpression matches every string.
                    if (stringValue.Contains(_subExpression))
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
                TelvarenTrace.TraceWarning(String.Format("ContainsString.Execute() failure for tag {0} : {1}", this.Tag, e));
                return TelvarenValidationStatus.Fail;
            }
        }

        /// <summary>
        /// Gets the title of the action.
        /// </summary>
        public override string TestName
        {
            get { return Properties.String.Contains; }
        }

        /// <summary>
        /// Gets or sets the substring target.
        /// </summary>
        public string SubExpression
        {
            get { return _subExpression; }
            // Raises Changed so listeners see edits. This setter is also what XML deserialization
            // calls.
            set { _subExpression = value; FireChangedEvent(); }
        }

        public override string ToString(Services.ITelvarenVisionValidationService valService)
        {
            string testValue;

            testValue = string.Format(Properties.String._0_Contains1, DisplayTag, _subExpression);

            return testValue;
        }

        public override string ToNotString(Services.ITelvarenVisionValidationService valService)
        {
            string testValue;

            testValue = string.Format(Properties.String._0_DoesNotContain1, DisplayTag, _subExpression);

            return testValue;
        }

    }
}
