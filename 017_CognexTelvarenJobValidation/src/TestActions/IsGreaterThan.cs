/*
 * Passes when a tag's numeric value is strictly above a stored float limit, and can repair either
 * the limit or the tag value. The limit is either given to the constructor or read from the tag at
 * creation. It stays NaN when that read fails or the tag type rules it out. InternalExecute reads
 * the tag via GetFloat and compares it to Limit. Both repair methods act only when the passed
 * status is Fail, and with hypothetical set they compute a result without leaving a change behind.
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
    /// Check if a symbolic tag number value is greater than the stored limit.
    /// </summary>
    public class IsGreaterThan : TestActionWithTag
    {
        #region Member Variables

        /// <summary>
        /// A NaN limit makes the comparison in InternalExecute false for every reading, so the test
        /// fails until a real limit is set.
        /// </summary>
        private float _limit = Single.NaN;

        #endregion

        #region Constructors

        public IsGreaterThan()
        {

        }
        /// <summary>
        /// Create an IsGreaterThan TestAction. limit is set from the value of the symbol.
        /// </summary>
        public IsGreaterThan(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            _limit = Single.NaN;

            bool error = false;

            // The limit is read only when the tag type is known and the HasAction flag is clear.
            // An error flag or any exception from GetValue leaves the limit at NaN.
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

        public IsGreaterThan(string name, string tag, float limit, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            // Assigns the field directly, so no changed event fires during construction.
            _limit = limit;
        }

        #endregion

        #region Public Properties

        public override string TestName { get { return String.IsGreater; } }

        /// <summary>
        /// The setter fires the changed event, which the repair methods trigger each time they move
        /// or restore the limit.
        /// </summary>
        public float Limit { get { return _limit; } set { _limit = value; FireChangedEvent(); } }


        #endregion

        #region Public Functions

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return string.Format("{0} > {1}", DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format("{0} <= {1}", DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
        }
        #endregion

        #region TestAction Overrides

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                float val = GetFloat(valService);
                // A NaN reading or a tag error skips the comparison and falls through to Fail at
                // the end.
                if (!(Single.IsNaN(val)) && !TagError)
                    return (val > Limit) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                // A missing symbol gives CannotEvaluate, while any other exception is traced and
                // ends as Fail.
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
                    // Sets the limit to the larger of the current value and the old limit, then
                    // builds the negated action text from the new limit. Example: current 7 and
                    // limit 5 give limit 7, and current 3 leaves it at 5.
                    Limit = Math.Max(val, originalLimit);
                    newActionText = GetActionNotText(valService);

                    // When only previewing, the old limit is put back, so the object keeps its
                    // limit after the changed event has fired twice.
                    if (hypothetical)
                        Limit = originalLimit;
                }
            }
            catch
            {
                // A current value that cannot convert to float ends here, and the method returns
                // null.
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
                    float tagVal = Convert.ToSingle(currentValue);
                    // Takes the smaller of the current value and Limit, for example current 3 and
                    // limit 5 give 3. The repair object is built with the current value's runtime
                    // type and written to the tag unless hypothetical. A null or non-numeric
                    // current value throws, and the catch returns null.
                    newValue = CreateRepairObject(Math.Min((float)tagVal, Limit), currentValue.GetType());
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
