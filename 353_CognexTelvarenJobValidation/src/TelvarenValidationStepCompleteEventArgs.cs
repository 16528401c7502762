using System;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// Event Args for TelvarenValidationStepComplete event
    /// </summary>
    [CoverageExclude]
    public class TelvarenValidationStepCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// This value can be set by the subscribers of TelvarenTestManager.TelvarenValidationStepComplete
        /// to indicate to the event ending the test as soon as the current step finishes execution.
        /// </summary>
        public bool Abort;

        /// <summary>
        /// This value counts the number of test steps that were completed during the last Execute call
        /// </summary>
        public int StepsComplete;
    }
}
