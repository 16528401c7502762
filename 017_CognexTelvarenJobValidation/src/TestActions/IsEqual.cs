using System;
using Cognex.Telvaren.Diagnostics;

using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// A test that compares and verifies an exact match between the current
    /// value for a given tag and a pre-determined virtual goal.
    /// </summary>
    public class IsEqual : TestActionWithTag
    {
        private object _expectedTagValue;

        /// <summary>
        /// Parameterless constructor for XML serialization.
        /// </summary>
        public IsEqual() : base() { }

        /// <summary>
        /// Creates an IsEqual test for the specified tag.
        /// </summary>
        public IsEqual(string name, string tag, Services.ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            bool error;

            // Takes the current value as the default expectation only for a known tag type without
            // the ReadOnly flag. Otherwise the expectation stays null.
            if (TagType != Services.TelvarenValidationTagType.Unknown &&
               (TagType & Services.TelvarenValidationTagType.ReadOnly) == 0)
            {
                try
                {
                    // The error flag is ignored here, so a value read with an error is still
                    // stored as the expectation.
                    _expectedTagValue = valService.GetValue(tag, out error);
                }
                catch
                {
                    //  Leave ExpectedTagValue as unknown;
                    _expectedTagValue = null;
                }
            }

        }

        /// <summary>
        /// Gets the title of the action.
        /// </summary>
        public override string TestName
        {
            get { return Properties.String.IsEqual; }
        }

        /// <summary>
        /// Gets or sets the virtual goal.
        /// </summary>
        /// Since MivaNix-based machines are camera-based, the goal
        /// (called above and herein as virtual goal) is the goal at which the
        /// camera tools are all set to focus on.
        public object ExpectedTagValue
        {
            get { return _expectedTagValue; }
            set { _expectedTagValue = value; FireChangedEvent(); }
        }

        public override string ToString(Services.ITelvarenVisionValidationService valService)
        {
            return string.Format(Properties.String._0Equals1, DisplayTag,
                Utilities.TelvarenValidationFormatter.FormatValue(
                valService.GetDisplayValue(Tag, _expectedTagValue)));
        }

        public override string ToNotString(Services.ITelvarenVisionValidationService valService)
        {
            return string.Format(Properties.String._0DoesNotEqual1, DisplayTag,
                Utilities.TelvarenValidationFormatter.FormatValue(
                valService.GetDisplayValue(Tag, _expectedTagValue)));
        }

        /// <summary>
        /// Executes the InternalExecute method.
        /// Obtains current value in target tag and determines if it matches the 
        /// test value. Tag types: IntValue, SingleValue, BooleanValue
        /// </summary>
        /// <param name="valService">The service to use for I/O.</param>
        protected override TelvarenValidationStatus InternalExecute(
            Services.ITelvarenVisionValidationService valService)
        {
            float expectedFloat;
            int expectedInt;

            try
            {
                object tagValue = this.ReadTagValue(valService);
                // TagError is set by the ReadTagValue call just above, so it reflects this read.
                if (base.TagError || tagValue == null || _expectedTagValue == null)
                {
                    return TelvarenValidationStatus.Fail;
                }

                // The tag's runtime type sets the comparison type. For a Single tag, an expected
                // value of 3 is converted to 3.0f, so a boxed int does not fail a plain Equals.
                if (tagValue is Single)
                {
                    // The expected value is converted to the tag's numeric type before comparing.
                    expectedFloat = Convert.ToSingle(_expectedTagValue);
                    if (tagValue.Equals(expectedFloat))
                        return TelvarenValidationStatus.Pass;
                    else
                        return TelvarenValidationStatus.Fail;
                }
                else if (tagValue is int)
                {
                    // Convert.ToInt32 rounds a fractional expectation, so 2.6 becomes 3, and it
                    // throws on a non-numeric value, which is reported as Fail.
                    expectedInt = Convert.ToInt32(_expectedTagValue);
                    if (tagValue.Equals(expectedInt))
                        return TelvarenValidationStatus.Pass;
                    else
                        return TelvarenValidationStatus.Fail;
                }

                // Any other type, such as bool or string, needs the exact same boxed type and
                // value to pass.
                if (tagValue.Equals(_expectedTagValue))
                {   
                    return TelvarenValidationStatus.Pass;
                }
                else
                {
                    return TelvarenValidationStatus.Fail;
                }               
            }
            catch (TelvarenSymbolicTagNotFoundException e)
            {
                TelvarenTrace.TraceWarning(String.Format("Test failure for tag {0} : {1}", Tag, e));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceWarning(String.Format("IsEqual.Execute() failure for tag {0} : {1}", Tag, e));
                return TelvarenValidationStatus.Fail;
            }
        }


        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            // Repair is offered only when the test would pass, which means the current value
            // becomes the new expectation.
            return (status == TelvarenValidationStatus.Pass);
        }

        protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, Services.ITelvarenVisionValidationService valService)
        {
            string actionText = null;
            if (status == TelvarenValidationStatus.Pass)
            {
                // Keeps the old expectation so a hypothetical repair can be undone after the text
                // is built.
                object associatedTagValue = ExpectedTagValue;
                // Setting the expectation raises Changed even when the repair is only
                // hypothetical.
                ExpectedTagValue = currentValue;
                actionText = this.GetActionText(valService);
                // Must be a verify.  Undo the overwrite
                if (hypothetical)
                    ExpectedTagValue = associatedTagValue;
            }

            return actionText;
        }

        protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, Services.ITelvarenVisionValidationService valService)
        {
            object tagValue = null;

            if (status == TelvarenValidationStatus.Pass)
            {
                tagValue = _expectedTagValue;
                
                // Writes to the device only when the repair is real. A hypothetical repair just
                // reports the value.
                if (!hypothetical)
                    valService.SetValue(Tag, tagValue);
            }

            return tagValue;
        }
    }
}
