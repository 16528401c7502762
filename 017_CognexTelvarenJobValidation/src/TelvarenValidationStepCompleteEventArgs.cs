using System;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// Event arguments raised when a validation step is complete.
    /// </summary>
    [CoverageExclude]
    public class TelvarenValidationStepCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Public fields, so handlers can set Abort and read StepsComplete directly.
        /// </summary>
        public bool Abort;
        public int StepsComplete;

        public TelvarenValidationStepCompleteEventArgs()
        {
        }
    }
}
