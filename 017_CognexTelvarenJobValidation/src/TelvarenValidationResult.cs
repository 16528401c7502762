/*
 * Holds one validation outcome in public fields: the status, the expected and observed outcomes,
 * the raw and displayable test values, the action and its referenced action. The full constructor
 * fills these and sets the three before/after-repair fields to null, leaving them for later code
 * to assign.
 */
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation
{
    public class TelvarenValidationResult
    {
        public string Description;
        public TelvarenValidationStatus Status;
        public TelvarenValidationStatus ExpectedOutcome;
        public TelvarenValidationStatus ObservedOutcome;
        public object TestValue;
        public object DisplayableTestValue;
        public TelvarenValidationActionBase Action;
        public ITelvarenReferencedAction RefAction;
        public object DisplayableTestValueBeforeRepair;
        public string ActionTextBeforeRepair;
        public string ActionTextAfterRepair;

        public TelvarenValidationResult(string description, TelvarenValidationStatus status, TelvarenValidationStatus expected,
            TelvarenValidationStatus observed, object testValue, object displayableTestValue, TelvarenValidationActionBase action,
            ITelvarenReferencedAction refAction)
        {
            Description = description;
            Status = status;
            ExpectedOutcome = expected;
            ObservedOutcome = observed;
            TestValue = testValue;
            DisplayableTestValue = displayableTestValue;
            Action = action;
            RefAction = refAction;
            DisplayableTestValueBeforeRepair = null;
            ActionTextBeforeRepair = null;
            ActionTextAfterRepair = null;
        }

        /// <summary>
        /// Leaves every field at its default: null for references, and Fail for the status fields,
        /// because Fail is 0 in the status enum.
        /// </summary>
        public TelvarenValidationResult()
        {
        }
    }
}
