/*
 * Contract for an engine that runs a folder of validation actions to one overall status. It
 * reports each finished step through an event and can replay a folder up to a chosen action.
 */
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation
{
    public delegate void ValidationStepCompleteEventHandler(object sender, TelvarenValidationStepCompleteEventArgs e);

    /// <summary>
    /// Specifies a simple validation engine.
    /// </summary>
    public interface ITelvarenValidationEngine
    {
        TelvarenValidationActionType StepWhen { get; set; }
        TelvarenValidationStatus Run(TelvarenValidationActionFolder folder);

        event ValidationStepCompleteEventHandler ValidationStepComplete;

        void ReplayUpTo(TelvarenValidationActionFolder folder, TelvarenValidationAction action, bool streamline);
    }
}
