/*
 * Passes when a tag's numeric value is at or below a stored float limit, and can repair the limit
 * or the tag value. The limit is given directly, copied from another instance, or read from the
 * tag at creation, and it stays NaN when that read is ruled out or fails. InternalExecute reads
 * the tag via GetFloat and compares it inclusively to Limit. Both repair methods act only for a
 * Pass status and, when hypothetical, restore the limit or skip the tag write.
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
    /// Check if a symbolic tag number value is less than or equal to the stored limit.
    /// </summary>
    public class IsLessThanOrEqual : TestActionWithTag
    {
        #region Member Variables

        /// <summary>
        /// A NaN limit makes the inclusive comparison false for every reading, so the test fails
        /// until a limit is set.
        /// </summary>
        private float _limit = Single.NaN;
        #endregion

        #region Constructors

        public IsLessThanOrEqual()
        {

        }

        /// <summary>
        /// Create an IsLessThanOrEqual TestAction. Initializes the limit to the value of the symbol
        /// </summary>
        public IsLessThanOrEqual(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            _limit = Single.NaN;

            bool error = false;

            // The tag's value becomes the limit only for a known tag type without the HasAction
            // flag. An error flag or any exception leaves the limit at NaN.
            if (TagType != TelvarenValidationTagType.Unknown && ((TagType & TelvarenValidationTagType.HasAction) == 0))
            {
                try
                {
                    object value = valService.GetValue(tag, out error);
                    if (value != null && !error)
                        _limit = Convert.ToSingle(value);
                }
                catch
                {
                }
            }
        }

        public IsLessThanOrEqual(string name, string tag, float limit, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            // Assigns the field directly, so no changed event fires.
            _limit = limit;
        }

        public IsLessThanOrEqual(IsLessThanOrEqual original)
            : base(original)
        {
            // Copies through the Limit setter, so building a copy fires a changed event.
            this.Limit = original.Limit;
        }

        #endregion

        #region Public Properties

        // predefined TestName
        public override string TestName { get { return String.IsLessOrEqual; } }


        public float Limit { get { return _limit; } set { _limit = value; FireChangedEvent(); } }

        #endregion

        #region Public Functions

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return string.Format("{0} <= {1}", DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format("{0} > {1}", DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
        }

        #endregion

        #region TestAction Overrides

        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            // Repair is offered only for a Pass status, matching the check at the top of both
            // repair methods.
            return (status == TelvarenValidationStatus.Pass);
        }

        protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            string newActionText = null;
            float originalLimit = this.Limit;
            try
            {
                if (status == TelvarenValidationStatus.Pass)
                {
                    float val = Convert.ToSingle(currentValue);
                    // Raises the limit to at least the current value, then reports the action
                    // text. Example: value 7 and limit 5 give 7.
                    this.Limit = Math.Max(val, originalLimit);
                    newActionText = GetActionText(valService);

                    // When previewing, the original limit is restored, so only the returned text
                    // reflects the raised limit.
                    if (hypothetical)
                        this.Limit = originalLimit;
                }
            }
            catch
            {
                // A current value that cannot convert to float makes the method return null.
                newActionText = null;
            }

            return newActionText;
        }

        protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            object newValue = null;
            try
            {
                if (status == TelvarenValidationStatus.Pass)
                {
                    float currentVal = Convert.ToSingle(currentValue);
                    // Takes the smaller of the current value and Limit, for example current 8 and
                    // limit 5 give 5. The result is built with the current value's runtime type
                    // and written unless hypothetical.
                    newValue = CreateRepairObject((float)Math.Min(currentVal, Limit), currentValue.GetType());

                    if (!hypothetical)
                        valService.SetValue(Tag, newValue);
                }
            }
            catch
            {
                // A null or non-numeric current value throws during the conversion or the type
                // lookup and ends here with null.
                newValue = null;
            }
            return newValue;
        }

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                float val = GetFloat(valService);
                // A value equal to the limit passes. A NaN reading or a tag error skips the
                // comparison and ends as Fail.
                if (!(Single.IsNaN(val)) && !TagError)
                    return (val <= Limit) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                // A missing symbol gives CannotEvaluate. Other exceptions are traced and fall
                // through to Fail.
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceWarning("Test Execution failed: " + ex);
            }

            return TelvarenValidationStatus.Fail;

        }
        #endregion
    }
}
