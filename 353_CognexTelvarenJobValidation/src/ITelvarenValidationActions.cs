using System;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Core;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// ITelvarenValidationEngine is the interface for the object that runs the entire tree of actions in the validation
    /// folder
    /// </summary>
    public interface ITelvarenValidationEngine
    {
        /// <summary>
        /// StepWhen indicates what actions to step through when running
        /// 
        /// recall that an action in the validation is either:
        ///     - data setup action (like switch to variant) or image filter screen actions (which are done during Setup time)
        ///     - a referenced action (which is either a test setup or assert) which is done at Test time
        ///       
        /// </summary>
        TelvarenValidationActionType StepWhen { get; set; }

        /// <summary>
        /// Run runs all the actions in the folder passes. It returns the status for the folder itself
        /// </summary>
        /// <param name="folder">the validation folder to run</param>
        /// <returns>the status of the folder (which summarizes the statuses of its subfolder and validation actions)</returns>
        TelvarenValidationStatus Run(TelvarenValidationActionFolder folder);

        /// <summary>
        /// ValidationStepComplete is an event that is fired after each action in the tree has ben executed. It
        /// can be used to re-run at a break point or step through one action at a time.
        /// </summary>
        event ValidationStepCompleteEventHandler ValidationStepComplete;

        /// <summary>
        /// ReplayUpTo re-runs the given folder to the indicated action. If streamline is true, then re-running a 
        /// a given action will only run the test and tag actions back to ones that are not asserted, (to not take so long)
        /// if streamline is false, everything that happens on the way to the given action is replayed to that action.
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="action"></param>
        /// <param name="streamline"></param>
        void ReplayUpTo(TelvarenValidationActionFolder folder, TelvarenValidationAction action, bool streamline);
    }

    /// <summary>
    /// Raised once per executed action so callers can pause or step through the replay.
    /// </summary>
    public delegate void ValidationStepCompleteEventHandler(object sender, TelvarenValidationStepCompleteEventArgs e);

    /// <summary>
    /// Values combine as bit flags, so StepWhen can select several phases at once; None is zero,
    /// and a flag test against it always succeeds, which lets such actions apply in every mode.
    /// </summary>
    [Flags]
    public enum TelvarenValidationActionType
    {
        /// <summary>
        /// Image represents an action that only applies when running image files - applies during Setup only
        /// </summary>
        Image = 1,
        /// <summary>
        /// Setup represents an action that sets up tools environment (switch variant, for example) or sets up a screen - applies during Setup only
        /// </summary>
        Setup = 2,
        /// <summary>
        /// Test represents an action that sets up a test - applies during Test only
        /// </summary>
        Test = 4,
        /// <summary>
        /// None represents the action to apply for all replay modes (so the action is effectively always applied)
        /// </summary>
        None = 0,
        /// <summary>
        /// All represents every action in the folder
        /// </summary>
        All = Image | Setup | Test
   }

    /// <summary>
    /// A repairable action always asserts on a tag, so it also carries SymbolicTag and TestValue
    /// from ITelvarenReferencedTagAction.
    /// </summary>
    public interface ITelvarenRepairableAction : ITelvarenReferencedTagAction, ITelvarenReferencedAction
    {
        /// <summary>
        /// Repairable indicates if the action can be repaired for the given status
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        bool Repairable(TelvarenValidationStatus status);

        /// <summary>
        /// TestIsRepairable determines if the test script the action uses can be repaired, given the current status
        /// </summary>
        /// <param name="status"></param>
        /// <returns>true if the script can be repaired, false if not</returns>
        bool TestIsRepairable(TelvarenValidationStatus status);

        /// <summary>
        /// TagIsRepairable determines if the tag the action asserts on can be repaired, given the current status
        /// </summary>
        /// <param name="status"></param>
        /// <returns>true if the tag can be repaired, false if not</returns>
        bool TagIsRepairable(TelvarenValidationStatus status);

        /// <summary>
        /// RepairTestAction returns the comment to apply to the test, if the test is changed. Returns a comment. Returns null if
        /// a new test is not applicable for this repair (but TestIsRepairable() might return true)
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        string RepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService);

        /// <summary>
        /// RepairTagValue returns the value the tag to assert on should be, given the current value of the tag and the status
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="status"></param>
        /// <returns>the value of the new test to match the current value (or null if not applicable)</returns>
        object RepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService);
    }
}
