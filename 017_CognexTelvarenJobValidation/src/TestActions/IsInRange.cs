/*
 * Passes when a tag's numeric value lies in the inclusive range MinLimit to MaxLimit, and can
 * repair by widening the range or by clamping the tag value into it. Construction either takes
 * explicit bounds or centres the range on the tag's current reading, using a relative tolerance of
 * 5% by default. InternalExecute reads the value via GetFloat and checks both bounds. Both repair
 * methods act only when given a Pass status, and when hypothetical they leave the limits and the
 * tag as they were.
 */
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Services;
using String = Cognex.Telvaren.JobValidation.Properties.String;
using Cognex.Telvaren.JobValidation.Utilities;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// Verify that the value of a local tag is within the Min/Max range specified in the object.
    /// </summary>
    public class IsInRange : TestActionWithTag
    {
        #region Member Variables

        // limits stored as single
        private float _minLimit;
        /// <summary>
        /// Both bounds default to 0, so when a constructor cannot read the tag the range is [0, 0].
        /// </summary>
        private float _maxLimit;

        #endregion

        #region Constructors

        /// <summary>
        /// Empty constructor for mini-importer.
        /// </summary>
        public IsInRange()
        {
        }

        /// <summary>
        /// Create an IsInRange TestAction. Initializes the upper and lower limits to +/- 5% of the tag current value
        /// </summary>
        public IsInRange(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            // Only a missing symbol is caught here, and a NaN reading is skipped; both leave the
            // limits at 0. Any other exception from GetFloat escapes the constructor.
            try
            {
                float tagVal = GetFloat(valService);
                if (!Single.IsNaN(tagVal))
                {
                    // Math.Abs keeps the minimum below the maximum for negative readings. Example:
                    // 200 gives [190, 210], -40 gives [-42, -38], and 0 gives [0, 0].
                    float delta = Math.Abs(tagVal * 0.05f);
                    // Limits go through the properties, so each assignment fires a changed event.
                    this.MinLimit = tagVal - delta;
                    this.MaxLimit = tagVal + delta;
                }
            }
            catch (TelvarenSymbolicTagNotFoundException)
            {
            }
        }

        /// <summary>
        /// Works like the 5% constructor with a caller-chosen relative tolerance. Example:
        /// tolerance 0.1 and reading 50 give [45, 55], and tolerance 0 gives equal bounds.
        /// </summary>
        public IsInRange(string name, string tag, float tolerance, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            try
            {
                float tagVal = GetFloat(valService);
                if (!Single.IsNaN(tagVal))
                {
                    float delta = Math.Abs(tagVal * tolerance);
                    MinLimit = tagVal - delta;
                    MaxLimit = tagVal + delta;
                }
            }
            catch (TelvarenSymbolicTagNotFoundException)
            {
            }
        }

        public IsInRange(string name, string tag, float minLimit, float maxLimit, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            // Bounds are stored as given. If minLimit exceeds maxLimit, no reading can satisfy
            // both comparisons in InternalExecute, so the test can never return Pass.
            _minLimit = minLimit;
            _maxLimit = maxLimit;
        }

        #endregion

        #region Public Properties

        public override string TestName { get { return String.IsInRange; } }

        public float MinLimit { get { return _minLimit; } set { _minLimit = value; FireChangedEvent(); } }

        public float MaxLimit { get { return _maxLimit; } set { _maxLimit = value; FireChangedEvent(); } }

        #endregion

        #region public methods

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            string validStr = string.Empty;
            // Equal bounds are shown as an equality, with MinLimit passed through the service's
            // display conversion for the tag. Unequal bounds print as "min <= tag <= max".
            if (MinLimit == MaxLimit)
                validStr = string.Format(String._0Equals1, DisplayTag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(Tag, MinLimit)));
            else
                validStr = string.Format("{0} <= {1} <= {2}", TelvarenValidationFormatter.FormatValue(MinLimit), DisplayTag, TelvarenValidationFormatter.FormatValue(MaxLimit));

            return validStr;
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            string validStr = string.Empty;
            // Mirrors ToString. Equal bounds print as an inequality to the display value, and a
            // real range uses the resource text built from both limits.
            if (MinLimit == MaxLimit)
                validStr = string.Format(String._0DoesNotEqual1, DisplayTag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(Tag, MinLimit)));
            else
                validStr = string.Format(String._10Or12, TelvarenValidationFormatter.FormatValue(MinLimit), DisplayTag, TelvarenValidationFormatter.FormatValue(MaxLimit));

            return validStr;
        }

        #endregion

        #region TestAction Overrides

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                float val = GetFloat(valService);
                // Both bounds are inclusive, so a value equal to either limit passes. A NaN
                // reading or a tag error falls through to Fail.
                if (!(Single.IsNaN(val)) && !TagError)
                    return (val >= MinLimit && val <= MaxLimit) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                // A missing symbol gives CannotEvaluate. Other exceptions are traced and end as
                // Fail.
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
            return (status == TelvarenValidationStatus.Pass);
        }

        protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            string newActionText = null;
            float originalMinLimit = MinLimit;
            float originalMaxLimit = MaxLimit;

            try
            {
                if (status == TelvarenValidationStatus.Pass)
                {
                    float currentVal = Convert.ToSingle(currentValue);
                    // Widens only the side the value falls outside. Example: range [5, 10] and
                    // current 12 give [5, 12], and current 3 gives [3, 10]. A value already inside
                    // leaves the range unchanged but still yields action text.
                    if (currentVal < MinLimit)
                        MinLimit = currentVal;
                    else if (currentVal > MaxLimit)
                        MaxLimit = currentVal;

                    newActionText = GetActionText(valService);

                    // Previewing restores both original bounds, so only the text reflects the
                    // widened range.
                    if (hypothetical)
                    {
                        MinLimit = originalMinLimit;
                        MaxLimit = originalMaxLimit;
                    }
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
                    // Clamps the value into the range: with [5, 10], 12 becomes 10, 3 becomes 5
                    // and 7 stays 7. The result is built with the current value's runtime type and
                    // written unless hypothetical.
                    newValue = CreateRepairObject((float)Math.Min(Math.Max(currentVal, MinLimit), MaxLimit), currentValue.GetType());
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
