/*
 * Passes when a tag's current value differs from an expected value, which is captured from the
 * same tag at creation or set later. InternalExecute reads the tag and, for float and int
 * readings, converts the expected value to that type before comparing with Equals. A null reading
 * or a tag error fails. Repair works only for a Fail status: InternalRepairTestAction adopts the
 * current value as the expected one, and InternalRepairTagValue writes the expected value to the
 * tag. When hypothetical, both leave the state as it was.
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
    /// Check if a symbolic tag contains a value that does not match the expected value that is embedded
    /// in the object when it was created
    /// </summary>
    public class IsNotEqual : TestActionWithTag
    {
        #region Member Variables

        /// <summary>
        /// Held as object so it can carry whatever type the service returns. It stays null when
        /// nothing was captured.
        /// </summary>
        private object _expectedTagValue;

        #endregion

        #region Constructors

        public IsNotEqual()
        {
        }

        public IsNotEqual(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            bool error = false;

            // The value is captured only for a known tag type without the HasAction flag. The
            // error flag from GetValue is not consulted, so whatever it returns is kept, and an
            // exception stores null.
            if (TagType != TelvarenValidationTagType.Unknown && ((TagType & TelvarenValidationTagType.HasAction) == 0))
            {
                try
                {
                    _expectedTagValue = valService.GetValue(tag, out error);
                }
                catch
                {
                    _expectedTagValue = null;
                }
            }
        }
        #endregion

        #region Public Properties

        public override string TestName { get { return String.IsNotEqual; } }

        /// <summary>
        /// The setter fires the changed event, which also happens each time the repair method swaps
        /// the expected value.
        /// </summary>
        public object ExpectedTagValue { get { return _expectedTagValue; } set { _expectedTagValue = value; FireChangedEvent(); } }

        #endregion

        #region Public Functions

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            return string.Format(String._0DoesNotEqual1, DisplayTag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(Tag, _expectedTagValue)));
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            return string.Format(String._0Equals1, DisplayTag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(Tag, _expectedTagValue)));

        }

        #endregion

        #region TestAction Overrides

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                object currentValue = ReadTagValue(valService);
                // A tag error or a null reading fails before any comparison, whatever the expected
                // value is.
                if (TagError || currentValue == null)
                    return TelvarenValidationStatus.Fail;

                // The expected value is converted to the reading's type, so an expected int 5
                // matches a float reading of 5.0 and gives Fail. A null expected value converts to
                // 0. An expected value that cannot be converted throws and ends as Fail.
                if (currentValue is float)
                {
                    float val = Convert.ToSingle(ExpectedTagValue);
                    if (currentValue.Equals(val))
                        return TelvarenValidationStatus.Fail;
                    return TelvarenValidationStatus.Pass;
                }
                else if (currentValue is int)
                {
                    int val = Convert.ToInt32(ExpectedTagValue);
                    if (currentValue.Equals(val))
                        return TelvarenValidationStatus.Fail;
                    return TelvarenValidationStatus.Pass;
                }

                // Other types use the reading's own Equals, so only an equal value of a matching
                // type gives Fail.
                return currentValue.Equals(ExpectedTagValue) ? TelvarenValidationStatus.Fail : TelvarenValidationStatus.Pass;

            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                // A missing symbol gives CannotEvaluate instead of Fail.
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceWarning(string.Format("IsNotEqual.Execute() failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.Fail;
            }


        }

        // can only repair if the two values are the same
        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            return (status == TelvarenValidationStatus.Fail);
        }

        protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            string newActionText = null;
            if (status == TelvarenValidationStatus.Fail)
            {
                object currentExpected = ExpectedTagValue;
                // Adopts the current reading as the expected value, builds the negated action text
                // from it, and puts the old expected value back when only previewing.
                ExpectedTagValue = currentValue;
                newActionText = GetActionNotText(valService);

                if (hypothetical)
                    ExpectedTagValue = currentExpected;

            }
            return newActionText;
        }

        protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            object newValue = null;
            if (status == TelvarenValidationStatus.Fail)
            {
                // The stored expected value is written to the tag as it is, with no conversion. It
                // can be null if nothing was captured at creation.
                newValue = _expectedTagValue;
                if (!hypothetical)
                    valService.SetValue(Tag, newValue);
            }
            return newValue;
        }

        #endregion

    }
}
