using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// Describes the outcome of a validation action.
    /// </summary>
    public enum TelvarenValidationStatus
    {
        /// <summary>
        /// Indicates that the desired validation state exists.
        /// </summary>
        Pass = 1,

        /// <summary>
        /// Indicates that the desired validation state does not exist.
        /// </summary>
        Fail = 0,

        /// <summary>
        /// Indicates that the desired validation state could not be determined.
        /// </summary>
        /// <remarks>
        /// This usually arises because the validation action depends on earlier
        /// validation actions, and those earlier actions failed.
        /// </remarks>
        CannotEvaluate = -1,

        /// <summary>
        /// Indicates an unrunnable result.
        /// </summary>
        /// <remarks>
        /// This result indicates that the desired validation action was not
        /// able to take place. Often, this is because the validation action
        /// took place within a non-Real-Time mode in TELVAREN Vision.
        /// </remarks>
        Unknown = -2,

        /// <summary>
        /// Reflects a result after a successful repair.
        /// </summary>
        /// <remarks>
        /// This result does not arise as the result of an action.
        /// Rather, it's used on a second run to indicate success in
        /// the context of a repair. Validation functions that perform
        /// repair actions, roll back their changes on failure.
        /// </remarks>
        Repaired = 2,

        /// <summary>
        /// The names the test-run screens (parts 018, 019) use for the same states: the overall
        /// status before any result (Untested, Running), a test that could not be evaluated
        /// (Incomplete), a repaired failure (FailRepaired) and a failure (Failed).
        /// </summary>
        Untested = Unknown,
        Running = Unknown,
        Incomplete = CannotEvaluate,
        FailRepaired = Repaired,
        Failed = Fail,
        Passed = Pass,

        /// <summary>
        /// The connection to the sensor was lost during the action (388's validation tree shows it
        /// as a failure). Value not in the sources: the next free one; nothing built sets it yet.
        /// </summary>
        Reconnect = -3
    }
}
