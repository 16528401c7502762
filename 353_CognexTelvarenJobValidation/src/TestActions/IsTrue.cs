using System;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Resources;


namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>A TestAction that is true if the Tag value is true.</summary>
    public class IsTrue: TestActionWithTag
    {
        /// <summary>Ctor for no-param serialization.</summary>
        public IsTrue() { }

        /// <summary>Ctor.</summary>
        public IsTrue(string name, string tag, ITelvarenVisionValidationService valService) : 
            base(name, tag, valService) { }

        /// <summary>What string does this test action identify as?</summary>
        public override string TestName
        {
            get { return JobValidation.Properties.String.IsTrue; }
        }

 
        /// <summary>Returns a string representing this TestAction used by the ValidationWindow to present
        /// this test to the user.  Specificly this is the positive test, the same keyword should be used
        /// for a positive or negative compare.
        /// Example - if this is a negative test for EqualHistogram i.e. "Histogram Not Different -
        /// This test reports good when the DisplayTag doesn't match the test value.</summary>
        /// <returns>A string representing this test.</returns>
        public override string ToString(ITelvarenVisionValidationService valService)
        {            
            return string.Format(JobValidation.Properties.String._0IsTrue, DisplayTag);
        }

        /// <summary>Returns a string representing the negative test, used by ValidationWindow to present
        /// this test to the user.</summary>
        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format(JobValidation.Properties.String._0IsFalse, DisplayTag);
        }

        /// <summary>Returns true if the provided value is true according to the test.</summary>
        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            TelvarenValidationStatus status = TelvarenValidationStatus.Fail;
            try
            {
                // Null and values that cannot be converted become NaN, so they can neither pass
                // nor fail on their own value.
                float val = TruthAsFloat(ReadTagValue(valService));
                // NaN or a tag error leaves the status at the Fail it started with; only a
                // readable nonzero value passes.
                if (!float.IsNaN(val) && !TagError)
                    status = val == 0.0f ?
                        TelvarenValidationStatus.Fail : TelvarenValidationStatus.Pass;
            }
            catch (TelvarenSymbolicTagNotFoundException e)
            {
                Diagnostics.TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, e));
                // A missing tag returns CannotEvaluate at once, skipping the status held below.
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception e)
            {
                Diagnostics.TelvarenTrace.TraceWarning(string.Format("Execute: Unable to read tag {0}: {1}", Tag, e));
                status = TelvarenValidationStatus.Fail;
            }
            return status;
        }

        /// <summary>Returns true if the current value can be "repaired" for the test type.  I.E. Set to False if 
        /// the output is False. </summary>
        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            // Every status is treated as repairable, because the value can always be inverted.
            return true;
        }

        /// <summary>Repairs the tag "value" to match the output of the this test.  This is used when the system is created,
        /// the user specify a value and then repair the tag's value to be what the test needs.  The InternalTestValue is
        /// often used here as the normal InternalInputValue is often the 'failure value'.  The hypothetical flag indicates
        /// that the switch value should be set but no changes made in the system.</summary>
        protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, Boolean hypothetical,
            ITelvarenVisionValidationService valService)
        {
            // A repair is asked for when the observed result differs from the expected outcome
            // (status), so the value is inverted to give that outcome. For example, true becomes
            // false and 0 becomes 1.
            object val = Invert(currentValue);
            // In the hypothetical case the value is only computed and returned, and the system is
            // left unchanged.
            if (!hypothetical) valService.SetValue(Tag, val);
            return val;
        }

        /// <summary>Returns a bool, int or doub depending on the TagType</summary>
        protected override object TestValue
        {
            get
            {
                object val = base.TestValue;
                if (val != null)
                {
                    // The type bits are checked in order, so a tag that has both the Bool and
                    // DoubleType bits is handled as a bool.
                    if ((TagType & VisionToolResultType.Bool) != 0)
                        return (int)val != 0;
                    if ((TagType & VisionToolResultType.DoubleType) != 0)
                        return (float)val != 0.0f;
                }
                return val;
            }
        }

        /// <summary>Converts val to a float where True = 1 and False = 0.</summary>
        private float TruthAsFloat(object val)
        {
            try
            {
                if (val == null)
                    return float.NaN;
                else
                    if (val is bool)
                        return (bool)val ? 1.0f : 0.0f;
                // Convert.ToSingle also accepts numeric strings, such as "1" or "0.5"; any nonzero
                // result passes.
                return Convert.ToSingle(val);
            }
            catch { return float.NaN; }
        }

        /// <summary>Used to invert the value provided so it be false if it was true and visa-versa.</summary>
        private object Invert(object val)
        {
            try
            {
                // A bool is flipped directly, which keeps its type.
                if (val is bool) return !(bool)val;
                // A NaN float is returned unchanged, because it has no truth value that can be
                // inverted.
                if (val is float) return float.IsNaN((float)val) ? (float)val : ((float)val == 0.0f) ? 1.0f : 0.0f;
                // Anything that is not a bool or a float must be a boxed int. Other types, or
                // null, make the cast throw, and the catch returns the value unchanged.
                return ((int)val == 0) ? 1 : 0;
            }
            catch { return val; }
        }
    }
}
