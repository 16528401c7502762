namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// TelvarenValidationStatus is the outcome of running a validation action or folder
    /// </summary>
    public enum TelvarenValidationStatus
    {
        /// <summary>
        /// Unknown means no outcome has been recorded yet
        /// </summary>
        Unknown = -2,
        /// <summary>
        /// CannotEvaluate means the action could not be evaluated
        /// </summary>
        CannotEvaluate = -1,
        /// <summary>
        /// Fail means the action failed
        /// </summary>
        Fail = 0,
        /// <summary>
        /// Pass means the action passed
        /// </summary>
        Pass = 1,
        /// <summary>
        /// Repaired means the action was repaired
        /// </summary>
        Repaired = 2
    }
}
