/*
 * Checks that a tag's numeric value is at most a float Limit, and can repair either the limit or
 * the tag. Limit starts as NaN and is set from an explicit argument, a copied test, or the tag's
 * value at construction. InternalExecute compares the float reading against it. The repair methods
 * respond only to a Pass status. Repairing the action raises Limit to cover the value, and
 * repairing the tag lowers the value to Limit and writes it back unless the call is hypothetical.
 */
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Properties;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.JobValidation.XmlHelpers;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    public class IsLessThanOrEqual : TestActionWithTag
    {
        /// <summary>
        /// NaN stands for an unset limit. Because value &lt;= NaN is false, such a test returns
        /// Fail when executed.
        /// </summary>
        private float _limit = float.NaN;

        public IsLessThanOrEqual()
            : base()
        {
        }

        public IsLessThanOrEqual(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            // Only typed tags that are not compound lists seed the limit from their current value.
            // For example, a tag reading 40 gives Limit 40, which that reading satisfies. Any read
            // or conversion error is ignored and leaves Limit as NaN.
            if (TagType != 0 && (TagType & TelvarenValidationTagType.CompoundList) == 0)
            {
                try
                {
                    bool invalid;
                    object value = valService.GetValue(tag, out invalid);
                    if ((value != null) && (invalid == false))
                    {
                        _limit = Convert.ToSingle(value);
                    }
                }
                catch
                {
                }
            }
        }

        public IsLessThanOrEqual(string name, string tag, float limit, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            _limit = limit;
        }

        /// <summary>
        /// Initializes a new instance of the IsLessThanOrEqual test
        /// by duplicating the given original instance.
        /// </summary>
        /// <param name="original">the test instance to mirror</param>
        public IsLessThanOrEqual(IsLessThanOrEqual original)
            : base(original)
        {
            // Copying through the setter raises the changed event on the new instance.
            Limit = original.Limit;
        }

        public override string TestName
        {
            get
            {
                return Properties.String.IsLessOrEqual;
            }
        }

        public float Limit
        {
            get
            {
                return _limit;
            }
            set
            {
                _limit = value;
                FireChangedEvent();
            }
        }

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return DisplayTag + " <= " + TelvarenValidationFormatter.FormatValue(Limit);
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return DisplayTag + " > " + TelvarenValidationFormatter.FormatValue(Limit);
        }

        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            // Both repair methods check for Pass again and return null for any other status.
            return status == TelvarenValidationStatus.Pass;
        }

        /// <summary>
        /// Raises the limit to cover the current value. For example, value 6 with limit 5 gives
        /// limit 6; value 4 keeps 5. Returns the action text built with that limit.
        /// </summary>
        protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            string repairedActionText = null;
            // The limit is kept so a hypothetical repair can put it back once the action text has
            // been produced. Each assignment raises the changed event.
            float saveLimit = Limit;
            try
            {
                if (status == TelvarenValidationStatus.Pass)
                {
                    float valueAsFloat = Convert.ToSingle(currentValue);
                    Limit = Math.Max(valueAsFloat, saveLimit);
                    repairedActionText = GetActionText(valService);
                    if (hypothetical)
                    {
                        // restore the original limit
                        Limit = saveLimit;
                    }
                }
            }
            catch
            {
                repairedActionText = null;
            }
            return repairedActionText;
        }

        protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            object retVal = null;
            try
            {
                if (status == TelvarenValidationStatus.Pass)
                {
                    float valueAsFloat = Convert.ToSingle(currentValue);
                    // Lowers the value to fit under the limit: value 8 with Limit 5 gives 5, and
                    // value 3 stays 3. The original value's runtime type is passed to
                    // CreateRepairObject.
                    retVal = CreateRepairObject((float)Math.Min(valueAsFloat, Limit), currentValue.GetType());
                    if (!hypothetical)
                    {
                        // The tag is written only when the repair is not hypothetical.
                        valService.SetValue(Tag, retVal);
                    }
                }
            }
            catch
            {
                // Conversion or write errors make the repair return null.
                retVal = null;
            }
            return retVal;
        }

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                float value = GetFloat(valService);
                // A NaN reading or a tag error bypasses the comparison and ends as Fail. A value
                // equal to the limit passes, for example 5 <= 5.
                if (!float.IsNaN(value) && !TagError)
                {
                    return (value <= Limit) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
                }
            }
            catch (TelvarenSymbolicTagNotFoundException exception)
            {
                // A tag that cannot be found yields CannotEvaluate. Any other exception is traced
                // and falls through to Fail.
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, exception));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception exception)
            {
                TelvarenTrace.TraceWarning("Test Execution failed: " + exception);
            }
            return TelvarenValidationStatus.Fail;
        }
    }
}
