/*
 * Checks that a tag's numeric value is at least a float Limit, and can repair either side of that
 * comparison. Limit starts as NaN and is filled from an explicit argument, a copied test, or the
 * tag's value at construction. InternalExecute compares the float reading against Limit. The
 * repair methods act only on a Pass status. Repairing the action lowers Limit to the value, while
 * repairing the tag raises the value to Limit and writes it back unless the call is hypothetical.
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
    public class IsGreaterThanOrEqual : TestActionWithTag
    {
        /// <summary>
        /// NaN means no limit has been set yet. Any comparison with NaN is false, so value &gt;=
        /// NaN gives Fail in InternalExecute.
        /// </summary>
        private float _limit = float.NaN;

        public IsGreaterThanOrEqual()
            : base()
        {
        }

        public IsGreaterThanOrEqual(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            // Seeds Limit from the tag's current value, but only for typed tags that are not
            // compound lists. For example, a tag reading 12.5 gives Limit 12.5, so the new test
            // passes on that reading. Read and conversion errors are swallowed and leave Limit as
            // NaN.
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

        public IsGreaterThanOrEqual(string name, string tag, float limit, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            _limit = limit;
        }

        /// <summary>
        /// Initializes a new instance of the IsGreaterThanOrEqual test
        /// by duplicating the given original instance.
        /// </summary>
        /// <param name="original">the test instance to mirror</param>
        public IsGreaterThanOrEqual(IsGreaterThanOrEqual original)
            : base(original)
        {
            // Copying goes through the Limit setter, so it also raises the changed event.
            Limit = original.Limit;
        }

        public override string TestName
        {
            get
            {
                return Properties.String.IsGreaterOrEqual;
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
            return DisplayTag + " >= " + TelvarenValidationFormatter.FormatValue(Limit);
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return DisplayTag + " < " + TelvarenValidationFormatter.FormatValue(Limit);
        }

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                float value = GetFloat(valService);
                // A NaN reading or a flagged tag error skips the comparison and falls through to
                // Fail at the end. Equality passes, for example 5 >= 5.
                if (!float.IsNaN(value) && !TagError)
                {
                    return (value >= Limit) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
                }
            }
            catch (TelvarenSymbolicTagNotFoundException exception)
            {
                // An unknown tag gives CannotEvaluate. Other exceptions are traced and then reach
                // the final Fail.
                TelvarenTrace.TraceWarning(string.Format("IsEqual.Execute() failure for tag {0} : {1}", Tag, exception));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception exception)
            {
                TelvarenTrace.TraceWarning("Test Execution failed: " + exception);
            }
            return TelvarenValidationStatus.Fail;
        }

        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            // Both repair methods repeat this Pass check and return null for any other status.
            return status == TelvarenValidationStatus.Pass;
        }

        /// <summary>
        /// Lowers the limit so the current value satisfies it. For example, value 4 with limit 5
        /// gives limit 4; value 6 with limit 5 keeps 5. Returns the action text built with
        /// the new limit.
        /// </summary>
        protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            string repairedActionText = null;
            // The limit is saved so a hypothetical repair can restore it after building the text.
            // The setter raises the changed event on each assignment, including the restore.
            float saveLimit = Limit;
            try
            {
                if (status == TelvarenValidationStatus.Pass)
                {
                    float valueAsFloat = Convert.ToSingle(currentValue);
                    Limit = Math.Min(valueAsFloat, saveLimit);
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
                    // Raises the value to meet the limit: value 3 with Limit 5 gives 5, and value
                    // 7 stays 7. CreateRepairObject receives the original value's runtime type.
                    retVal = CreateRepairObject((float)Math.Max(valueAsFloat, Limit), currentValue.GetType());
                    if (!hypothetical)
                    {
                        // Only a repair that is not hypothetical writes to the tag; a hypothetical
                        // one just returns the proposed value.
                        valService.SetValue(Tag, retVal);
                    }
                }
            }
            catch
            {
                // Any conversion or write failure makes the repair return null.
                retVal = null;
            }
            return retVal;
        }
    }
}
