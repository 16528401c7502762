/*
 * Passes when a tag's numeric value is at or above a stored float limit, and can repair the limit
 * or the tag value. The limit is given directly, copied from another instance, or read from the
 * tag at creation, and it stays NaN when that read is ruled out or fails. InternalExecute reads
 * the tag via GetFloat and compares it inclusively to Limit. Both repair methods act only for a
 * Pass status and, when hypothetical, restore the limit or skip the write.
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
    /// Check if a symbolic tag number value is greater than or equal to the stored limit.
    /// </summary>
    public class IsGreaterThanOrEqual : TestActionWithTag
    {
        #region Member Variables

        /// <summary>
        /// A NaN limit makes the inclusive comparison false for every reading, so the test fails
        /// until a limit is set.
        /// </summary>
        private float _limit = Single.NaN;

        #endregion

        #region Constructors

        public IsGreaterThanOrEqual()
        {

        }

        /// <summary>
        /// Create an IsGreaterThanOrEqual TestAction.   limit is set from the value of the symbol.
        /// </summary>
        public IsGreaterThanOrEqual(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            _limit = Single.NaN;

            bool error = false;

            // The limit is read only when the tag type is known and has no HasAction flag. An
            // exception or an error flag from GetValue leaves it at NaN.
            if (TagType != TelvarenValidationTagType.Unknown && ((TagType & TelvarenValidationTagType.HasAction) == 0))
            {
                try
                {
                    object value = valService.GetValue(tag, out error);
                    if ((value != null) && !error)
                        _limit = Convert.ToSingle(value);
                }
                catch
                {
                }
            }
        }

        public IsGreaterThanOrEqual(string name, string tag, float limit, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            // Sets the field directly, so no changed event fires here.
            _limit = limit;
        }

        public IsGreaterThanOrEqual(IsGreaterThanOrEqual original)
            : base(original)
        {
            // Copies through the Limit setter, so building a copy fires a changed event, unlike
            // the constructors that assign the field.
            this.Limit = original.Limit;
        }

        #endregion

        #region Public Properties

        // predefined TestName
        public override string TestName { get { return String.IsGreaterOrEqual; } }

        public float Limit { get { return _limit; } set { _limit = value; FireChangedEvent(); } }

        #endregion

        #region Public Functions

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return string.Format("{0} >= {1}", DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format("{0} < {1}", DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
        }

        #endregion

        #region TestAction Overrides

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                float val = GetFloat(valService);
                // A value equal to the limit passes. A NaN reading or a tag error skips the
                // comparison and ends as Fail.
                if (!(Single.IsNaN(val)) && !TagError)
                    return (val >= Limit) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                // A missing symbol gives CannotEvaluate. Other exceptions are traced and fall
                // through to Fail.
                TelvarenTrace.TraceWarning(string.Format("IsEqual.Execute() failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceWarning("Test Execution failed: " + ex);
            }

            return TelvarenValidationStatus.Fail;

        }

        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            // Repair is offered only for a Pass status, the same condition both repair methods
            // check before doing anything.
            return (status == TelvarenValidationStatus.Pass);
        }

        protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            string newActionText = null;
            float originalLimit = Limit;
            try
            {
                if (status == TelvarenValidationStatus.Pass)
                {
                    float val = Convert.ToSingle(currentValue);
                    // Lowers the limit to at most the current value, then reports the action
                    // text. Example: value 3 and limit 5 give limit 3.
                    Limit = Math.Min(val, originalLimit);
                    newActionText = GetActionText(valService);

                    // When only previewing, the old limit is restored after the text is built. The
                    // setter still fires the changed event on both assignments.
                    if (hypothetical)
                        Limit = originalLimit;
                }
            }
            catch
            {
                // A current value that cannot convert to float makes the method return null and
                // leaves the limit as it was.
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
                    float tagVal = Convert.ToSingle(currentValue);
                    // Takes the larger of the current value and Limit, for example current 3 and
                    // limit 5 give 5. The result is built with the current value's runtime type
                    // and written to the tag unless hypothetical. Null or non-numeric input ends
                    // in the catch with null.
                    newValue = CreateRepairObject(Math.Max((float)tagVal, Limit), currentValue.GetType());
                    if (!hypothetical)
                        valService.SetValue(Tag, newValue);
                }
            }
            catch
            {
                newValue = null;
            }
            return newValue;
        }

        #endregion

    }
}
