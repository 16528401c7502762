/*
 * Passes when a tag reads as false, meaning its value converts to exactly zero, and repairs by
 * writing the inverted value back to the tag. InternalExecute reads the tag through ReadTagValue
 * and turns the result into a float with TruthAsFloat. A NaN result or a raised TagError gives
 * Fail, and a missing tag gives CannotEvaluate. Repair is always offered, and
 * InternalRepairTagValue flips the current value with Invert, writing it through the validation
 * service unless the call is hypothetical.
 */
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using String = Cognex.Telvaren.JobValidation.Properties.String;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// Check for boolean false : Tag = False
    /// </summary>
    public class IsFalse : TestActionWithTag
    {
        #region Constructors

        public IsFalse()
        {
        }

        /// <summary>
        /// Constructor, takes name and tag.  Sets the value expected for this symbol, to be False
        /// </summary>
        public IsFalse(string name, string tag, ITelvarenVisionValidationService valService) :
            base(name, tag, valService)
        {
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// predefined TestName is IsFalse
        /// </summary>
        public override string TestName { get { return String.IsFalse; } }

        /// <summary>
        /// provides an english phrase describing the test : 'expectedTagValue = False'
        /// </summary>
        public override string ToString(ITelvarenVisionValidationService valService)
        {
            string str = string.Format(String._0IsFalse, DisplayTag);
            return str;
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            string str = string.Format(String._0IsTrue, DisplayTag);
            return str;
        }
        #endregion

        #region TestAction Overrides

        /// <summary>
        /// Status starts as Fail, so a NaN result, a tag error or a general exception all end as
        /// Fail. Only a value that converts to 0 (false, 0, 0.0 or a string such as "0") turns it
        /// into Pass.
        /// </summary>
        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            TelvarenValidationStatus status = TelvarenValidationStatus.Fail;

            try
            {
                float val = TruthAsFloat(ReadTagValue(valService));
                if (!Single.IsNaN(val) && !TagError)
                    status = (val == 0 ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail);
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                // A symbol that cannot be found is reported as CannotEvaluate rather than Fail, so
                // the test is neither passed nor failed.
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceWarning(string.Format("Execute: Unable to read tag {0}: {1}", Tag, ex));
                status = TelvarenValidationStatus.Fail;
            }

            return status;
        }

        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            return true;
        }

        protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            // A repair is asked for when the observed result differs from the expected outcome
            // (status), so the inverted value is the one that gives that outcome.
            object newValue = Invert(currentValue);
            if (!hypothetical)
                valService.SetValue(Tag, newValue);

            return newValue;
        }

        protected override object TestValue
        {
            get
            {
                object val = base.TestValue;
                // Maps the base value to a flag by tag type. With the Boolean flag set, the value
                // is unboxed as int and yields true when nonzero. With the Float flag, it is
                // unboxed as float and treated the same way. Otherwise the raw value is returned,
                // and null passes through untouched.
                return (val != null && ((TagType & TelvarenValidationTagType.Boolean) != 0) ? !((int)val == 0) : (val != null && ((TagType & TelvarenValidationTagType.Float) != 0) ? !((float)val == 0) : val));
            }
        }
        #endregion

        #region Private Helpers

        /// <summary>
        /// Null gives NaN, true gives 1, false gives 0, and anything else goes through
        /// Convert.ToSingle. A failed conversion also gives NaN, which InternalExecute treats as
        /// Fail.
        /// </summary>
        private float TruthAsFloat(Object val)
        {
            try
            {
                if (val == null)
                    return Single.NaN;

                if (val is bool)
                    return ((bool)val) ? 1 : 0;

                return Convert.ToSingle(val);
            }
            catch
            {
                return Single.NaN;
            }
        }

        /// <summary>
        /// A bool is negated. A float of 0 becomes 1, any other float becomes 0, and NaN is kept as
        /// is. A boxed int is flipped the same way. A value that cannot be unboxed as int, such as
        /// null or a double, lands in the catch and is returned unchanged.
        /// </summary>
        private Object Invert(Object val)
        {
            try
            {
                if (val is bool)
                    return !((bool)val);

                if (val is float)
                {
                    float fval = (float)val;
                    return (Single.IsNaN(fval) ? fval : (fval == 0 ? 1 : 0));
                }

                int ival = (int)val;
                return (ival == 0 ? 1 : 0);
            }
            catch
            {
                return val;
            }
        }
        #endregion
    }
}
