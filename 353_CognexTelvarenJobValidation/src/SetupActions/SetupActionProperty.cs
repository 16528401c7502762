using System;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Utilities;

namespace Cognex.Telvaren.JobValidation.SetupActions
{
    /// <summary>
    /// Setup action that writes a tag's value.
    /// </summary>
    public class SetupActionProperty : SetupActionWithTag
    {
        // The current value of the tag.
        private object _targetTagValue;

        /// <summary>
        /// Constructor (only used by serializer).
        /// </summary>
        public SetupActionProperty()
        {
        }

        /// <summary>
        /// Constructor for validation.
        /// </summary>
        /// <param name="symbolicTag">Symbolic tag to check.</param>
        /// <param name="valService">Validation service to use to read the tag's initial value.</param>
        public SetupActionProperty(string symbolicTag, ITelvarenVisionValidationService valService)
            : this(symbolicTag, symbolicTag, valService)
        {
        }

        /// <summary>
        /// Constructor for validation.
        /// </summary>
        /// <param name="name">Name to use in log. Might be a symbolic tag.</param>
        /// <param name="symbolicTag">Symbolic tag to check.</param>
        /// <param name="valService">Validation service to use to read the tag's initial value.</param>
        public SetupActionProperty(string name, string symbolicTag, ITelvarenVisionValidationService valService)
            : base(name, symbolicTag, valService)
        {
            bool hasError;
            // The tag's value at construction becomes the initial target, so a new action writes
            // back what is already there until TargetValue is changed; the error flag is ignored
            // here, so whatever the service returns on error is kept as the target.
            _targetTagValue = valService.GetValue(symbolicTag, out hasError);
        }

        /// <summary>
        /// Returns a string corresponding to "Set $symbolicTag to $value" where the second "value" is
        /// encoded.
        /// </summary>
        /// <param name="valService">Telvaren Job Validation service.</param>
        /// <returns>A string describing action.</returns>
        public override string GetActionText(ITelvarenVisionValidationService valService)
        {
			// The value is passed through the service's display conversion before formatting, so
			// the text shows the user-facing form rather than the raw stored object.
			return string.Format(JobValidation.Properties.String.Set0To1, this.Tag,
                        TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(this.Tag, this.TargetValue)));	
        }

        /// <summary>
        /// Returns a string opposite of GetActionText
        /// i.e. "Verify that $symbolicTag cannot be set to $value"
        /// or "Verify that $symbolicTag doesn't go low"
        /// </summary>
        /// <param name="valService">Telvaren Job Validation service.</param>
        /// <returns>A string describing a "fail" action.</returns>
        public override string GetActionNotText(ITelvarenVisionValidationService valService)
        {
            return string.Format(JobValidation.Properties.String.VerifyThat0CannotBeSetTo1, this.Tag,
                        TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(this.Tag, this.TargetValue)));		
        }

        /// <summary>
        /// Value to write to the tag.
        /// </summary>
        public object TargetValue
        {
            get
            {
                return _targetTagValue;
            }
            set
            {
                _targetTagValue = value;
                // Raises the change notification so views or saved state that depend on the target
                // see the new value.
                FireChangedEvent();
            }
        }

        /// <summary>
        /// Writes the tag, then reads it to validate that it has had the expected effect.
        /// </summary>
        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            TelvarenValidationStatus nRet = TelvarenValidationStatus.CannotEvaluate;

            try
            {
                valService.SetValue(this.Tag, _targetTagValue);
                bool hasError;
                // A read error gives CannotEvaluate; a read-back that differs from the target
                // value gives Fail.
                object verify = valService.GetValue(this.Tag, out hasError);
                if (hasError)
                    nRet = TelvarenValidationStatus.CannotEvaluate;
                else
                    nRet = object.Equals(verify, _targetTagValue) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;

            }
            catch (TelvarenNotConnectedException)
            {
                // Loss of connection is rethrown so the caller can stop the whole run instead of
                // recording one step's result.
                throw;
            }
            catch(TelvarenSymbolicTagNotFoundException ex)
            {
				TelvarenTrace.TraceWarning("SetupActionProperty.InternalExecute():" + ex.Message);
				// An unknown tag means the step cannot be judged, which differs from a write the
				// device refused.
				nRet = TelvarenValidationStatus.CannotEvaluate;  
            }
            catch (Exception ex1)
            {
				TelvarenTrace.TraceWarning("SetupActionProperty.InternalExecute():" + ex1.Message);
                // Any other error during the write or read counts as Fail.
                nRet = TelvarenValidationStatus.Fail;
            }

            return nRet;
        }
    }
}
