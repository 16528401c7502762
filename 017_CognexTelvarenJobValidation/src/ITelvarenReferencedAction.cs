/*
 * Contracts for validation actions bound to a path. Each action can run against the vision
 * validation service with user credentials to give a status. It can also supply display text for
 * itself, for its negation or for a given expected outcome. Tag actions add a symbolic tag and a
 * test value. Repairable actions then judge from a status whether the test or the tag can be
 * repaired, and produce the repaired action text or tag value.
 */
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation
{
    public interface ITelvarenReferencedAction
    {
        TelvarenValidationActionType ActionType { get; }
        string Path { get; }
        string Comment { get; set; }
        TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo);
        string GetActionText(ITelvarenVisionValidationService valService);
        string GetActionNotText(ITelvarenVisionValidationService valService);
        string GetTextFor(TelvarenValidationStatus expectedOutcome, ITelvarenVisionValidationService valService);
    }

    public interface ITelvarenReferencedTagAction : ITelvarenReferencedAction
    {
        string SymbolicTag { get; }
        object TestValue { get; }
        object GetDisplayableTestValue(ITelvarenVisionValidationService valService);
    }

    public interface ITelvarenRepairableAction : ITelvarenReferencedTagAction, ITelvarenReferencedAction
    {
        bool Repairable(TelvarenValidationStatus status);
        bool TestIsRepairable(TelvarenValidationStatus status);
        bool TagIsRepairable(TelvarenValidationStatus status);
        string RepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService);
        object RepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService);
    }
}
