using System;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.JobValidation.SetupActions
{
    /// <summary>
    /// The SetupActionProperty class implements a standard setup action that
    /// sets a virtual goal for a given tag.
    /// </summary>
    public class SetupActionProperty : SetupActionWithTag
    {
        /// <summary>
        /// The default value in the symbolic tag.
        /// </summary>
        private object _targetTagValue;

        /// <summary>
        /// Parameterless constructor for the SetupActionProperty class.
        /// </summary>
        public SetupActionProperty()
            : base()
        {
        }

        /// <summary>
        /// Creates a new SetupActionProperty class.
        /// </summary>
        /// <param name="symbolicTag">Symbolic tag to set.</param>
        /// <param name="valService">An object that handles I/O with this action's owner.</param>
        public SetupActionProperty(string symbolicTag, Services.ITelvarenVisionValidationService valService)
            : this(symbolicTag, symbolicTag, valService)
        {
        }

        /// <summary>
        /// Creates a new SetupActionProperty class.
        /// </summary>
        public SetupActionProperty(string name, string symbolicTag, Services.ITelvarenVisionValidationService valService)
            : base(name, symbolicTag, valService)
        {
            bool error;
            // The current tag value becomes the default target. The error flag is ignored, and
            // this constructor throws if valService is null.
            _targetTagValue = valService.GetValue(symbolicTag, out error);
        }


        /// <summary>
        /// Gets the text that this action will print.
        /// </summary>
        /// <param name="valService">An object that handles I/O with this action's owner.</param>
        public override string GetActionText(Services.ITelvarenVisionValidationService valService)
        {
            return String.Format(Properties.String.Set0To1, Tag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(Tag, TargetValue)));
        }

        /// <summary>
        /// Gets the not text that this action will print. (Issue Not  mimics work done by automatic repair.)
        /// </summary>
        /// <param name="valService">An object that handles I/O with this action's owner.</param>
        public override string GetActionNotText(Services.ITelvarenVisionValidationService valService)
        {
            return String.Format(Properties.String.VerifyThat0CannotBeSetTo1, Tag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(Tag, TargetValue)));
        }

        /// <summary>
        /// Sets or gets the virtual goal.
        /// </summary>
        /// Because TELVAREN-based vision machines are camera-based, the goal
        /// (called above and herein as virtual goal) is the goal at which the
        /// camera tools are all set to focus on.
        public object TargetValue
        {
            get { return _targetTagValue; }
            set { _targetTagValue = value; FireChangedEvent(); }
        }

        /// <summary>
        /// Executes action.
        /// </summary>
        /// <param name="valService">The service to use for I/O.</param>
        /// <returns>
        /// <see cref="TelvarenValidationStatus.Pass"/> if the value was set and read back;
        /// otherwise <see cref="TelvarenValidationStatus.CannotEvaluate"/> or
        /// <see cref="TelvarenValidationStatus.Fail"/>.
        /// </returns>
        protected override TelvarenValidationStatus InternalExecute(Services.ITelvarenVisionValidationService valService)
        {
            TelvarenValidationStatus result = TelvarenValidationStatus.CannotEvaluate;

            bool error;

            try
            {
                // The write must come before the read-back, since the read confirms the device
                // accepted the value.
                valService.SetValue(Tag, _targetTagValue);

                // Read the value back to confirm that it was set.
                object verify = valService.GetValue(Tag, out error);
                // A read error gives CannotEvaluate. A read-back that does not match the
                // target value gives Fail.
                if (error)
                    result = TelvarenValidationStatus.CannotEvaluate;
                else
                    result = object.Equals(verify, _targetTagValue) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
            }
            catch (TelvarenNotConnectedException)
            {
                // A lost connection is passed to the caller instead of becoming a status.
                throw;
            }
            catch (TelvarenSymbolicTagNotFoundException cstnfe)
            {
                TelvarenTrace.TraceWarning("SetupActionProperty.InternalExecute():" + cstnfe.Message);
                result = TelvarenValidationStatus.CannotEvaluate;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceWarning("SetupActionProperty.InternalExecute():" + e.Message);
                result = TelvarenValidationStatus.Fail;
            }
            return result;
        }
    }
}
