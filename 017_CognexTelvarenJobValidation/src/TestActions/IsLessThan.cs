/*
 * Passes when a tag's numeric value is strictly below a stored float limit, and can repair either
 * the limit or the tag value. The limit is given to the constructor or read from the tag at
 * creation, and it stays NaN when that read is ruled out or fails. InternalExecute reads the tag
 * via GetFloat and compares it to Limit. Both repair methods act only for a Fail status, and with
 * hypothetical set they restore the limit or skip writing the tag.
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
    /// Check if a symbolic tag number value is less than the stored limit.
    /// </summary>
    public class IsLessThan : TestActionWithTag
    {
        #region Member Variables

        /// <summary>
        /// A NaN limit makes "val &lt; Limit" false for every reading, so the test fails until a
        /// limit is set.
        /// </summary>
        private float _limit = Single.NaN;

        #endregion

        #region Constructors

        public IsLessThan()
        {

        }

        /// <summary>
        /// Create an IsLessThan TestAction. limit is set from the value of the symbol.
        /// </summary>
        public IsLessThan(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            _limit = Single.NaN;

            bool error = false;

            // The limit is read only for a known tag type without the HasAction flag. An error
            // flag or exception from GetValue leaves it at NaN.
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

        public IsLessThan(string name, string tag, float limit, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            // Assigns the field directly, so construction fires no changed event.
            _limit = limit;
        }

        #endregion

        #region Public Properties

        public override string TestName { get { return String.IsLess; } }

        /// <summary>
        /// The setter fires the changed event, including each time the repair methods move or
        /// restore the limit.
        /// </summary>
        public float Limit { get { return _limit; } set { _limit = value; FireChangedEvent(); } }

        #endregion

        #region Public Functions

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return string.Format("{0} < {1}", DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format("{0} >= {1}", DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
        }

        #endregion

        #region TestAction Overrides

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                float val = GetFloat(valService);
                // A value equal to the limit fails. A NaN reading or a tag error skips the
                // comparison and ends as Fail.
                if (!(Single.IsNaN(val)) && !TagError)
                    return (val < Limit) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                // A missing symbol gives CannotEvaluate. Any other exception is traced and falls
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

        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            return (status == TelvarenValidationStatus.Fail);
        }

        protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            string newActionText = null;
            float originalLimit = Limit;
            try
            {
                if (status == TelvarenValidationStatus.Fail)
                {
                    float val = Convert.ToSingle(currentValue);
                    // Sets the limit to the smaller of the current value and the old limit before
                    // building the negated action text. Example: current 3 and limit 5 give limit
                    // 3, and current 8 leaves it at 5.
                    Limit = Math.Min(val, originalLimit);
                    newActionText = GetActionNotText(valService);

                    // When only previewing, the old limit is put back after the text is built.
                    if (hypothetical)
                        Limit = originalLimit;
                }
            }
            catch
            {
                // A current value that cannot convert to float ends here with null.
                newActionText = null;
            }
            return newActionText;
        }

        protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            object newValue = null;
            try
            {
                if (status == TelvarenValidationStatus.Fail)
                {
                    float currentVal = Convert.ToSingle(currentValue);
                    // Takes the larger of the current value and Limit, for example current 2 and
                    // limit 5 give 5. The result is built with the current value's runtime type
                    // and written to the tag unless hypothetical. A null or non-numeric current
                    // value ends in the catch with null.
                    newValue = CreateRepairObject(Math.Max((float)currentVal, Limit), currentValue.GetType());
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
